/*
 * A settings panel for the PDF/A conversion task. It has five rows: the task picker, a group with
 * the PDF/A version and skip option, then the output, date extraction and execution sub-controls.
 * SetTaskSettings copies a profile's stored settings into the controls, and GetTaskSettings builds
 * a fresh settings object back from them. Each sub-control reads and writes its own manager on
 * that object. Changes made in the picker are forwarded through the panel's own changed handler
 * once the panel has loaded.
 */
using System;
using System.Linq;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed class ConvertToPdfAPanel : System.Windows.Forms.UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider {
    private PDFShared.Classes.TaskSettings.Types taskType;

    private EventHandler changedHandler;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel mainLayout;

    private TaskTypePicker FeatureFlags;

    private System.Windows.Forms.GroupBox pdfAGroupBox;

    private System.Windows.Forms.TableLayoutPanel pdfALayout;

    private System.Windows.Forms.Label versionLabel;

    private System.Windows.Forms.ComboBox versionComboBox;

    private System.Windows.Forms.CheckBox skipIfAlreadyPdfACheckBox;

    private OutputSettingsControl outputSettings;

    private DateExtractionControl dateExtraction;

    private ExecutionSettingsControl executionSettings;

    private bool isLoading = true;

    public ConvertToPdfAPanel() {
        InitializeComponent();
        InitializeVersionList();
    }

    public PDFShared.Classes.TaskSettings.Types GetTaskType() {
        return taskType;
    }

    public void SetTaskType(PDFShared.Classes.TaskSettings.Types value) {
        taskType = value;
    }

    public EventHandler GetChangedHandler() {
        return changedHandler;
    }

    public void SetChangedHandler(EventHandler value) {
        changedHandler = value;
    }

    public bool IsActive() {
        return FeatureFlags.IsPrimarySelected;
    }

    protected override System.Windows.Forms.CreateParams CreateParams
    {
        get {
            System.Windows.Forms.CreateParams createParams = base.CreateParams;
            // Adds one extended window style bit to whatever the base class already requests,
            // leaving the other bits intact.
            createParams.ExStyle |= 33554432;
            return createParams;
        }
    }

    private void ConvertToPdfAPanel_Load(object sender, EventArgs e) {
        TaskTypePicker picker = FeatureFlags;
        // Chains onto the picker's existing handler instead of replacing it. The panel's handler
        // is read at invocation time, so a handler set after Load still fires. Note that it passes
        // the Load event's args, not the picker's.
        picker.SetChangedHandler((EventHandler)Delegate.Combine(picker.GetChangedHandler(), (EventHandler)delegate {
            GetChangedHandler()?.Invoke(this, e);
        }));
        // Marks wheel events as handled so that scrolling the page over the combo box does not
        // step through versions.
        versionComboBox.MouseWheel += (object wheelSender, System.Windows.Forms.MouseEventArgs wheelArgs) => ((System.Windows.Forms.HandledMouseEventArgs)wheelArgs).Handled = true;
    }

    public PDFShared.Classes.TaskSettings GetTaskSettings() {
        PDFShared.Classes.TaskSettingsConvertToPdfA taskSettingsConvertToPdfA = new PDFShared.Classes.TaskSettingsConvertToPdfA();
        taskSettingsConvertToPdfA.Active = FeatureFlags.IsPrimarySelected;
        PDFShared.Classes.PdfASettings pdfASettings = taskSettingsConvertToPdfA.PdfASettings;
        // The unboxing cast needs a selected item whose value is a PdfAVersions. An empty
        // selection makes SelectedValue null, and the cast then throws.
        pdfASettings.Version = (PDFShared.Classes.PdfASettings.PdfAVersions)versionComboBox.SelectedValue;
        pdfASettings.SkipIfAlreadyPdfA = skipIfAlreadyPdfACheckBox.Checked;
        outputSettings.ApplyOutputSettings(taskSettingsConvertToPdfA.StorageManager);
        dateExtraction.ApplyDateSettings(taskSettingsConvertToPdfA.DateManager);
        executionSettings.WriteSettings(taskSettingsConvertToPdfA.ExecutionManager);
        return taskSettingsConvertToPdfA;
    }

    public void SetTaskSettings(PDFShared.Classes.Profile profile, PDFShared.Classes.TaskSettings.Types type, PDFShared.Classes.TaskSettings settings) {
        FeatureFlags.SetStatusText(PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.ConvertToPdfA) ?? string.Empty);
        // The settings must be a TaskSettingsConvertToPdfA. Any other type gives null here, and
        // the next line throws. The profile must also be non-null because its ExtractionRules are
        // read below.
        PDFShared.Classes.TaskSettingsConvertToPdfA taskSettingsConvertToPdfA = settings as PDFShared.Classes.TaskSettingsConvertToPdfA;
        FeatureFlags.IsPrimarySelected = taskSettingsConvertToPdfA.Active;
        PDFShared.Classes.PdfASettings pdfASettings = taskSettingsConvertToPdfA.PdfASettings;
        versionComboBox.SelectedValue = pdfASettings.Version;
        skipIfAlreadyPdfACheckBox.Checked = pdfASettings.SkipIfAlreadyPdfA;
        // Each sub-control receives the task type before its load call, so it loads with the
        // current type rather than the default set in InitializeComponent.
        outputSettings.SetTaskType(GetTaskType());
        outputSettings.LoadProfile(profile, taskSettingsConvertToPdfA.StorageManager);
        dateExtraction.SetTaskType(GetTaskType());
        dateExtraction.LoadDateSettings(taskSettingsConvertToPdfA.DateManager, profile.ExtractionRules);
        executionSettings.SetTaskType(GetTaskType());
        executionSettings.LoadSettings(profile, taskSettingsConvertToPdfA.ExecutionManager);
        isLoading = false;
    }

    public bool IsEnabled(PDFShared.Classes.Profile profile) {
        // An inactive task never blocks. For an active task all three sub-controls must pass, and
        // && stops at the first one that fails, so the later checks are not run.
        if (!FeatureFlags.IsPrimarySelected) {
            return true;
        }
        return outputSettings.Validate() && dateExtraction.IsValid() && executionSettings.Validate();
    }

    public string Translate(string text) {
        if (!FeatureFlags.IsPrimarySelected) {
            return text;
        }
        return string.Format(text + StringCryptoHelper.Get(25404420), 1);
    }

    private void InitializeVersionList() {
        // nameof yields only the property names "Label" and "Id", so the generic arguments used
        // here need not match the bound item type. Both members are set before DataSource so the
        // binding uses them.
        versionComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        versionComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // Each available version becomes one item whose Id is the enum value. That is why
        // SelectedValue can be assigned and read as a PdfAVersions elsewhere.
        versionComboBox.DataSource = (from version in PDFShared.Classes.PdfASettings.GetAvailableVersions()
                                      select new IdLabelPair<PDFShared.Classes.PdfASettings.PdfAVersions, string>(version, PDFShared.Classes.PdfASettings.GetVersionDescription(version))).ToList();
    }

    public System.Windows.Forms.GroupBox GetOptionsGroupBox() {
        return outputSettings.GetGroupBox();
    }

    public System.Windows.Forms.GroupBox GetOutputGroupBox() {
        return dateExtraction.GetGroupBox();
    }

    public System.Windows.Forms.GroupBox GetFilterGroupBox() {
        return executionSettings.GetGroupBox();
    }

    public System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> GetControlMap() {
        // Exposes only the PDF/A group box under a single key. The sub-controls supply their group
        // boxes through the three getters above.
        return new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> {
            {
                StringCryptoHelper.Get(25338713),
                pdfAGroupBox
            }
        };
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree with layout suspended so that properties can be set without
    /// relayout. It stacks the five parts in rows 0 to 4 of a single full-width column. Localized
    /// texts come from resources keyed by control name, and the Load handler is wired last.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ConvertToPdfAPanel));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        FeatureFlags = new TaskTypePicker();
        pdfAGroupBox = new System.Windows.Forms.GroupBox();
        pdfALayout = new System.Windows.Forms.TableLayoutPanel();
        versionLabel = new System.Windows.Forms.Label();
        versionComboBox = new System.Windows.Forms.ComboBox();
        skipIfAlreadyPdfACheckBox = new System.Windows.Forms.CheckBox();
        outputSettings = new OutputSettingsControl();
        dateExtraction = new DateExtractionControl();
        executionSettings = new ExecutionSettingsControl();
        mainLayout.SuspendLayout();
        pdfAGroupBox.SuspendLayout();
        pdfALayout.SuspendLayout();
        SuspendLayout();
        mainLayout.AutoSize = true;
        mainLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        mainLayout.ColumnCount = 1;
        mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
        mainLayout.Controls.Add(FeatureFlags, 0, 0);
        mainLayout.Controls.Add(pdfAGroupBox, 0, 1);
        mainLayout.Controls.Add(outputSettings, 0, 2);
        mainLayout.Controls.Add(dateExtraction, 0, 3);
        mainLayout.Controls.Add(executionSettings, 0, 4);
        mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
        mainLayout.Location = new System.Drawing.Point(0, 0);
        mainLayout.Margin = new System.Windows.Forms.Padding(6);
        mainLayout.Name = StringCryptoHelper.Get(25356024);
        mainLayout.RowCount = 5;
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.Size = new System.Drawing.Size(1114, 1820);
        mainLayout.TabIndex = 0;
        FeatureFlags.AutoSize = true;
        FeatureFlags.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        FeatureFlags.BackColor = System.Drawing.SystemColors.Window;
        FeatureFlags.Dock = System.Windows.Forms.DockStyle.Top;
        FeatureFlags.Font = new System.Drawing.Font(StringCryptoHelper.Get(25301167), 9f);
        FeatureFlags.Location = new System.Drawing.Point(11, 0);
        FeatureFlags.Margin = new System.Windows.Forms.Padding(11, 0, 11, 13);
        FeatureFlags.Name = StringCryptoHelper.Get(25427278);
        FeatureFlags.SetChangedHandler(null);
        FeatureFlags.Size = new System.Drawing.Size(1092, 274);
        FeatureFlags.TabIndex = 0;
        FeatureFlags.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        pdfAGroupBox.AutoSize = true;
        pdfAGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        pdfAGroupBox.Controls.Add(pdfALayout);
        pdfAGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        pdfAGroupBox.ForeColor = System.Drawing.Color.Gray;
        pdfAGroupBox.Location = new System.Drawing.Point(33, 293);
        pdfAGroupBox.Margin = new System.Windows.Forms.Padding(33, 6, 33, 6);
        pdfAGroupBox.Name = StringCryptoHelper.Get(25422547);
        pdfAGroupBox.Padding = new System.Windows.Forms.Padding(22, 6, 22, 6);
        pdfAGroupBox.Size = new System.Drawing.Size(1048, 144);
        pdfAGroupBox.TabIndex = 1;
        pdfAGroupBox.TabStop = false;
        componentResourceManager.ApplyResources(pdfAGroupBox, StringCryptoHelper.Get(25422547));
        pdfALayout.AutoSize = true;
        pdfALayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        pdfALayout.ColumnCount = 2;
        pdfALayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        pdfALayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
        pdfALayout.Controls.Add(versionLabel, 0, 0);
        pdfALayout.Controls.Add(versionComboBox, 1, 0);
        pdfALayout.Controls.Add(skipIfAlreadyPdfACheckBox, 0, 1);
        pdfALayout.Dock = System.Windows.Forms.DockStyle.Top;
        pdfALayout.ForeColor = System.Drawing.SystemColors.ControlText;
        pdfALayout.Location = new System.Drawing.Point(22, 38);
        pdfALayout.Margin = new System.Windows.Forms.Padding(6);
        pdfALayout.Name = StringCryptoHelper.Get(25409624);
        pdfALayout.RowCount = 2;
        pdfALayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        pdfALayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        pdfALayout.Size = new System.Drawing.Size(1004, 100);
        pdfALayout.TabIndex = 0;
        versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        versionLabel.AutoSize = true;
        versionLabel.Location = new System.Drawing.Point(6, 10);
        versionLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        versionLabel.Name = StringCryptoHelper.Get(25422398);
        versionLabel.Size = new System.Drawing.Size(173, 32);
        versionLabel.TabIndex = 0;
        componentResourceManager.ApplyResources(versionLabel, StringCryptoHelper.Get(25422398));
        versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        versionComboBox.FormattingEnabled = true;
        versionComboBox.Location = new System.Drawing.Point(191, 6);
        versionComboBox.Margin = new System.Windows.Forms.Padding(6);
        versionComboBox.Name = StringCryptoHelper.Get(25422381);
        versionComboBox.Size = new System.Drawing.Size(450, 40);
        versionComboBox.TabIndex = 1;
        skipIfAlreadyPdfACheckBox.AutoSize = true;
        pdfALayout.SetColumnSpan(skipIfAlreadyPdfACheckBox, 2);
        skipIfAlreadyPdfACheckBox.Location = new System.Drawing.Point(6, 58);
        skipIfAlreadyPdfACheckBox.Margin = new System.Windows.Forms.Padding(6);
        skipIfAlreadyPdfACheckBox.Name = StringCryptoHelper.Get(25422365);
        skipIfAlreadyPdfACheckBox.Size = new System.Drawing.Size(508, 36);
        skipIfAlreadyPdfACheckBox.TabIndex = 2;
        componentResourceManager.ApplyResources(skipIfAlreadyPdfACheckBox, StringCryptoHelper.Get(25422365));
        skipIfAlreadyPdfACheckBox.UseVisualStyleBackColor = true;
        outputSettings.AutoSize = true;
        outputSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        outputSettings.BackColor = System.Drawing.SystemColors.Window;
        outputSettings.Dock = System.Windows.Forms.DockStyle.Top;
        outputSettings.Font = new System.Drawing.Font(StringCryptoHelper.Get(25301167), 9f);
        outputSettings.Location = new System.Drawing.Point(11, 443);
        outputSettings.Margin = new System.Windows.Forms.Padding(11, 0, 11, 0);
        outputSettings.Name = StringCryptoHelper.Get(25424882);
        outputSettings.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
        outputSettings.Size = new System.Drawing.Size(1092, 667);
        outputSettings.TabIndex = 2;
        outputSettings.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        dateExtraction.AutoSize = true;
        dateExtraction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        dateExtraction.BackColor = System.Drawing.SystemColors.Window;
        dateExtraction.Dock = System.Windows.Forms.DockStyle.Top;
        dateExtraction.Font = new System.Drawing.Font(StringCryptoHelper.Get(25301167), 9f);
        dateExtraction.Location = new System.Drawing.Point(11, 1110);
        dateExtraction.Margin = new System.Windows.Forms.Padding(11, 0, 11, 0);
        dateExtraction.Name = StringCryptoHelper.Get(25424860);
        dateExtraction.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
        dateExtraction.Size = new System.Drawing.Size(1092, 222);
        dateExtraction.TabIndex = 3;
        dateExtraction.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        executionSettings.AutoSize = true;
        executionSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        executionSettings.BackColor = System.Drawing.SystemColors.Window;
        executionSettings.Dock = System.Windows.Forms.DockStyle.Top;
        executionSettings.Font = new System.Drawing.Font(StringCryptoHelper.Get(25301167), 9f);
        executionSettings.Location = new System.Drawing.Point(11, 1332);
        executionSettings.Margin = new System.Windows.Forms.Padding(11, 0, 11, 0);
        executionSettings.Name = StringCryptoHelper.Get(25424847);
        executionSettings.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
        executionSettings.Size = new System.Drawing.Size(1092, 488);
        executionSettings.TabIndex = 4;
        executionSettings.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        AutoScaleDimensions = new System.Drawing.SizeF(13f, 32f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        Margin = new System.Windows.Forms.Padding(6);
        Name = StringCryptoHelper.Get(25422338);
        Size = new System.Drawing.Size(1114, 1941);
        base.Load += ConvertToPdfAPanel_Load;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        pdfAGroupBox.ResumeLayout(false);
        pdfAGroupBox.PerformLayout();
        pdfALayout.ResumeLayout(false);
        pdfALayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
