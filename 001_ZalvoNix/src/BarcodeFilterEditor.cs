/*
 * A WinForms control for editing a barcode filter: a comparison operator, barcode format,
 * preprocessing mode, and the values and page range held by a child value control. The
 * BarcodeFilter setter binds the three drop-downs to their enums on first use, then selects the
 * given values. The getter rebuilds a new filter from the current selections. Operator changes
 * decide whether the inputs below the operator are enabled.
 */
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;


public sealed partial class BarcodeFilterEditor : System.Windows.Forms.UserControl {
    public BarcodeFilterEditor() {
        InitializeComponent();
        // Marking wheel events as handled stops scrolling over a closed list from silently
        // changing its selection.
        cmbOperator.MouseWheel += (s, e) => ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        cmbBarcodeFormat.MouseWheel += (s, e) => ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        cmbBarcodePreprocessing.MouseWheel += (s, e) => ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PDFShared.Classes.BarcodeFilter BarcodeFilter {
        get {
            // Until the setter has bound the lists, SelectedValue is null and the enum casts below
            // would throw, so a default filter is returned instead.
            if (cmbOperator.DataSource == null)
                return new PDFShared.Classes.BarcodeFilter();
            return new PDFShared.Classes.BarcodeFilter {
                Operator = (PDFShared.Classes.BarcodeFilter.ComparisonOperators)cmbOperator.SelectedValue,
                BarcodeFormat = (Barcode.Formats)cmbBarcodeFormat.SelectedValue,
                BarcodePreprocessing = (Barcode.Preprocessings)cmbBarcodePreprocessing.SelectedValue,
                BarcodeValue = txtBarcodeFilter.FirstFilterText,
                BarcodeValueDNC = txtBarcodeFilter.SecondFilterText,
                PageRestriction = txtBarcodeFilter.PageRange,
            };
        }
        set {
            // The lists must be bound before SelectedValue can find a matching item.
            if (cmbOperator.DataSource == null) SetDropDownLists();

            cmbOperator.SelectedValue = value.Operator;
            cmbBarcodeFormat.SelectedValue = value.BarcodeFormat;
            cmbBarcodePreprocessing.SelectedValue = value.BarcodePreprocessing;
            txtBarcodeFilter.FirstFilterText = value.BarcodeValue;
            txtBarcodeFilter.SecondFilterText = value.BarcodeValueDNC;
            txtBarcodeFilter.PageRange = value.PageRestriction;
            // Called here as well because selecting the operator that is already selected raises
            // no SelectedIndexChanged.
            SetControlStates();
        }
    }

    public string GetFilterDescription() {
        return grpFilter.Text;
    }

    [Localizable(true)]
    public string FilterDescription {
        set { grpFilter.Text = value; }
    }

    #region Dropdownlisten belegen

    private void SetDropDownLists() {
        // DisplayMember and ValueMember are set before DataSource so that SelectedValue is already
        // the enum when binding raises SelectedIndexChanged and SetControlStates casts it.
        cmbOperator.DisplayMember = "NameInPdf";
        cmbOperator.ValueMember = "Operator";
        cmbOperator.DataSource =
            (from operatorValue in
                 Enum.GetValues(typeof(PDFShared.Classes.BarcodeFilter.ComparisonOperators))
                     .Cast<PDFShared.Classes.BarcodeFilter.ComparisonOperators>()
             select new { Operator = operatorValue, NameInPdf = PDFShared.Classes.BarcodeFilter.GetOperatorName(operatorValue) })
            .ToList();

        cmbBarcodeFormat.DisplayMember = "NameInPdf";
        // The anonymous items below must keep the property names Operator and NameInPdf, because
        // these strings bind to them.
        cmbBarcodeFormat.ValueMember = "Operator";
        cmbBarcodeFormat.DataSource =
            (from formatValue in
                 Enum.GetValues(typeof(Barcode.Formats))
                     .Cast<Barcode.Formats>()
             select new { Operator = formatValue, NameInPdf = Barcode.GetFormatDescription(formatValue) })
            .ToList();

        cmbBarcodePreprocessing.DisplayMember = "NameInPdf";
        cmbBarcodePreprocessing.ValueMember = "Operator";
        cmbBarcodePreprocessing.DataSource = Enum.GetValues(typeof(Barcode.Preprocessings))
            .Cast<Barcode.Preprocessings>()
            .Select(preprocessingValue => new { Operator = preprocessingValue, NameInPdf = Barcode.GetPreprocessingDescription(preprocessingValue) })
            .ToList();
    }
    #endregion

    #region Events

    private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e) {
        SetControlStates();
    }
    #endregion

    private void SetControlStates() {
        // The None operator disables the format, preprocessing and value inputs, but their
        // contents stay and the getter still returns them.
        tableLayoutPanel2.Enabled =
            (PDFShared.Classes.BarcodeFilter.ComparisonOperators)cmbOperator.SelectedValue !=
            PDFShared.Classes.BarcodeFilter.ComparisonOperators.None;
    }
}
