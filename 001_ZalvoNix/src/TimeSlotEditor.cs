/*
 * Edits a ProcessingTimeSlot through a set of combo boxes, spinners, time pickers and weekday
 * check boxes. Assigning Slot copies a slot into the controls via ApplySlot. Reading Slot builds a
 * new slot from the controls via ReadValue. Any control change raises SettingsChanged, but only
 * after Slot has been assigned once, because isLoading starts true and only the Slot setter clears
 * it. Changes to the repeat, weekday, time and catch-up choices also rerun UpdateVisibility. It
 * shows, hides, enables or resets dependent controls so the form matches the chosen schedule kind.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using PDFShared.Classes._Profile;

public sealed partial class TimeSlotEditor : UserControl
{
    /// <summary>
    /// Holds the handler for the Clear button; the property below hands it out and replaces it
    /// directly, so assigning the property overwrites any earlier handler.
    /// </summary>
    private EventHandler? confirmRequested;
    private EventHandler? settingsChanged;
    /// <summary>
    /// Only ApplySlot reads this; the Slot getter never returns it and always builds a fresh object
    /// from the controls instead.
    /// </summary>
    private ProcessingTimeSlot currentSlot = new ProcessingTimeSlot();
    /// <summary>
    /// Starts true so control events raised while the constructor and ApplySlot fill the controls
    /// do not reach SettingsChanged.
    /// </summary>
    private bool isLoading = true;

    public TimeSlotEditor()
    {
        InitializeComponent();
        // Runs before WireEvents, so the DataSource bindings and default values set here fire no
        // handlers.
        InitializeData();
        InitializeWeekdays();
        WireEvents();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ProcessingTimeSlot Slot
    {
        // Returns a new slot built from the current control state each time, so changes to the
        // returned object do not flow back into the editor.
        get => ReadValue();
        set
        {
            // Raising isLoading first suppresses SettingsChanged for every control event ApplySlot
            // causes; a null value loads a default slot instead.
            isLoading = true;
            currentSlot = value ?? new ProcessingTimeSlot();
            ApplySlot();
            isLoading = false;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler? ConfirmRequested
    {
        get => confirmRequested;
        set => confirmRequested = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler? SettingsChanged
    {
        get => settingsChanged;
        set => settingsChanged = value;
    }

    private void InitializeData()
    {
        // Each combo is bound to IdLabelPair items with ValueMember "Id", so SelectedValue yields
        // the enum value; ReadValue and UpdateVisibility depend on that when they pattern-match
        // SelectedValue.
        repeatCombo.DisplayMember = "Label";
        repeatCombo.ValueMember = "Id";
        repeatCombo.DataSource = new[]
        {
            new IdLabelPair<ProcessingTimeSlot.RepeatTypes, string>(ProcessingTimeSlot.RepeatTypes.Every, ProcessingTimeSlot.GetRepeatTypeName(ProcessingTimeSlot.RepeatTypes.Every)),
            new IdLabelPair<ProcessingTimeSlot.RepeatTypes, string>(ProcessingTimeSlot.RepeatTypes.EveryFirst, ProcessingTimeSlot.GetRepeatTypeName(ProcessingTimeSlot.RepeatTypes.EveryFirst)),
            new IdLabelPair<ProcessingTimeSlot.RepeatTypes, string>(ProcessingTimeSlot.RepeatTypes.EveryNth, ProcessingTimeSlot.GetRepeatTypeName(ProcessingTimeSlot.RepeatTypes.EveryNth)),
            new IdLabelPair<ProcessingTimeSlot.RepeatTypes, string>(ProcessingTimeSlot.RepeatTypes.EveryNthLast, ProcessingTimeSlot.GetRepeatTypeName(ProcessingTimeSlot.RepeatTypes.EveryNthLast)),
            new IdLabelPair<ProcessingTimeSlot.RepeatTypes, string>(ProcessingTimeSlot.RepeatTypes.EveryLast, ProcessingTimeSlot.GetRepeatTypeName(ProcessingTimeSlot.RepeatTypes.EveryLast))
        }.ToList();

        weekdayCombo.DisplayMember = "Label";
        weekdayCombo.ValueMember = "Id";
        weekdayCombo.DataSource = new[]
        {
            new IdLabelPair<ProcessingTimeSlot.WeekdayTypes, string>(ProcessingTimeSlot.WeekdayTypes.SpecificDays, ProcessingTimeSlot.GetWeekdayTypeName(ProcessingTimeSlot.WeekdayTypes.SpecificDays)),
            new IdLabelPair<ProcessingTimeSlot.WeekdayTypes, string>(ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday, ProcessingTimeSlot.GetWeekdayTypeName(ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday)),
            new IdLabelPair<ProcessingTimeSlot.WeekdayTypes, string>(ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday, ProcessingTimeSlot.GetWeekdayTypeName(ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday)),
            new IdLabelPair<ProcessingTimeSlot.WeekdayTypes, string>(ProcessingTimeSlot.WeekdayTypes.Day, ProcessingTimeSlot.GetWeekdayTypeName(ProcessingTimeSlot.WeekdayTypes.Day))
        }.ToList();

        periodCombo.DisplayMember = "Label";
        periodCombo.ValueMember = "Id";
        periodCombo.DataSource = new[]
        {
            new IdLabelPair<ProcessingTimeSlot.PeriodTypes, string>(ProcessingTimeSlot.PeriodTypes.None, ProcessingTimeSlot.GetPeriodTypeName(ProcessingTimeSlot.PeriodTypes.None)),
            new IdLabelPair<ProcessingTimeSlot.PeriodTypes, string>(ProcessingTimeSlot.PeriodTypes.OfWeek, ProcessingTimeSlot.GetPeriodTypeName(ProcessingTimeSlot.PeriodTypes.OfWeek)),
            new IdLabelPair<ProcessingTimeSlot.PeriodTypes, string>(ProcessingTimeSlot.PeriodTypes.OfMonth, ProcessingTimeSlot.GetPeriodTypeName(ProcessingTimeSlot.PeriodTypes.OfMonth)),
            new IdLabelPair<ProcessingTimeSlot.PeriodTypes, string>(ProcessingTimeSlot.PeriodTypes.OfYear, ProcessingTimeSlot.GetPeriodTypeName(ProcessingTimeSlot.PeriodTypes.OfYear))
        }.ToList();

        timeCombo.DisplayMember = "Label";
        timeCombo.ValueMember = "Id";
        timeCombo.DataSource = new[]
        {
            new IdLabelPair<ProcessingTimeSlot.TimeTypes, string>(ProcessingTimeSlot.TimeTypes.FromTo, ProcessingTimeSlot.GetTimeTypeName(ProcessingTimeSlot.TimeTypes.FromTo)),
            new IdLabelPair<ProcessingTimeSlot.TimeTypes, string>(ProcessingTimeSlot.TimeTypes.At, ProcessingTimeSlot.GetTimeTypeName(ProcessingTimeSlot.TimeTypes.At))
        }.ToList();

        catchUpUnit.DisplayMember = "Label";
        catchUpUnit.ValueMember = "Id";
        catchUpUnit.DataSource = new[]
        {
            new IdLabelPair<ProcessingTimeSlot.CatchUpUnits, string>(ProcessingTimeSlot.CatchUpUnits.Hours, ProcessingTimeSlot.GetCatchUpUnitName(ProcessingTimeSlot.CatchUpUnits.Hours)),
            new IdLabelPair<ProcessingTimeSlot.CatchUpUnits, string>(ProcessingTimeSlot.CatchUpUnits.Days, ProcessingTimeSlot.GetCatchUpUnitName(ProcessingTimeSlot.CatchUpUnits.Days)),
            new IdLabelPair<ProcessingTimeSlot.CatchUpUnits, string>(ProcessingTimeSlot.CatchUpUnits.Weeks, ProcessingTimeSlot.GetCatchUpUnitName(ProcessingTimeSlot.CatchUpUnits.Weeks))
        }.ToList();

        // Min, max and start values repeat the designer's settings; ApplySlot clamps incoming
        // values to these same ranges.
        dayOfMonth.Minimum = 1;
        dayOfMonth.Maximum = 31;
        dayOfMonth.Value = 1;

        repeatNth.Minimum = 1;
        repeatNth.Maximum = 5;
        repeatNth.Value = 1;

        catchUpValue.Minimum = 1;
        catchUpValue.Maximum = 999;
        catchUpValue.Value = 30;

        timeFromPicker.Format = DateTimePickerFormat.Time;
        timeFromPicker.ShowUpDown = true;
        // The 9:00 and 17:00 defaults match the fallbacks ApplySlot uses when a slot's times are
        // DateTime.MinValue.
        timeFromPicker.Value = DateTime.Today.AddHours(9);

        timeToPicker.Format = DateTimePickerFormat.Time;
        timeToPicker.ShowUpDown = true;
        timeToPicker.Value = DateTime.Today.AddHours(17);
    }

    private void InitializeWeekdays()
    {
        // Each box's Tag carries its DayOfWeek, and its Text is replaced by the slot's
        // abbreviation, overriding the text applied from resources in the designer.
        monCheck.Tag = DayOfWeek.Monday;
        tueCheck.Tag = DayOfWeek.Tuesday;
        wedCheck.Tag = DayOfWeek.Wednesday;
        thuCheck.Tag = DayOfWeek.Thursday;
        friCheck.Tag = DayOfWeek.Friday;
        satCheck.Tag = DayOfWeek.Saturday;
        sunCheck.Tag = DayOfWeek.Sunday;

        monCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Monday);
        tueCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Tuesday);
        wedCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Wednesday);
        thuCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Thursday);
        friCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Friday);
        satCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Saturday);
        sunCheck.Text = ProcessingTimeSlot.GetWeekdayAbbreviation(DayOfWeek.Sunday);
    }

    private void WireEvents()
    {
        // Every value-bearing control funnels into OnValueChanged; these are subscribed before the
        // visibility handlers below, so for a combo change SettingsChanged fires before
        // UpdateVisibility runs.
        repeatCombo.SelectedIndexChanged += OnValueChanged;
        weekdayCombo.SelectedIndexChanged += OnValueChanged;
        periodCombo.SelectedIndexChanged += OnValueChanged;
        timeCombo.SelectedIndexChanged += OnValueChanged;
        catchUpUnit.SelectedIndexChanged += OnValueChanged;
        dayOfMonth.ValueChanged += OnValueChanged;
        repeatNth.ValueChanged += OnValueChanged;
        catchUpValue.ValueChanged += OnValueChanged;
        timeFromPicker.ValueChanged += OnValueChanged;
        timeToPicker.ValueChanged += OnValueChanged;
        catchUpCheckBox.CheckedChanged += OnValueChanged;

        monCheck.CheckedChanged += OnValueChanged;
        tueCheck.CheckedChanged += OnValueChanged;
        wedCheck.CheckedChanged += OnValueChanged;
        thuCheck.CheckedChanged += OnValueChanged;
        friCheck.CheckedChanged += OnValueChanged;
        satCheck.CheckedChanged += OnValueChanged;
        sunCheck.CheckedChanged += OnValueChanged;

        // Only these four choices change which controls are shown or enabled; the period combo
        // does not, because it never affects visibility.
        repeatCombo.SelectedIndexChanged += OnRepeatTypeChanged;
        weekdayCombo.SelectedIndexChanged += OnWeekdayTypeChanged;
        timeCombo.SelectedIndexChanged += OnTimeTypeChanged;
        catchUpCheckBox.CheckedChanged += OnCatchUpChanged;
    }

    private void ApplySlot()
    {
        // Each SelectedValue assignment that changes the index fires SelectedIndexChanged and so
        // UpdateVisibility mid-load. That can force the period back to None after it is set here,
        // if the loaded repeat and weekday types disable it.
        repeatCombo.SelectedValue = currentSlot.RepeatType;
        weekdayCombo.SelectedValue = currentSlot.WeekdayType;
        periodCombo.SelectedValue = currentSlot.PeriodType;
        timeCombo.SelectedValue = currentSlot.TimeType;
        // NumericUpDown throws on values outside Minimum..Maximum, so the slot's numbers are
        // clamped first; for example RepeatNth 0 loads as 1 and 9 loads as 5.
        repeatNth.Value = Math.Max(1, Math.Min(5, currentSlot.RepeatNth));
        dayOfMonth.Value = Math.Max(1, Math.Min(31, currentSlot.DayOfMonth));

        monCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Monday);
        tueCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Tuesday);
        wedCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Wednesday);
        thuCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Thursday);
        friCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Friday);
        satCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Saturday);
        sunCheck.Checked = currentSlot.Weekdays.Contains(DayOfWeek.Sunday);

        // DateTime.MinValue means unset and loads the 9:00 or 17:00 default. Any other value keeps
        // only its time of day on today's date, e.g. 14:30 on any date becomes today at 14:30,
        // which stays within the picker's allowed range.
        timeFromPicker.Value = currentSlot.TimeFrom == DateTime.MinValue ? DateTime.Today.AddHours(9) : DateTime.Today.Add(currentSlot.TimeFrom.TimeOfDay);
        timeToPicker.Value = currentSlot.TimeTo == DateTime.MinValue ? DateTime.Today.AddHours(17) : DateTime.Today.Add(currentSlot.TimeTo.TimeOfDay);
        catchUpCheckBox.Checked = currentSlot.EnableCatchUp;
        catchUpValue.Value = Math.Max(1, Math.Min(999, currentSlot.CatchUpValue));
        catchUpUnit.SelectedValue = currentSlot.CatchUpUnit;
        // Called explicitly because assigning a SelectedValue equal to the current one raises no
        // change event, which would otherwise leave panels stale.
        UpdateVisibility();
    }

    private ProcessingTimeSlot ReadValue()
    {
        var result = new ProcessingTimeSlot();

        // Each enum falls back to a default when SelectedValue is not of the expected type, for
        // instance while no item is selected.
        result.RepeatType = repeatCombo.SelectedValue is ProcessingTimeSlot.RepeatTypes repeat ? repeat : ProcessingTimeSlot.RepeatTypes.Every;
        result.WeekdayType = weekdayCombo.SelectedValue is ProcessingTimeSlot.WeekdayTypes weekday ? weekday : ProcessingTimeSlot.WeekdayTypes.SpecificDays;
        result.PeriodType = periodCombo.SelectedValue is ProcessingTimeSlot.PeriodTypes period ? period : ProcessingTimeSlot.PeriodTypes.None;
        result.TimeType = timeCombo.SelectedValue is ProcessingTimeSlot.TimeTypes time ? time : ProcessingTimeSlot.TimeTypes.FromTo;

        result.RepeatNth = (int)repeatNth.Value;
        result.DayOfMonth = (int)dayOfMonth.Value;
        // The returned times carry today's date plus the picked time; only the time of day is
        // meaningful.
        result.TimeFrom = timeFromPicker.Value;
        result.TimeTo = timeToPicker.Value;
        result.EnableCatchUp = catchUpCheckBox.Checked;
        result.CatchUpValue = (int)catchUpValue.Value;
        result.CatchUpUnit = catchUpUnit.SelectedValue is ProcessingTimeSlot.CatchUpUnits unit ? unit : ProcessingTimeSlot.CatchUpUnits.Hours;

        // Weekdays are rebuilt from the check boxes in Monday-to-Sunday order, so an all-unchecked
        // row yields an empty list.
        result.Weekdays.Clear();
        if (monCheck.Checked) result.Weekdays.Add(DayOfWeek.Monday);
        if (tueCheck.Checked) result.Weekdays.Add(DayOfWeek.Tuesday);
        if (wedCheck.Checked) result.Weekdays.Add(DayOfWeek.Wednesday);
        if (thuCheck.Checked) result.Weekdays.Add(DayOfWeek.Thursday);
        if (friCheck.Checked) result.Weekdays.Add(DayOfWeek.Friday);
        if (satCheck.Checked) result.Weekdays.Add(DayOfWeek.Saturday);
        if (sunCheck.Checked) result.Weekdays.Add(DayOfWeek.Sunday);

        return result;
    }

    private void UpdateVisibility()
    {
        var repeat = repeatCombo.SelectedValue is ProcessingTimeSlot.RepeatTypes repeatType ? repeatType : ProcessingTimeSlot.RepeatTypes.Every;
        var weekday = weekdayCombo.SelectedValue is ProcessingTimeSlot.WeekdayTypes weekdayType ? weekdayType : ProcessingTimeSlot.WeekdayTypes.SpecificDays;
        var time = timeCombo.SelectedValue is ProcessingTimeSlot.TimeTypes timeType ? timeType : ProcessingTimeSlot.TimeTypes.FromTo;

        // The nth spinner applies only to EveryNth and EveryNthLast; for other repeat types it is
        // hidden but its value is still read into the slot.
        var nth = repeat == ProcessingTimeSlot.RepeatTypes.EveryNth || repeat == ProcessingTimeSlot.RepeatTypes.EveryNthLast;
        nthPanel.Visible = nth;

        // The checkbox row is visible only for SpecificDays, and the day-of-month spinner only for
        // Day. Both panels share the same table cell.
        specificWeekdaysPanel.Visible = weekday == ProcessingTimeSlot.WeekdayTypes.SpecificDays;
        weekdayPanel.Visible = weekday == ProcessingTimeSlot.WeekdayTypes.Day;

        // With the Day weekday type the period is always selectable. Otherwise it is locked when
        // repeat is Every. For example, WorkdaysExcludingSaturday with Every disables the period
        // combo and resets a chosen OfMonth to None.
        if (weekday == ProcessingTimeSlot.WeekdayTypes.Day)
        {
            periodCombo.Enabled = true;
        }
        else
        {
            periodCombo.Enabled = repeat != ProcessingTimeSlot.RepeatTypes.Every;
            // Resetting the selection fires the period combo's SelectedIndexChanged, which raises
            // SettingsChanged a second time outside of loading.
            if (!periodCombo.Enabled && periodCombo.SelectedValue is ProcessingTimeSlot.PeriodTypes selectedPeriod && selectedPeriod != ProcessingTimeSlot.PeriodTypes.None)
                periodCombo.SelectedValue = ProcessingTimeSlot.PeriodTypes.None;
        }

        // From-To shows both pickers and the dash; At hides the end time and instead shows the
        // catch-up row, while the start picker is always visible.
        timeToPicker.Visible = time == ProcessingTimeSlot.TimeTypes.FromTo;
        timeToLabel.Visible = time == ProcessingTimeSlot.TimeTypes.FromTo;
        anyTimePanel.Visible = time == ProcessingTimeSlot.TimeTypes.At;

        // The catch-up amount and unit stay visible but are editable only while the catch-up box
        // is checked; their values are still read either way.
        catchUpValue.Enabled = catchUpCheckBox.Checked;
        catchUpUnit.Enabled = catchUpCheckBox.Checked;
    }

    private void OnValueChanged(object? sender, EventArgs e)
    {
        // Dropped while isLoading is true, which covers construction, every Slot assignment and
        // the time before the first one.
        if (!isLoading)
            settingsChanged?.Invoke(this, EventArgs.Empty);
    }

    private void clearButton_Click(object? sender, EventArgs e)
    {
        // Only notifies the owner; the button itself resets no control, so any clearing is left to
        // whoever handles ConfirmRequested.
        confirmRequested?.Invoke(this, EventArgs.Empty);
    }

    private void OnRepeatTypeChanged(object? sender, EventArgs e)
    {
        // The four handlers below exist only to refresh dependent controls; SettingsChanged for
        // the same change is raised separately by OnValueChanged.
        UpdateVisibility();
    }

    private void OnWeekdayTypeChanged(object? sender, EventArgs e)
    {
        UpdateVisibility();
    }

    private void OnTimeTypeChanged(object? sender, EventArgs e)
    {
        UpdateVisibility();
    }

    private void OnCatchUpChanged(object? sender, EventArgs e)
    {
        UpdateVisibility();
    }
}
