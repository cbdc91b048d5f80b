/*
 * Edits a numeric filter as a comparison operator and up to two values. The operator list is bound
 * on the first assignment to NumberFilter, and the value boxes are shown or hidden to match the
 * chosen operator, both after that assignment and on every selection change.
 */
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterNumber : UserControl
    {
        [System.ComponentModel.Browsable(false)]
        public NumberFilter NumberFilter
        {
            get
            {
                if (cbComparisonType.DataSource == null)
                {
                    return new NumberFilter();
                }

                // Spinner values are cast to int, dropping any fraction.
                return new NumberFilter()
                {
                    Operator = (NumberFilter.ComparisonOperators)cbComparisonType.SelectedValue,
                    Value1 = (int)(udValue1.Value),
                    Value2 = (int)(udValue2.Value)
                };
            }
            set
            {
                if (cbComparisonType.DataSource == null)
                {
                    SetupControls();
                }

                cbComparisonType.SelectedValue = value.Operator;
                // Throws if a value falls outside the spinner's Minimum or Maximum.
                udValue1.Value = value.Value1;
                udValue2.Value = value.Value2;

                UpdateControlVisibility();
            }
        }



        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get
            {
                return gbMain.Text;
            }
            set
            {
                gbMain.Text = value;
            }
        }

        public ucFilterNumber()
        {
            InitializeComponent();

            cbComparisonType.MouseWheel += (o,e) => (e as HandledMouseEventArgs).Handled = true;
        }

        private void SetupControls()
        {
            cbComparisonType.DisplayMember = "Label";
            cbComparisonType.ValueMember = "Id";

            // Each entry carries the enum value as Id and the text from
            // NumberFilter.GetOperatorName as Label, matching the members set above.
            cbComparisonType.DataSource = Enum.GetValues(typeof(NumberFilter.ComparisonOperators))
                .Cast<NumberFilter.ComparisonOperators>()
                .Select(p => new { Id = p, Label = NumberFilter.GetOperatorName(p) })
                .ToList();
        }

        private void UpdateControlVisibility()
        {
            // None hides both values; Between shows both values plus lblAnd; any other operator
            // shows only the first value.
            udValue1.Visible = (NumberFilter.ComparisonOperators)cbComparisonType.SelectedValue != NumberFilter.ComparisonOperators.None;
            lblAnd.Visible = udValue2.Visible = (NumberFilter.ComparisonOperators)cbComparisonType.SelectedValue == NumberFilter.ComparisonOperators.Between;
        }

        #region EVENTs

        private void cbComparisonType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
        }

        #endregion
    }
}
