/*
 * Edits one PagePrintSettings object through a WinForms panel. LoadSettings copies the settings
 * into the controls and into a private PrintDialog. The user then changes the printer, page range,
 * scaling, rotation, centering and batching, and ApplySettings writes the control values back.
 * After each change, UpdateControlStates and UpdateDisplay enable, lock or hide dependent controls
 * and refresh the labels. Print-to-file storage options are shown, saved and validated only when
 * the dialog's printer name matches the print-to-file pattern, and LoadSettings has to run before
 * any path reaches UpdateDisplay, which reads pageRange directly.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class PrintSettingsPanel : UserControl
{
    /// <summary>
    /// The panel's own copy of the page range, null until LoadSettings sets it; it is replaced only
    /// when the range dialog returns OK.
    /// </summary>
    private PDFShared.Classes.PageRange pageRange;
    private PDFShared.Classes.Profile profile;

    private IContainer components = null;
    /// <summary>
    /// Its PrinterSettings is the working printer state that ApplySettings, UpdateDisplay and
    /// HasValidFileStorage all read.
    /// </summary>
    private System.Windows.Forms.PrintDialog printDialog1;

    private TableLayoutPanel tableLayoutPanel1;
    private Button xm_cmSelectPrinter;
    private Label Label_PrinterStatus;
    private Label labelPageCount;
    private Label label_PrintMode;
    private Label Label_PrinterName;
    private Button xm_btPrintOptions;
    private TableLayoutPanel xm_tlpScaling;
    private NumericUpDown xm_nudScalingInPercent;
    private Label xm_lblPercent;
    private CheckBox xm_cbAutoCenter;
    private CheckBox xm_cbAutoRotate;
    private ComboBox cboScaleOption;
    private CheckBox xm_cbDefaultWindowsPrinter;
    private CheckBox xm_cbDriverDefaultSettings;
    private GroupBox groupBoxBatches;
    private TableLayoutPanel xm_tlpBatchPanel;
    private CheckBox checkBoxEnableBatchSplitting;
    private Label labelMinPagesForBatching;
    private NumericUpDown numericMinPagesForBatching;
    private Label labelBatchPageCount;
    private NumericUpDown numericBatchPageCount;
    private Label Label_Range;
    private PrintToFileStorageControl xm_ctlPdfPrintProcessOptions;

    public PrintSettingsPanel()
    {
        InitializeComponent();
    }

    // Detects whether the given printer name represents Print To File
    private bool IsPrintToFilePrinter(string printerName)
    { return !string.IsNullOrEmpty(printerName) && printerName.Contains(EncryptedStrings.Get(25411776), StringComparison.OrdinalIgnoreCase); }

    private void xm_cmSelectPrinter_Click(
      object sender,
      EventArgs e)
    {
        // The dialog result is not checked, so UpdateDisplay runs either way and the labels follow
        // whatever PrinterSettings now holds.
        this.printDialog1.ShowDialog();
        this.UpdateDisplay();
    }

    private void xm_btPrintOptions_Click(
      object sender,
      EventArgs e)
    {
        using (PageRangeDialog dialog = new PageRangeDialog())
        {
            // The dialog edits the current range; on Cancel, pageRange keeps its old value.
            dialog.SetPageRange(this.pageRange);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.pageRange = dialog.GetPageRange();
                this.UpdateDisplay();
            }
        }
    }

    public string GetSelectedPagesText()
    {
        // Returns the compact format text only for a PagesOfFormats range, and an empty string for
        // any other range or a null one.
        return this.pageRange != null && this.pageRange.Range == PDFShared.Classes.PageRange.Ranges.PagesOfFormats ? PageFormats.GetCompactText((IEnumerable<PageFormat>)this.pageRange.Formats) : string.Empty;
    }

    private void xm_cbDefaultWindowsPrinter_CheckedChanged(
      object sender,
      EventArgs e)
    {
        // UpdateControlStates runs first, so the driver-defaults box is already forced on before
        // the labels are refreshed.
        this.UpdateControlStates();
        this.UpdateDisplay();
    }

    public void ApplySettings(PDFShared.Classes.PagePrintSettings settings)
    {
        settings.UseDefaultPrinter = this.xm_cbDefaultWindowsPrinter.Checked;
        // PrintFileName is reset to the same fixed value LoadSettings sets before the printer
        // settings are copied into settings.
        this.printDialog1.PrinterSettings.PrintFileName = EncryptedStrings.Get(25411638);
        settings.AssignFromPageSettings(this.printDialog1.PrinterSettings);
        // A null range is stored as a new default range, and a copy is handed over, so settings
        // never shares the panel's instance.
        settings.PageRange = (this.pageRange ?? new PDFShared.Classes.PageRange()).GetCopy();
        settings.AutoRotateOption = this.xm_cbAutoRotate.Checked ? PagePrintSettings.AutoRotateOptions.DoAutoRotate : PagePrintSettings.AutoRotateOptions.DoNotAutoRotate;
        settings.AutoCenterOption = this.xm_cbAutoCenter.Checked ? PagePrintSettings.AutoCenterOptions.DoAutoCenter : PagePrintSettings.AutoCenterOptions.DoNotAutoCenter;
        // When nothing is selected, for example because the stored mode was Legacy, the pattern
        // match fails and ActualSize is saved.
        settings.PrintSizeModeOption = this.cboScaleOption.SelectedValue is PagePrintSettings.PrintSizeModeOptions sizeModeOption ? sizeModeOption : PagePrintSettings.PrintSizeModeOptions.ActualSize;
        // The decimal is cast to int; the designer limits this field to 1–400.
        settings.ScalingInPercent = (int)this.xm_nudScalingInPercent.Value;
        settings.UsePrintersDefaultPrintSettings = this.xm_cbDriverDefaultSettings.Checked;
        // Persist auto-batching settings
        settings.EnableBatchSplitting = this.checkBoxEnableBatchSplitting.Checked;
        // The designer limits this field to 50–10000, and the batch size to 10–1000; both values
        // are saved even while batching is off.
        settings.MinPagesForBatching = (int)this.numericMinPagesForBatching.Value;
        settings.BatchPageCount = (int)this.numericBatchPageCount.Value;
        // Only save Print To File settings when the print-to-file printer is selected
        if (IsPrintToFilePrinter(this.printDialog1.PrinterSettings.PrinterName))
            this.xm_ctlPdfPrintProcessOptions.ApplyOutputSettings(settings.PrintToFileStorage);
    }

    public void LoadSettings(PDFShared.Classes.Profile profile, PDFShared.Classes.PagePrintSettings settings)
    {
        this.profile = profile;
        if (this.cboScaleOption.DataSource == null)
            this.InitializeScaleOptions();
        // A copy is kept so that dialog edits do not reach the caller's settings object until
        // ApplySettings runs. It is set before the default-printer box, whose CheckedChanged reads it.
        this.pageRange = (settings.PageRange ?? new PDFShared.Classes.PageRange()).GetCopy();
        this.xm_cbDefaultWindowsPrinter.Checked = settings.UseDefaultPrinter;
        settings.AssignToPrinterSettings(this.printDialog1.PrinterSettings);
        settings.AssignToPageSettings(this.printDialog1.PrinterSettings.DefaultPageSettings);
        this.printDialog1.PrinterSettings.PrintFileName = EncryptedStrings.Get(25411638);
        this.xm_cbAutoRotate.Checked = settings.AutoRotateOption == PagePrintSettings.AutoRotateOptions.DoAutoRotate;
        this.xm_cbAutoCenter.Checked = settings.AutoCenterOption == PagePrintSettings.AutoCenterOptions.DoAutoCenter;
        // Subscribed only after the scale options are bound, so binding them does not run the
        // handler.
        this.cboScaleOption.SelectedIndexChanged += new EventHandler(this.cboScaleOption_SelectedIndexChanged);
        // A value with no matching item, such as Legacy, leaves the list with no selection; a
        // changed index runs the handler just subscribed.
        this.cboScaleOption.SelectedValue = settings.PrintSizeModeOption;
        // NumericUpDown throws if the stored value lies outside 1–400.
        this.xm_nudScalingInPercent.Value = settings.ScalingInPercent;
        this.xm_cbDriverDefaultSettings.Checked = settings.UsePrintersDefaultPrintSettings;
        // Load auto-batching settings
        this.checkBoxEnableBatchSplitting.Checked = settings.EnableBatchSplitting;
        this.numericMinPagesForBatching.Value = settings.MinPagesForBatching;
        this.numericBatchPageCount.Value = settings.BatchPageCount;
        // The print-to-file control is loaded whatever the printer is; UpdateDisplay then decides
        // whether it is visible.
        this.xm_ctlPdfPrintProcessOptions.LoadProfile(profile, settings.PrintToFileStorage);
        this.UpdateDisplay();
        this.UpdateControlStates();
    }

    private void UpdateControlStates()
    {
        var useDefaultPrinter = xm_cbDefaultWindowsPrinter.Checked;

        // When the default Windows printer is used, disable printer selection and status controls
        xm_cmSelectPrinter.Enabled = !useDefaultPrinter;
        Label_PrinterStatus.Enabled = !useDefaultPrinter;

        // When using Windows defaults, driver settings are not meaningful - lock them
        if (useDefaultPrinter)
        {
            // Unchecking the default-printer box later re-enables this box but leaves it checked.
            xm_cbDriverDefaultSettings.Checked = true;
            xm_cbDriverDefaultSettings.Enabled = false;
        }
        else
        {
            xm_cbDriverDefaultSettings.Enabled = true;
        }

        // An empty selection (unbound list, or a stored mode such as Legacy that the list leaves
        // out) hides the scaling field.
        xm_tlpScaling.Visible = this.cboScaleOption.SelectedValue as PagePrintSettings.PrintSizeModeOptions? == PagePrintSettings.PrintSizeModeOptions.CustomScale;
        // These fields only get enabled or disabled here; their values stay and are still saved by
        // ApplySettings.
        labelMinPagesForBatching.Enabled = checkBoxEnableBatchSplitting.Checked;
        numericMinPagesForBatching.Enabled = checkBoxEnableBatchSplitting.Checked;
        labelBatchPageCount.Enabled = checkBoxEnableBatchSplitting.Checked;
        numericBatchPageCount.Enabled = checkBoxEnableBatchSplitting.Checked;
    }

    private void checkBoxEnableBatchSplitting_CheckedChanged(
      object sender,
      EventArgs e)
    {
        this.UpdateControlStates();
    }

    private void UpdateDisplay()
    {
        // With the default printer on, the label shows the shared default-printer text instead of
        // the dialog's printer name.
        this.Label_PrinterName.Text = this.xm_cbDefaultWindowsPrinter.Checked ? PDFShared.SharedGlobalStrings.Standarddrucker : this.printDialog1.PrinterSettings.PrinterName;
        this.labelPageCount.Text = this.pageRange.GetLine1();
        this.Label_Range.Text = this.pageRange.GetLine2();
        // Show/hide Print To File panel based on selected printer
        bool showPrintToFile = !xm_cbDefaultWindowsPrinter.Checked && IsPrintToFilePrinter(this.printDialog1.PrinterSettings.PrinterName);
        this.xm_ctlPdfPrintProcessOptions.Visible = showPrintToFile;
        this.xm_ctlPdfPrintProcessOptions.SetRequiresFilename(showPrintToFile);
    }

    public bool HasValidFileStorage()
    {
        // Only validate Print-To-File fields when configuring for Print-To-File
        if (IsPrintToFilePrinter(this.printDialog1.PrinterSettings.PrinterName))
            return this.xm_ctlPdfPrintProcessOptions.Validate();
        return true;
    }

    private void InitializeScaleOptions()
    {
        // nameof ignores the type arguments and yields Label and Id, so these names match the
        // IdLabelPair<PrintSizeModeOptions, string> items bound below.
        this.cboScaleOption.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        this.cboScaleOption.ValueMember = nameof(IdLabelPair<int, string>.Id);
        this.cboScaleOption.DataSource =
            Enum.GetValues(typeof(PagePrintSettings.PrintSizeModeOptions))
                .Cast<PagePrintSettings.PrintSizeModeOptions>()
                .Except(new[] { PagePrintSettings.PrintSizeModeOptions.Legacy })
                .Select(option =>
                    new IdLabelPair<PagePrintSettings.PrintSizeModeOptions, string>(
                        option,
                        PagePrintSettings.GetPrintSizeModeOptionsDescription(option)))
                .ToList();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree from resources. The numeric limits used by the load and save paths
    /// are set here, and the checkbox and button handlers are wired here, while the scale-option
    /// handler is wired in LoadSettings.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsPanel));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.xm_cbDefaultWindowsPrinter = new System.Windows.Forms.CheckBox();
        this.xm_ctlPdfPrintProcessOptions = new PrintToFileStorageControl();
        this.groupBoxBatches = new System.Windows.Forms.GroupBox();
        this.xm_tlpBatchPanel = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxEnableBatchSplitting = new System.Windows.Forms.CheckBox();
        this.labelMinPagesForBatching = new System.Windows.Forms.Label();
        this.numericMinPagesForBatching = new System.Windows.Forms.NumericUpDown();
        this.labelBatchPageCount = new System.Windows.Forms.Label();
        this.numericBatchPageCount = new System.Windows.Forms.NumericUpDown();
        this.xm_cbDriverDefaultSettings = new System.Windows.Forms.CheckBox();
        this.xm_tlpScaling = new System.Windows.Forms.TableLayoutPanel();
        this.xm_nudScalingInPercent = new System.Windows.Forms.NumericUpDown();
        this.xm_lblPercent = new System.Windows.Forms.Label();
        this.xm_cbAutoCenter = new System.Windows.Forms.CheckBox();
        this.xm_cbAutoRotate = new System.Windows.Forms.CheckBox();
        this.cboScaleOption = new System.Windows.Forms.ComboBox();
        this.labelPageCount = new System.Windows.Forms.Label();
        this.label_PrintMode = new System.Windows.Forms.Label();
        this.xm_cmSelectPrinter = new System.Windows.Forms.Button();
        this.Label_PrinterStatus = new System.Windows.Forms.Label();
        this.Label_PrinterName = new System.Windows.Forms.Label();
        this.xm_btPrintOptions = new System.Windows.Forms.Button();
        this.Label_Range = new System.Windows.Forms.Label();
        this.printDialog1 = new System.Windows.Forms.PrintDialog();
        this.tableLayoutPanel1.SuspendLayout();
        this.groupBoxBatches.SuspendLayout();
        this.xm_tlpBatchPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericMinPagesForBatching).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.numericBatchPageCount).BeginInit();
        this.xm_tlpScaling.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.xm_nudScalingInPercent).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, EncryptedStrings.Get(25368598));
        this.tableLayoutPanel1.Controls.Add(this.xm_cbDefaultWindowsPrinter, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.xm_ctlPdfPrintProcessOptions, 0, 9);
        this.tableLayoutPanel1.Controls.Add(this.groupBoxBatches, 0, 8);
        this.tableLayoutPanel1.Controls.Add(this.xm_cbDriverDefaultSettings, 0, 7);
        this.tableLayoutPanel1.Controls.Add(this.xm_tlpScaling, 1, 6);
        this.tableLayoutPanel1.Controls.Add(this.xm_cbAutoCenter, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.xm_cbAutoRotate, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.cboScaleOption, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.labelPageCount, 2, 2);
        this.tableLayoutPanel1.Controls.Add(this.label_PrintMode, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.xm_cmSelectPrinter, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.Label_PrinterStatus, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.Label_PrinterName, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this.xm_btPrintOptions, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.Label_Range, 2, 3);
        this.tableLayoutPanel1.Name = EncryptedStrings.Get(25368598);
        // 
        // xm_cbDefaultWindowsPrinter
        // 
        resources.ApplyResources(this.xm_cbDefaultWindowsPrinter, EncryptedStrings.Get(25411624));
        this.tableLayoutPanel1.SetColumnSpan(this.xm_cbDefaultWindowsPrinter, 3);
        this.xm_cbDefaultWindowsPrinter.Name = EncryptedStrings.Get(25411624);
        this.xm_cbDefaultWindowsPrinter.UseVisualStyleBackColor = true;
        this.xm_cbDefaultWindowsPrinter.CheckedChanged += new System.EventHandler(this.xm_cbDefaultWindowsPrinter_CheckedChanged);
        // 
        // xm_ctlPdfPrintProcessOptions
        // 
        resources.ApplyResources(this.xm_ctlPdfPrintProcessOptions, EncryptedStrings.Get(25411597));
        this.xm_ctlPdfPrintProcessOptions.BackColor = System.Drawing.SystemColors.Window;
        this.tableLayoutPanel1.SetColumnSpan(this.xm_ctlPdfPrintProcessOptions, 3);
        this.xm_ctlPdfPrintProcessOptions.Name = EncryptedStrings.Get(25411597);
        this.xm_ctlPdfPrintProcessOptions.SetTaskType(PDFShared.Classes.TaskSettings.Types.Print);
        // 
        // groupBoxBatches
        // 
        resources.ApplyResources(this.groupBoxBatches, EncryptedStrings.Get(25411698));
        this.tableLayoutPanel1.SetColumnSpan(this.groupBoxBatches, 3);
        this.groupBoxBatches.Controls.Add(this.xm_tlpBatchPanel);
        this.groupBoxBatches.Name = EncryptedStrings.Get(25411698);
        this.groupBoxBatches.TabStop = false;
        // 
        // xm_tlpBatchPanel
        // 
        resources.ApplyResources(this.xm_tlpBatchPanel, EncryptedStrings.Get(25411675));
        this.xm_tlpBatchPanel.Controls.Add(this.checkBoxEnableBatchSplitting, 0, 0);
        this.xm_tlpBatchPanel.Controls.Add(this.labelMinPagesForBatching, 0, 1);
        this.xm_tlpBatchPanel.Controls.Add(this.numericMinPagesForBatching, 1, 1);
        this.xm_tlpBatchPanel.Controls.Add(this.labelBatchPageCount, 0, 2);
        this.xm_tlpBatchPanel.Controls.Add(this.numericBatchPageCount, 1, 2);
        this.xm_tlpBatchPanel.Name = EncryptedStrings.Get(25411675);
        // 
        // checkBoxEnableBatchSplitting
        // 
        resources.ApplyResources(this.checkBoxEnableBatchSplitting, EncryptedStrings.Get(25411650));
        this.xm_tlpBatchPanel.SetColumnSpan(this.checkBoxEnableBatchSplitting, 2);
        this.checkBoxEnableBatchSplitting.Name = EncryptedStrings.Get(25411650);
        this.checkBoxEnableBatchSplitting.UseVisualStyleBackColor = true;
        this.checkBoxEnableBatchSplitting.CheckedChanged += new System.EventHandler(this.checkBoxEnableBatchSplitting_CheckedChanged);
        // 
        // labelMinPagesForBatching
        // 
        resources.ApplyResources(this.labelMinPagesForBatching, EncryptedStrings.Get(25412004));
        this.labelMinPagesForBatching.Name = EncryptedStrings.Get(25412004);
        // 
        // numericMinPagesForBatching
        // 
        resources.ApplyResources(this.numericMinPagesForBatching, EncryptedStrings.Get(25411975));
        this.numericMinPagesForBatching.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        this.numericMinPagesForBatching.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
        this.numericMinPagesForBatching.Name = EncryptedStrings.Get(25411975);
        this.numericMinPagesForBatching.Value = new decimal(new int[] { 200, 0, 0, 0 });
        // 
        // labelBatchPageCount
        // 
        resources.ApplyResources(this.labelBatchPageCount, EncryptedStrings.Get(25412074));
        this.labelBatchPageCount.Name = EncryptedStrings.Get(25412074);
        // 
        // numericBatchPageCount
        // 
        resources.ApplyResources(this.numericBatchPageCount, EncryptedStrings.Get(25412050));
        this.numericBatchPageCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        this.numericBatchPageCount.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
        this.numericBatchPageCount.Name = EncryptedStrings.Get(25412050);
        this.numericBatchPageCount.Value = new decimal(new int[] { 100, 0, 0, 0 });
        // 
        // xm_cbDriverDefaultSettings
        // 
        resources.ApplyResources(this.xm_cbDriverDefaultSettings, EncryptedStrings.Get(25411898));
        this.tableLayoutPanel1.SetColumnSpan(this.xm_cbDriverDefaultSettings, 3);
        this.xm_cbDriverDefaultSettings.Name = EncryptedStrings.Get(25411898);
        this.xm_cbDriverDefaultSettings.UseVisualStyleBackColor = true;
        // 
        // xm_tlpScaling
        // 
        resources.ApplyResources(this.xm_tlpScaling, EncryptedStrings.Get(25411857));
        this.xm_tlpScaling.Controls.Add(this.xm_nudScalingInPercent, 0, 0);
        this.xm_tlpScaling.Controls.Add(this.xm_lblPercent, 1, 0);
        this.xm_tlpScaling.Name = EncryptedStrings.Get(25411857);
        // 
        // xm_nudScalingInPercent
        // 
        resources.ApplyResources(this.xm_nudScalingInPercent, EncryptedStrings.Get(25411967));
        this.xm_nudScalingInPercent.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
        this.xm_nudScalingInPercent.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.xm_nudScalingInPercent.Name = EncryptedStrings.Get(25411967);
        this.xm_nudScalingInPercent.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // xm_lblPercent
        // 
        resources.ApplyResources(this.xm_lblPercent, EncryptedStrings.Get(25411944));
        this.xm_lblPercent.Name = EncryptedStrings.Get(25411944);
        // 
        // xm_cbAutoCenter
        // 
        resources.ApplyResources(this.xm_cbAutoCenter, EncryptedStrings.Get(25407602));
        this.tableLayoutPanel1.SetColumnSpan(this.xm_cbAutoCenter, 2);
        this.xm_cbAutoCenter.Name = EncryptedStrings.Get(25407602);
        this.xm_cbAutoCenter.UseVisualStyleBackColor = true;
        // 
        // xm_cbAutoRotate
        // 
        resources.ApplyResources(this.xm_cbAutoRotate, EncryptedStrings.Get(25407575));
        this.tableLayoutPanel1.SetColumnSpan(this.xm_cbAutoRotate, 2);
        this.xm_cbAutoRotate.Name = EncryptedStrings.Get(25407575);
        this.xm_cbAutoRotate.UseVisualStyleBackColor = true;
        // 
        // cboScaleOption
        // 
        resources.ApplyResources(this.cboScaleOption, EncryptedStrings.Get(25411920));
        this.tableLayoutPanel1.SetColumnSpan(this.cboScaleOption, 2);
        this.cboScaleOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboScaleOption.DropDownWidth = 241;
        this.cboScaleOption.FormattingEnabled = true;
        this.cboScaleOption.Items.AddRange(new object[] {
            resources.GetString(EncryptedStrings.Get(25412275))});
        this.cboScaleOption.Name = EncryptedStrings.Get(25411920);
        // 
        // labelPageCount
        // 
        resources.ApplyResources(this.labelPageCount, EncryptedStrings.Get(25412240));
        this.labelPageCount.Name = EncryptedStrings.Get(25412240);
        // 
        // label_PrintMode
        // 
        resources.ApplyResources(this.label_PrintMode, EncryptedStrings.Get(25412345));
        this.label_PrintMode.Name = EncryptedStrings.Get(25412345);
        // 
        // xm_cmSelectPrinter
        // 
        resources.ApplyResources(this.xm_cmSelectPrinter, EncryptedStrings.Get(25412326));
        this.xm_cmSelectPrinter.Name = EncryptedStrings.Get(25412326);
        this.xm_cmSelectPrinter.UseVisualStyleBackColor = true;
        this.xm_cmSelectPrinter.Click += new System.EventHandler(this.xm_cmSelectPrinter_Click);
        // 
        // Label_PrinterStatus
        // 
        resources.ApplyResources(this.Label_PrinterStatus, EncryptedStrings.Get(25412293));
        this.Label_PrinterStatus.Name = EncryptedStrings.Get(25412293);
        // 
        // Label_PrinterName
        // 
        resources.ApplyResources(this.Label_PrinterName, EncryptedStrings.Get(25412141));
        this.Label_PrinterName.Name = EncryptedStrings.Get(25412141);
        // 
        // xm_btPrintOptions
        // 
        resources.ApplyResources(this.xm_btPrintOptions, EncryptedStrings.Get(25412120));
        this.xm_btPrintOptions.Name = EncryptedStrings.Get(25412120);
        this.xm_btPrintOptions.UseVisualStyleBackColor = true;
        this.xm_btPrintOptions.Click += new System.EventHandler(this.xm_btPrintOptions_Click);
        // 
        // Label_Range
        // 
        resources.ApplyResources(this.Label_Range, EncryptedStrings.Get(25412100));
        this.Label_Range.Name = EncryptedStrings.Get(25412100);
        this.printDialog1.AllowSomePages = true;
        this.printDialog1.UseEXDialog = true;
        // 
        // ctlDrucken
        // 
        resources.ApplyResources(this, EncryptedStrings.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Name = EncryptedStrings.Get(25412205);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.groupBoxBatches.ResumeLayout(false);
        this.groupBoxBatches.PerformLayout();
        this.xm_tlpBatchPanel.ResumeLayout(false);
        this.xm_tlpBatchPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.numericMinPagesForBatching).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.numericBatchPageCount).EndInit();
        this.xm_tlpScaling.ResumeLayout(false);
        this.xm_tlpScaling.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.xm_nudScalingInPercent).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// A scale choice only changes whether the custom-percent field is visible, so refreshing the
    /// control states is enough.
    /// </summary>
    private void cboScaleOption_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateControlStates();
    }
}
