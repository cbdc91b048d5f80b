/*
 * Copies print-related preset settings between an Options object's Presets and this panel's
 * checkboxes, print size mode combo box and scaling number box. Load binds the combo box on first
 * use, pushes the stored values into the controls, then calls UpdateContent. Save reads the
 * controls back into Presets. The scaling box and its label are shown only while CustomScale is
 * selected, and each combo selection change reapplies that rule.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Options;
using static PDFShared.Classes.PagePrintSettings;

public sealed partial class PagePrintSettingsPanel : UserControl, IOptionsPanel {
    public PagePrintSettingsPanel() {
        this.InitializeComponent();
    }

    public void Save(Options r) {
        r.Presets.StopProcessingAfterApplying = this.checkBox_StopProcessingAfterApplying.Checked;
        r.Presets.TreatRecurringFilesAsNew = this.checkBox_TreatRecurringFilesAsNew.Checked;

        r.Presets.AutoRotatePages = this.checkBox_AutoRotatePages.Checked;
        r.Presets.AutoCenterContent = this.checkBox_AutoCenterContent.Checked;

        // SelectedValue is null when nothing is selected, so the pattern falls back to UseDefault.
        r.Presets.PrintSizeMode = 
            ((ListControl)this.comboBox_PrintSizeMode).SelectedValue is PrintSizeModeOptions p
            ? p
            : PrintSizeModeOptions.UseDefault;
        
        // The designer limits the value to 1..400, and the cast drops any fraction.
        r.Presets.ScalingInPercent = ((int)this.numericUpDown_ScalingInPercent.Value);
    }

    public void Load(Options r) {
        this.checkBox_StopProcessingAfterApplying.Checked = r.Presets.StopProcessingAfterApplying;
        this.checkBox_TreatRecurringFilesAsNew.Checked = r.Presets.TreatRecurringFilesAsNew;

        // The list must be bound before SelectedValue is assigned below; the null check binds it
        // only on the first Load.
        if (((ListControl)this.comboBox_PrintSizeMode).DataSource == null) 
            this.FillComboboxForPrintSizeModeOptions();

        this.checkBox_AutoRotatePages.Checked = r.Presets.AutoRotatePages;
        this.checkBox_AutoCenterContent.Checked = r.Presets.AutoCenterContent;
        ((ListControl)this.comboBox_PrintSizeMode).SelectedValue = r.Presets.PrintSizeMode;
        // A stored value outside 1..400 makes this assignment throw.
        this.numericUpDown_ScalingInPercent.Value = r.Presets.ScalingInPercent;

        this.UpdateContent();
    }

    public bool IsValid() {
        return true;
    }

    /// <summary>
    /// With no selection the nullable cast gives null, so both controls are hidden.
    /// </summary>
    private void UpdateContent()
        => this.numericUpDown_ScalingInPercent.Visible = this.label4.Visible = ((ListControl)this.comboBox_PrintSizeMode).SelectedValue as PrintSizeModeOptions? == PrintSizeModeOptions.CustomScale;

    /// <summary>
    /// Each entry pairs an enum member, used as the value, with its description, used as the shown
    /// text.
    /// </summary>
    private void FillComboboxForPrintSizeModeOptions() {
        ((ListControl)this.comboBox_PrintSizeMode).DisplayMember = nameof(IdLabelPair<int, string>.Label);
        ((ListControl)this.comboBox_PrintSizeMode).ValueMember = nameof(IdLabelPair<int, string>.Id);
        this.comboBox_PrintSizeMode.DataSource = 
            Enum.GetValues(typeof(PrintSizeModeOptions))
            .Cast<PrintSizeModeOptions>()
            .Except([
                // PrintSizeModeOptions.AutoByPageX: 002's PrintSizeModeOptions has no such member
            ])
            .Select(_ => new IdLabelPair<PrintSizeModeOptions, string> (_, GetPrintSizeModeDescription(_)))
            .ToList();
    }

    private void comboBox_PrintSizeMode_SelectedIndexChanged(object sender, EventArgs e)
        => this.UpdateContent();
}
