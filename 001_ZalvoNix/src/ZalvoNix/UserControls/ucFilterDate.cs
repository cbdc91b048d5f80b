/*
 * A date filter editor made of an operator drop-down and two date pickers that appear only for the
 * Between operator. The first assignment to DateFilter fills the drop-down from the operator enum.
 * It then selects the operator, fits both dates into the pickers' allowed range and refreshes
 * visibility. Reading DateFilter builds a new filter from the current controls, or a default one
 * if the drop-down was never filled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterDate : UserControl
    {
        public ucFilterDate()
        {
            InitializeComponent();

            // Marking the wheel event handled also skips the default wheel handling, so scrolling
            // over the box does not switch the operator.
            cbComparisonType.MouseWheel += (o, e) => ((HandledMouseEventArgs)e).Handled = true;         //Verhindern, dass die MouseEvents an den ucPageRangeFilter-Control wetiergegeben werden und dort ggf? die Seite hinaufscrollen
        }

        private void SetupControls()
        {
            cbComparisonType.DisplayMember = "Label";
            cbComparisonType.ValueMember = "Id";
            // Each enum value becomes an { Id, Label } item in declaration order, so SelectedValue
            // yields the enum value that the getter and UpdateControlVisibility cast back.
            cbComparisonType.DataSource = Enum.GetValues(typeof(DateFilter.ComparisonOperators)).Cast<DateFilter.ComparisonOperators>().Select(p => new { Id = p, Label = DateFilter.GetOperatorName(p) }).ToList();
        }

        private void UpdateControlVisibility()
        {
            // The pickers and the "and" label are shown only for Between and hidden for every
            // other operator.
            dtFrom.Visible = lblAnd.Visible = dtTo.Visible = ((DateFilter.ComparisonOperators)cbComparisonType.SelectedValue == DateFilter.ComparisonOperators.Between);
        }

        private void cbComparisonType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
        }

        [System.ComponentModel.Browsable(false)]
        public DateFilter DateFilter
        {
            get
            {
                // Before the setter has run, SelectedValue has nothing to cast, so a default
                // filter is returned instead.
                if (cbComparisonType.DataSource == null)
                    return new DateFilter();

                return new DateFilter()
                {
                    Operator = (DateFilter.ComparisonOperators)cbComparisonType.SelectedValue,
                    DateFrom = dtFrom.Value,
                    DateTo = dtTo.Value,
                };
            }

            set
            {
                if (cbComparisonType.DataSource == null)
                    SetupControls();

                cbComparisonType.SelectedValue = value.Operator;

                // DateTimePicker rejects values outside MinDate..MaxDate, so such dates fall back.
                // A default DateTime (year 1) in DateFrom becomes 1 January of the current year;
                // DateTo falls back to 31 December.
                dtFrom.Value = (value.DateFrom < dtFrom.MinDate || value.DateFrom > dtFrom.MaxDate ? new DateTime(DateTime.Today.Year, 1, 1) : value.DateFrom);
                dtTo.Value = (value.DateTo < dtTo.MinDate || value.DateTo > dtTo.MaxDate ? new DateTime(DateTime.Today.Year, 12, 31) : value.DateTo);
                // Called explicitly because setting SelectedValue to the operator already selected
                // raises no SelectedIndexChanged.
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
