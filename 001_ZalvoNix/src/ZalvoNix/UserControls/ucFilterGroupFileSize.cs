/*
 * A file-size filter editor: an operator drop-down plus two ucFilterItemSize value editors whose
 * visibility depends on the operator. The first assignment to FileSizeFilter fills the drop-down.
 * It then selects the operator, hands both values to the editors and refreshes visibility. Reading
 * FileSizeFilter builds a new filter from the drop-down and both editors, or returns a default
 * filter before the drop-down has been filled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterGroupFileSize : UserControl
    {
        public ucFilterGroupFileSize()
        {
            InitializeComponent();

            cbComparisonType.MouseWheel += (o, e) => ((HandledMouseEventArgs)e).Handled = true;         //Verhindern, dass die MouseEvents an den ucPageRangeFilter-Control wetiergegeben werden und dort ggf? die Seite hinaufscrollen
        }

        private void SetupControls()
        {
            cbComparisonType.DisplayMember = "Label";
            cbComparisonType.ValueMember = "Id";
            // The binding matches the date filter: one { Id, Label } item per enum value, with the
            // label from FileSizeFilter.GetOperatorName.
            cbComparisonType.DataSource = Enum.GetValues(typeof(FileSizeFilter.ComparisonOperators)).Cast<FileSizeFilter.ComparisonOperators>().Select(p => new { Id = p, Label = FileSizeFilter.GetOperatorName(p) }).ToList();
        }

        private void UpdateControlVisibility()
        {
            // There are three cases. None hides both editors and the label, Between shows all of
            // them, and any other operator shows only the first editor.
            ucFilterItemSize1.Visible = ((FileSizeFilter.ComparisonOperators)cbComparisonType.SelectedValue != FileSizeFilter.ComparisonOperators.None);
            ucFilterItemSize2.Visible = lblAnd.Visible = ((FileSizeFilter.ComparisonOperators)cbComparisonType.SelectedValue == FileSizeFilter.ComparisonOperators.Between);
        }

        private void cbComparisonType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
        }

        public FileSizeFilter FileSizeFilter
        {
            get
            {
                // An unfilled drop-down has no SelectedValue to cast, so a default filter is
                // returned.
                if (cbComparisonType.DataSource == null)
                    return new FileSizeFilter();

                return new FileSizeFilter()
                {
                    Operator = (FileSizeFilter.ComparisonOperators)cbComparisonType.SelectedValue,
                    Value1 = ucFilterItemSize1.FileSizeValue,
                    Value2 = ucFilterItemSize2.FileSizeValue,
                };
            }
            set
            {
                if (cbComparisonType.DataSource == null)
                    SetupControls();

                // The operator is set before the values, and visibility is refreshed last because
                // reselecting the same operator raises no event.
                cbComparisonType.SelectedValue = value.Operator;
                ucFilterItemSize1.FileSizeValue = value.Value1;
                ucFilterItemSize2.FileSizeValue = value.Value2;
                UpdateControlVisibility();
            }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get => gbMain.Text;
            set => gbMain.Text = value;
        }
    }
}
