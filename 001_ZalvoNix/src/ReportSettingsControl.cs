/*
 * A user control that edits the report part of an Options object: scheduled sending to recipients,
 * storing reports in a directory, the schedule interval and the reporting period. The constructor
 * fills the four drop-down lists with description/value pairs. Load then copies options into the
 * controls and Save copies them back. IsValid is meant to be asked before Save. Every selection or
 * checkbox change funnels into RefreshRecipientsState, which enables and shows only the inputs
 * that apply to the current choices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PDFShared.Classes;
using PDFShared.Classes._Options;

public sealed partial class ReportSettingsControl : UserControl, IOptionsControl
{
    public ReportSettingsControl()
    {
        InitializeComponent();

        InitializeOptions();
    }

    private void InitializeOptions()
    {
        InitializeComboBox(this.cmbInterval, new List<object>(new object[]
        {
            new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Day), OptionsReport.Intervals.Day),
            new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Week), OptionsReport.Intervals.Week),
            new KeyValuePair<string, OptionsReport.Intervals>(OptionsReport.GetDescription(OptionsReport.Intervals.Month), OptionsReport.Intervals.Month) }));

        InitializeComboBox(this.cmbIntervalDayOfWeek, new List<object>(new object[]
        {
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Monday), DayOfWeek.Monday),
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Tuesday), DayOfWeek.Tuesday),
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Wednesday), DayOfWeek.Wednesday),
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Thursday), DayOfWeek.Thursday),
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Friday), DayOfWeek.Friday),
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Saturday), DayOfWeek.Saturday),
            new KeyValuePair<string, DayOfWeek>(OptionsReport.GetDescription(DayOfWeek.Sunday), DayOfWeek.Sunday)
        }));

        InitializeComboBox(this.cmbPeriod, new List<object>(new object[]
        {
            new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.Today), OptionsReport.Periods.Today),
            new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousDay), OptionsReport.Periods.PreviousDay),
            new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousWeek), OptionsReport.Periods.PreviousWeek),
            new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.PreviousMonth), OptionsReport.Periods.PreviousMonth),
            new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.LastXDays), OptionsReport.Periods.LastXDays),
            new KeyValuePair<string, OptionsReport.Periods>(OptionsReport.GetDescription(OptionsReport.Periods.FirstOfMonthUntilNow), OptionsReport.Periods.FirstOfMonthUntilNow) }));

        List<object> source = new List<object>();
        for (int i = 1; i <= 31; i++)
        {
            // Builds 31 entries, one per day number from 1 to 31; the displayed text comes from
            // OptionsReport while the bound value stays the plain int that Save reads back.
            source.Add(new KeyValuePair<string, int>(OptionsReport.GetDayOfMonthAsString(i), i));
        }

        InitializeComboBox(this.cmbIntervalDayOfMonth, source);
    }

    public void Load(Options options)
    {
        this.chkSendReports.Checked = options.Report.SendReport;
        this.txtRecipients.Text = options.Report.Recipients;

        this.chkStoreReports.Checked = options.Report.StoreReport;
        this.txtStorageDIrectory.Text = options.Report.StorageDirectory;

        // These lists are bound with ValueMember Value, so assigning the enum or int selects the
        // matching entry.
        this.cmbInterval.SelectedValue = options.Report.Interval;
        this.cmbIntervalDayOfWeek.SelectedValue = options.Report.IntervalDayOfWeek;
        this.cmbIntervalDayOfMonth.SelectedValue = options.Report.IntervalDayOfMonth;
        this.dtpIntervalTime.Value = options.Report.IntervalTime;
        this.cmbPeriod.SelectedValue = options.Report.Period;
        this.numPeriodDays.Value = options.Report.PeriodDays;

        // Called explicitly because CheckedChanged and SelectedIndexChanged fire only when a value
        // actually changes, so reloading identical options would otherwise leave enabled and
        // visible states stale.
        RefreshRecipientsState();
    }

    public void Save(Options options)
    {
        options.Report.SendReport = this.chkSendReports.Checked;
        options.Report.Recipients = this.txtRecipients.Text;

        options.Report.StoreReport = this.chkStoreReports.Checked;
        options.Report.StorageDirectory = this.txtStorageDIrectory.Text;

        // Each pattern match falls back to a default when nothing is selected and SelectedValue is
        // null. For example, an empty interval list saves Day.
        options.Report.Interval = this.cmbInterval.SelectedValue is OptionsReport.Intervals interval ? interval : OptionsReport.Intervals.Day;
        options.Report.IntervalDayOfWeek = this.cmbIntervalDayOfWeek.SelectedValue is DayOfWeek dayOfWeek ? dayOfWeek : DayOfWeek.Monday;
        options.Report.IntervalDayOfMonth = this.cmbIntervalDayOfMonth.SelectedValue is int dayOfMonth ? dayOfMonth : 1;
        options.Report.IntervalTime = this.dtpIntervalTime.Value;
        options.Report.Period = this.cmbPeriod.SelectedValue is OptionsReport.Periods period ? period : OptionsReport.Periods.Today;
        // The cast drops any fractional part of the decimal value; the designer sets the minimum
        // to 1.
        options.Report.PeriodDays = (int)this.numPeriodDays.Value;
    }

    public bool IsValid()
    {
        // Checks run in order, so when both checkboxes fail only the recipients message appears.
        // The method returns whatever DialogHelper.ShowInfoMessage returns rather than a fixed
        // false.
        if (this.chkSendReports.Checked && string.IsNullOrWhiteSpace(this.txtRecipients.Text))
        {
            return DialogHelper.ShowInfoMessage(LocalizedStrings.NoRecipients(), this.chkSendReports.Text);
        }

        if (this.chkStoreReports.Checked && string.IsNullOrWhiteSpace(this.txtStorageDIrectory.Text))
        {
            return DialogHelper.ShowInfoMessage(LocalizedStrings.NoStorageDirectory(), this.chkStoreReports.Text);
        }

        return true;
    }

    private void RefreshRecipientsState()
    {
        this.txtRecipients.Enabled = this.chkSendReports.Checked;
        this.layoutStorageSubPanel.Enabled = this.chkStoreReports.Checked;

        // During InitializeOptions, binding cmbInterval raises its SelectedIndexChanged before
        // cmbPeriod has a data source. At that point cmbPeriod.SelectedValue is still null, so the
        // casts below would throw without this early return.
        if (this.cmbInterval.SelectedValue == null || this.cmbPeriod.SelectedValue == null)
        {
            return;
        }

        // The day panel shows for Week and Month, and within it exactly one picker appears. For
        // example, with Month the panel is visible, cmbIntervalDayOfWeek is hidden and
        // cmbIntervalDayOfMonth is shown. With Day the whole panel is hidden.
        this.panelIntervalDayOfWeek.Visible = (OptionsReport.Intervals)this.cmbInterval.SelectedValue != OptionsReport.Intervals.Day;
        this.cmbIntervalDayOfWeek.Visible = (OptionsReport.Intervals)this.cmbInterval.SelectedValue == OptionsReport.Intervals.Week;
        this.cmbIntervalDayOfMonth.Visible = (OptionsReport.Intervals)this.cmbInterval.SelectedValue == OptionsReport.Intervals.Month;
        // The day-count box and its label appear only for LastXDays; every other period hides
        // both.
        this.lPeriodDays.Visible = this.numPeriodDays.Visible = (OptionsReport.Periods)this.cmbPeriod.SelectedValue == OptionsReport.Periods.LastXDays;
    }

    private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.RefreshRecipientsState();
    }

    private void cmbIntervalDayOfMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.RefreshRecipientsState();
    }

    private void cmbInterval_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.RefreshRecipientsState();
    }

    private void sto_CheckedChanged(object sender, EventArgs e)
    {
        this.RefreshRecipientsState();
    }

    private void btnSelectDir_Click(object sender, EventArgs e)
    {
        // Seeds the dialog with the current text so it opens at that folder. On cancel the text
        // box is left unchanged.
        this.folderBrowserDialog.SelectedPath = this.txtStorageDIrectory.Text;
        if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            this.txtStorageDIrectory.Text = this.folderBrowserDialog.SelectedPath;
        }
    }

    internal static void InitializeComboBox(ComboBox comboBox, List<object> items)
    {
        // DataSource is cleared first because a bound ComboBox does not allow changes to its Items
        // collection.
        comboBox.DataSource = null;
        comboBox.Items.Clear();
        foreach (dynamic item in items)
        {
            comboBox.Items.Add(item);
        }
        // Key is shown to the user and Value becomes SelectedValue, which is why Load assigns
        // enums and ints directly and Save pattern-matches on them.
        comboBox.DisplayMember = nameof(KeyValuePair<string, object>.Key);
        comboBox.ValueMember = nameof(KeyValuePair<string, object>.Value);
        // Assigning the list as DataSource replaces the items added above and can raise
        // SelectedIndexChanged on controls that have a handler.
        comboBox.DataSource = items;
    }
}
