/*
 * Keeps a persisted record of files that are waiting on profile time windows, with each entry
 * listing the profile ids it still waits for. SaveOrUpdateWaitInfo creates an entry or adds ids to
 * an existing one. GetWaitingFiles loads every entry and drops ids whose profile is gone or was
 * recreated, then rewrites or deletes the entry. RemoveProfileFromWaitInfo takes away one id and
 * deletes the entry once none remain. A throttled static cleanup removes entries whose file no
 * longer exists at CurrentPath. The store is static and shared by all instances, while each
 * instance holds its own profile list.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace PDFShared.Classes._Service
{
    public class TimeWindowWaitManager
    {
        /// <summary>
        /// Profile snapshot used to validate ids; the default constructor loads it once, so later
        /// profile changes are not seen by this instance.
        /// </summary>
        List<Profile> profiles;
        public TimeWindowWaitManager()
        {
            profiles = Profiles.Load().List;
        }
        public TimeWindowWaitManager(List<Profile> profiles)
        {
            this.profiles = profiles;
        }

        /// <summary>
        /// Entries are keyed by OriginalPath and file hash; the last delegate adds an existing
        /// entry's ids to e without duplicates, e.g. existing {1,2} and e {2,3} give e {2,3,1}.
        /// </summary>
        static readonly FileEntryStore<TimeWindowWaitInfo> store = new FileEntryStore<TimeWindowWaitInfo>(AppData.GetTimeWindowWaitDirectory, e => e.OriginalPath, e => e.GetFileHash(), e => e.Clone(), (e, existing) =>
        {
            foreach (int profileId in existing.WaitingForProfileIds)
            {
                if (!e.WaitingForProfileIds.Contains(profileId))
                    e.WaitingForProfileIds.Add(profileId);
            }
        }, "TimeWindowWait");

        public List<TimeWindowWaitInfo> GetWaitingFiles()
        {
            List<TimeWindowWaitInfo> result = new List<TimeWindowWaitInfo>();
            foreach ((string fileName, TimeWindowWaitInfo info) in store.LoadAll())
            {
                // The starting count shows whether pruning removed anything, so the store is
                // rewritten only when the entry actually changed.
                int originalProfileCount = info.WaitingForProfileIds.Count;

                RemoveInvalidProfileIds(info);

                // Entries left with no ids are deleted and not returned.
                if (!info.WaitingForProfileIds.Any())// file was being watched but user deleted the profile
                {
                    store.Delete(fileName);
                    continue;
                }
                if (info.WaitingForProfileIds.Count != originalProfileCount)
                {
                    store.Save(info);
                }
                result.Add(info);
            }
            return result;
        }
        void RemoveInvalidProfileIds(TimeWindowWaitInfo waitInfo)
        {
            // Iterating backwards keeps RemoveAt from shifting indices that have not been visited
            // yet.
            for (int i = waitInfo.WaitingForProfileIds.Count - 1; i >= 0; i--)
            {
                int profileId = waitInfo.WaitingForProfileIds[i];
                Profile profile = profiles.FirstOrDefault(e => e.General.Id == profileId);

                if (profile == null) // user deleted this profile since file was added to wait lits
                {
                    waitInfo.WaitingForProfileIds.RemoveAt(i);
                    continue;
                }
                // Ids are dropped only when the profile's creation time is strictly later than the
                // entry's creation time, so equal times keep the id.
                if (profile.General.CreationTime > waitInfo.CreatedDateUTC) // user re created profile since file was added to wait lits
                {
                    waitInfo.WaitingForProfileIds.RemoveAt(i);
                }
            }
        }

        public void SaveOrUpdateWaitInfo(SimpleFileInfo fileInfo, List<int> profileIds)
        {
            // An empty list means nothing is waiting, so no entry is created.
            if (!profileIds.Any()) return;

            // The lookup uses both the path and the content hash.
            if (store.TryLoad(fileInfo.Path, fileInfo.GetFileHash(), out var existing))
            {
                // Merges the ids without duplicates; existing {1} with profileIds {1,4} becomes
                // {1,4}.
                foreach (int profileId in profileIds)
                {
                    if (!existing.WaitingForProfileIds.Contains(profileId))
                        existing.WaitingForProfileIds.Add(profileId);
                }
                store.Save(existing);
                return;
            }

            // CurrentPath starts equal to OriginalPath. CreatedDateUTC is the time
            // RemoveInvalidProfileIds compares profile creation times against. ToList copies the
            // ids, so later changes to the caller's list do not affect the entry.
            TimeWindowWaitInfo waitInfo = new TimeWindowWaitInfo
            {
                OriginalPath = fileInfo.Path,
                CurrentPath = fileInfo.Path,
                FileSize = fileInfo.FileSize,
                ModifiedDateUTC = fileInfo.ModifiedDateUTC,
                DetectedDate = fileInfo.DetectedDate,
                WaitingForProfileIds = profileIds.ToList(),
                CreatedDateUTC = DateTime.UtcNow
            };

            store.Save(waitInfo);
        }

        public void RemoveProfileFromWaitInfo(TimeWindowWaitInfo waitInfo, int profileId)
        {
            // The caller's object is updated even when no stored entry is found; the stored copy
            // is then reloaded and changed on its own.
            waitInfo.WaitingForProfileIds.Remove(profileId);

            if (!store.TryLoad(waitInfo.OriginalPath, waitInfo.GetFileHash(), out var current))
                return;

            current.WaitingForProfileIds.Remove(profileId);
            if (!current.WaitingForProfileIds.Any())
                store.Delete(current);
            else
                store.Save(current);
        }

        public void RemoveWaitInfo(TimeWindowWaitInfo waitInfo)
        {
            store.Delete(waitInfo);
        }

        static readonly ThrottledBackgroundCheck missingFileCheck =
            new ThrottledBackgroundCheck(TimeSpan.FromMinutes(5));

        /// <summary>
        /// Schedules a background cleanup of entries whose file has gone missing, throttled
        /// once per 5 minutes since last run. Snapshots the provided enumeration before
        /// scheduling so the work is safe to run after the caller has finished enumerating.
        /// Returns false without running if called again within the 5 minute window.
        /// </summary>
        public static bool ScheduleMissingFileCleanup(IReadOnlyCollection<TimeWindowWaitInfo> entries)
        {
            // Checking IsDue first avoids cloning entries while the check is throttled.
            if (entries == null || entries.Count == 0 || !missingFileCheck.IsDue) return false;

            List<TimeWindowWaitInfo> snapshot = entries.Select(e => e.Clone()).ToList();
            return missingFileCheck.ScheduleIfDue(() =>
            {
                RemoveEntriesWithMissingFiles(snapshot, Directory.Exists, File.Exists);
            });
        }

        /// <summary>
        /// Removes entries whose file no longer exists at CurrentPath.
        /// </summary>
        public static int RemoveEntriesWithMissingFiles(IEnumerable<TimeWindowWaitInfo> entries, Func<string, bool> directoryExists, Func<string, bool> fileExists)
        {
            // The Count predicate performs the deletes and counts only entries for which Delete
            // returned true.
            var removed = MissingFileCheck.GetEntriesWithMissingFile(entries, e => e.CurrentPath, directoryExists, fileExists).Count(e => store.Delete(e));
            if (removed > 0)
                HealthLogger.Info($"Removed {removed} time window wait entr(y/ies) with missing files");
            return removed;
        }

        public static bool GetIsFileGone(TimeWindowWaitInfo waitInfo)
        {
            // True when the single entry's CurrentPath is reported missing.
            return MissingFileCheck.GetEntriesWithMissingFile(new[] { waitInfo }, e => e.CurrentPath).Count > 0;
        }

        /// <summary>
        /// Exposes the shared static throttle so tests can inspect it.
        /// </summary>
        public static ThrottledBackgroundCheck MissingFileCheckForTests => missingFileCheck;
    }
}
