/*
 * Edits the report settings of the program options: whether reports are sent and to whom, whether
 * they are stored and where, when they run (daily, weekly or monthly, at a time) and which period
 * they cover. The constructor loads the drop-downs with pairs of display text and value.
 * SetControlValues copies an Options object into the controls and then refreshes their state.
 * GetControlValues copies the controls back. UpdateCtrlVisibility keeps enabled and visible states
 * in step with the check boxes and combos, and runs after loading and on every relevant change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PDFShared.Classes;
using PDFShared.Classes._Options;
using ZalvoNix.Interfaces;

namespace ZalvoNix.UserControls.ProgramOptions
{
    public partial class ucProgramOptionsReport : UserControl, IProgramOptionsView
    {
        public ucProgramOptionsReport()
        {
            InitializeComponent();
            // Needs the combos that InitializeComponent creates, and must run before
            // SetControlValues, because selecting by value only finds entries that are already
            // loaded.
            FillCbItems();
        }

        #region Private methods
        private void FillCbItems()
        {
            // Each entry pairs the text from OptionsReport.GetDescription with its enum value;
            // AddCBItems shows Key and returns Value as SelectedValue.
            AddCBItems(cbIntervals, new List<dynamic>
            {
                new KeyValuePair<string,OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Day), OptionsReport.Intervals.Day),
                new KeyValuePair<string,OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Week), OptionsReport.Intervals.Week),
                new KeyValuePair<string,OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Month), OptionsReport.Intervals.Month)
            });

            // Listed Monday first, so the list order differs from the numeric order of DayOfWeek,
            // where Sunday is 0.
            AddCBItems(cbWeekdays, new List<dynamic>
            {
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Monday),DayOfWeek.Monday),
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Tuesday),DayOfWeek.Tuesday),
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Wednesday),DayOfWeek.Wednesday),
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Thursday),DayOfWeek.Thursday),
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Friday),DayOfWeek.Friday),
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Saturday),DayOfWeek.Saturday),
                new KeyValuePair<string,DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Sunday),DayOfWeek.Sunday)
            });

            AddCBItems(cbPeriods, new List<dynamic>
            {
                new KeyValuePair<string,OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousDay), OptionsReport.Periods.PreviousDay),
                new KeyValuePair<string,OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousWeek), OptionsReport.Periods.PreviousWeek),
                new KeyValuePair<string,OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousMonth), OptionsReport.Periods.PreviousMonth),
                new KeyValuePair<string,OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.LastXDays), OptionsReport.Periods.LastXDays),
                new KeyValuePair<string,OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.Year), OptionsReport.Periods.Year)
            });

            // One entry per day 1 to 31; for i = 3 the text comes from GetDayOfMonthAsString(3)
            // and the value is 3.
            var daysOfMonth = new List<dynamic>();

            for (var i = 1; i <= 31; i++)
            {
                daysOfMonth.Add(new KeyValuePair<string, int>(OptionsReport.GetDayOfMonthAsString(i), i));
            }

            AddCBItems(cbDaysOfMonth, daysOfMonth);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Each combo needs a selection, since SelectedValue is unboxed directly. Hidden combos
        /// still supply their values, so weekday and day of month are stored whatever the interval.
        /// The decimal spinner value is truncated to int.
        /// </summary>
        public void GetControlValues(Options options)
        {
            options.Report.SendReport = chkSendReport.Checked;
            options.Report.Recipients = tbRecipients.Text;
            options.Report.StoreReport = chkStoreReport.Checked;
            options.Report.StorageDirectory = tbStorageDirectory.Text;
            options.Report.Interval = (OptionsReport.Intervals)cbIntervals.SelectedValue;
            options.Report.IntervalDayOfWeek = (DayOfWeek)cbWeekdays.SelectedValue;
            options.Report.IntervalDayOfMonth = (int)cbDaysOfMonth.SelectedValue;
            options.Report.IntervalTime = dtpTime.Value;
            options.Report.Period = (OptionsReport.Periods)cbPeriods.SelectedValue;
            options.Report.PeriodDays = (int)udPeriodDays.Value;
        }

        /// <summary>
        /// udPeriodDays.Value rejects values outside the control's Minimum (1) and Maximum with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetControlValues(Options options)
        {
            chkSendReport.Checked = options.Report.SendReport;
            tbRecipients.Text = options.Report.Recipients;
            chkStoreReport.Checked = options.Report.StoreReport;
            tbStorageDirectory.Text = options.Report.StorageDirectory;
            cbIntervals.SelectedValue = options.Report.Interval;
            cbWeekdays.SelectedValue = options.Report.IntervalDayOfWeek;
            cbDaysOfMonth.SelectedValue = options.Report.IntervalDayOfMonth;
            dtpTime.Value = options.Report.IntervalTime;
            cbPeriods.SelectedValue = options.Report.Period;
            udPeriodDays.Value = options.Report.PeriodDays;

            // Called explicitly because assigning a value equal to the current one raises no
            // change event, which would leave the states stale.
            UpdateCtrlVisibility();
        }

        public bool GetIsValid()
        {
            return true;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// DataSource is cleared first because Items cannot be changed while a data source is
        /// bound. Binding then selects the first entry and raises SelectedIndexChanged.
        /// </summary>
        internal static void AddCBItems(ComboBox cb, List<dynamic> entries)
        {
            cb.DataSource = null;
            cb.Items.Clear();

            foreach (var entry in entries)
            {
                cb.Items.Add(entry);
            }

            // Both members are set before DataSource so the binding reads the Key and Value
            // properties of each KeyValuePair.
            cb.DisplayMember = "Key";
            cb.ValueMember = "Value";
            // The combo is bound to the entries list, so SelectedValue yields the enum or int of the
            // chosen KeyValuePair.
            cb.DataSource = entries;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// With interval Day, the whole date panel is hidden; with Week, only the weekday list
        /// shows; with Month, only the day-of-month list shows. The day-count field and its label
        /// show only for LastXDays.
        /// </summary>
        private void UpdateCtrlVisibility()
        {
            tbRecipients.Enabled = chkSendReport.Checked;
            tpnlStorage.Enabled = chkStoreReport.Checked;

            // During FillCbItems, binding cbIntervals fires this method while cbPeriods is still
            // empty, so it returns early here instead of unboxing null.
            if (cbIntervals.SelectedValue == null || cbPeriods.SelectedValue == null)
            {
                return;
            }

            fpnlDateDetails.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue != OptionsReport.Intervals.Day;
            cbWeekdays.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue == OptionsReport.Intervals.Week;
            cbDaysOfMonth.Visible = (OptionsReport.Intervals)cbIntervals.SelectedValue == OptionsReport.Intervals.Month;
            lblPeriodDays.Visible = udPeriodDays.Visible = ((OptionsReport.Periods)cbPeriods.SelectedValue == OptionsReport.Periods.LastXDays);
        }

        private void cbIntervals_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        private void cbPeriods_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        private void chkSendReport_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        private void chkStoreReport_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrlVisibility();
        }

        private void btnSelectStorageDirectory_Click(object sender, EventArgs e)
        {
            // The dialog opens at the path currently typed, and the text changes only on OK, so
            // Cancel keeps the old path.
            dlgSelectDirectory.SelectedPath = tbStorageDirectory.Text;

            if (dlgSelectDirectory.ShowDialog() == DialogResult.OK)
            {
                tbStorageDirectory.Text = dlgSelectDirectory.SelectedPath;
            }
        }
        #endregion
    }
}
