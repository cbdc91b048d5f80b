/*
 * Moves files still listed in the legacy time-window wait entries into the file-hash record, once
 * per marker file, and keeps a JSON summary of what it did in that marker. RetireOnce is guarded
 * by a static per-process flag and by a marker created with exclusive CreateNew. It loads profiles
 * through the caller and picks them with the legacy schedule classifier. It then adds one hash per
 * file and profile, saves the hashes, and strips the handled profile ids from the wait entries.
 * TryGetUnshownSummary and MarkShown read and rewrite the same marker so its notice surfaces until
 * marked shown, and GetIsCompleted counts only a non-empty marker as done.
 */
using System.Text;
using Newtonsoft.Json;
using PDFShared.Classes._Profile;

namespace PDFShared.Classes._Service;

public static class LegacyTimeWindowWaitEntries
{
    /// <summary>
    /// Name of the marker file under the app-data path; it holds the serialized Summary once
    /// retirement has run.
    /// </summary>
    public const string cFileName = @"TimeWindowWaitEntriesUntil2.11.json";
    /// <summary>
    /// Per-process guard; it is set before any file work, so a second call in the same session
    /// returns false even if the first call failed.
    /// </summary>
    private static bool _retireAttempted;
    /// <summary>
    /// Internal delegates defaulting to FileHashes; because they are assignable, the hash store can
    /// be replaced without touching RetireOnce.
    /// </summary>
    internal static Action<string, int> AddHashForProfile = (hash, profileId) => FileHashes.Instance.AddHash(hash, profileId);
    internal static Action SaveHashesIfDirty = () => FileHashes.SaveAllIfDirty();

    /// <summary>
    /// Clears the per-session guard so a later retirement request can run again.
    /// </summary>
    internal static void ResetForTesting()
    {
        _retireAttempted = false;
    }

    /// <summary>
    /// Gets the path for the retirement marker.
    /// </summary>
    private static string GetRetirementMarkerPath()
    {
        return AppData.GetAppDataPath(cFileName);
    }

