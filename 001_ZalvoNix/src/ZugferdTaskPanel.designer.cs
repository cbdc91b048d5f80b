using PDFShared.Classes;

sealed partial class ZugferdTaskPanel
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary> 
    /// Clean up any resources being used.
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
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new(typeof(ZugferdTaskPanel));
        this.contextMenuStripXmlFileRules = new ContextMenuStrip(this.components);
        this.mainLayout = new TableLayoutPanel();
        this.checkBoxActive = new TaskTypePicker();
        this.groupBoxSettings = new GroupBox();
        this.tableLayoutPanelGroupBoxSettingsMain = new TableLayoutPanel();
        this.groupBoxSectionZuGFeRD = new GroupBox();
        this.tableLayoutPanelSectionZuGFeRD = new TableLayoutPanel();
        this.labelVersion = new Label();
        this.comboBoxVersion = new ComboBox();
        this.labelConformanceLevelText = new Label();
        this.comboBoxConformanceLevel = new ComboBox();
        this.groupBoxSectionXMLFile = new GroupBox();
        this.tableLayoutPanelSectionXMLFile = new TableLayoutPanel();
        this.tableLayoutPanelSectionXmlFile = new TableLayoutPanel();
        this.tableLayoutPanelXmlFileHeader = new TableLayoutPanel();
        this.linkLabelXmlFileTest = new LinkLabel();
        this.labelXmlFilePath = new Label();
        this.xmlFilePath = new TextBox();
        this.buttonSelectXmlFile = new Button();
        this.checkBoxSearchInParentFolder = new CheckBox();
        this.labelSearchInParentFolderName = new Label();
        this.textSearchInParentFolderName = new TextBox();
        this._storageManager = new CreateZugferdStorageManager();
        this._dateManager = new DateExtractionControl();
        this._executionManager = new ExecutionSettingsControl();
        this.mainLayout.SuspendLayout();
        this.groupBoxSettings.SuspendLayout();
        this.tableLayoutPanelGroupBoxSettingsMain.SuspendLayout();
        this.groupBoxSectionZuGFeRD.SuspendLayout();
        this.tableLayoutPanelSectionZuGFeRD.SuspendLayout();
        this.groupBoxSectionXMLFile.SuspendLayout();
        this.tableLayoutPanelSectionXMLFile.SuspendLayout();
        this.tableLayoutPanelSectionXmlFile.SuspendLayout();
        this.tableLayoutPanelXmlFileHeader.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenuStripXmlFileRules
        // 
        this.contextMenuStripXmlFileRules.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.contextMenuStripXmlFileRules.Name = nameof(this.contextMenuStripXmlFileRules);
        resources.ApplyResources(this.contextMenuStripXmlFileRules, nameof(this.contextMenuStripXmlFileRules));
        resources.ApplyResources(this.mainLayout, "tableLayoutPanelMain");
        this.mainLayout.Controls.Add(this.checkBoxActive, 0, 0);
        this.mainLayout.Controls.Add(this.groupBoxSettings, 0, 1);
        this.mainLayout.Controls.Add(this._storageManager, 0, 2);
        this.mainLayout.Controls.Add(this._dateManager, 0, 3);
        this.mainLayout.Controls.Add(this._executionManager, 0, 4);
        this.mainLayout.Name = "tableLayoutPanelMain";
        resources.ApplyResources(this.checkBoxActive, "checkBoxActive");
        this.checkBoxActive.BackColor = System.Drawing.SystemColors.Window;
        this.checkBoxActive.Name = nameof(this.checkBoxActive);
        this.checkBoxActive.SetChangedHandler(null);
        this.checkBoxActive.SetTaskSettingsType(TaskSettings.Types.None);
        resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
        this.groupBoxSettings.Controls.Add(this.tableLayoutPanelGroupBoxSettingsMain);
        this.groupBoxSettings.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxSettings.Name = nameof(this.groupBoxSettings);
        this.groupBoxSettings.TabStop = false;
        resources.ApplyResources(this.tableLayoutPanelGroupBoxSettingsMain, "tableLayoutPanelGroupBoxSettingsMain");
        this.tableLayoutPanelGroupBoxSettingsMain.Controls.Add(this.groupBoxSectionZuGFeRD, 0, 0);
        this.tableLayoutPanelGroupBoxSettingsMain.Controls.Add(this.groupBoxSectionXMLFile, 0, 1);
        this.tableLayoutPanelGroupBoxSettingsMain.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanelGroupBoxSettingsMain.Name = nameof(this.tableLayoutPanelGroupBoxSettingsMain);
        resources.ApplyResources(this.groupBoxSectionZuGFeRD, "groupBoxSectionZuGFeRD");
        this.groupBoxSectionZuGFeRD.Controls.Add(this.tableLayoutPanelSectionZuGFeRD);
        this.groupBoxSectionZuGFeRD.ForeColor = System.Drawing.Color.DimGray;
        this.groupBoxSectionZuGFeRD.Name = nameof(this.groupBoxSectionZuGFeRD);
        this.groupBoxSectionZuGFeRD.TabStop = false;
        resources.ApplyResources(this.tableLayoutPanelSectionZuGFeRD, "tableLayoutPanelSectionZuGFeRD");
        this.tableLayoutPanelSectionZuGFeRD.Controls.Add(this.labelVersion, 0, 0);
        this.tableLayoutPanelSectionZuGFeRD.Controls.Add(this.comboBoxVersion, 1, 0);
        this.tableLayoutPanelSectionZuGFeRD.Controls.Add(this.labelConformanceLevelText, 0, 1);
        this.tableLayoutPanelSectionZuGFeRD.Controls.Add(this.comboBoxConformanceLevel, 1, 1);
        this.tableLayoutPanelSectionZuGFeRD.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanelSectionZuGFeRD.Name = nameof(this.tableLayoutPanelSectionZuGFeRD);
        resources.ApplyResources(this.labelVersion, "labelVersion");
        this.labelVersion.Name = nameof(this.labelVersion);
        this.comboBoxVersion.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxVersion.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxVersion, "comboBoxVersion");
        this.comboBoxVersion.Name = nameof(this.comboBoxVersion);
        resources.ApplyResources(this.labelConformanceLevelText, "labelConformanceLevelText");
        this.labelConformanceLevelText.Name = nameof(this.labelConformanceLevelText);
        this.comboBoxConformanceLevel.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxConformanceLevel.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxConformanceLevel, "comboBoxConformanceLevel");
        this.comboBoxConformanceLevel.Name = nameof(this.comboBoxConformanceLevel);
        resources.ApplyResources(this.groupBoxSectionXMLFile, "groupBoxSectionXMLFile");
        this.groupBoxSectionXMLFile.Controls.Add(this.tableLayoutPanelSectionXMLFile);
        this.groupBoxSectionXMLFile.ForeColor = System.Drawing.Color.DimGray;
        this.groupBoxSectionXMLFile.Name = nameof(this.groupBoxSectionXMLFile);
        this.groupBoxSectionXMLFile.TabStop = false;
        resources.ApplyResources(this.tableLayoutPanelSectionXMLFile, "tableLayoutPanelSectionXMLFile");
        this.tableLayoutPanelSectionXMLFile.Controls.Add(this.tableLayoutPanelSectionXmlFile, 0, 0);
        this.tableLayoutPanelSectionXMLFile.Controls.Add(this.checkBoxSearchInParentFolder, 0, 1);
        this.tableLayoutPanelSectionXMLFile.Controls.Add(this.labelSearchInParentFolderName, 0, 2);
        this.tableLayoutPanelSectionXMLFile.Controls.Add(this.textSearchInParentFolderName, 1, 2);
        this.tableLayoutPanelSectionXMLFile.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanelSectionXMLFile.Name = nameof(this.tableLayoutPanelSectionXMLFile);
        resources.ApplyResources(this.tableLayoutPanelSectionXmlFile, "tableLayoutPanelSectionXmlFile");
        this.tableLayoutPanelSectionXMLFile.SetColumnSpan(this.tableLayoutPanelSectionXmlFile, 2);
        this.tableLayoutPanelSectionXmlFile.Controls.Add(this.tableLayoutPanelXmlFileHeader, 0, 0);
        this.tableLayoutPanelSectionXmlFile.Controls.Add(this.xmlFilePath, 0, 1);
        this.tableLayoutPanelSectionXmlFile.Controls.Add(this.buttonSelectXmlFile, 1, 1);
        this.tableLayoutPanelSectionXmlFile.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanelSectionXmlFile.Name = nameof(this.tableLayoutPanelSectionXmlFile);
        resources.ApplyResources(this.tableLayoutPanelXmlFileHeader, nameof(this.tableLayoutPanelXmlFileHeader));
        this.tableLayoutPanelXmlFileHeader.Controls.Add(this.linkLabelXmlFileTest, 1, 0);
        this.tableLayoutPanelXmlFileHeader.Controls.Add(this.labelXmlFilePath, 0, 0);
        this.tableLayoutPanelXmlFileHeader.Name = nameof(this.tableLayoutPanelXmlFileHeader);
        resources.ApplyResources(this.linkLabelXmlFileTest, "linkLabelXmlFileTest");
        this.linkLabelXmlFileTest.Name = nameof(this.linkLabelXmlFileTest);
        this.linkLabelXmlFileTest.TabStop = true;
        this.linkLabelXmlFileTest.LinkClicked += this.LinkLabelXmlFileTestClicked;
        resources.ApplyResources(this.labelXmlFilePath, "labelXmlFilePath");
        this.labelXmlFilePath.Name = nameof(this.labelXmlFilePath);
        resources.ApplyResources(this.xmlFilePath, "xmlFilePath");
        this.xmlFilePath.Name = nameof(this.xmlFilePath);
        resources.ApplyResources(this.buttonSelectXmlFile, "buttonSelectXmlFile");
        this.buttonSelectXmlFile.Name = nameof(this.buttonSelectXmlFile);
        this.buttonSelectXmlFile.UseVisualStyleBackColor = true;
        this.buttonSelectXmlFile.Click += this.ButtonSelectXmlFileClick;
        resources.ApplyResources(this.checkBoxSearchInParentFolder, "checkBoxSearchInParentFolder");
        this.tableLayoutPanelSectionXMLFile.SetColumnSpan(this.checkBoxSearchInParentFolder, 2);
        this.checkBoxSearchInParentFolder.Name = nameof(this.checkBoxSearchInParentFolder);
        this.checkBoxSearchInParentFolder.UseVisualStyleBackColor = true;
        this.checkBoxSearchInParentFolder.CheckedChanged += this.CheckBoxSearchInParentFolderCheckedChanged;
        resources.ApplyResources(this.labelSearchInParentFolderName, "labelSearchInParentFolderName");
        this.labelSearchInParentFolderName.Name = nameof(this.labelSearchInParentFolderName);
        resources.ApplyResources(this.textSearchInParentFolderName, "textSearchInParentFolderName");
        this.textSearchInParentFolderName.Name = nameof(this.textSearchInParentFolderName);
        // 
        // _storageManager
        // 
        resources.ApplyResources(this._storageManager, nameof(this._storageManager));
        this._storageManager.BackColor = System.Drawing.SystemColors.Window;
        this._storageManager.Name = nameof(this._storageManager);
        this._storageManager.SetTaskSettingsType(TaskSettings.Types.None);
        // 
        // _dateManager
        // 
        resources.ApplyResources(this._dateManager, nameof(this._dateManager));
        this._dateManager.BackColor = System.Drawing.SystemColors.Window;
        this._dateManager.Name = nameof(this._dateManager);
        this._dateManager.SetTaskSettingsType(TaskSettings.Types.None);
        // 
        // _executionManager
        // 
        resources.ApplyResources(this._executionManager, nameof(this._executionManager));
        this._executionManager.BackColor = System.Drawing.SystemColors.Window;
        this._executionManager.Name = nameof(this._executionManager);
        this._executionManager.SetTaskSettingsType(TaskSettings.Types.None);
        // 
        // ZugferdTaskPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = nameof(ZugferdTaskPanel);
        this.Load += this.UserSetting_Load;
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.groupBoxSettings.ResumeLayout(false);
        this.groupBoxSettings.PerformLayout();
        this.tableLayoutPanelGroupBoxSettingsMain.ResumeLayout(false);
        this.tableLayoutPanelGroupBoxSettingsMain.PerformLayout();
        this.groupBoxSectionZuGFeRD.ResumeLayout(false);
        this.groupBoxSectionZuGFeRD.PerformLayout();
        this.tableLayoutPanelSectionZuGFeRD.ResumeLayout(false);
        this.tableLayoutPanelSectionZuGFeRD.PerformLayout();
        this.groupBoxSectionXMLFile.ResumeLayout(false);
        this.groupBoxSectionXMLFile.PerformLayout();
        this.tableLayoutPanelSectionXMLFile.ResumeLayout(false);
        this.tableLayoutPanelSectionXMLFile.PerformLayout();
        this.tableLayoutPanelSectionXmlFile.ResumeLayout(false);
        this.tableLayoutPanelSectionXmlFile.PerformLayout();
        this.tableLayoutPanelXmlFileHeader.ResumeLayout(false);
        this.tableLayoutPanelXmlFileHeader.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private ContextMenuStrip contextMenuStripXmlFileRules;

    private TableLayoutPanel mainLayout;
    private TaskTypePicker checkBoxActive;
    private GroupBox groupBoxSettings;
    private TableLayoutPanel tableLayoutPanelGroupBoxSettingsMain;
    private GroupBox groupBoxSectionZuGFeRD;
    private TableLayoutPanel tableLayoutPanelSectionZuGFeRD;
    private Label labelVersion;
    private ComboBox comboBoxVersion;
    private Label labelConformanceLevelText;
    private ComboBox comboBoxConformanceLevel;
    private GroupBox groupBoxSectionXMLFile;
    private TableLayoutPanel tableLayoutPanelSectionXMLFile;
    private TableLayoutPanel tableLayoutPanelSectionXmlFile;
    private TableLayoutPanel tableLayoutPanelXmlFileHeader;
    private TextBox xmlFilePath;
    private Button buttonSelectXmlFile;
    private LinkLabel linkLabelXmlFileTest;
    private Label labelXmlFilePath;
    private CheckBox checkBoxSearchInParentFolder;
    private Label labelSearchInParentFolderName;
    private TextBox textSearchInParentFolderName;
    #endregion
    private CreateZugferdStorageManager _storageManager;
    private DateExtractionControl _dateManager;
    private ExecutionSettingsControl _executionManager;
}
