/*
 * Keeps a NumberData object and a set of WinForms controls in step. The Settings setter replaces
 * the object and pushes its values into the controls. The getter copies the current control state
 * back into that same object before returning it. Every control event ends in SomethingModified,
 * which invokes the ChangedHandler delegate only while disableEvents is false. RefreshStatus
 * enables or disables the option controls from the lookup checkbox and the third radio button.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared;

public sealed partial class SearchOptionsControl : UserControl
{
    private PDFShared.Classes.NumberData numberData = new PDFShared.Classes.NumberData();
    /// <summary>
    /// Starts true, so handlers fired by InitializeComponent and PrepareRelation, and any edits
    /// before the first Settings assignment, raise no notification.
    /// </summary>
    private bool disableEvents = true;
    private EventHandler valuesModified;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PDFShared.Classes.NumberData Settings
    {
        get
        {
            // In design mode the stored object is returned without reading the controls.
            if (!DesignMode)
            {
                UpdateNumberData(numberData);
            }

            return numberData;
        }

        set
        {
            disableEvents = true;
            // A null assignment is replaced by a fresh default object, so later member access
            // never sees null.
            numberData = value ?? new PDFShared.Classes.NumberData();
            UpdateControls(numberData);
            disableEvents = false;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ChangedHandler
    {
        get { return valuesModified; }
        set { valuesModified = value; }
    }

    public SearchOptionsControl()
    {
        InitializeComponent();

        // When the resource text holds this sample, it is used as a format string with 1234.56
        // (123456 with scale 2) formatted as currency in OriginalCulture.
        if (radioOption1.Text.Contains("$1.23"))
            radioOption1.Text = string.Format(radioOption1.Text, new decimal(123456, 0, 0, false, 2).ToString("C", PDFShared.Classes.AppData.OriginalCulture));

        PrepareRelation();
    }

    private void PrepareRelation()
    {
        cbRelation.Items.Clear();
        cbRelation.Items.Add(PDFShared.Classes._Data.DataIndex.GetRelationDescription(PDFShared.Classes._Data.DataIndex.Relations.Before));
        cbRelation.Items.Add(PDFShared.Classes._Data.DataIndex.GetRelationDescription(PDFShared.Classes._Data.DataIndex.Relations.After));
        // Index 0 means Before and index 1 means After, and both UpdateNumberData and
        // UpdateControls rely on that order.
        cbRelation.SelectedIndex = 0;
    }

    public void ResetDefaults()
    {
        checkLookUp.Checked = true;
        // An existing radio2 or radio3 choice is kept, and the first option is only forced when
        // neither is checked.
        if (!radio2.Checked && !radio3.Checked)
        {
            radioOption1.Checked = true;
        }
    }

    private void UpdateNumberData(PDFShared.Classes.NumberData numberData)
    {
        numberData.SearchNumber = checkLookUp.Checked;

        // radio3 is tested before radio2, and anything else maps to All.
        numberData.SearchMode =
            radio3.Checked
                ? PDFShared.Classes.NumberData.SearchModes.Money
                : radio2.Checked
                    ? PDFShared.Classes.NumberData.SearchModes.Individual
                    : PDFShared.Classes.NumberData.SearchModes.All
            ;

        numberData.IntegerDigits = (int) numericUpDownDigits.Value;

        // Occurrence is created on demand so Number and Relation can always be written.
        numberData.Occurrence = numberData.Occurrence ?? new PDFShared.Classes._Data.DataIndex();
        numberData.Occurrence.Number = (int) numericOccurrence.Value;
        numberData.Occurrence.Relation = cbRelation.SelectedIndex == 1
            ? PDFShared.Classes._Data.DataIndex.Relations.After
            : PDFShared.Classes._Data.DataIndex.Relations.Before;
    }

    private void UpdateControls(PDFShared.Classes.NumberData numberData)
    {
        checkLookUp.Checked = numberData.SearchNumber;
        radio3.Checked = numberData.SearchMode == PDFShared.Classes.NumberData.SearchModes.Money;
        radio2.Checked = numberData.SearchMode == PDFShared.Classes.NumberData.SearchModes.Individual;
        // This is set after the other two, so exactly one option ends up checked.
        radioOption1.Checked = !radio2.Checked && !radio3.Checked;
        numericUpDownDigits.Value = numberData.IntegerDigits;
        // The spin box accepts 1 to 9999, and a missing Occurrence shows as 1. Digits outside 0 to
        // 50 make the Value assignment above throw.
        numericOccurrence.Value = numberData.Occurrence?.Number ?? 1;
        cbRelation.SelectedIndex = numberData.Occurrence?.Relation == PDFShared.Classes._Data.DataIndex.Relations.After ? 1 : 0;
        // Called directly because unchanged values raise no events that would refresh the enabled
        // states.
        RefreshStatus();
    }

    private void RefreshStatus()
    {
        var enabled = checkLookUp.Checked;

        numericOccurrence.Enabled = cbRelation.Enabled = labelRelation.Enabled = enabled;
        radioOption1.Enabled = radio2.Enabled = radio3.Enabled = enabled;
        // The digits input is enabled only when lookup is on and Money mode (radio3) is selected.
        numericUpDownDigits.Enabled = labelDigits.Enabled = enabled && radio3.Checked;
    }

    private void SomethingModified()
    {
        if (!disableEvents)
        {
            valuesModified?.Invoke(this, EventArgs.Empty);
        }
    }

    private void checkLookUp_CheckedChanged(object sender, EventArgs e)
    {
        RefreshStatus();
        SomethingModified();
    }

    private void radio_CheckedChanged(object sender, EventArgs e)
    {
        RefreshStatus();
        var rb = sender as RadioButton;
        // Both the unchecked and the newly checked button raise this event, so only the checked
        // one notifies, giving one notification per switch.
        if (rb != null && rb.Checked)
        {
            SomethingModified();
        }
    }

    private void digitsValue_ValueChanged(object sender, EventArgs e)
    {
        SomethingModified();
    }

    private void numericOccurrence_ValueChanged(object sender, EventArgs e)
    {
        SomethingModified();
    }

    private void cbRelation_SelectedIndexChanged(object sender, EventArgs e)
    {
        SomethingModified();
    }
}