    /// <summary>
    /// Retires the old time-window wait sidecar once, guarded by a marker file.
    /// The caller supplies profile loading.
    /// </summary>
    public static bool RetireOnce(Func<List<Profile>> loadProfiles)
    {
        if (_retireAttempted)
        {
            return false;
        }

        _retireAttempted = true;
        string markerPath = GetRetirementMarkerPath();

        try
        {
            // An existing marker, even an empty one, blocks retirement, although GetIsCompleted
            // reports false for a zero-length marker.
            if (File.Exists(markerPath))
            {
                return false;
            }

            // CreateNew throws IOException if another process created the marker first, so only
            // one caller proceeds; the empty file is disposed at once and overwritten later by
            // WriteMarker.
            using var markerLock = new FileStream(markerPath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
        }
        catch (IOException)
        {
            return false;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            return false;
        }

        var summary = new Summary
        {
            RetiredUtc = DateTime.UtcNow
        };

        try
        {
            var profiles = loadProfiles?.Invoke() ?? new List<Profile>();
            // With no profiles there is nothing to match, so the marker and the guard are both
            // undone and a later call can try again.
            if (profiles.Count == 0)
            {
                try
                {
                    File.Delete(markerPath);
                }
                catch
                {
                }

                _retireAttempted = false;
                return false;
            }

            // Despite the variable name, this selects ids of profiles whose legacy schedule
            // classifies as DirectionallyInvalid, whether or not they are active.
            var activeProfileIds = profiles
                .Where(x => x?.General != null
                    && GetLegacyScheduleSeverity(x) == LegacyScheduleSeverity.DirectionallyInvalid)
                .Select(x => x.General.Id)
                .ToHashSet();
            summary.AllDayProfiles = profiles
                .Where(x => x?.General != null
                    && x.General.Active
                    && HasAlwaysOpenProcessingSchedule(x))
                .Select(x => x.General.Name)
                .OrderBy(x => x, StringComparer.CurrentCultureIgnoreCase)
                .ToList();

            var legacyManager = new TimeWindowWaitManager(profiles);
            var profileSummaries = new Dictionary<int, ProfileSummary>();
            var retiredFiles = new List<(TimeWindowWaitInfo WaitInfo, List<int> ProfileIds)>();
            foreach (var waitInfo in legacyManager.GetWaitingFiles())
            {
                var activeProfileIdsForFile = waitInfo.WaitingForProfileIds
                    .Distinct()
                    .Where(activeProfileIds.Contains)
                    .ToList();
                if (activeProfileIdsForFile.Count == 0)
                {
                    continue;
                }

                // The hash uses CurrentPath, falling back to OriginalPath when that is null or
                // empty, together with the stored size and UTC modification time.
                string currentHash = FileHashes.GetHash(
                    string.IsNullOrEmpty(waitInfo.CurrentPath) ? waitInfo.OriginalPath : waitInfo.CurrentPath,
                    waitInfo.FileSize,
                    waitInfo.ModifiedDateUTC
                );

                foreach (int profileId in activeProfileIdsForFile)
                {
                    AddHashForProfile(currentHash, profileId);
                    if (!profileSummaries.TryGetValue(profileId, out var profileSummary))
                    {
                        // WaitingSinceUtc starts at DateTime.MaxValue so the first file's date
                        // always replaces it and the value ends as the earliest date seen.
                        profileSummary = new ProfileSummary
                        {
                            ProfileId = profileId,
                            ProfileName = profiles.FirstOrDefault(x => x.General.Id == profileId)?.General.Name ?? string.Empty,
                            WaitingSinceUtc = DateTime.MaxValue
                        };
                        profileSummaries[profileId] = profileSummary;
                    }

                    profileSummary.FileCount++;
                    // A CreatedDateUTC of MinValue counts as unset, and DetectedDate converted to
                    // UTC is used instead.
                    var createdUtc = waitInfo.CreatedDateUTC != DateTime.MinValue
                        ? waitInfo.CreatedDateUTC
                        : waitInfo.DetectedDate.ToUniversalTime();
                    if (createdUtc < profileSummary.WaitingSinceUtc)
                    {
                        profileSummary.WaitingSinceUtc = createdUtc;
                    }
                }

                retiredFiles.Add((waitInfo, activeProfileIdsForFile));
            }

            // Hashes are persisted before any wait entry is removed, so the entries are not
            // dropped ahead of the record that replaces them.
            SaveHashesIfDirty();
            foreach (var retired in retiredFiles)
            {
                var waitInfo = retired.WaitInfo;
                var activeProfileIdsForFile = retired.ProfileIds;
                // If every waiting profile id was handled, the whole entry goes; otherwise only
                // the handled ids are removed and the entry stays for the rest.
                if (waitInfo.WaitingForProfileIds.All(activeProfileIdsForFile.Contains))
                {
                    legacyManager.RemoveWaitInfo(waitInfo);
                    continue;
                }

                foreach (var profileId in activeProfileIdsForFile)
                {
                    legacyManager.RemoveProfileFromWaitInfo(waitInfo, profileId);
                }
            }

            summary.Profiles = profileSummaries.Values
                .OrderBy(x => x.ProfileName, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
            // A summary with nothing to report is stored as already shown, so TryGetUnshownSummary
            // never returns it.
            summary.Shown = !summary.HasNotice();

            if (summary.Profiles.Any())
            {
                HealthLogger.Info($"Legacy time-window wait entries: {summary.Profiles.Sum(x => x.FileCount)} files under {summary.Profiles.Count} profiles were retired from TimeWindowWaitEntries.json to the stable processing record. If any were already processed, they will be ignored by duplicate prevention.");
            }
            if (summary.AllDayProfiles.Any())
            {
                HealthLogger.Info($"Legacy time-window wait entries: {summary.AllDayProfiles.Count} profiles had an unusable saved always-available time window and were treated as unrestricted: {string.Join(", ", summary.AllDayProfiles)}");
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // Reached even after a logged exception, so the marker is written and the run counts as
        // done; it is not retried.
        WriteMarker(markerPath, summary);
        return true;
    }

    public static Summary? TryGetUnshownSummary()
    {
        try
        {
            string markerPath = GetRetirementMarkerPath();
            if (!File.Exists(markerPath))
            {
                return null;
            }

            var summary = JsonConvert.DeserializeObject<Summary>(File.ReadAllText(markerPath, Encoding.UTF8));
            // Returns a summary only when it is unshown and has profiles or all-day names; a
            // missing, unreadable or null-deserializing marker yields null.
            return summary != null && !summary.Shown && summary.HasNotice() ? summary : null;
        }
        catch
        {
            return null;
        }
    }

    public static bool GetIsCompleted()
    {
        try
        {
            var fileInfo = new FileInfo(GetRetirementMarkerPath());
            return fileInfo.Exists && fileInfo.Length > 0;
        }
        catch
        {
            return false;
        }
    }

    internal static LegacyScheduleSeverity GetLegacyScheduleSeverity(Profile profile)
    {
        var schedule = profile?.General?.ProcessingSchedule;
        // A missing profile, a disabled schedule or an empty slot list counts as always open. For
        // example, UseProfileProcessingSchedule false gives AlwaysOpenWarning.
        if (profile == null || profile.General?.UseProfileProcessingSchedule != true || schedule == null || schedule.Count == 0)
        {
            return LegacyScheduleSeverity.AlwaysOpenWarning;
        }
        bool hasValid = false;
        foreach (var slot in schedule)
        {
            var severity = GetLegacySlotSeverity(slot);
            // One always-open slot decides the whole schedule. Otherwise a single Valid slot is
            // enough, so slots [DirectionallyInvalid, Valid] give Valid and [DirectionallyInvalid,
            // DirectionallyInvalid] give DirectionallyInvalid.
            if (severity == LegacyScheduleSeverity.AlwaysOpenWarning)
            {
                return LegacyScheduleSeverity.AlwaysOpenWarning;
            }

            hasValid |= severity == LegacyScheduleSeverity.Valid;
        }

        return hasValid ? LegacyScheduleSeverity.Valid : LegacyScheduleSeverity.DirectionallyInvalid;
    }

    /// <summary>
    /// Identifies profiles whose legacy schedule was treated as always open although
    /// none of its slots spans a whole day.
    /// </summary>
    internal static bool HasAlwaysOpenProcessingSchedule(Profile? profile)
    {
        return profile?.General?.UseProfileProcessingSchedule == true
            && profile.General.ProcessingSchedule?.Count > 0
            && GetLegacyScheduleSeverity(profile) == LegacyScheduleSeverity.AlwaysOpenWarning
            && !profile.General.ProcessingSchedule.Any(slot =>
            {
                // Keeps only schedules the legacy matcher saw as open all 1440 minutes while no
                // slot's actual window for today lasts a full day.
                var (start, end) = ProcessingScheduleValidator.GetWindowForDay(slot, DateTime.Today);
                return end - start >= TimeSpan.FromDays(1);
            });
    }

    private static LegacyScheduleSeverity GetLegacySlotSeverity(ProcessingTimeSlot slot)
    {
        // Probe every one-minute boundary of the day to identify the always-open case.
        var startDate = DateTime.Today;
        // First checks the 400 days from today; if no day passes both the weekday and the repeat
        // check, the slot can never open.
        if (!Enumerable.Range(0, 400).Select(day => startDate.AddDays(day)).Any(startDay =>
                ProcessingScheduleValidator.IsTimeValidForWeekday(slot, startDay)
                && ProcessingScheduleValidator.IsTimeValidForRepeat(slot, startDay)))
        {
            return LegacyScheduleSeverity.DirectionallyInvalid;
        }

        // Counts how many of the 1440 minutes of a day the legacy matcher accepts: all of them
        // means always open, none means never open, anything between means Valid.
        int matchingMinutes = Enumerable.Range(0, 1440).Count(minute =>
            LegacyMatchesTimeSlot(slot, TimeSpan.FromMinutes(minute)));
        return matchingMinutes switch
        {
            1440 => LegacyScheduleSeverity.AlwaysOpenWarning,
            0 => LegacyScheduleSeverity.DirectionallyInvalid,
            _ => LegacyScheduleSeverity.Valid
        };
    }

    /// <summary>
    /// Reproduces the legacy time-slot matcher for the given time of day.
    /// </summary>
    private static bool LegacyMatchesTimeSlot(ProcessingTimeSlot slot, TimeSpan timeOfDay)
    {
        var current = ProcessingTimeSlot.TimeBaseDate.Add(timeOfDay);
        var start = slot.TimeFrom;
        var end = slot.TimeTo;
        // Catch-up time lengthens only FromTo slots with EnableCatchUp, by moving the end later.
        if (slot.TimeType == ProcessingTimeSlot.TimeTypes.FromTo && slot.EnableCatchUp)
        {
            end = end.Add(slot.GetCatchUpTimeSpan());
        }

        // When start is not after end, the slot is the half-open range [start, end), so a slot
        // from 08:00 to 08:00 matches no minute. Otherwise it wraps past midnight: with 22:00 to
        // 06:00, 23:00 and 05:59 match and 12:00 does not.
        return start <= end
            ? current >= start && current < end
            : current >= start || current < end;
    }

    public static void MarkShown(Summary summary)
    {
        // A null summary is ignored and the marker is left unchanged.
        if (summary == null)
        {
            return;
        }

        summary.Shown = true;
        WriteMarker(GetRetirementMarkerPath(), summary);
    }

    private static void WriteMarker(string markerPath, Summary summary)
    {
        try
        {
            // The write is atomic through FileHelper, and failures are logged instead of thrown,
            // so callers continue either way.
            FileHelper.WriteAllTextAtomic(markerPath, JsonConvert.SerializeObject(summary, Formatting.Indented));
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    public sealed class Summary
    {
        public DateTime RetiredUtc { get; set; }

        /// <summary>
        /// False means the notice still has to be surfaced; MarkShown sets it and rewrites the
        /// marker.
        /// </summary>
        public bool Shown { get; set; }

        public List<ProfileSummary> Profiles { get; set; } = new();

        /// <summary>
        /// Names of active profiles whose saved schedule was treated as always open.
        /// </summary>
        public List<string> AllDayProfiles { get; set; } = new();

        internal bool HasNotice()
        {
            // True when any profile had files retired or any profile was listed as treated always
            // open.
            return Profiles.Any() || AllDayProfiles.Any();
        }
    }

    public sealed class ProfileSummary
    {
        public int ProfileId { get; set; }

        public string ProfileName { get; set; } = string.Empty;

        public int FileCount { get; set; }

        /// <summary>
        /// Earliest creation time, in UTC, among this profile's retired files.
        /// </summary>
        public DateTime WaitingSinceUtc { get; set; }
    }

    internal enum LegacyScheduleSeverity
    {
        /// <summary>
        /// DirectionallyInvalid is what GetLegacySlotSeverity returns when a slot never opens on
        /// any probed day or matches no minute of the day.
        /// </summary>
        DirectionallyInvalid = 0,
        Valid = 1,
        AlwaysOpenWarning = 2
    }
}
