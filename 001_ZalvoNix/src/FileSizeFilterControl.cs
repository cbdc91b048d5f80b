/*
 * Edits a file-size filter through an operator drop-down and one or two size inputs, whose
 * visibility follows the chosen operator. The operator list is bound only inside SetFilter, so
 * GetFilter yields a default filter until SetFilter has run once. Any operator change reruns the
 * visibility update.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class FileSizeFilterControl : UserControl {
   public FileSizeFilterControl() {
      InitializeComponent();

      // Marks wheel events handled so scrolling over the drop-down does not change the selected
      // operator.
      operatorComboBox.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;
   }

   public PDFShared.Classes.FileSizeFilter GetFilter() {
      // Before binding, SelectedValue is null and the cast below would throw.
      if (operatorComboBox.DataSource == null) {
         return new PDFShared.Classes.FileSizeFilter();
      }

      return new PDFShared.Classes.FileSizeFilter {
         Operator = (PDFShared.Classes.FileSizeFilter.ComparisonOperators)operatorComboBox.SelectedValue,
         Value1 = value1Input.GetSizeValue(),
         Value2 = value2Input.GetSizeValue()
      };
   }

   public void SetFilter(PDFShared.Classes.FileSizeFilter filter) {
      if (operatorComboBox.DataSource == null) {
         BindOperators();
      }

      operatorComboBox.SelectedValue = filter.Operator;
      value1Input.SetSizeValue(filter.Value1);
      value2Input.SetSizeValue(filter.Value2);

      // Called directly because reselecting the current operator raises no change event.
      UpdateValueVisibility();
   }

   public string GetDescription() => descriptionGroupBox.Text;

   [System.ComponentModel.Localizable(true)]
   public string FilterDescription {
      set {
         descriptionGroupBox.Text = value;
      }
   }

   private void BindOperators() {
      operatorComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
      operatorComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);

      operatorComboBox.DataSource = Enum.GetValues(typeof(PDFShared.Classes.FileSizeFilter.ComparisonOperators)).Cast<PDFShared.Classes.FileSizeFilter.ComparisonOperators>().Select(op => new IdLabelPair<PDFShared.Classes.FileSizeFilter.ComparisonOperators, string>(op, PDFShared.Classes.FileSizeFilter.GetOperatorName(op))).ToList();
   }

   private void UpdateValueVisibility() {
      // None hides both inputs, Between shows both plus the "and" label, and any other operator
      // shows only the first.
      value1Input.Visible = (PDFShared.Classes.FileSizeFilter.ComparisonOperators)operatorComboBox.SelectedValue != PDFShared.Classes.FileSizeFilter.ComparisonOperators.None;
      value2Input.Visible = andLabel.Visible = (PDFShared.Classes.FileSizeFilter.ComparisonOperators)operatorComboBox.SelectedValue == PDFShared.Classes.FileSizeFilter.ComparisonOperators.Between;
   }

   private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e) {
      UpdateValueVisibility();
   }
}
