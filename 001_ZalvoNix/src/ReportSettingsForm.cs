/*
 * Dialog that edits the report settings, saves them and starts processing. When the form is
 * constructed it takes the report settings from ProfileStore. When it is shown, it fills the
 * period list and copies those settings into the controls. Choosing a period moves the matching
 * option panel into view. OK writes the control values back, saves, hands the settings to IPCData
 * and starts ProcessingMonitor2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PDFShared.Classes;
using static PDFShared.Classes.ReportGenerator;

public sealed class ReportSettingsForm : Form
{

    private IContainer components;

    private Label labelDateSeparator;

    private DateTimePicker dateTimePickerTo;

    private DateTimePicker dateTimePickerFrom;

    private Button buttonOk;

    private Button buttonCancel;

    private TableLayoutPanel tableLayoutPanelPeriod;

    private Label labelDays;

    private Label labelPeriod;

    private NumericUpDown numericUpDownLastXDays;

    private TableLayoutPanel tableLayoutPanelOutput;

    private CheckBox checkBoxOpenReport;

    private Label labelStorageDirectory;

    private TextBox textBoxStorageDirectory;

    private Button buttonBrowse;

    private CheckBox checkBoxAddDateToFileName;

    private GroupBox groupBoxSettings;

    private Label labelStorageDescription;

    private ComboBox comboBoxPeriod;

    private FlowLayoutPanel flowLayoutPanelLastXDays;

    private FlowLayoutPanel flowLayoutPanelDateRange;

    private Panel panelPeriodOptions;

    private FlowLayoutPanel flowLayoutPanelHidden;

    private FolderBrowserDialog folderBrowserDialog;

    /// <summary>
    /// Read once, when the form is constructed. LoadSettings copies it into the controls and
    /// buttonOk_Click writes the control values back into it.
    /// </summary>
    private ReportSettings reportSettings = ProfileStore.Instance.GetSettings().ReportSettings;

    public ReportSettingsForm()
    {
        InitializeComponent();
        // Runs after InitializeComponent, so it replaces any font applied from resources.
        // AutoScaleMode.Font then scales the layout to this font.
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
    }

    private void ReportSettingsForm_Shown(object sender, EventArgs e)
    {
        // Disabled first so that only the TextChanged handler can enable OK, which it does once
        // LoadSettings puts a non-blank directory into the text box.
        buttonOk.Enabled = false;
        FillPeriods();
        LoadSettings();
    }

    private void FillPeriods()
    {
        Periods[] array = new Periods[5]
        {
            Periods.Today,
            Periods.Yesterday,
            Periods.LastXDays,
            Periods.FromTo,
            Periods.Unrestricted
        };
        foreach (Periods period in array)
        {
            comboBoxPeriod.Items.Add(new KeyValuePair<string, Periods>(GetDescription(period), period));
        }

        // DisplayMember and ValueMember are set before DataSource, so SelectedValue returns the
        // Periods value and never the pair itself.
        comboBoxPeriod.DisplayMember = nameof(KeyValuePair<string, Periods>.Key);
        comboBoxPeriod.ValueMember = nameof(KeyValuePair<string, Periods>.Value);
        comboBoxPeriod.DataSource = comboBoxPeriod.Items.Cast<object>().ToList();
    }

    private void LoadSettings()
    {
        comboBoxPeriod.SelectedValue = reportSettings.Period;
        // NumericUpDown and DateTimePicker throw if a stored value falls outside the control's
        // Minimum/Maximum or MinDate/MaxDate.
        numericUpDownLastXDays.Value = reportSettings.LastXDays;
        dateTimePickerFrom.Value = reportSettings.DateFrom;
        dateTimePickerTo.Value = reportSettings.DateTo;
        textBoxStorageDirectory.Text = reportSettings.StorageDirectory;
        checkBoxAddDateToFileName.Checked = reportSettings.AddDateToFileName;
        checkBoxOpenReport.Checked = reportSettings.OpenReportAfterCreating;
        // Called directly because setting SelectedValue to the already-selected period does not
        // raise SelectedIndexChanged.
        UpdatePeriodControls();
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        reportSettings.OutputTarget = ReportSettings.OutputTargets.CustomDirectory;
        reportSettings.Period = (Periods)comboBoxPeriod.SelectedValue;
        reportSettings.LastXDays = (int)numericUpDownLastXDays.Value;
        reportSettings.DateFrom = dateTimePickerFrom.Value;
        reportSettings.DateTo = dateTimePickerTo.Value;
        reportSettings.StorageDirectory = textBoxStorageDirectory.Text;
        reportSettings.AddDateToFileName = checkBoxAddDateToFileName.Checked;
        reportSettings.OpenReportAfterCreating = checkBoxOpenReport.Checked;
        // The settings are saved before processing starts.
        ProfileStore.Instance.GetSettings().Save();
        IPCData.ReportSettings = reportSettings;
        ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.Command.Start);
        base.DialogResult = DialogResult.OK;
    }

    private void comboBoxPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdatePeriodControls();
    }

    private void UpdatePeriodControls()
    {
        // Shows an option panel by reparenting it. For example, LastXDays puts the day-count panel
        // into panelPeriodOptions and parks the date-range panel in flowLayoutPanelHidden, while
        // Unrestricted parks both.
        flowLayoutPanelLastXDays.Parent = (((Periods)comboBoxPeriod.SelectedValue == Periods.LastXDays) ? (Control)panelPeriodOptions : flowLayoutPanelHidden);
        flowLayoutPanelDateRange.Parent = (((Periods)comboBoxPeriod.SelectedValue == Periods.FromTo) ? (Control)panelPeriodOptions : flowLayoutPanelHidden);
    }

    private void buttonBrowse_Click(object sender, EventArgs e)
    {
        // Opens the browser at the current text; on cancel the text stays unchanged.
        folderBrowserDialog.SelectedPath = textBoxStorageDirectory.Text;
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            textBoxStorageDirectory.Text = folderBrowserDialog.SelectedPath;
        }
    }

    private void textBoxStorageDirectory_TextChanged(object sender, EventArgs e)
    {
        // Only blank or whitespace text disables OK; whether the directory exists is not checked
        // here.
        buttonOk.Enabled = !string.IsNullOrWhiteSpace(textBoxStorageDirectory.Text);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout; control names and resource keys come from StringTable.
    /// Suspend/ResumeLayout pairs batch layout until every control is added.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportSettingsForm));
        labelDateSeparator = new System.Windows.Forms.Label();
        dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
        dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
        buttonOk = new System.Windows.Forms.Button();
        buttonCancel = new System.Windows.Forms.Button();
        tableLayoutPanelPeriod = new System.Windows.Forms.TableLayoutPanel();
        labelPeriod = new System.Windows.Forms.Label();
        comboBoxPeriod = new System.Windows.Forms.ComboBox();
        panelPeriodOptions = new System.Windows.Forms.Panel();
        flowLayoutPanelHidden = new System.Windows.Forms.FlowLayoutPanel();
        flowLayoutPanelDateRange = new System.Windows.Forms.FlowLayoutPanel();
        flowLayoutPanelLastXDays = new System.Windows.Forms.FlowLayoutPanel();
        numericUpDownLastXDays = new System.Windows.Forms.NumericUpDown();
        labelDays = new System.Windows.Forms.Label();
        tableLayoutPanelOutput = new System.Windows.Forms.TableLayoutPanel();
        checkBoxOpenReport = new System.Windows.Forms.CheckBox();
        labelStorageDirectory = new System.Windows.Forms.Label();
        textBoxStorageDirectory = new System.Windows.Forms.TextBox();
        buttonBrowse = new System.Windows.Forms.Button();
        checkBoxAddDateToFileName = new System.Windows.Forms.CheckBox();
        labelStorageDescription = new System.Windows.Forms.Label();
        groupBoxSettings = new System.Windows.Forms.GroupBox();
        folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        tableLayoutPanelPeriod.SuspendLayout();
        flowLayoutPanelHidden.SuspendLayout();
        flowLayoutPanelDateRange.SuspendLayout();
        flowLayoutPanelLastXDays.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownLastXDays).BeginInit();
        tableLayoutPanelOutput.SuspendLayout();
        groupBoxSettings.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(labelDateSeparator, StringTable.Get(25171961));
        labelDateSeparator.Name = StringTable.Get(25171961);
        resources.ApplyResources(dateTimePickerTo, StringTable.Get(25409712));
        dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        dateTimePickerTo.Name = StringTable.Get(25409712);
        resources.ApplyResources(dateTimePickerFrom, StringTable.Get(25409726));
        dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        dateTimePickerFrom.Name = StringTable.Get(25409726);
        resources.ApplyResources(buttonOk, StringTable.Get(25182406));
        buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        buttonOk.Name = StringTable.Get(25182406);
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += new System.EventHandler(buttonOk_Click);
        resources.ApplyResources(buttonCancel, StringTable.Get(25354319));
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Name = StringTable.Get(25354319);
        buttonCancel.UseVisualStyleBackColor = true;
        resources.ApplyResources(tableLayoutPanelPeriod, StringTable.Get(25405946));
        tableLayoutPanelPeriod.Controls.Add(labelPeriod, 0, 0);
        tableLayoutPanelPeriod.Controls.Add(comboBoxPeriod, 0, 1);
        tableLayoutPanelPeriod.Controls.Add(panelPeriodOptions, 1, 1);
        tableLayoutPanelPeriod.Controls.Add(flowLayoutPanelHidden, 1, 0);
        tableLayoutPanelPeriod.Name = StringTable.Get(25405946);
        resources.ApplyResources(labelPeriod, StringTable.Get(25356138));
        labelPeriod.Name = StringTable.Get(25356138);
        resources.ApplyResources(comboBoxPeriod, StringTable.Get(25405890));
        comboBoxPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxPeriod.FormattingEnabled = true;
        comboBoxPeriod.Name = StringTable.Get(25405890);
        comboBoxPeriod.SelectedIndexChanged += new System.EventHandler(comboBoxPeriod_SelectedIndexChanged);
        resources.ApplyResources(panelPeriodOptions, StringTable.Get(25182262));
        panelPeriodOptions.Name = StringTable.Get(25182262);
        resources.ApplyResources(flowLayoutPanelHidden, StringTable.Get(25182239));
        flowLayoutPanelHidden.Controls.Add(flowLayoutPanelDateRange);
        flowLayoutPanelHidden.Controls.Add(flowLayoutPanelLastXDays);
        flowLayoutPanelHidden.Name = StringTable.Get(25182239);
        resources.ApplyResources(flowLayoutPanelDateRange, StringTable.Get(25409064));
        flowLayoutPanelDateRange.Controls.Add(dateTimePickerFrom);
        flowLayoutPanelDateRange.Controls.Add(labelDateSeparator);
        flowLayoutPanelDateRange.Controls.Add(dateTimePickerTo);
        flowLayoutPanelDateRange.Name = StringTable.Get(25409064);
        resources.ApplyResources(flowLayoutPanelLastXDays, StringTable.Get(25182219));
        flowLayoutPanelLastXDays.Controls.Add(numericUpDownLastXDays);
        flowLayoutPanelLastXDays.Controls.Add(labelDays);
        flowLayoutPanelLastXDays.Name = StringTable.Get(25182219);
        resources.ApplyResources(numericUpDownLastXDays, StringTable.Get(25182327));
        numericUpDownLastXDays.Name = StringTable.Get(25182327);
        resources.ApplyResources(labelDays, StringTable.Get(25356110));
        labelDays.Name = StringTable.Get(25356110);
        resources.ApplyResources(tableLayoutPanelOutput, StringTable.Get(25406105));
        tableLayoutPanelOutput.Controls.Add(checkBoxOpenReport, 0, 4);
        tableLayoutPanelOutput.Controls.Add(labelStorageDirectory, 0, 0);
        tableLayoutPanelOutput.Controls.Add(textBoxStorageDirectory, 0, 2);
        tableLayoutPanelOutput.Controls.Add(buttonBrowse, 1, 2);
        tableLayoutPanelOutput.Controls.Add(checkBoxAddDateToFileName, 0, 3);
        tableLayoutPanelOutput.Controls.Add(labelStorageDescription, 0, 1);
        tableLayoutPanelOutput.Name = StringTable.Get(25406105);
        resources.ApplyResources(checkBoxOpenReport, StringTable.Get(25182309));
        checkBoxOpenReport.Name = StringTable.Get(25182309);
        checkBoxOpenReport.UseVisualStyleBackColor = true;
        resources.ApplyResources(labelStorageDirectory, StringTable.Get(25356151));
        labelStorageDirectory.Name = StringTable.Get(25356151);
        resources.ApplyResources(textBoxStorageDirectory, StringTable.Get(25409965));
        textBoxStorageDirectory.Name = StringTable.Get(25409965);
        textBoxStorageDirectory.TextChanged += new System.EventHandler(textBoxStorageDirectory_TextChanged);
        resources.ApplyResources(buttonBrowse, StringTable.Get(25182289));
        buttonBrowse.Name = StringTable.Get(25182289);
        buttonBrowse.UseVisualStyleBackColor = true;
        buttonBrowse.Click += new System.EventHandler(buttonBrowse_Click);
        resources.ApplyResources(checkBoxAddDateToFileName, StringTable.Get(25182654));
        checkBoxAddDateToFileName.Name = StringTable.Get(25182654);
        checkBoxAddDateToFileName.UseVisualStyleBackColor = true;
        resources.ApplyResources(labelStorageDescription, StringTable.Get(25356051));
        labelStorageDescription.Name = StringTable.Get(25356051);
        resources.ApplyResources(groupBoxSettings, StringTable.Get(25370353));
        groupBoxSettings.Controls.Add(tableLayoutPanelOutput);
        groupBoxSettings.Controls.Add(tableLayoutPanelPeriod);
        groupBoxSettings.Name = StringTable.Get(25370353);
        groupBoxSettings.TabStop = false;
        resources.ApplyResources(folderBrowserDialog, StringTable.Get(25182627));
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(groupBoxSettings);
        base.Controls.Add(buttonOk);
        base.Controls.Add(buttonCancel);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringTable.Get(25345787);
        base.ShowIcon = false;
        base.ShowInTaskbar = false;
        base.Shown += new System.EventHandler(ReportSettingsForm_Shown);
        tableLayoutPanelPeriod.ResumeLayout(false);
        tableLayoutPanelPeriod.PerformLayout();
        flowLayoutPanelHidden.ResumeLayout(false);
        flowLayoutPanelHidden.PerformLayout();
        flowLayoutPanelDateRange.ResumeLayout(false);
        flowLayoutPanelDateRange.PerformLayout();
        flowLayoutPanelLastXDays.ResumeLayout(false);
        flowLayoutPanelLastXDays.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownLastXDays).EndInit();
        tableLayoutPanelOutput.ResumeLayout(false);
        tableLayoutPanelOutput.PerformLayout();
        groupBoxSettings.ResumeLayout(false);
        groupBoxSettings.PerformLayout();
        ResumeLayout(false);
    }
}
