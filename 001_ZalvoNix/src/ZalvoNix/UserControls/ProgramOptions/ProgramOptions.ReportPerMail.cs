/*
 * Maps the report section of Options onto this page's controls and back. The constructor fills the
 * four combo boxes with text/value pairs. SetControlValues can then select entries by enum or int
 * value, and GetControlValues can cast SelectedValue straight back. Each change of the send
 * checkbox, interval or period runs UpdateCtrlVisibility, which enables the settings and shows
 * only the date and day-count inputs the current choice uses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using PDFShared.Classes._Options;

namespace ZalvoNix.UserControls.ProgramOptions {
    public partial class ucProgramOptionsReportPerMail : UserControl, IProgramOptionsView {
        public ucProgramOptionsReportPerMail() {
            InitializeComponent();
            // Must run before SetControlValues, because selecting by SelectedValue only finds
            // entries once DataSource and ValueMember are set.
            FillCbItems();
        }

        private void ucProgramOptionsReportPerMail_Load(object sender, EventArgs e) {
        }

        private void FillCbItems() {
            // Each entry is a KeyValuePair: Key is the shown text and Value is the enum stored in
            // the options.
            fillComboBox(cbIntervals, new List<dynamic>() {
                new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Day), OptionsReport.Intervals.Day),
                new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Week), OptionsReport.Intervals.Week),
                new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Month), OptionsReport.Intervals.Month)
            });
            fillComboBox(cbWeekdays, new List<dynamic>() {
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Monday), DayOfWeek.Monday),
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Tuesday), DayOfWeek.Tuesday),
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Wednesday), DayOfWeek.Wednesday),
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Thursday), DayOfWeek.Thursday),
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Friday), DayOfWeek.Friday),
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Saturday), DayOfWeek.Saturday),
                new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Sunday), DayOfWeek.Sunday)
            });
            fillComboBox(cbPeriods, new List<dynamic>() {
                new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.FromBeginningOfTime), OptionsReport.Periods.FromBeginningOfTime),
                new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousDay), OptionsReport.Periods.PreviousDay),
                new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousWeek), OptionsReport.Periods.PreviousWeek),
                new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.LastXDays), OptionsReport.Periods.LastXDays),
                new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousMonth), OptionsReport.Periods.PreviousMonth)
            });
            List<dynamic> lstDaysOfMonth = new List<dynamic>();
            // Days 1 to 31 are offered for every month, and each value is the plain int that
            // GetControlValues unboxes.
            for(int i = 1; i <= 31; i++) {
                lstDaysOfMonth.Add(new KeyValuePair<string, int>(OptionsReport.GetDayOfMonthAsString(i), i));
            }
            fillComboBox(cbDaysOfMonth, lstDaysOfMonth);
        }

        /// <summary>
        /// Each SelectedValue is unboxed to a value type, so every combo box needs a selected
        /// entry, since casting a null SelectedValue throws.
        /// </summary>
        public void GetControlValues(Options options) {
            options.Report.SendReport = chkSendReport.Checked;

            options.Report.Interval = (OptionsReport.Intervals)cbIntervals.SelectedValue;
            options.Report.IntervalDayOfWeek = (DayOfWeek)cbWeekdays.SelectedValue;
            options.Report.IntervalDayOfMonth = (int)cbDaysOfMonth.SelectedValue;
            options.Report.IntervalTime = dtpTime.Value;
            options.Report.Recipients = tbRecipients.Text;

            options.Report.Period = (OptionsReport.Periods)cbPeriods.SelectedValue;
            options.Report.PeriodDays = (int)udPeriodDays.Value;
        }

        public void SetControlValues(Options options) {
            chkSendReport.Checked = options.Report.SendReport;

            cbIntervals.SelectedValue = options.Report.Interval;
            cbWeekdays.SelectedValue = options.Report.IntervalDayOfWeek;
            cbDaysOfMonth.SelectedValue = options.Report.IntervalDayOfMonth;
            dtpTime.Value = options.Report.IntervalTime;
            tbRecipients.Text = options.Report.Recipients;

            cbPeriods.SelectedValue = options.Report.Period;
            // An int below the minimum of 1 or above the up-down's maximum makes NumericUpDown
            // throw ArgumentOutOfRangeException.
            udPeriodDays.Value = options.Report.PeriodDays;

            // Called explicitly because the change handlers do not fire when the loaded values
            // equal the current ones, which would leave the panel states stale.
            UpdateCtrlVisibility();
        }

        private void UpdateCtrlVisibility() {
            // Set before the null check, so enabling follows the checkbox even while no combo
            // entry is selected.
            this.tpnlSettings.Enabled = chkSendReport.Checked;

            // Returning on a null SelectedValue keeps the casts below from throwing.
            if(cbIntervals.SelectedValue == null || cbPeriods.SelectedValue == null) return;

            // For example, Day hides the whole date panel, Week shows it with only the weekday
            // list, and Month shows it with only the day-of-month list.
            fpnlDateDetails.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue != OptionsReport.Intervals.Day;
            cbWeekdays.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue == OptionsReport.Intervals.Week;
            cbDaysOfMonth.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue == OptionsReport.Intervals.Month;

            lblPeriodDays.Visible = udPeriodDays.Visible = (OptionsReport.Periods)cbPeriods.SelectedValue == OptionsReport.Periods.LastXDays;
        }

        /// <summary>
        /// DataSource is cleared first because Items cannot be changed while a source is bound.
        /// DisplayMember and ValueMember name the KeyValuePair properties. Binding entries last
        /// replaces the items added in the loop.
        /// </summary>
        internal static void fillComboBox(ComboBox cb, List<dynamic> entries) {
            cb.DataSource = null;
            cb.Items.Clear();
            foreach(var entry in entries) {
                cb.Items.Add(entry);
            }
            cb.DisplayMember = "Key";
            cb.ValueMember = "Value";
            cb.DataSource = entries;
        }

        private void cbIntervals_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateCtrlVisibility();
        }

        private void cbPeriods_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateCtrlVisibility();
        }

        /// <summary>
        /// Toggling the checkbox enables or disables the whole settings panel.
        /// </summary>
        private void chkSendReport_CheckedChanged(object sender, EventArgs e) {
            UpdateCtrlVisibility();
        }

        /// <summary>
        /// Reports the page valid with no checks.
        /// </summary>
        public bool GetIsValid() {
            return true;
        }
    }
}
