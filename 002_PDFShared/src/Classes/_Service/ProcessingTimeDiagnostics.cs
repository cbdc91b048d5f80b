/*
 * Works out schedule diagnostics for profiles: when processing is next allowed, when the current
 * window closes, and how many files a profile has processed. GetNextValidTime scans forward one
 * day at a time. For each slot, ProcessingScheduleValidator checks the weekday, the repeat rule
 * and that day's window. GetProfileDiagnostics combines these results into a
 * ProfileDiagnosticInfo. The count and file-list methods read entries from
 * ProcessingHistory.Current for a date range and filter their items by profile id and processed
 * date.
 */
using PDFShared.Classes._Profile;

namespace PDFShared.Classes._Service;

public static class ProcessingTimeDiagnostics
{
    public static DateTime? GetNextValidTime(List<ProcessingTimeSlot> slots, DateTime from, int maxDays = 365)
    {
        // With no slots there is no restriction, so the requested time itself is returned.
        if (slots == null || slots.Count == 0)
        {
            return from;
        }

        if (ProcessingScheduleValidator.IsTimeValid(slots, from))
        {
            return from;
        }

        // Days start at midnight of from's date. The bound from.AddDays(maxDays) keeps from's time
        // of day, so with maxDays 365 the day 365 days after from's date is still checked. If no
        // slot matches on any day, the method returns null.
        for (var day = from.Date; day <= from.AddDays(maxDays); day = day.AddDays(1))
        {
            DateTime? earliest = null;
            foreach (var slot in slots)
            {
                // On the first day, from itself is passed so that window parts already in the past
                // are skipped. Later days pass midnight, so they yield the window start.
                var candidate = GetCandidateForDay(slot, day == from.Date ? from : day, day);
                // All slots are tried for the day, and the earliest match among them is returned.
                // With slots A 14:00 and B 09:00 on the same day, B's 09:00 wins.
                if (candidate.HasValue && candidate.Value >= from && (earliest == null || candidate.Value < earliest.Value))
                {
                    earliest = candidate;
                }
            }

            if (earliest.HasValue)
            {
                return earliest;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the window start if from lies before it, from itself if it lies inside, and
    /// otherwise null. Example with window 08:00–12:00: from 07:00 gives 08:00, from 10:00 gives
    /// 10:00, and from 12:00 gives null because the end is exclusive.
    /// </summary>
    private static DateTime? GetCandidateForDay(ProcessingTimeSlot slot, DateTime from, DateTime day)
    {
        if (!ProcessingScheduleValidator.IsTimeValidForWeekday(slot, day))
        {
            return null;
        }

        if (!ProcessingScheduleValidator.IsTimeValidForRepeat(slot, day))
        {
            return null;
        }

        var (windowStart, windowEnd) = ProcessingScheduleValidator.GetWindowForDay(slot, day);
        if (from <= windowStart)
        {
            return windowStart;
        }

        if (from < windowEnd)
        {
            return from;
        }

        return null;
    }

    public static DateTime? GetCurrentWindowEnd(ProcessingTimeSlot slot, DateTime now)
    {
        var window = ProcessingScheduleValidator.GetActiveWindow(slot, now);
        return window?.Item2;
    }

    public static ProfileDiagnosticInfo GetProfileDiagnostics(Profile profile, DateTime now)
    {
        var info = new ProfileDiagnosticInfo
        {
            ProfileId = profile.General.Id,
            ProfileName = profile.General.Name,
            IsActive = profile.General.Active
        };

        // A profile without its own non-empty schedule counts as always active. It returns early,
        // so NextWindowStart, CurrentWindowEnd and TodayProcessedCount keep their defaults.
        if (!profile.General.UseProfileProcessingSchedule || profile.General.ProcessingSchedule == null || profile.General.ProcessingSchedule.Count == 0)
        {
            info.HasOwnSchedule = false;
            info.IsCurrentlyActive = true;
            info.ScheduleSummary = SharedGlobalStrings.KeineEinschraenkung;
            return info;
        }

        info.HasOwnSchedule = true;
        info.ScheduleSummary = ProcessingScheduleValidator.GetScheduleSummary(profile.General.ProcessingSchedule);
        info.IsCurrentlyActive = ProcessingScheduleValidator.IsTimeValid(profile.General.ProcessingSchedule, now);

        if (!info.IsCurrentlyActive)
        {
            // The search uses the default limit of 365 days and can leave NextWindowStart null.
            info.NextWindowStart = GetNextValidTime(profile.General.ProcessingSchedule, now);
        }
        else
        {
            // When several slots are active at now, the latest end among them is kept. For
            // example, ends of 12:00 and 15:00 give 15:00.
            foreach (var slot in profile.General.ProcessingSchedule)
            {
                if (ProcessingScheduleValidator.IsTimeValidForSlot(slot, now))
                {
                    var windowEnd = GetCurrentWindowEnd(slot, now);
                    if (windowEnd != null && (info.CurrentWindowEnd == null || (windowEnd > info.CurrentWindowEnd)))
                    {
                        info.CurrentWindowEnd = windowEnd;
                    }
                }
            }
        }

        info.TodayProcessedCount = GetTodayProcessedCount(profile.General.Id);
        return info;
    }

    public static List<Profile> GetProfilesWithOwnSchedule(List<Profile> profiles)
    {
        return profiles
            .Where(p => p.General.UseProfileProcessingSchedule &&
                        p.General.ProcessingSchedule != null &&
                        p.General.ProcessingSchedule.Count > 0)
            .ToList();
    }

    public static ProcessingTimeSlot? GetActiveSlot(Profile profile, DateTime now)
    {
        if (!profile.General.UseProfileProcessingSchedule || profile.General.ProcessingSchedule == null)
        {
            return null;
        }

        // Takes the first active slot in list order, which need not be the one whose window ends
        // latest.
        return profile.General.ProcessingSchedule.FirstOrDefault(slot => ProcessingScheduleValidator.IsTimeValidForSlot(slot, now));
    }

    public static int GetTodayProcessedCount(int profileId)
    {
        var today = DateTime.Today;
        var tomorrow = today.AddDays(1);

        var count = 0;
        foreach (var pdfInfo in ProcessingHistory.Current.GetPDFInfosEnumerated(today, tomorrow))
        {
            // Each item's own ProcessedDate must fall in [today, tomorrow), and only items with
            // Success status are counted.
            count += pdfInfo.ProcessedItems.Count(item => item.ProfileId == profileId &&
                                                          item.ProcessedDate >= today &&
                                                          item.ProcessedDate < tomorrow &&
                                                          item.GetProcessStatus() == TaskData.TaskProcessStatus.Success);
        }

        return count;
    }

    public static List<ProcessedFileInfo> GetProcessedFiles(int profileId, DateTime from, DateTime to)
    {
        var result = new List<ProcessedFileInfo>();

        foreach (var pdfInfo in ProcessingHistory.Current.GetPDFInfosEnumerated(from, to))
        {
            // The range is half-open, so items exactly at to are excluded. Unlike
            // GetTodayProcessedCount, items of every status are returned.
            var matchingItems = pdfInfo.ProcessedItems.Where(item => item.ProfileId == profileId &&
                                                                     item.ProcessedDate >= from &&
                                                                     item.ProcessedDate < to).ToList();

            foreach (var item in matchingItems)
            {
                result.Add(new()
                {
                    FileName = Path.GetFileName(pdfInfo.OriginalPath.GetFullPath()),
                    FullPath = pdfInfo.OriginalPath.GetFullPath(),
                    ProcessedDate = item.ProcessedDate,
                    Status = item.GetProcessStatus(),
                    ProfileId = profileId
                });
            }
        }

        // Newest entries come first.
        return result.OrderByDescending(file => file.ProcessedDate).ToList();
    }
}
