/*
 * Edits one template-type task of a profile in a Windows Forms panel. Add copies the settings at
 * TasksUseTemplate[taskIndex] into this control and its child editors, Save writes them back to
 * the same entry, and Contains checks the input before a save. The embed checkbox and the template
 * path together decide which file extension is passed to the output naming control. After Load,
 * any change reported by the task type selector is forwarded to the host through changedHandler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PDFShared.Classes;

public sealed class TemplateTaskControl : UserControl, ITaskControl
{
    #region Properties

    private TaskSettings.Types taskType;

    /// <summary>
    /// Picks the entry of profile.Tasks.TasksUseTemplate that Add and Save read and write, so it
    /// must be set before either is called.
    /// </summary>
    private int taskIndex;

    /// <summary>
    /// Host callback raised when the task type selector reports a change; when it is null, the
    /// forwarding lambda invokes nothing.
    /// </summary>
    private EventHandler changedHandler;

    public TaskSettings.Types GetTaskType()
    => taskType;

    public void SetTaskType(TaskSettings.Types value)
    => taskType = value;

    public int GetTaskIndex()
    => taskIndex;

    public void SetTaskIndex(int value)
    => taskIndex = value;

    public EventHandler GetChangedHandler()
    => changedHandler;

    public void SetChangedHandler(EventHandler value)
    => changedHandler = value;

    public bool IsActive()
    => taskTypeSelector.IsActive();

    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            // Adds the WS_EX_COMPOSITED extended style so the window and its children paint
            // together double-buffered, which reduces flicker with many nested layouts.
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    #endregion

    #region Controls

    private IContainer components;
    private TableLayoutPanel mainLayout;
    private TaskTypeSelector taskTypeSelector;
    private GroupBox templateManagerGroupBox;
    private DateOptionsControl dateOptionsControl;
    private ProgramTaskControl programTaskControl;
    private TemplateManagerControl templateManagerControl;
    private OutputNamingControl outputNamingControl;
    private GroupBox embeddingGroupBox;
    private CheckBox embedFileCheckBox;
    private FlowLayoutPanel embeddingFlowPanel;
    private Label embeddingFileNameLabel;
    private TextBox embeddingFileNameTextBox;
    private GroupBox templateFileGroupBox;
    private Label templateFileLabel;
    private TextBox templateFilePathTextBox;
    private Button browseTemplateButton;
    private TableLayoutPanel templateFileLayout;
    private TableLayoutPanel encodingLayout;
    private ComboBox codepageComboBox;
    private Label codepageLabel;
    private ComboBox encodingTypeComboBox;
    private Label encodingTypeLabel;
    private OpenFileDialog templateFileDialog;

    #endregion

    #region UserControl Events

    public TemplateTaskControl()
    {
        InitializeComponent();

        // Filling the combo boxes is skipped while DesignMode reports true.
        if (DesignMode) { return; }

        // Must run before Add, because assigning SelectedValue only selects an item that is
        // already bound to the list.
        FillAllComboBoxes();
    }

    private void TemplateTaskControl_Load(object sender, EventArgs eventArgs)
    {
        // Delegate.Combine keeps any handler the selector already had and appends one that raises
        // this control's changed handler with this control as sender.
        taskTypeSelector.SetChangedHandler(
            (EventHandler) Delegate.Combine(taskTypeSelector.GetChangedHandler(), new EventHandler((object innerSender, EventArgs innerArgs) => GetChangedHandler()?.Invoke(this, eventArgs)))
        );
    }

    #endregion

    #region Profile Methods

    /// <summary>
    /// The stored index is used as-is, with no range check here.
    /// </summary>
    private TaskSettingsUseTemplate GetTaskSettings(Profile profile)
    => profile.Tasks.TasksUseTemplate[GetTaskIndex()];

    public void Save(Profile profile)
    {
        var taskSettings = GetTaskSettings(profile);

        taskSettings.Active             = taskTypeSelector.IsActive();

        // The child control saves into TemplateManager first, then the five fields below are
        // written onto the same object.
        templateManagerControl.SaveSettings(taskSettings.TemplateManager);

        #region Template Manager

        taskSettings.TemplateManager.TemplateFilePath    = templateFilePathTextBox.Text.Trim();
        // Both casts need a selected item; a null SelectedValue makes the unboxing cast throw.
        taskSettings.TemplateManager.EncodingType        = (EncodingUtils.EncodingTypes) encodingTypeComboBox.SelectedValue;
        taskSettings.TemplateManager.Codepage            = (int) codepageComboBox.SelectedValue;
        taskSettings.TemplateManager.EmbedFile           = embedFileCheckBox.Checked;
        taskSettings.TemplateManager.EmbeddingFileName   = embeddingFileNameTextBox.Text.Trim();

        #endregion

        outputNamingControl.SaveSettings(taskSettings.StorageManager);

        dateOptionsControl.SaveSettings(taskSettings.DateManager);

        programTaskControl.SaveSettings(taskSettings.ExecutionManager);
    }

    public void Add(Profile profile)
    {
        #region Task

        // Clears the selector before labelling it with the template task name; a null name becomes
        // an empty string.
        taskTypeSelector.ResetState();
        taskTypeSelector.SetTaskName(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TEMPLATE) ?? string.Empty);

        #endregion

        var taskSettings = GetTaskSettings(profile);

        taskTypeSelector.SetActive(taskSettings.Active);

        #region Template Manager

        templateManagerControl.LoadSettings(profile, taskSettings.TemplateManager);

        templateFilePathTextBox.Text               = taskSettings.TemplateManager.TemplateFilePath;
        encodingTypeComboBox.SelectedValue         = taskSettings.TemplateManager.EncodingType;
        // A stored codepage of 0 means unset and falls back to the first encoding from
        // Encoding.GetEncodings. For example, 0 selects that first entry's CodePage, while 1252 is
        // kept as 1252.
        codepageComboBox.SelectedValue             = taskSettings.TemplateManager.Codepage == 0 ? Encoding.GetEncodings().First().CodePage : taskSettings.TemplateManager.Codepage;
        embedFileCheckBox.Checked                  = taskSettings.TemplateManager.EmbedFile;
        embeddingFileNameTextBox.Text              = taskSettings.TemplateManager.EmbeddingFileName;

        #endregion

        outputNamingControl.SetTaskType(TaskSettings.Types.TEMPLATE);
        outputNamingControl.LoadProfile(profile, taskSettings.StorageManager);

        dateOptionsControl.SetTaskType(GetTaskType());
        dateOptionsControl.LoadSettings(taskSettings.DateManager, profile.ExtractionRules);

        programTaskControl.SetTaskType(GetTaskType());
        programTaskControl.LoadFromProfile(profile, taskSettings.ExecutionManager);

        // Assigning values from code does not raise change events when a value is unchanged, so
        // visibility and enabled state are refreshed explicitly here.
        Storage_EncodingUseCheckIfSelectedAsCurrent();
        UpdateEmbeddingFileNameEnabled();

        // Runs after outputNamingControl.LoadProfile, so the extension set here is the one the
        // naming control ends up with.
        UpdateFileExtension();
    }

    public bool Contains(Profile profile)
    {
        // An inactive task is never validated and always passes.
        if (!taskTypeSelector.IsActive()) { return true; }

        #region Errors

        if (string.IsNullOrWhiteSpace(templateFilePathTextBox.Text))
        {
            _ = MessageBox.Show(ResourceStrings.TemplateFileMissingMessage(), ResourceStrings.WarningTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        // Only a non-blank name without an extension is rejected. For example, "data" fails, while
        // "data.xml" and an empty name pass.
        if (embedFileCheckBox.Checked && !string.IsNullOrWhiteSpace(embeddingFileNameTextBox.Text) && string.IsNullOrWhiteSpace(Path.GetExtension(embeddingFileNameTextBox.Text)))
        {
            _ = MessageBox.Show(ResourceStrings.EmbeddingFileExtensionMissingMessage(), ResourceStrings.WarningTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        #endregion

        // Once the local checks pass, the template manager control's own validation gives the
        // result.
        return
            templateManagerControl.ValidateSettings();
    }

    /// <summary>
    /// When the task is active, the looked-up string is appended to text and the result is
    /// formatted with the argument 1; an inactive task returns text unchanged.
    /// </summary>
    public string Translate(string text)
    => taskTypeSelector.IsActive() ?
            string.Format(text + ResourceStrings2.Lookup(-734812382), 1) :
            text;

    #endregion

    #region Events

    private void embedFileCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateEmbeddingFileNameEnabled();
        UpdateFileExtension();
    }

    private void encodingTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    => Storage_EncodingUseCheckIfSelectedAsCurrent();

    #endregion

    #region Methods

    /// <summary>
    /// Shows the codepage label and picker only when the encoding type is USER_SELECTED.
    /// </summary>
    private void Storage_EncodingUseCheckIfSelectedAsCurrent()
    => codepageLabel.Visible =
        codepageComboBox.Visible = (EncodingUtils.EncodingTypes) encodingTypeComboBox.SelectedValue == EncodingUtils.EncodingTypes.USER_SELECTED;

    private void UpdateEmbeddingFileNameEnabled()
    => embeddingFileNameTextBox.Enabled = embedFileCheckBox.Checked;

    /// <summary>
    /// Both combo boxes bind DisplayItem lists through the same display and value member names. The
    /// first lists one item per EncodingTypes value, and the second lists one item per encoding
    /// returned by Encoding.GetEncodings, labelled with its codepage number and display name.
    /// </summary>
    private void FillAllComboBoxes()
    {
        encodingTypeComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
        encodingTypeComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
        encodingTypeComboBox.DataSource = Enum.GetValues(typeof(EncodingUtils.EncodingTypes)).Cast<EncodingUtils.EncodingTypes>()
            .Select(i => new DisplayItem<EncodingUtils.EncodingTypes, string>(i, EncodingUtils.GetEncodingDescription(i))).ToList();

        codepageComboBox.DisplayMember = ResourceStrings2.Lookup(-734805751);
        codepageComboBox.ValueMember = ResourceStrings2.Lookup(-734805731);
        codepageComboBox.DataSource = Encoding.GetEncodings().Select(i => new DisplayItem<int, string>(i.CodePage, i.CodePage + ResourceStrings2.Lookup(-734790108) + i.DisplayName)).ToList();
    }

    private void browseTemplateButton_Click(object sender, EventArgs e)
    {
        // The dialog starts in LastBackupDirectory from the stored application settings.
        templateFileDialog.InitialDirectory = AppSettingsHost.ProfileStore.GetSettings().LastBackupDirectory;
        templateFileDialog.Filter = ResourceStrings.TemplateFileFilter();

        // Cancelling leaves the current path unchanged.
        if (templateFileDialog.ShowDialog() != DialogResult.OK) { return; }

        // Setting Text raises TextChanged, which recomputes the output file extension.
        templateFilePathTextBox.Text = templateFileDialog.FileName.Trim();
    }

    private void templateFilePathTextBox_TextChanged(object sender, EventArgs e)
    => UpdateFileExtension();

    /// <summary>
    /// With embedding off, the naming control gets the extension of the trimmed template path:
    /// "C:\t\report.html" gives ".html", and a path without an extension gives an empty string.
    /// With embedding on, the extension is always empty.
    /// </summary>
    private void UpdateFileExtension()
    {
        if (!embedFileCheckBox.Checked)
        {
            string extension = Path.GetExtension(templateFilePathTextBox.Text.Trim());

            outputNamingControl.SetFileExtension(extension);

            return;
        }

        outputNamingControl.SetFileExtension(string.Empty);
    }

    #endregion

    #region Component Designer

    /// <summary>
    /// Disposes the designer component container, if one was created, before base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the selector, template file, template manager, embedding, output naming, date options
    /// and program task panels in rows 0 to 6. It also wires the checkbox, encoding combo, browse
    /// button, path text box and Load handlers.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(TemplateTaskControl));
        mainLayout = new TableLayoutPanel();
        templateManagerGroupBox = new GroupBox();
        embeddingGroupBox = new GroupBox();
        embeddingFlowPanel = new FlowLayoutPanel();
        embedFileCheckBox = new CheckBox();
        embeddingFileNameLabel = new Label();
        embeddingFileNameTextBox = new TextBox();
        templateFileGroupBox = new GroupBox();
        encodingLayout = new TableLayoutPanel();
        codepageComboBox = new ComboBox();
        codepageLabel = new Label();
        encodingTypeComboBox = new ComboBox();
        encodingTypeLabel = new Label();
        templateFileLayout = new TableLayoutPanel();
        browseTemplateButton = new Button();
        templateFilePathTextBox = new TextBox();
        templateFileLabel = new Label();
        templateFileDialog = new OpenFileDialog();
        taskTypeSelector = new TaskTypeSelector();
        templateManagerControl = new TemplateManagerControl();
        dateOptionsControl = new DateOptionsControl();
        programTaskControl = new ProgramTaskControl();
        outputNamingControl = new OutputNamingControl();
        mainLayout.SuspendLayout();
        templateManagerGroupBox.SuspendLayout();
        embeddingGroupBox.SuspendLayout();
        embeddingFlowPanel.SuspendLayout();
        templateFileGroupBox.SuspendLayout();
        encodingLayout.SuspendLayout();
        templateFileLayout.SuspendLayout();
        SuspendLayout();

        resources.ApplyResources(mainLayout, ResourceStrings2.Lookup(-734791197));
        mainLayout.Controls.Add(taskTypeSelector, 0, 0);
        mainLayout.Controls.Add(templateManagerGroupBox, 0, 2);
        mainLayout.Controls.Add(dateOptionsControl, 0, 5);
        mainLayout.Controls.Add(programTaskControl, 0, 6);
        mainLayout.Controls.Add(outputNamingControl, 0, 4);
        mainLayout.Controls.Add(embeddingGroupBox, 0, 3);
        mainLayout.Controls.Add(templateFileGroupBox, 0, 1);
        mainLayout.Name = ResourceStrings2.Lookup(-734791197);

        resources.ApplyResources(templateManagerGroupBox, ResourceStrings2.Lookup(-734822348));
        templateManagerGroupBox.Controls.Add(templateManagerControl);
        templateManagerGroupBox.ForeColor = Color.Gray;
        templateManagerGroupBox.Name = ResourceStrings2.Lookup(-734822348);
        templateManagerGroupBox.TabStop = false;

        resources.ApplyResources(embeddingGroupBox, ResourceStrings2.Lookup(-734821949));
        embeddingGroupBox.Controls.Add(embeddingFlowPanel);
        embeddingGroupBox.ForeColor = Color.Gray;
        embeddingGroupBox.Name = ResourceStrings2.Lookup(-734821949);
        embeddingGroupBox.TabStop = false;

        resources.ApplyResources(embeddingFlowPanel, ResourceStrings2.Lookup(-734821923));
        embeddingFlowPanel.Controls.Add(embedFileCheckBox);
        embeddingFlowPanel.Controls.Add(embeddingFileNameLabel);
        embeddingFlowPanel.Controls.Add(embeddingFileNameTextBox);
        embeddingFlowPanel.ForeColor = SystemColors.ControlText;
        embeddingFlowPanel.Name = ResourceStrings2.Lookup(-734821923);

        resources.ApplyResources(embedFileCheckBox, ResourceStrings2.Lookup(-734821911));
        embedFileCheckBox.Name = ResourceStrings2.Lookup(-734821911);
        embedFileCheckBox.UseVisualStyleBackColor = true;
        embedFileCheckBox.CheckedChanged += new EventHandler(embedFileCheckBox_CheckedChanged);

        resources.ApplyResources(embeddingFileNameLabel, ResourceStrings2.Lookup(-734791424));
        embeddingFileNameLabel.Name = ResourceStrings2.Lookup(-734791424);

        resources.ApplyResources(embeddingFileNameTextBox, ResourceStrings2.Lookup(-734821894));
        embeddingFileNameTextBox.Name = ResourceStrings2.Lookup(-734821894);

        resources.ApplyResources(templateFileGroupBox, ResourceStrings2.Lookup(-734821988));
        templateFileGroupBox.Controls.Add(encodingLayout);
        templateFileGroupBox.Controls.Add(templateFileLayout);
        templateFileGroupBox.Controls.Add(templateFileLabel);
        templateFileGroupBox.ForeColor = Color.Gray;
        templateFileGroupBox.Name = ResourceStrings2.Lookup(-734821988);
        templateFileGroupBox.TabStop = false;

        resources.ApplyResources(encodingLayout, ResourceStrings2.Lookup(-734790817));
        encodingLayout.Controls.Add(codepageComboBox, 1, 1);
        encodingLayout.Controls.Add(codepageLabel, 0, 1);
        encodingLayout.Controls.Add(encodingTypeComboBox, 1, 0);
        encodingLayout.Controls.Add(encodingTypeLabel, 0, 0);
        encodingLayout.ForeColor = SystemColors.ControlText;
        encodingLayout.Name = ResourceStrings2.Lookup(-734790817);

        codepageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        codepageComboBox.FormattingEnabled = true;
        resources.ApplyResources(codepageComboBox, ResourceStrings2.Lookup(-734809686));
        codepageComboBox.Name = ResourceStrings2.Lookup(-734809686);

        resources.ApplyResources(codepageLabel, ResourceStrings2.Lookup(-734809776));
        codepageLabel.Name = ResourceStrings2.Lookup(-734809776);

        encodingTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        encodingTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(encodingTypeComboBox, ResourceStrings2.Lookup(-734809758));
        encodingTypeComboBox.Name = ResourceStrings2.Lookup(-734809758);
        encodingTypeComboBox.SelectedIndexChanged += new EventHandler(encodingTypeComboBox_SelectedIndexChanged);

        resources.ApplyResources(encodingTypeLabel, ResourceStrings2.Lookup(-734791335));
        encodingTypeLabel.Name = ResourceStrings2.Lookup(-734791335);

        resources.ApplyResources(templateFileLayout, ResourceStrings2.Lookup(-734791046));
        templateFileLayout.Controls.Add(browseTemplateButton, 1, 0);
        templateFileLayout.Controls.Add(templateFilePathTextBox, 0, 0);
        templateFileLayout.ForeColor = SystemColors.ControlText;
        templateFileLayout.Name = ResourceStrings2.Lookup(-734791046);

        resources.ApplyResources(browseTemplateButton, ResourceStrings2.Lookup(-734821973));
        browseTemplateButton.Name = ResourceStrings2.Lookup(-734821973);
        browseTemplateButton.UseVisualStyleBackColor = true;
        browseTemplateButton.Click += new EventHandler(browseTemplateButton_Click);

        resources.ApplyResources(templateFilePathTextBox, ResourceStrings2.Lookup(-734822065));
        templateFilePathTextBox.Name = ResourceStrings2.Lookup(-734822065);
        templateFilePathTextBox.TextChanged += new EventHandler(templateFilePathTextBox_TextChanged);

        resources.ApplyResources(templateFileLabel, ResourceStrings2.Lookup(-734791388));
        templateFileLabel.ForeColor = SystemColors.ControlText;
        templateFileLabel.Name = ResourceStrings2.Lookup(-734791388);

        templateFileDialog.DefaultExt = ResourceStrings2.Lookup(-734822054);
        resources.ApplyResources(templateFileDialog, ResourceStrings2.Lookup(-734822036));

        taskTypeSelector.SetActive(false);
        resources.ApplyResources(taskTypeSelector, ResourceStrings2.Lookup(-734818572));
        taskTypeSelector.BackColor = SystemColors.Window;
        taskTypeSelector.Name = ResourceStrings2.Lookup(-734818572);
        taskTypeSelector.SetChangedHandler(null);
        taskTypeSelector.SetTaskType(default(TaskSettings.Types));

        resources.ApplyResources(templateManagerControl, ResourceStrings2.Lookup(-734822018));
        templateManagerControl.BackColor = SystemColors.Window;
        templateManagerControl.ForeColor = SystemColors.ControlText;
        templateManagerControl.Name = ResourceStrings2.Lookup(-734822018);

        resources.ApplyResources(dateOptionsControl, ResourceStrings2.Lookup(-734819711));
        dateOptionsControl.BackColor = SystemColors.Window;
        dateOptionsControl.Name = ResourceStrings2.Lookup(-734819711);
        dateOptionsControl.SetTaskType(default(TaskSettings.Types));

        resources.ApplyResources(programTaskControl, ResourceStrings2.Lookup(-734819692));
        programTaskControl.BackColor = SystemColors.Window;
        programTaskControl.Name = ResourceStrings2.Lookup(-734819692);
        programTaskControl.SetTaskType(default(TaskSettings.Types));

        resources.ApplyResources(outputNamingControl, ResourceStrings2.Lookup(-734822127));
        outputNamingControl.BackColor = SystemColors.Window;
        outputNamingControl.Name = ResourceStrings2.Lookup(-734822127);
        outputNamingControl.SetTaskType(default(TaskSettings.Types));

        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        Name = ResourceStrings2.Lookup(-734822111);
        Load += new EventHandler(TemplateTaskControl_Load);

        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        templateManagerGroupBox.ResumeLayout(false);
        templateManagerGroupBox.PerformLayout();
        embeddingGroupBox.ResumeLayout(false);
        embeddingGroupBox.PerformLayout();
        embeddingFlowPanel.ResumeLayout(false);
        embeddingFlowPanel.PerformLayout();
        templateFileGroupBox.ResumeLayout(false);
        templateFileGroupBox.PerformLayout();
        encodingLayout.ResumeLayout(false);
        encodingLayout.PerformLayout();
        templateFileLayout.ResumeLayout(false);
        templateFileLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
