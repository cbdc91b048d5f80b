/*
 * A diagnostics window that shows when processing ran and when it may run. On load it restores the
 * saved window size and column widths, fills three list views and two labels from the activity
 * history, the global processing options and the loaded profiles, and only then hooks the resize,
 * column-width and closing handlers. RefreshData reloads the profile list into a shared field that
 * the diagnostics and waiting-file loaders read, so it must run before them. Size and column
 * widths are written back to the settings store whenever the user changes them and when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using ZalvoNix.Classes;
using PDFShared;
using System.IO;
using ZalvoNix.Classes._Strings;

public sealed partial class ProcessingTimeDiagnosticsForm : Form
{
    #region fields

    #region private fields

    /// <summary>
    /// Filled by RefreshData and read by LoadProfileDiagnostics and LoadWaitingFilesOverview; it is
    /// null until the first refresh.
    /// </summary>
    private List<Profile> profiles;
    /// <summary>
    /// Stays true until Load finishes, so column-width and resize events raised while saved layout
    /// is being applied do not write the half-restored layout back to the settings.
    /// </summary>
    private bool isLoading = true;

    #endregion

    #endregion

    #region constructors

    public ProcessingTimeDiagnosticsForm()
    {
        InitializeComponent();
    }

    #endregion

    #region event handlers

    #region form

    private void ProcessingTimeDiagnosticsForm_Load(object sender, EventArgs e)
    {
        // Layout is restored before the handlers are attached in ApplyColumnWidthEvents, so
        // restoring widths and size cannot trigger SaveSettings.
        LoadSettings();
        RefreshData();

        ApplyColumnWidthEvents();
        isLoading = false;
    }

    private void RefreshData()
    {

        // Reloaded on every refresh so that profiles edited elsewhere show up when the Refresh
        // button is used.
        profiles = Profiles.Load().List;


        LoadMonitoring();
        LoadProcessingWindowStatus();
        LoadProfileDiagnostics();
        LoadWaitingFilesOverview();
    }

    #endregion

    #region monitoring

    /// <summary>
    /// Lists each activity period returned for the argument 7, one row per period with date, start,
    /// end and duration; an empty history gets a single grey placeholder row instead.
    /// </summary>
    private void LoadMonitoring()
    {
        lvRuntimes.Items.Clear();
        var activityPeriods = ActivityTracker.GetActivityHistory(7);

        foreach (var period in activityPeriods)
        {
            var item = new ListViewItem(period.Start.ToString(Strings.Get(25369114)));
            item.SubItems.Add(period.Start.ToString("HH\\:mm"));
            item.SubItems.Add(period.End.ToString("HH\\:mm"));

            string durationText = period.GetDurationText();
            // The running session's end is presumably still moving, so its duration text is marked
            // with SharedGlobalStrings.Laeuft and the row is set in bold.
            if (period.IsCurrentSession)
                durationText += " (" + SharedGlobalStrings.Laeuft + ")";

            item.SubItems.Add(durationText);

            if (period.IsCurrentSession)
            {
                item.Font = new System.Drawing.Font(lvRuntimes.Font, System.Drawing.FontStyle.Bold);
            }

            lvRuntimes.Items.Add(item);
        }

        if (activityPeriods.Count == 0)
        {
            var item = new ListViewItem(SharedGlobalStrings.NichtGelaufen);
            item.ForeColor = System.Drawing.SystemColors.GrayText;
            lvRuntimes.Items.Add(item);
        }
    }

    /// <summary>
    /// Shows the configured global processing window, whether the current moment falls inside it,
    /// and a per-day history text built from the activity periods.
    /// </summary>
    private void LoadProcessingWindowStatus()
    {
        var opt = PDFShared.Classes._Options.Options.Instance.Processing;
        var now = DateTime.Now;

        if (!opt.LimitProcessingWindow)
        {
            lblWindowConfigValue.Text = SharedGlobalStrings.KeineEinschraenkung;
        }
        else
        {
            string days = FormatWeekdays(opt.ProcessWeekdays);
            string timeRange = $"{opt.ProcessFrom:HH\\:mm} – {opt.ProcessTo:HH\\:mm}";
            lblWindowConfigValue.Text = days + Strings.Get(25305044) + timeRange;
        }

        // && binds tighter than ||, so this reads as "no limit, or (today is a processing weekday
        // and the time of day is in range)".
        bool windowCurrentlyActive = !opt.LimitProcessingWindow
            || opt.ProcessWeekdays.Contains(now.DayOfWeek)
               && IsTimePartWithinRange(now, opt.ProcessFrom, opt.ProcessTo);
        lblWindowStatusValue.Text = windowCurrentlyActive
            ? LocalizedStrings.GetActiveText()
            : LocalizedStrings.GetResourceString25376720();
        lblWindowStatusValue.ForeColor = windowCurrentlyActive
            ? System.Drawing.Color.Green
            : System.Drawing.Color.DarkRed;

        var sb = new StringBuilder();
        // Periods are grouped by the calendar date they started on, newest date first, capped at
        // seven dates.
        var groupedActivities = ActivityTracker.GetActivityHistory(7)
            .GroupBy(p => p.Start.Date)
            .OrderByDescending(g => g.Key)
            .Take(7);

        foreach (var dayGroup in groupedActivities)
        {
            sb.AppendLine($"{dayGroup.Key:yyyy-MM-dd}");

            // Without a limit the actual recorded periods are listed; with a limit each date shows
            // either the configured window or, for dates outside ProcessWeekdays, one line built
            // from KeineVerarbeitung and Wochenende.
            if (!opt.LimitProcessingWindow)
            {
                foreach (var period in dayGroup.OrderBy(p => p.Start))
                {
                    string status = period.IsCurrentSession
                        ? " (" + SharedGlobalStrings.Laeuft + ")"
                        : string.Empty;
                    sb.AppendLine($"  {period.Start:HH\\:mm} – {period.End:HH\\:mm}{Strings.Get(25369197)}{LocalizedStrings.GetActiveText()}{status}");
                }
            }
            else
            {
                bool isProcessDay = opt.ProcessWeekdays.Contains(dayGroup.Key.DayOfWeek);
                if (!isProcessDay)
                {
                    sb.AppendLine($"  {PDFShared.SharedGlobalStrings.KeineVerarbeitung} ({PDFShared.SharedGlobalStrings.Wochenende})");
                }
                else
                {
                    sb.AppendLine($"  {opt.ProcessFrom:HH\\:mm} – {opt.ProcessTo:HH\\:mm}{Strings.Get(25369197)}{LocalizedStrings.GetActiveText()}");
                }
            }

            sb.AppendLine();
        }

        txtHistory.Text = sb.ToString();
    }

    /// <summary>
    /// Moves the time of day of time onto the fixed reference date cDateForLimitProcessingWindow so
    /// it can be compared with from and to, which therefore only line up when they carry that same
    /// date. Milliseconds are dropped; the start is inclusive and the end exclusive. Example:
    /// 14:30:10 with from 08:00 and to 17:00 gives true, 17:00:00 gives false.
    /// </summary>
    private bool IsTimePartWithinRange(DateTime time, DateTime from, DateTime to)
    {
        var sDateForLimitProcessingWindow = PDFShared.Classes._Options.OptionsProcessing.cDateForLimitProcessingWindow;
        var nowTime = sDateForLimitProcessingWindow.AddHours(time.Hour).AddMinutes(time.Minute).AddSeconds(time.Second);
        return nowTime >= from && nowTime < to;
    }

    /// <summary>
    /// Null or empty sets get the Strings.Get(25302144) text; exactly Monday to Friday and exactly
    /// Monday to Saturday get their short forms; anything else is joined day by day.
    /// </summary>
    private string FormatWeekdays(HashSet<DayOfWeek> weekdays)
    {
        if (weekdays == null || weekdays.Count == 0)
        {
            return Strings.Get(25302144);
        }

        if (weekdays.Count == 5 &&
            weekdays.Contains(DayOfWeek.Monday) &&
            weekdays.Contains(DayOfWeek.Tuesday) &&
            weekdays.Contains(DayOfWeek.Wednesday) &&
            weekdays.Contains(DayOfWeek.Thursday) &&
            weekdays.Contains(DayOfWeek.Friday))
        {
            return SharedGlobalStrings.MoFr;
        }

        // A set of DayOfWeek has at most seven members, so six members without Sunday can only be
        // Monday through Saturday.
        if (weekdays.Count == 6 &&
            !weekdays.Contains(DayOfWeek.Sunday))
        {
            return SharedGlobalStrings.MoSa;
        }

        // Shifts the enum so the week starts on Monday: Monday (1) maps to 0, Saturday (6) to 5,
        // Sunday (0) to 6. Example: {Sunday, Wednesday} sorts as Wednesday then Sunday.
        var ordered = weekdays.OrderBy(d => ((int)d + 6) % 7);
        return String.Join(Strings.Get(25305044), ordered.Select(d => GetGermanDayAbbreviation(d)));
    }

    private string GetGermanDayAbbreviation(DayOfWeek day)
    {
        switch (day)
        {
            case DayOfWeek.Monday: return SharedGlobalStrings.Mo;
            case DayOfWeek.Tuesday: return SharedGlobalStrings.Di;
            case DayOfWeek.Wednesday: return SharedGlobalStrings.Mi;
            case DayOfWeek.Thursday: return SharedGlobalStrings.Do;
            case DayOfWeek.Friday: return SharedGlobalStrings.Fr;
            case DayOfWeek.Saturday: return SharedGlobalStrings.Sa;
            case DayOfWeek.Sunday: return SharedGlobalStrings.So;
            default: return day.ToString().Substring(0, 2);
        }
    }

    #endregion

    #region diagnostics

    /// <summary>
    /// Adds one row per profile that has its own schedule, with name, active state, the first line
    /// of its schedule summary and today's processed count; the profile is stored in Tag for the
    /// double-click handler.
    /// </summary>
    private void LoadProfileDiagnostics()
    {
        lvDiagnosticsProfiles.Items.Clear();

        var profilesWithOwnSchedule = ProcessingTimeDiagnostics.GetProfilesWithOwnSchedule(profiles);
        var now = DateTime.Now;

        foreach (Profile profile in profilesWithOwnSchedule)
        {
            var diagnostics = ProcessingTimeDiagnostics.GetProfileDiagnostics(profile, now);

            var item = new ListViewItem(profile.General.Name);
            item.Tag = profile;

            string statusText = diagnostics.IsCurrentlyActive ? LocalizedStrings.GetActiveText() : LocalizedStrings.GetResourceString25376720();
            item.SubItems.Add(statusText);
            // Needed so the green or dark red colour set on the status sub-item is drawn instead
            // of the item's own colour.
            item.UseItemStyleForSubItems = false;
            item.SubItems[1].ForeColor = diagnostics.IsCurrentlyActive
                ? System.Drawing.Color.Green
                : System.Drawing.Color.DarkRed;

            // Only the first line of a multi-line summary fits in the column; a null summary falls
            // back to the same text FormatWeekdays uses for no days.
            string scheduleShort = diagnostics.ScheduleSummary ?? Strings.Get(25302144);
            if (scheduleShort.Contains(Environment.NewLine))
            {
                scheduleShort = scheduleShort.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[0];
            }

            if (scheduleShort.StartsWith(Strings.Get(25302859)))
            {
                // Drops the first two characters when the summary begins with the
                // Strings.Get(25302859) text.
                scheduleShort = scheduleShort.Substring(2);
            }

            item.SubItems.Add(scheduleShort);
            item.SubItems.Add(diagnostics.TodayProcessedCount.ToString());

            if (!profile.General.Active)
            {
                item.ForeColor = System.Drawing.SystemColors.GrayText;
            }

            lvDiagnosticsProfiles.Items.Add(item);
        }

        // The hint label is shown only when there are real profile rows to double-click.
        if (profilesWithOwnSchedule.Count == 0)
        {
            var item = new ListViewItem(SharedGlobalStrings.KeineProfileMitEigenenZeiten);
            item.ForeColor = System.Drawing.SystemColors.GrayText;
            lvDiagnosticsProfiles.Items.Add(item);
            lblDiagnosticsHint.Visible = false;
        }
        else
        {
            lblDiagnosticsHint.Visible = true;
        }
    }

    private void lvDiagnosticsProfiles_DoubleClick(object sender, EventArgs e)
    {
        // The placeholder row has no Tag, so double-clicking it stops at the null check below.
        if (lvDiagnosticsProfiles.SelectedItems.Count == 0) return;
        var item = lvDiagnosticsProfiles.SelectedItems[0];
        var profile = item.Tag as Profile;
        if (profile == null) return;

        using (var dialog = new ProfileDetailsForm(profile))
        {
            dialog.ShowDialog(this);
        }
    }

    #endregion

    #region waiting files

    /// <summary>
    /// Lists files held back by TimeWindowWaitManager and, across all profiles they wait for, finds
    /// the earliest next valid time among those with their own schedule.
    /// </summary>
    private void LoadWaitingFilesOverview()
    {
        lvWaitingFiles.Items.Clear();

        var waitingManager = new TimeWindowWaitManager(profiles);
        var waitingFiles = waitingManager.GetWaitingFiles();

        DateTime? nextWindow = null;

        foreach (var fileInfo in waitingFiles)
        {
            var item = new ListViewItem(Path.GetFileName(fileInfo.CurrentPath));

            var waitingProfiles = fileInfo.WaitingForProfileIds
                .Select(profileId =>
                {
                    var profile = profiles.FirstOrDefault(p => p.General.Id == profileId);
                    // An id with no matching loaded profile is shown as the Strings.Get(25370004)
                    // text followed by the raw id.
                    return profile?.General.Name ?? Strings.Get(25370004) + profileId;
                })
                .ToList();

            item.SubItems.Add(string.Join(Strings.Get(25305044), waitingProfiles));
            item.SubItems.Add(fileInfo.DetectedDate.ToString(Strings.Get(25369187)));
            item.Tag = fileInfo;

            lvWaitingFiles.Items.Add(item);

            foreach (int profileId in fileInfo.WaitingForProfileIds)
            {
                var profile = profiles.FirstOrDefault(p => p.General.Id == profileId);
                // Profiles without their own schedule, or missing from the list, add nothing to
                // the next-window search.
                if (profile?.General.UseProfileProcessingSchedule == true && profile.General.ProcessingSchedule != null)
                {
                    // Searches at most 365 ahead of now; a null result means no valid time was
                    // found in that span and is skipped.
                    var nextValid = ProcessingTimeDiagnostics.GetNextValidTime(
                        profile.General.ProcessingSchedule, DateTime.Now, 365);

                    // Keeps the minimum. Example: candidates 09:00 tomorrow and 07:30 the day
                    // after give 09:00 tomorrow.
                    if (nextValid.HasValue && (!nextWindow.HasValue || nextValid.Value < nextWindow.Value))
                    {
                        nextWindow = nextValid.Value;
                    }
                }
            }
        }

        // Three outcomes: a known next window, no waiting files at all, or files waiting with no
        // time found, which shows a dash.
        if (nextWindow.HasValue)
        {
            lblNextWindow.Text = $"{PDFShared.SharedGlobalStrings.NaechstesZeitfenster}{Strings.Get(25305035)}{nextWindow.Value.ToString(Strings.Get(25369187))}";
        }
        else if (waitingFiles.Count == 0)
        {
            lblNextWindow.Text = SharedGlobalStrings.KeineWartendeDateien;
        }
        else
        {
            lblNextWindow.Text = $"{PDFShared.SharedGlobalStrings.NaechstesZeitfenster} —";
        }
    }

    #endregion

    #region refresh

    private void btnRefresh_Click(object sender, EventArgs e)
    {
        RefreshData();
    }

    #endregion

    #region close

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    #endregion

    #endregion

    #region column width persistence

    /// <summary>
    /// Width and height are applied only when both are positive. Stored column widths are applied
    /// only when their count matches the list's column count, so a list whose columns changed keeps
    /// its designer widths.
    /// </summary>
    private void LoadSettings()
    {
        var settings = ProfileStore.Instance.GetSettings();

        if (settings.ProcessingTimeDiagnosticsFormWidth > 0 && settings.ProcessingTimeDiagnosticsFormHeight > 0)
        {
            Width = settings.ProcessingTimeDiagnosticsFormWidth;
            Height = settings.ProcessingTimeDiagnosticsFormHeight;
        }

        if (settings.lvRuntimes != null && settings.lvRuntimes.Count == lvRuntimes.Columns.Count)
        {
            for (int i = 0; i < settings.lvRuntimes.Count; i++)
            {
                lvRuntimes.Columns[i].Width = settings.lvRuntimes[i];
            }
        }

        if (settings.lvDiagnosticsProfiles != null && settings.lvDiagnosticsProfiles.Count == lvDiagnosticsProfiles.Columns.Count)
        {
            for (int i = 0; i < settings.lvDiagnosticsProfiles.Count; i++)
            {
                lvDiagnosticsProfiles.Columns[i].Width = settings.lvDiagnosticsProfiles[i];
            }
        }

        if (settings.lvWaitingFiles != null && settings.lvWaitingFiles.Count == lvWaitingFiles.Columns.Count)
        {
            for (int i = 0; i < settings.lvWaitingFiles.Count; i++)
            {
                lvWaitingFiles.Columns[i].Width = settings.lvWaitingFiles[i];
            }
        }
    }

    /// <summary>
    /// Size is stored only in the Normal window state so that maximised or minimised dimensions do
    /// not replace the last normal size. Column widths are always stored for all three lists before
    /// the settings are saved.
    /// </summary>
    private void SaveSettings()
    {
        var settings = ProfileStore.Instance.GetSettings();

        if (WindowState == System.Windows.Forms.FormWindowState.Normal)
        {
            settings.ProcessingTimeDiagnosticsFormWidth = Width;
            settings.ProcessingTimeDiagnosticsFormHeight = Height;
        }

        settings.lvRuntimes = lvRuntimes.Columns.Cast<ColumnHeader>().Select(column => column.Width).ToList();
        settings.lvDiagnosticsProfiles = lvDiagnosticsProfiles.Columns.Cast<ColumnHeader>().Select(column => column.Width).ToList();
        settings.lvWaitingFiles = lvWaitingFiles.Columns.Cast<ColumnHeader>().Select(column => column.Width).ToList();
        settings.Save();
    }

    private void ApplyColumnWidthEvents()
    {
        lvRuntimes.ColumnWidthChanged += ListView_ColumnWidthChanged;
        lvDiagnosticsProfiles.ColumnWidthChanged += ListView_ColumnWidthChanged;
        lvWaitingFiles.ColumnWidthChanged += ListView_ColumnWidthChanged;
        // Attached here rather than at construction so events raised while LoadSettings runs are
        // never handled.
        Resize += new EventHandler(Form_Resize);
        FormClosing += new FormClosingEventHandler(Form_FormClosing);
    }

    /// <summary>
    /// Shared by all three list views; every width change saves the whole layout once loading is
    /// over.
    /// </summary>
    private void ListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        if (!isLoading)
        {
            SaveSettings();
        }
    }

    /// <summary>
    /// Saves only in the Normal state, in line with SaveSettings, so minimising or maximising
    /// writes nothing.
    /// </summary>
    private void Form_Resize(object sender, EventArgs e)
    {
        if (!isLoading && WindowState == System.Windows.Forms.FormWindowState.Normal)
        {
            SaveSettings();
        }
    }

    /// <summary>
    /// Saves unconditionally so the final layout is kept even if no resize or column change
    /// happened.
    /// </summary>
    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        SaveSettings();
    }

    #endregion
}
