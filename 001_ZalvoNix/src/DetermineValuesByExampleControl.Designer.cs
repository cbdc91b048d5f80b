using System.Drawing;
using System.Windows.Forms;

sealed partial class DetermineValuesByExampleControl
{
    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    Label labelInstructions;
    OpenFileDialog openFileDialog;
    Panel topPanel;
    ListView listViewExampleFiles;
    ColumnHeader columnHeaderFileExists;
    ColumnHeader columnHeaderRecommendedOcrResult;
    ScalableToolStrip toolStrip;
    ToolStripButton addFileToolStripButton;
    ToolStripButton removeFromExampleFileListToolStripButton;
    Label exampleFileWithLowOcrResultLabel;
    ToolStripButton addExampleFileSettingToSearchForToolStripButton;
    ToolStripButton editExampleFileSettingsToolStripButton;
    ColumnHeader columnHeaderFilePath;
    ToolStripSeparator toolStripSeparator;
    ToolStripButton moveUpToolStripButton;
    ToolStripButton moveDownToolStripButton;
    ColumnHeader columnHeaderIndicatesHighQualityOcr;

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(DetermineValuesByExampleControl));
        labelInstructions = new Label();
        openFileDialog = new OpenFileDialog();
        topPanel = new Panel();
        listViewExampleFiles = new ListView();
        columnHeaderFileExists = new ColumnHeader();
        columnHeaderRecommendedOcrResult = new ColumnHeader();
        columnHeaderIndicatesHighQualityOcr = new ColumnHeader();
        columnHeaderFilePath = new ColumnHeader();
        toolStrip = new ScalableToolStrip();
        addFileToolStripButton = new ToolStripButton();
        addExampleFileSettingToSearchForToolStripButton = new ToolStripButton();
        editExampleFileSettingsToolStripButton = new ToolStripButton();
        removeFromExampleFileListToolStripButton = new ToolStripButton();
        toolStripSeparator = new ToolStripSeparator();
        moveUpToolStripButton = new ToolStripButton();
        moveDownToolStripButton = new ToolStripButton();
        exampleFileWithLowOcrResultLabel = new Label();
        topPanel.SuspendLayout();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // labelInstructions
        // 
        labelInstructions.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(labelInstructions, "labelInstructions");
        labelInstructions.ForeColor = Color.DimGray;
        labelInstructions.Name = "labelInstructions";
        // 
        // openFileDialog
        // 
        openFileDialog.Multiselect = true;
        // 
        // topPanel
        // 
        topPanel.Controls.Add(listViewExampleFiles);
        topPanel.Controls.Add(toolStrip);
        resources.ApplyResources(topPanel, "topPanel");
        topPanel.Name = "topPanel";
        // 
        // listViewExampleFiles
        // 
        listViewExampleFiles.Columns.AddRange([columnHeaderFileExists, columnHeaderRecommendedOcrResult, columnHeaderIndicatesHighQualityOcr, columnHeaderFilePath]);
        resources.ApplyResources(listViewExampleFiles, "listViewExampleFiles");
        listViewExampleFiles.FullRowSelect = true;
        listViewExampleFiles.HideSelection = false;
        listViewExampleFiles.Name = "listViewExampleFiles";
        listViewExampleFiles.UseCompatibleStateImageBehavior = false;
        listViewExampleFiles.View = View.Details;
        listViewExampleFiles.SelectedIndexChanged += ListViewExampleFilesSelectedIndexChanged;
        listViewExampleFiles.SizeChanged += DetermineValuesByExampleControl_Resize;
        listViewExampleFiles.DoubleClick += ListViewExampleFiles_DoubleClick;
        listViewExampleFiles.KeyUp += ListViewExampleFilesKeyUp;
        // 
        // columnHeaderFileExists
        // 
        resources.ApplyResources(columnHeaderFileExists, "columnHeaderFileExists");
        // 
        // columnHeaderRecommendedOcrResult
        // 
        resources.ApplyResources(columnHeaderRecommendedOcrResult, "columnHeaderRecommendedOcrResult");
        // 
        // columnHeaderIndicatesHighQualityOcr
        // 
        resources.ApplyResources(columnHeaderIndicatesHighQualityOcr, "columnHeaderIndicatesHighQualityOcr");
        // 
        // columnHeaderFilePath
        // 
        resources.ApplyResources(columnHeaderFilePath, "columnHeaderFilePath");
        // 
        // toolStrip
        // 
        toolStrip.SetClickActivation(true);
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.ImageScalingSize = new Size(32, 32);
        toolStrip.Items.AddRange([addFileToolStripButton, addExampleFileSettingToSearchForToolStripButton, editExampleFileSettingsToolStripButton, removeFromExampleFileListToolStripButton, toolStripSeparator, moveUpToolStripButton, moveDownToolStripButton]);
        resources.ApplyResources(toolStrip, "toolStrip");
        toolStrip.Name = "toolStrip";
        // 
        // addFileToolStripButton
        // 
        addFileToolStripButton.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(addFileToolStripButton, "addFileToolStripButton");
        addFileToolStripButton.Name = "addFileToolStripButton";
        addFileToolStripButton.Click += AddFileToolStripButtonClick;
        // 
        // addExampleFileSettingToSearchForToolStripButton
        // 
        addExampleFileSettingToSearchForToolStripButton.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(addExampleFileSettingToSearchForToolStripButton, "addExampleFileSettingToSearchForToolStripButton");
        addExampleFileSettingToSearchForToolStripButton.Name = "addExampleFileSettingToSearchForToolStripButton";
        addExampleFileSettingToSearchForToolStripButton.Click += AddManuallyToolStripButtonClick;
        // 
        // editExampleFileSettingsToolStripButton
        // 
        editExampleFileSettingsToolStripButton.Image = ImageResources.GetBitmap25397830();
        resources.ApplyResources(editExampleFileSettingsToolStripButton, "editExampleFileSettingsToolStripButton");
        editExampleFileSettingsToolStripButton.Name = "editExampleFileSettingsToolStripButton";
        editExampleFileSettingsToolStripButton.Click += EditExampleFileSettingsToolStripButtonClick;
        // 
        // removeFromExampleFileListToolStripButton
        // 
        removeFromExampleFileListToolStripButton.Image = ImageResources.GetBitmap25397369();
        resources.ApplyResources(removeFromExampleFileListToolStripButton, "removeFromExampleFileListToolStripButton");
        removeFromExampleFileListToolStripButton.Name = "removeFromExampleFileListToolStripButton";
        removeFromExampleFileListToolStripButton.Click += RemoveFilesClick;
        // 
        // toolStripSeparator
        // 
        toolStripSeparator.Name = "toolStripSeparator";
        resources.ApplyResources(toolStripSeparator, "toolStripSeparator");
        // 
        // moveUpToolStripButton
        // 
        moveUpToolStripButton.Image = ImageResources.GetBitmap25401107();
        resources.ApplyResources(moveUpToolStripButton, "moveUpToolStripButton");
        moveUpToolStripButton.Name = "moveUpToolStripButton";
        moveUpToolStripButton.Click += MoveUpToolStripButtonClick;
        // 
        // moveDownToolStripButton
        // 
        moveDownToolStripButton.Image = ImageResources.GetBitmap25401287();
        resources.ApplyResources(moveDownToolStripButton, "moveDownToolStripButton");
        moveDownToolStripButton.Name = "moveDownToolStripButton";
        moveDownToolStripButton.Click += MoveDownToolStripButtonClick;
        // 
        // exampleFileWithLowOcrResultLabel
        // 
        resources.ApplyResources(exampleFileWithLowOcrResultLabel, "exampleFileWithLowOcrResultLabel");
        exampleFileWithLowOcrResultLabel.ForeColor = Color.Gray;
        exampleFileWithLowOcrResultLabel.Name = "exampleFileWithLowOcrResultLabel";
        // 
        // DetermineValuesByExampleControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(topPanel);
        Controls.Add(exampleFileWithLowOcrResultLabel);
        Controls.Add(labelInstructions);
        DoubleBuffered = true;
        Name = "DetermineValuesByExampleControl";
        topPanel.ResumeLayout(false);
        topPanel.PerformLayout();
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    void TimerRefreshFilenames_Tick(object? sender, EventArgs e)
    {
        RefreshListViewExampleFilesOcrNeeded();
    }

    void DetermineValuesByExampleControl_HandleCreated(object? sender, EventArgs e)
    {
        RefreshListViewExampleFilesOcrNeeded();

        // Refresh OCR recommendation status every 10 seconds
        timerRefreshFilenames.Start();
    }

    void DetermineValuesByExampleControl_HandleDestroyed(object? sender, EventArgs e)
    {
        timerRefreshFilenames.Stop();
    }

    void DetermineValuesByExampleControl_Disposed(object? sender, EventArgs e)
    {
        // Ensure the timer no longer references this disposed control.
        timerRefreshFilenames.Stop();
        timerRefreshFilenames.Dispose();
    }
}
