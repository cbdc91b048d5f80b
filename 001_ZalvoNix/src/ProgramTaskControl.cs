/*
 * Edits how an external program is run for a task: whether it runs, whether it runs only once on
 * documents, whether it runs hidden, the program path, its parameters and a splitting option.
 * LoadFromProfile takes the profile's example files and extraction rules into a private Data
 * object and fills the controls from an ExecutionManager, and SaveToExecutionManager writes the
 * control values back to one. The splitting combo box is shown only for SaveExtract tasks while
 * run-once is unchecked. ValidateParameters rejects some parameters for that option. Call
 * SetTaskType before LoadFromProfile, because both the visibility and the validation read the
 * stored task type.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class ProgramTaskControl : UserControl
{
    private TaskSettings.Types taskType;

    /// <summary>
    /// Holds the example files and extraction rules taken in LoadFromProfile; it is handed to the
    /// context menu's data menu each time the parameter link is clicked.
    /// </summary>
    private Data data = new Data();

    private ContextMenuHandler contextMenuHandler;

    public ProgramTaskControl()
    {
        InitializeComponent();

        // In design mode the wheel hook and the option list are skipped.
        if (!DesignMode)
        {
            // Marking the wheel event as handled keeps the wheel from changing the selected
            // option. The cast assumes the event args are HandledMouseEventArgs. The delegate is
            // stored in a static field, so every instance shares one handler.
            comboBoxSplittingOption.MouseWheel += DelegateCache.MouseWheelHandler ?? (DelegateCache.MouseWheelHandler = new MouseEventHandler(DelegateCache.Instance.MarkMouseWheelHandled));
            InitializeSplittingOptions();
        }
    }

    public TaskSettings.Types GetTaskType()
    {
        return taskType;
    }

    public void SetTaskType(TaskSettings.Types type)
    {
        taskType = type;
    }

    private void ProgramTaskControl_Load(object sender, EventArgs e)
    {
        // Created on Load, so contextMenuHandler stays null until then; the link click handler
        // depends on it.
        contextMenuHandler = new ContextMenuHandler(contextMenuStrip, textBoxParameters);
        // Passes a one-element array that holds its element type's default value.
        contextMenuHandler.BuildMenu(new ContextMenuHandler.MenuSection[1]);
        contextMenuHandler.HideItems(new string[] { "Filter", "Split" });
    }

    public void SaveToExecutionManager(ExecutionManager executionManager)
    {
        executionManager.RunProgram = checkRun.Checked;
        executionManager.RunOnlyOnce = checkRunOnlyOnceOnDocuments.Checked;
        executionManager.RunHidden = checkRunHidden.Checked;
        executionManager.ProgramFullPath = textBoxProgramPath.Text;
        executionManager.ProgramParameter = textBoxParameters.Text;
        // The cast assumes an option is selected; the list is filled in the constructor outside
        // design mode.
        executionManager.SplittingOption = (ExecutionManager.SplittingOptions)comboBoxSplittingOption.SelectedValue;
    }

    public void LoadFromProfile(Profile profile, ExecutionManager executionManager)
    {
        data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);

        // The chained assignment sets the checkbox and enables or disables the execute panel from
        // one value.
        checkRun.Checked = tableLayoutPanelExecute.Enabled = executionManager.RunProgram;
        checkRunOnlyOnceOnDocuments.Checked = executionManager.RunOnlyOnce;
        checkRunHidden.Checked = executionManager.RunHidden;
        textBoxProgramPath.Text = executionManager.ProgramFullPath;
        textBoxParameters.Text = executionManager.ProgramParameter;
        // This works because ValueMember binds each item's Value, which is the enum itself.
        comboBoxSplittingOption.SelectedValue = executionManager.SplittingOption;

        // Setting Checked to its current value raises no CheckedChanged, so both updates are
        // called here explicitly.
        UpdateSplittingOptionVisibility();
        UpdateExecuteEnabled();
    }

    private void UpdateSplittingOptionVisibility()
    {
        // For example, a SaveExtract task with run-once unchecked shows the combo box, and
        // checking run-once hides it; any other task type always hides it.
        comboBoxSplittingOption.Visible = GetTaskType() == TaskSettings.Types.SaveExtract && !checkRunOnlyOnceOnDocuments.Checked;
    }

    private void UpdateExecuteEnabled()
    {
        tableLayoutPanelExecute.Enabled = checkRun.Checked;
    }

    public bool ValidateParameters()
    {
        bool isValid = true;
        // The selected option is read even while the combo box is hidden, so a stored
        // TargetEachNewPartialDocument still triggers the check.
        if (GetTaskType() == TaskSettings.Types.SaveExtract && (ExecutionManager.SplittingOptions)comboBoxSplittingOption.SelectedValue == ExecutionManager.SplittingOptions.TargetEachNewPartialDocument)
        {
            // The parameters are rejected if they contain the name of Data.LN anywhere, as a plain
            // substring. This check only applies to output filter tasks that use
            // TargetEachNewPartialDocument.
            isValid = !textBoxParameters.Text.Contains(nameof(Data.LN));
            if (!isValid)
            {
                // The message is only shown; the caller gets false and decides what to do.
                MessageBox.Show(ResourceStrings.EXECUTION_6_FORBIDDEN_PLACEHOLDER_WITH_SAVE_OPTION(), ResourceStrings.ERROR_COMMON_TITLE(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        return isValid;
    }

    private void buttonOpen_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        // The dialog starts at the current path; if it is cancelled, the text is left unchanged.
        openFileDialog.FileName = textBoxProgramPath.Text;
        if (openFileDialog.ShowDialog(this) == DialogResult.OK)
        {
            textBoxProgramPath.Text = openFileDialog.FileName;
        }
    }

    private void linkLabelExecutionParameters_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        contextMenuHandler.AddDataMenu(data);
        // The menu opens one pixel below the link label's bottom edge.
        contextMenuStrip.Show(linkLabelExecutionParameters, 0, linkLabelExecutionParameters.Height + 1);
    }

    private void linkLabelExecutionParameters_MouseUp(object sender, MouseEventArgs e)
    {
        // Puts focus back in the parameters box after the link is clicked.
        textBoxParameters.Focus();
    }

    private void checkRun_CheckedChanged(object sender, EventArgs e)
    {
        UpdateExecuteEnabled();
    }

    private void checkRunOnlyOnceOnDocuments_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSplittingOptionVisibility();
    }

    private void InitializeSplittingOptions()
    {
        // The display and value members are set before DataSource, so the new items bind by Text
        // and Value.
        comboBoxSplittingOption.DisplayMember = nameof(DisplayItem<ExecutionManager.SplittingOptions, string>.Text);
        comboBoxSplittingOption.ValueMember = nameof(DisplayItem<ExecutionManager.SplittingOptions, string>.Value);
        // Builds one item per enum value, in the order GetEnumValues returns them, each labeled by
        // GetSplittingOptionDescription.
        comboBoxSplittingOption.DataSource = typeof(ExecutionManager.SplittingOptions).GetEnumValues().Cast<ExecutionManager.SplittingOptions>().Select(DelegateCache.OptionItemFactory ?? (DelegateCache.OptionItemFactory = new Func<ExecutionManager.SplittingOptions, DisplayItem<ExecutionManager.SplittingOptions, string>>(DelegateCache.Instance.CreateOptionItem))).ToList();
    }

    // Private fields
    private global::System.ComponentModel.IContainer components;
    private global::System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private global::System.Windows.Forms.CheckBox checkRunHidden;
    private global::System.Windows.Forms.CheckBox checkRun;
    private global::System.Windows.Forms.TextBox textBoxParameters;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelExecutionParameters;
    private global::System.Windows.Forms.Label labelExecutionParameters;
    private global::System.Windows.Forms.LinkLabel linkLabelExecutionParameters;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelFile;
    private global::System.Windows.Forms.TextBox textBoxProgramPath;
    private global::System.Windows.Forms.Button buttonOpen;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanelExecute;
    private global::System.Windows.Forms.GroupBox groupBox;
    private global::System.Windows.Forms.ComboBox comboBoxSplittingOption;
    private global::System.Windows.Forms.CheckBox checkRunOnlyOnceOnDocuments;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // Disposing the container releases the components registered with it, such as the context
        // menu strip.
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramTaskControl));
        this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.checkRunHidden = new System.Windows.Forms.CheckBox();
        this.checkRun = new System.Windows.Forms.CheckBox();
        this.textBoxParameters = new System.Windows.Forms.TextBox();
        this.tableLayoutPanelExecutionParameters = new System.Windows.Forms.TableLayoutPanel();
        this.labelExecutionParameters = new System.Windows.Forms.Label();
        this.linkLabelExecutionParameters = new System.Windows.Forms.LinkLabel();
        this.tableLayoutPanelFile = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxProgramPath = new System.Windows.Forms.TextBox();
        this.buttonOpen = new System.Windows.Forms.Button();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelExecute = new System.Windows.Forms.TableLayoutPanel();
        this.comboBoxSplittingOption = new System.Windows.Forms.ComboBox();
        this.checkRunOnlyOnceOnDocuments = new System.Windows.Forms.CheckBox();
        this.groupBox = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelExecutionParameters.SuspendLayout();
        this.tableLayoutPanelFile.SuspendLayout();
        this.tableLayoutPanel.SuspendLayout();
        this.tableLayoutPanelExecute.SuspendLayout();
        this.groupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.contextMenuStrip.Name = "contextMenuStrip";
        resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
        // 
        // checkDisableExamplesMemoryExtraction
        // 
        resources.ApplyResources(this.checkRunHidden, "checkDisableExamplesMemoryExtraction");
        this.checkRunHidden.Name = "checkDisableExamplesMemoryExtraction";
        this.checkRunHidden.UseVisualStyleBackColor = true;
        // 
        // checkRun
        // 
        resources.ApplyResources(this.checkRun, "checkRun");
        this.checkRun.Name = "checkRun";
        this.checkRun.UseVisualStyleBackColor = true;
        this.checkRun.CheckedChanged += new System.EventHandler(this.checkRun_CheckedChanged);
        // 
        // textBoxParameters
        // 
        resources.ApplyResources(this.textBoxParameters, "textBoxParameters");
        this.textBoxParameters.Name = "textBoxParameters";
        // 
        // tableLayoutPanelExecutionParameters
        // 
        resources.ApplyResources(this.tableLayoutPanelExecutionParameters, "tableLayoutPanelExecutionParameters");
        this.tableLayoutPanelExecutionParameters.Controls.Add(this.labelExecutionParameters, 0, 0);
        this.tableLayoutPanelExecutionParameters.Controls.Add(this.linkLabelExecutionParameters, 1, 0);
        this.tableLayoutPanelExecutionParameters.Name = "tableLayoutPanelExecutionParameters";
        // 
        // labelExecutionParameters
        // 
        resources.ApplyResources(this.labelExecutionParameters, "labelExecutionParameters");
        this.labelExecutionParameters.Name = "labelExecutionParameters";
        // 
        // linkLabelExecutionParameters
        // 
        resources.ApplyResources(this.linkLabelExecutionParameters, "linkLabelExecutionParameters");
        this.linkLabelExecutionParameters.Name = "linkLabelExecutionParameters";
        this.linkLabelExecutionParameters.TabStop = true;
        this.linkLabelExecutionParameters.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExecutionParameters_LinkClicked);
        this.linkLabelExecutionParameters.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelExecutionParameters_MouseUp);
        // 
        // tableLayoutPanelFile
        // 
        resources.ApplyResources(this.tableLayoutPanelFile, "tableLayoutPanelFile");
        this.tableLayoutPanelFile.Controls.Add(this.textBoxProgramPath, 0, 0);
        this.tableLayoutPanelFile.Controls.Add(this.buttonOpen, 1, 0);
        this.tableLayoutPanelFile.Name = "tableLayoutPanelFile";
        // 
        // textBoxProgramPath
        // 
        resources.ApplyResources(this.textBoxProgramPath, "textBoxProgramPath");
        this.textBoxProgramPath.Name = "textBoxProgramPath";
        // 
        // buttonOpen
        // 
        resources.ApplyResources(this.buttonOpen, "buttonOpen");
        this.buttonOpen.Name = "buttonOpen";
        this.buttonOpen.UseVisualStyleBackColor = true;
        this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
        this.tableLayoutPanel.Controls.Add(this.checkRun, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelExecute, 0, 1);
        this.tableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        // 
        // tableLayoutPanelExecute
        // 
        resources.ApplyResources(this.tableLayoutPanelExecute, "tableLayoutPanelExecute");
        this.tableLayoutPanelExecute.Controls.Add(this.comboBoxSplittingOption, 0, 5);
        this.tableLayoutPanelExecute.Controls.Add(this.tableLayoutPanelFile, 0, 0);
        this.tableLayoutPanelExecute.Controls.Add(this.tableLayoutPanelExecutionParameters, 0, 1);
        this.tableLayoutPanelExecute.Controls.Add(this.textBoxParameters, 0, 2);
        this.tableLayoutPanelExecute.Controls.Add(this.checkRunHidden, 0, 3);
        this.tableLayoutPanelExecute.Controls.Add(this.checkRunOnlyOnceOnDocuments, 0, 4);
        this.tableLayoutPanelExecute.Name = "tableLayoutPanelExecute";
        // 
        // comboBoxSplittingOption
        // 
        this.comboBoxSplittingOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxSplittingOption.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxSplittingOption, "comboBoxSplittingOption");
        this.comboBoxSplittingOption.Name = "comboBoxSplittingOption";
        // 
        // checkRunOnlyOnceOnDocuments
        // 
        resources.ApplyResources(this.checkRunOnlyOnceOnDocuments, "checkRunOnlyOnceOnDocuments");
        this.checkRunOnlyOnceOnDocuments.Name = "checkRunOnlyOnceOnDocuments";
        this.checkRunOnlyOnceOnDocuments.UseVisualStyleBackColor = true;
        this.checkRunOnlyOnceOnDocuments.CheckedChanged += new System.EventHandler(this.checkRunOnlyOnceOnDocuments_CheckedChanged);
        // 
        // groupBox
        // 
        resources.ApplyResources(this.groupBox, "groupBox");
        this.groupBox.Controls.Add(this.tableLayoutPanel);
        this.groupBox.ForeColor = System.Drawing.Color.Gray;
        this.groupBox.Name = "groupBox";
        this.groupBox.TabStop = false;
        // 
        // ExecutionManagerSettingsUserControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.groupBox);
        this.DoubleBuffered = true;
        this.Name = "ExecutionManagerSettingsUserControl";
        this.Load += new System.EventHandler(this.ProgramTaskControl_Load);
        this.tableLayoutPanelExecutionParameters.ResumeLayout(false);
        this.tableLayoutPanelExecutionParameters.PerformLayout();
        this.tableLayoutPanelFile.ResumeLayout(false);
        this.tableLayoutPanelFile.PerformLayout();
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.tableLayoutPanelExecute.ResumeLayout(false);
        this.tableLayoutPanelExecute.PerformLayout();
        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
