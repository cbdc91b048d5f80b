using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using PDFShared.Classes;

/// <summary>
/// UserControl to edit barcode filters (<see cref="BarcodeFilter"/>). Use <see cref="FilterDescription"/> to set the name of the Groupbox control.
/// </summary>
public sealed partial class BarcodeFilterEditor : UserControl
{
    /// <summary>
    /// Create a new instance of class <see cref="BarcodeFilterEditor"/>
    /// </summary>
    public BarcodeFilterEditor()
    {
        // Must run before the MouseWheel handlers are attached, because it creates the combo
        // boxes.
        this.InitializeComponent();

        // The mouse wheel must not change the selected values of the combo boxes.
        this.cmbBarcodeOperator.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        // The handler casts to HandledMouseEventArgs; setting Handled stops the combo box from
        // scrolling through its items.
        this.cmbBarcodeFormat.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        this.cmbBarcodePreprocessing.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    #region Public Methods

    /// <summary>
    /// Get the barcode filter in this ui control.
    /// </summary>
    /// <returns>Returns a BarcodeFilter object with data enterd in this control</returns>
    public BarcodeFilter GetFilter()
    {
        // The combo boxes are only filled by SetFilter, so before it is called an empty default
        // BarcodeFilter is returned instead of reading SelectedValue from unbound lists.
        if (this.cmbBarcodeOperator.DataSource == null)
            return new BarcodeFilter();
        else
            return new BarcodeFilter()
            {
                Operator = (BarcodeFilter.ComparisonOperators)this.cmbBarcodeOperator.SelectedValue,
                BarcodeFormat = (PDFShared.Classes._Data.Barcode.Formats)this.cmbBarcodeFormat.SelectedValue,
                BarcodePreprocessing = (PDFShared.Classes._Data.Barcode.Preprocessings)this.cmbBarcodePreprocessing.SelectedValue,
                BarcodeValue = this.pageRangeRestrictionCtrl.GetValue(),
                BarcodeValueDNC = this.pageRangeRestrictionCtrl.GetValueDNC(),
                PageRestriction = this.pageRangeRestrictionCtrl.GetRestriction()
            };
    }

    /// <summary>
    /// Shows the given barcode filter properties in this user control.
    /// </summary>
    /// <param name="filter">Barcode filter configuration to show</param>
    public void SetFilter(BarcodeFilter filter)
    {
        // The lists are bound once, on the first SetFilter call; later calls reuse them.
        if (this.cmbBarcodeOperator.DataSource == null)
            InitializeComboboxes();

        // SelectedValue matches against the enum keys of the bound items, so each filter property
        // must be a value of the same enum type.
        this.cmbBarcodeOperator.SelectedValue = filter.Operator;
        this.cmbBarcodeFormat.SelectedValue = filter.BarcodeFormat;
        this.cmbBarcodePreprocessing.SelectedValue = filter.BarcodePreprocessing;
        this.pageRangeRestrictionCtrl.SetValue(filter.BarcodeValue);
        this.pageRangeRestrictionCtrl.SetValueDNC(filter.BarcodeValueDNC);
        this.pageRangeRestrictionCtrl.SetRestriction(filter.PageRestriction);

        // Called explicitly because assigning the same operator again raises no
        // SelectedIndexChanged, which would leave the panel's enabled state from the old filter.
        UpdateUIBarcodeDetails();
    }

    /// <summary>
    /// Get the FilterDescription belonging to this ui control
    /// </summary>
    /// <returns>Returns the FilterDescription of the BarcodeFilter belonging to this control</returns>
    public string GetDescription()
    {
        // This returns whatever text FilterDescription last set, or the designer's resource text
        // if it was never set.
        return this.gBoxFilter.Text;
    }

    /// <summary>
    /// Sets the text of the Groupbox control.
    /// </summary>
    [Localizable(true)]
    public string FilterDescription
    {
        // The setter only writes to the group box caption; read the value back with
        // GetDescription.
        set
        {
            this.gBoxFilter.Text = value;
        }
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Initialize combobox objects with the values of enum <see cref="BarcodeFilter.ComparisonOperators"/> and the enums of <see cref="PDFShared.Classes._Data.Barcode"/>.
    /// </summary>
    private void InitializeComboboxes()
    {
        // Set up the combo boxes
        this.cmbBarcodeOperator.DisplayMember = "Value";
        this.cmbBarcodeOperator.ValueMember = "Key";
        // Binding DataSource selects the first item and raises SelectedIndexChanged, so
        // UpdateUIBarcodeDetails runs here while the other two combo boxes are still unbound.
        this.cmbBarcodeOperator.DataSource = System.Enum.GetValues(typeof(BarcodeFilter.ComparisonOperators)).Cast<BarcodeFilter.ComparisonOperators>().Select(x => new { Key = x, Value = BarcodeFilter.GetOperatorName(x) }).ToList();

        this.cmbBarcodeFormat.DisplayMember = "Value";
        this.cmbBarcodeFormat.ValueMember = "Key";
        this.cmbBarcodeFormat.DataSource = System.Enum.GetValues(typeof(PDFShared.Classes._Data.Barcode.Formats)).Cast<PDFShared.Classes._Data.Barcode.Formats>().Select(x => new { Key = x, Value = PDFShared.Classes._Data.Barcode.GetFormatDescription(x) }).ToList();

        this.cmbBarcodePreprocessing.DisplayMember = "Value";
        this.cmbBarcodePreprocessing.ValueMember = "Key";
        this.cmbBarcodePreprocessing.DataSource = System.Enum.GetValues(typeof(PDFShared.Classes._Data.Barcode.Preprocessings)).Cast<PDFShared.Classes._Data.Barcode.Preprocessings>().Select(x => new { Key = x, Value = PDFShared.Classes._Data.Barcode.GetPreprocessingDescription(x) }).ToList();
    }

    /// <summary>
    /// Event to react on a changed condition in the combobox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmbCondition_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Enable / Disable barcode details panel
        UpdateUIBarcodeDetails();
    }

    /// <summary>
    /// Update the ui to enable / disable pnlBarcodeDetails.
    /// </summary>
    private void UpdateUIBarcodeDetails()
    {
        // Enable / Disable panel
        this.pnlBarcodeDetails.Enabled = (BarcodeFilter.ComparisonOperators)cmbBarcodeOperator.SelectedValue != BarcodeFilter.ComparisonOperators.NoCondition;
    }

    #endregion
}
