/*
 * Edits the settings of a "use template" task in a Windows Forms panel: the template file path,
 * the text encoding and code page, an optional embedded file name and the template export pairs,
 * plus nested storage, date and execution panels. SetTaskSettings pushes a TaskSettingsUseTemplate
 * and its profile into every child control, then syncs codepage visibility, the embed textbox and
 * the storage extension override. GetTaskSettings does the reverse and builds a fresh
 * TaskSettingsUseTemplate from the current control state. IsEnabled validates the inputs only
 * while the task picker is selected. Both transfer methods rely on the encoding lists that the
 * constructor binds at run time.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class TemplateTaskControl : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    /// <summary>
    /// Forwarded to the date and execution panels in SetTaskSettings, while the storage panel is
    /// always given UseTemplate instead.
    /// </summary>
    private TaskSettings.Types _taskType;

    /// <summary>
    /// Read at invocation time by the lambda wired in AddUserControlClickHandler, so a handler set
    /// after Load still fires.
    /// </summary>
    private EventHandler _valueChangedHandler;

    private IContainer components;
    private TableLayoutPanel mainLayout;
    private TaskTypePicker FeatureFlags;
    private GroupBox templateExportGroupBox;
    private DateExtractionControl dateSettings;
    private ExecutionSettingsControl executionSettings;
    private TemplateExportControl templateExportControl;
    private StorageSettingsControl storageSettings;
    private GroupBox embedGroupBox;
    private CheckBox embedCheckBox;
    private FlowLayoutPanel embedFlowLayoutPanel;
    private Label embedLabel;
    private TextBox embedTextBox;
    private GroupBox templateSettingsGroupBox;
    private Label templateFilePathLabel;
    private TextBox templateFilePathTextBox;
    private Button templateBrowseButton;
    private TableLayoutPanel templateFilePathLayout;
    private TableLayoutPanel encodingLayout;
    private ComboBox codepageComboBox;
    private Label codepageLabel;
    private ComboBox encodingTypeComboBox;
    private Label encodingTypeLabel;
    private OpenFileDialog openFileDialog;

    public TemplateTaskControl()
    {
        InitializeComponent();
        // The combo boxes get their data sources only outside the designer; GetTaskSettings casts
        // their SelectedValue and needs these lists bound.
        if (!DesignMode)
            InitEncodingTypes();
    }

    /// <summary>
    /// Gets the type of the task.
    /// </summary>
    /// <returns>The type of the task.</returns>
    public TaskSettings.Types GetTaskType()
    {
        return _taskType;
    }

    public void SetTaskType(TaskSettings.Types type)
    {
        _taskType = type;
    }
    /// <summary>
    /// Gets the activated handler.
    /// </summary>
    /// <returns>
    /// The activated handler.
    /// </returns>
    public EventHandler GetActivatedHandler()
    {
        return _valueChangedHandler;
    }

    /// <summary>
    /// Sets the activated handler.
    /// </summary>
    /// <param name="value">The activated handler.</param>
    public void SetActivatedHandler(EventHandler value)
    {
        _valueChangedHandler = value;
    }

    /// <summary>
    /// Is the task active?
    /// </summary>
    /// <returns>
    /// True or false
    /// </returns>
    public bool IsActive()
    {
        return FeatureFlags.IsPrimarySelected;
    }

    /// <summary>
    /// Gets the create parameters with the composited window style.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // OR-ing keeps every extended style the base class already set and only adds the
            // composited bit.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    private void AddUserControlClickHandler(object sender, EventArgs e)
    {
        // The lambda calls GetActivatedHandler on each change instead of capturing the current
        // value, so replacing the handler later takes effect without rewiring.
        EventHandler activated = (s, args) => GetActivatedHandler()?.Invoke(this, e);
        // Combines with any handler the picker already holds rather than replacing it; this runs
        // on Load, after InitializeComponent cleared the picker's handler to null.
        FeatureFlags.SetChangedHandler(FeatureFlags.GetChangedHandler() + activated);
    }

    /// <summary>
    /// Gets the task settings.
    /// </summary>
    /// <returns>The task settings.</returns>
    public TaskSettings GetTaskSettings()
    {
        // Each call returns a new object, so callers never share state with the controls.
        TaskSettingsUseTemplate ts = new TaskSettingsUseTemplate();

        ts.Active = FeatureFlags.IsPrimarySelected;

        templateExportControl.ApplyChanges(ts.TemplateManager);

        ts.TemplateManager.TemplateFilePath = templateFilePathTextBox.Text.Trim();

        ts.TemplateManager.EncodingType = (EncodingUtils.EncodingTypes)encodingTypeComboBox.SelectedValue;
        // The code page is saved even when the encoding is not ANSI and its combo box is hidden.
        ts.TemplateManager.Codepage = (int)codepageComboBox.SelectedValue;
        ts.TemplateManager.EmbedFile = embedCheckBox.Checked;
        ts.TemplateManager.EmbeddingFileName = embedTextBox.Text.Trim();

        storageSettings.ApplyOutputSettings(ts.StorageManager);

        dateSettings.ApplyDateSettings(ts.DateManager);

        executionSettings.WriteSettings(ts.ExecutionManager);

        return ts;
    }

    public void SetTaskSettings(Profile profile, TaskSettings.Types currentTaskForProfile, TaskSettings taskSettings)
    {
        FeatureFlags.ShowStatus();
        FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.UseTemplate) ?? "");

        // taskSettings must be a TaskSettingsUseTemplate; any other type makes the as-cast yield
        // null and the next line throws.
        TaskSettingsUseTemplate ut = taskSettings as TaskSettingsUseTemplate;
        FeatureFlags.IsPrimarySelected = ut!.Active;

        templateExportControl.LoadTemplates(profile, ut.TemplateManager);

        templateFilePathTextBox.Text = ut.TemplateManager.TemplateFilePath;
        encodingTypeComboBox.SelectedValue = ut.TemplateManager.EncodingType;
        // SelectedValue stays null when the stored encoding is not in the list, for example OTHER,
        // which InitEncodingTypes filters out. The code then falls back to ANSI with the current
        // culture's ANSI code page, written back into ut before the next line reads it.
        if (encodingTypeComboBox.SelectedValue == null)
        {
            encodingTypeComboBox.SelectedValue = EncodingUtils.EncodingTypes.ANSI;
            ut.TemplateManager.Codepage = CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
        }
        // A stored code page of 0 means unset and selects the first installed encoding's code
        // page.
        codepageComboBox.SelectedValue = ut.TemplateManager.Codepage != 0 ? ut.TemplateManager.Codepage : Encoding.GetEncodings().First().CodePage; // set default to first codepage if not exist
        embedCheckBox.Checked = ut.TemplateManager.EmbedFile;
        embedTextBox.Text = ut.TemplateManager.EmbeddingFileName;

        storageSettings.SetTaskType(TaskSettings.Types.UseTemplate);
        storageSettings.LoadProfile(profile, ut.StorageManager);

        dateSettings.SetTaskType(GetTaskType());
        dateSettings.LoadDateSettings(ut.DateManager, profile.ExtractionRules);

        executionSettings.SetTaskType(GetTaskType());
        executionSettings.LoadSettings(profile, ut.ExecutionManager);

        // Called explicitly because assigning the same SelectedValue again raises no
        // SelectedIndexChanged, which would leave the codepage visibility stale.
        EncodingTypeChanged();
        UpdateForm();
        UpdateNamespaceColor();
    }

    public bool IsEnabled(Profile profile)
    {
        if (!FeatureFlags.IsPrimarySelected)
        {
            // An inactive task has nothing to validate, so it never blocks saving.
            return true;
        }

        if (String.IsNullOrWhiteSpace(templateFilePathTextBox.Text))
        {
            MessageBox.Show(LocalizedStrings.TemplateFilePathRequired(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // An embedded name needs an extension: "data" fails here, while "data.xml" and an empty
        // box pass.
        if (embedCheckBox.Checked && !String.IsNullOrWhiteSpace(embedTextBox.Text) && String.IsNullOrWhiteSpace(Path.GetExtension(embedTextBox.Text)))
        {
            MessageBox.Show(LocalizedStrings.ExtensionIsAutomaticallySet(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        return templateExportControl.ValidatePairs();
    }

    public string Translate(string str)
    {
        if (!FeatureFlags.IsPrimarySelected)
        {
            return str;
        }
        else
        {
            // The doubled braces are format escapes, so "Report" becomes "Report {" + description
            // + "}"; any {0} placeholder in str or the description is filled with 1.
            return string.Format(str + " {{" + LocalizationHelper.GetBaseString("TaskNamespaceTemaplteExportDescr") + "}}", 1);
        }
    }

    private void EnableDisableEmbedTextbox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateForm();
        UpdateNamespaceColor();
    }

    private void EncodingTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        EncodingTypeChanged();
    }

    private void EncodingTypeChanged()
    {
        // The nullable cast turns a null SelectedValue (no selection or no data source yet) into a
        // non-ANSI case and hides the codepage row.
        if (((EncodingUtils.EncodingTypes?)encodingTypeComboBox.SelectedValue) == EncodingUtils.EncodingTypes.ANSI)
        {
            codepageComboBox.Visible = true;
            codepageLabel.Visible = true;
        }
        else
        {
            codepageComboBox.Visible = false;
            codepageLabel.Visible = false;
        }
    }

    private void UpdateForm()
    {
        embedTextBox.Enabled = embedCheckBox.Checked;
    }

    private void InitEncodingTypes()
    {
        // nameof only yields the property names "Label" and "Id", so the int type argument does
        // not matter for the enum-keyed list below.
        encodingTypeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        encodingTypeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);

        encodingTypeComboBox.DataSource = Enum.GetValues(typeof(EncodingUtils.EncodingTypes))
                                                   .Cast<EncodingUtils.EncodingTypes>()
                                                   .Where(x => x != EncodingUtils.EncodingTypes.OTHER)
                                                   .Select(x => new IdLabelPair<EncodingUtils.EncodingTypes, string>(x, EncodingUtils.GetEncodingDescription(x)))
                                                   .ToList();

        codepageComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        codepageComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);

        // Each entry shows the code page number and the display name separated by a tab, with the
        // number as the bound value.
        codepageComboBox.DataSource = Encoding.GetEncodings()
                                              .Select(x => new IdLabelPair<int, string>(x.CodePage, x.CodePage.ToString() + "\t" + x.DisplayName))
                                              .ToList();
    }

    private void TemplateBrowseButton_Click(object sender, EventArgs e)
    {
        // The dialog starts in the last backup directory from the global settings, not in the
        // folder of the current template path.
        openFileDialog.InitialDirectory = SettingsManager.Instance.GetSettings().LastBackupDirectory;
        openFileDialog.Filter = LocalizedStrings.AllSupportedFiletypesFilter();

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            // Setting Text raises TextChanged, which refreshes the storage extension override.
            templateFilePathTextBox.Text = openFileDialog.FileName.Trim();
        }
    }

    private void ExportPath_TextChanged(object sender, EventArgs e)
    {
        UpdateNamespaceColor();
    }

    private void UpdateNamespaceColor()
    {
        // Without embedding, the output takes the template's extension, so "C:\t\report.docx"
        // gives ".docx". With embedding, the override is cleared to an empty string.
        if (!embedCheckBox.Checked)
        {
            string fileNameFromFile = Path.GetExtension(templateFilePathTextBox.Text.Trim());
            storageSettings.SetExtensionOverride(fileNameFromFile);
        }
        else
        {
            storageSettings.SetExtensionOverride(String.Empty);
        }
    }

    public Dictionary<string, Control> GetControlMap()
    {
        // Maps each namespace key to the group box that hosts the related inputs; the pairing goes
        // by these constants, not by the group box names.
        return new Dictionary<string, Control>
        {
            { Constants.TaskNamespaceDateSetting, templateSettingsGroupBox },
            { Constants.TaskNamespaceStorageSetting, templateExportGroupBox },
            { Constants.TaskNamespaceUseTemplate, embedGroupBox }
        };
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // components holds designer-created non-control components; child controls are disposed by
        // base.Dispose through the Controls collection.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the picker in layout row 0, template settings in 1, template export in 2, embed in 3,
    /// storage in 4, date in 5 and execution in 6. Child task types and the picker handler start at
    /// defaults until SetTaskSettings and the Load handler set them.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateTaskControl));
        mainLayout = new TableLayoutPanel();
        templateExportGroupBox = new GroupBox();
        embedGroupBox = new GroupBox();
        embedFlowLayoutPanel = new FlowLayoutPanel();
        embedCheckBox = new CheckBox();
        embedLabel = new Label();
        embedTextBox = new TextBox();
        templateSettingsGroupBox = new GroupBox();
        encodingLayout = new TableLayoutPanel();
        codepageComboBox = new ComboBox();
        codepageLabel = new Label();
        encodingTypeComboBox = new ComboBox();
        encodingTypeLabel = new Label();
        templateFilePathLayout = new TableLayoutPanel();
        templateBrowseButton = new Button();
        templateFilePathTextBox = new TextBox();
        templateFilePathLabel = new Label();
        openFileDialog = new OpenFileDialog();
        FeatureFlags = new TaskTypePicker();
        templateExportControl = new TemplateExportControl();
        dateSettings = new DateExtractionControl();
        executionSettings = new ExecutionSettingsControl();
        storageSettings = new StorageSettingsControl();
        mainLayout.SuspendLayout();
        templateExportGroupBox.SuspendLayout();
        embedGroupBox.SuspendLayout();
        embedFlowLayoutPanel.SuspendLayout();
        templateSettingsGroupBox.SuspendLayout();
        encodingLayout.SuspendLayout();
        templateFilePathLayout.SuspendLayout();
        SuspendLayout();
        //
        // mainLayout
        //
        resources.ApplyResources(mainLayout, nameof(mainLayout));
        mainLayout.Controls.Add(FeatureFlags, 0, 0);
        mainLayout.Controls.Add(templateExportGroupBox, 0, 2);
        mainLayout.Controls.Add(dateSettings, 0, 5);
        mainLayout.Controls.Add(executionSettings, 0, 6);
        mainLayout.Controls.Add(storageSettings, 0, 4);
        mainLayout.Controls.Add(embedGroupBox, 0, 3);
        mainLayout.Controls.Add(templateSettingsGroupBox, 0, 1);
        mainLayout.Name = nameof(mainLayout);
        //
        // templateExportGroupBox
        //
        resources.ApplyResources(templateExportGroupBox, nameof(templateExportGroupBox));
        templateExportGroupBox.Controls.Add(templateExportControl);
        templateExportGroupBox.ForeColor = Color.Gray;
        templateExportGroupBox.Name = nameof(templateExportGroupBox);
        templateExportGroupBox.TabStop = false;
        //
        // embedGroupBox
        //
        resources.ApplyResources(embedGroupBox, nameof(embedGroupBox));
        embedGroupBox.Controls.Add(embedFlowLayoutPanel);
        embedGroupBox.ForeColor = Color.Gray;
        embedGroupBox.Name = nameof(embedGroupBox);
        embedGroupBox.TabStop = false;
        //
        // embedFlowLayoutPanel
        //
        resources.ApplyResources(embedFlowLayoutPanel, nameof(embedFlowLayoutPanel));
        embedFlowLayoutPanel.Controls.Add(embedCheckBox);
        embedFlowLayoutPanel.Controls.Add(embedLabel);
        embedFlowLayoutPanel.Controls.Add(embedTextBox);
        embedFlowLayoutPanel.ForeColor = SystemColors.ControlText;
        embedFlowLayoutPanel.Name = nameof(embedFlowLayoutPanel);
        //
        // embedCheckBox
        //
        resources.ApplyResources(embedCheckBox, nameof(embedCheckBox));
        embedCheckBox.Name = nameof(embedCheckBox);
        embedCheckBox.UseVisualStyleBackColor = true;
        embedCheckBox.CheckedChanged += new EventHandler(EnableDisableEmbedTextbox_CheckedChanged);
        //
        // embedLabel
        //
        resources.ApplyResources(embedLabel, nameof(embedLabel));
        embedLabel.Name = nameof(embedLabel);
        //
        // embedTextBox
        //
        resources.ApplyResources(embedTextBox, nameof(embedTextBox));
        embedTextBox.Name = nameof(embedTextBox);
        //
        // templateSettingsGroupBox
        //
        resources.ApplyResources(templateSettingsGroupBox, nameof(templateSettingsGroupBox));
        templateSettingsGroupBox.Controls.Add(encodingLayout);
        templateSettingsGroupBox.Controls.Add(templateFilePathLayout);
        templateSettingsGroupBox.Controls.Add(templateFilePathLabel);
        templateSettingsGroupBox.ForeColor = Color.Gray;
        templateSettingsGroupBox.Name = nameof(templateSettingsGroupBox);
        templateSettingsGroupBox.TabStop = false;
        //
        // encodingLayout
        //
        resources.ApplyResources(encodingLayout, nameof(encodingLayout));
        encodingLayout.Controls.Add(codepageComboBox, 1, 1);
        encodingLayout.Controls.Add(codepageLabel, 0, 1);
        encodingLayout.Controls.Add(encodingTypeComboBox, 1, 0);
        encodingLayout.Controls.Add(encodingTypeLabel, 0, 0);
        encodingLayout.ForeColor = SystemColors.ControlText;
        encodingLayout.Name = nameof(encodingLayout);
        //
        // codepageComboBox
        //
        codepageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        codepageComboBox.FormattingEnabled = true;
        resources.ApplyResources(codepageComboBox, nameof(codepageComboBox));
        codepageComboBox.Name = nameof(codepageComboBox);
        //
        // codepageLabel
        //
        resources.ApplyResources(codepageLabel, nameof(codepageLabel));
        codepageLabel.Name = nameof(codepageLabel);
        //
        // encodingTypeComboBox
        //
        encodingTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        encodingTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(encodingTypeComboBox, nameof(encodingTypeComboBox));
        encodingTypeComboBox.Name = nameof(encodingTypeComboBox);
        encodingTypeComboBox.SelectedIndexChanged += new EventHandler(EncodingTypeComboBox_SelectedIndexChanged);
        //
        // encodingTypeLabel
        //
        resources.ApplyResources(encodingTypeLabel, nameof(encodingTypeLabel));
        encodingTypeLabel.Name = nameof(encodingTypeLabel);
        //
        // templateFilePathLayout
        //
        resources.ApplyResources(templateFilePathLayout, nameof(templateFilePathLayout));
        templateFilePathLayout.Controls.Add(templateBrowseButton, 1, 0);
        templateFilePathLayout.Controls.Add(templateFilePathTextBox, 0, 0);
        templateFilePathLayout.ForeColor = SystemColors.ControlText;
        templateFilePathLayout.Name = nameof(templateFilePathLayout);
        //
        // templateBrowseButton
        //
        resources.ApplyResources(templateBrowseButton, nameof(templateBrowseButton));
        templateBrowseButton.Name = nameof(templateBrowseButton);
        templateBrowseButton.UseVisualStyleBackColor = true;
        templateBrowseButton.Click += new EventHandler(TemplateBrowseButton_Click);
        //
        // templateFilePathTextBox
        //
        resources.ApplyResources(templateFilePathTextBox, nameof(templateFilePathTextBox));
        templateFilePathTextBox.Name = nameof(templateFilePathTextBox);
        templateFilePathTextBox.TextChanged += new EventHandler(ExportPath_TextChanged);
        //
        // templateFilePathLabel
        //
        resources.ApplyResources(templateFilePathLabel, nameof(templateFilePathLabel));
        templateFilePathLabel.ForeColor = SystemColors.ControlText;
        templateFilePathLabel.Name = nameof(templateFilePathLabel);
        //
        // openFileDialog
        //
        resources.ApplyResources(openFileDialog, nameof(openFileDialog));
        //
        // FeatureFlags
        //
        FeatureFlags.IsPrimarySelected = false;
        resources.ApplyResources(FeatureFlags, nameof(FeatureFlags));
        FeatureFlags.BackColor = SystemColors.Window;
        FeatureFlags.Name = nameof(FeatureFlags);
        FeatureFlags.SetChangedHandler(null);
        FeatureFlags.SetTaskType(default);
        //
        // templateExportControl
        //
        resources.ApplyResources(templateExportControl, nameof(templateExportControl));
        templateExportControl.BackColor = SystemColors.Window;
        templateExportControl.ForeColor = SystemColors.ControlText;
        templateExportControl.Name = nameof(templateExportControl);
        //
        // dateSettings
        //
        resources.ApplyResources(dateSettings, nameof(dateSettings));
        dateSettings.BackColor = SystemColors.Window;
        dateSettings.Name = nameof(dateSettings);
        dateSettings.SetTaskType(default);
        //
        // executionSettings
        //
        resources.ApplyResources(executionSettings, nameof(executionSettings));
        executionSettings.BackColor = SystemColors.Window;
        executionSettings.Name = nameof(executionSettings);
        executionSettings.SetTaskType(default);
        //
        // storageSettings
        //
        resources.ApplyResources(storageSettings, nameof(storageSettings));
        storageSettings.BackColor = SystemColors.Window;
        storageSettings.Name = nameof(storageSettings);
        storageSettings.SetTaskType(default);
        //
        // TemplateTaskControl
        //
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        Name = nameof(TemplateTaskControl);
        Load += new EventHandler(AddUserControlClickHandler);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        templateExportGroupBox.ResumeLayout(false);
        templateExportGroupBox.PerformLayout();
        embedGroupBox.ResumeLayout(false);
        embedGroupBox.PerformLayout();
        embedFlowLayoutPanel.ResumeLayout(false);
        embedFlowLayoutPanel.PerformLayout();
        templateSettingsGroupBox.ResumeLayout(false);
        templateSettingsGroupBox.PerformLayout();
        encodingLayout.ResumeLayout(false);
        encodingLayout.PerformLayout();
        templateFilePathLayout.ResumeLayout(false);
        templateFilePathLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
