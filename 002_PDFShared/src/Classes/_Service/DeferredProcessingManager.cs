using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service
{
    public class DeferredProcessingManager
    {
        private readonly List<Profile> _profiles;

        // True when _profiles holds every profile, so a missing id means the profile is gone.
        private readonly bool _hasAllProfiles;

        /// <summary>
        /// Records are keyed by OriginalPath and the file hash; MergeProfileEntries is the merge
        /// given to the store for combining two records of the same file.
        /// </summary>
        private static readonly FileEntryStore<DeferredProcessingInfo> s_store =
            new FileEntryStore<DeferredProcessingInfo>(
                AppData.GetDeferredProcessingDirectory,
                info => info.OriginalPath,
                info => info.GetFileHash(),
                info => info.Clone(),
                MergeProfileEntries,
                HandlerRegistry.GetSearchPattern());

        public DeferredProcessingManager()
        {
            _profiles = Profiles.Load().List;
            _hasAllProfiles = true;
        }

        /// <summary>
        /// Creates a manager that resolves profiles from the given list instead of loading all
        /// profiles from disk. Used where only a subset of profiles is relevant.
        /// </summary>
        public DeferredProcessingManager(List<Profile> profiles)
        {
            _profiles = profiles;
        }

        public List<DeferredProcessingInfo> GetAll()
        {
            var all = new List<DeferredProcessingInfo>();

            foreach (var loaded in s_store.LoadAll())
            {
                var filePath = loaded.Item1;
                var info = loaded.Item2;
                // Count taken before pruning, so the record is rewritten only when pruning
                // actually dropped a claim.
                var entryCount = info.EarliestUtcByProfileId.Count;

                // A deferred entry is only meaningful while at least one profile still has pending
                // deferred processing for it. Drop profile entries that are no longer active and
                // delete the entry file once nothing remains.
                RemoveInactiveProfiles(info);

                // A record with no claims left is deleted, so GetAll never returns an entry with
                // an empty dictionary.
                if (info.EarliestUtcByProfileId.Count == 0)
                {
                    s_store.Delete(filePath);
                    continue;
                }

                if (info.EarliestUtcByProfileId.Count != entryCount)
                    s_store.Save(info);

                all.Add(info);
            }

            return all;
        }

        /// <summary>
        /// Removes profiles from the info that are no longer deferring it. A profile must be
        /// present in the profile list (checked only when the list holds every profile), have
        /// Deferred Processing enabled, and have been created before this entry was last claimed,
        /// to be considered still-interested.
        /// </summary>
        private void RemoveInactiveProfiles(DeferredProcessingInfo info)
        {
            // Iterates over a copy of the keys because claims are removed from the dictionary
            // during the loop.
            foreach (var profileId in new List<int>(info.EarliestUtcByProfileId.Keys))
            {
                var profile = _profiles.Find(p => p.General.Id == profileId);

                if (profile == null)
                {
                    if (_hasAllProfiles)
                        info.EarliestUtcByProfileId.Remove(profileId);
                    continue;
                }

                if (profile.General.Postponement == null || !profile.General.Postponement.PostponeProcessing)
                {
                    info.EarliestUtcByProfileId.Remove(profileId);
                    continue;
                }

                // A profile created after this record was made did not exist when the file was
                // postponed, so its claim is dropped even if it now postpones. Example: record
                // created at 10:00 UTC, profile created at 11:00 UTC, claim removed.
                if (profile.General.CreationTime.ToUniversalTime() > info.CreatedDateUTC)
                {
                    info.EarliestUtcByProfileId.Remove(profileId);
                    continue;
                }
            }
        }

        /// <summary>
        /// Copies the profile claims of the source entry that the target entry does not hold yet.
        /// </summary>
        private static void MergeProfileEntries(DeferredProcessingInfo target, DeferredProcessingInfo source)
        {
            foreach (var entry in source.EarliestUtcByProfileId)
            {
                // Existing claims in the target win; the source only fills in profiles the target
                // lacks, so a newer time for the same profile is never overwritten.
                if (!target.EarliestUtcByProfileId.ContainsKey(entry.Key))
                    target.EarliestUtcByProfileId[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Creates or updates the persisted record for a file. Only adds the specific profile to
        /// the record, Other profiles who have claimed this same file path (via duplicate detection,
        /// for example) are not affected.
        /// </summary>
        public void SaveOrUpdate(SimpleFileInfo fileInfo, int profileId, DateTime earliestUtc)
        {
            if (s_store.TryLoad(fileInfo.Path, fileInfo.GetFileHash(), out var existing))
            {
                // Claims that are no longer active under the record's old time are dropped first,
                // as GetAll would drop them.
                RemoveInactiveProfiles(existing);
                // Setting by key replaces this profile's earlier time and leaves other profiles'
                // claims as they are.
                existing.EarliestUtcByProfileId[profileId] = earliestUtc;
                // The claim is made now, so the record counts as made now for the profile check.
                existing.CreatedDateUTC = DateTime.UtcNow;
                // The lookup uses fileInfo.Path as the original path, so CurrentPath is reset to
                // that same path here.
                existing.CurrentPath = fileInfo.Path;
                s_store.Save(existing);
                return;
            }

            s_store.Save(new DeferredProcessingInfo
            {
                OriginalPath = fileInfo.Path,
                CurrentPath = fileInfo.Path,
                FileSize = fileInfo.FileSize,
                ModifiedDateUTC = fileInfo.ModifiedDateUTC,
                DetectedDate = fileInfo.DetectedDate,
                EarliestUtcByProfileId = new Dictionary<int, DateTime> { { profileId, earliestUtc } },
                CreatedDateUTC = DateTime.UtcNow
            });
        }

        /// <summary>
        /// Removes a single profile from an existing deferred entry. When no profiles remain, the
        /// entry file is deleted.
        /// </summary>
        public void RemoveProfile(DeferredProcessingInfo info, int profileId)
        {
            info.EarliestUtcByProfileId.Remove(profileId);
            // The in-memory entry is changed first, then the stored copy is reloaded and changed
            // separately, so both lose the claim even if they have drifted apart.
            RemoveProfileFromStoredEntry(info.OriginalPath, info.GetFileHash(), profileId);
        }

        /// <summary>
        /// Removes a single profile's claim on a file.
        /// </summary>
        public void RemoveProfileForFile(SimpleFileInfo fileInfo, int profileId)
        {
            RemoveProfileFromStoredEntry(fileInfo.Path, fileInfo.GetFileHash(), profileId);
        }

        /// <summary>
        /// Loads the stored deferred entry for a file and removes a single profile from it. Used
        /// when we have the original file path and file hash but not necessarily an already loaded
        /// DeferredProcessingInfo instance.
        /// </summary>
        private static void RemoveProfileFromStoredEntry(string originalPath, string fileHash, int profileId)
        {
            if (!s_store.TryLoad(originalPath, fileHash, out var info))
                return;

            // Nothing is written when the profile held no claim on this record.
            if (!info.EarliestUtcByProfileId.Remove(profileId))
                return;

            if (info.EarliestUtcByProfileId.Count == 0)
            {
                s_store.Delete(info);
                return;
            }

            s_store.Save(info);
        }

        /// <summary>
        /// Removes the given profile from all deferred entries that hold it.
        /// </summary>
        /// <returns>number of entries that were updated because of this operation</returns>
        public int RemoveAllForProfile(int profileId)
        {
            var updated = 0;

            // GetAll prunes and may delete records first, so only entries that survive pruning are
            // counted.
            foreach (var info in GetAll())
            {
                if (!info.EarliestUtcByProfileId.ContainsKey(profileId))
                    continue;

                RemoveProfile(info, profileId);
                updated++;
            }

            return updated;
        }

        /// <summary>
        /// Removes the given profile's entry from each supplied info, deleting the entry file once
        /// no profiles remain. Used when the caller already has the list of affected entries.
        /// </summary>
        public void RemoveProfileFromInfos(int profileId, IEnumerable<DeferredProcessingInfo> infos)
        {
            foreach (var info in infos)
                RemoveProfile(info, profileId);
        }

        /// <summary>
        /// Deletes all deferred processing entries.
        /// </summary>
        public void RemoveAll()
        {
            s_store.DeleteAll();
        }

        /// <summary>
        /// Gets how many entries currently hold a claim for the given profile.
        /// </summary>
        public int GetCountForProfile(int profileId)
        {
            // Each call runs GetAll, which reads every record and may rewrite or delete some of
            // them.
            return GetAll().Count(i => i.EarliestUtcByProfileId.ContainsKey(profileId));
        }

        /// <summary>
        /// Gets how many file entries are currently being deferred across the listed profiles.
        /// When the same file is claimed by multiple profiles it counts once.
        /// </summary>
        public int GetCountForProfiles(ICollection<int> profileIds)
        {
            // Counts entries, not claims: a file held by two of the listed profiles adds one.
            return GetAll().Count(i => i.EarliestUtcByProfileId.Keys.Any(profileIds.Contains));
        }

        /// <summary>
        /// Gets the total number of individual profile claims across all deferred entries.
        /// </summary>
        public int GetTotalCount()
        {
            // Counts claims, not files: a file held by three profiles adds three.
            return GetAll().Sum(i => i.EarliestUtcByProfileId.Count);
        }

        /// <summary>
        /// The number of deferred-processing entry files on disk. A plain directory count that
        /// deliberately does not load or deserialize any file, unlike <see cref="GetTotalCount"/>,
        /// so it stays cheap enough for frequent UI polling while processing is active.
        /// </summary>
        public static int GetDeferredFileCount()
        {
            try
            {
                string folder = AppData.GetDeferredProcessingDirectory();
                return Directory.Exists(folder)
                    ? Directory.GetFiles(folder, "*").Length
                    : 0;
            }
            catch
            {
                // Any I/O failure gives 0, so the caller sees this the same as an empty store.
                return 0;
            }
        }

        /// <summary>
        /// Cheap fingerprint of the deferred store directory: the count of deferred-processing
        /// files present and the most recent value that can appear among them. Gained, lost, or
        /// changed files each alter one of the two, so it stays accurate while changing state far
        /// less often than an entry count and without deserializing any file. Returns (0, 0) for
        /// a missing or unreadable directory, which compares cleanly equal across calls.
        /// </summary>
        public static (int Files, long Latest) GetDeferredSignature()
        {
            return FileEntryStore<DeferredProcessingInfo>.GetSignature(AppData.GetDeferredProcessingDirectory());
        }

        public (int Processed, int Pending) GetDeferredCounts()
        {
            var allEntries = GetAll();

            // Despite the name, this is the total number of claims across all entries.
            var processed = allEntries.Sum(d => d.EarliestUtcByProfileId.Count);

            var processingEntries = allEntries
                .Where(d => d.DetectedDate.Date == DateTime.Today)
                .Sum(d => d.EarliestUtcByProfileId.Count);

            return (processed, processingEntries);
        }

        /// <summary>
        /// Removes deferred entries whose source directory or source file no longer exists.
        /// </summary>
        public void PerformCleanup()
        {
            RemoveEntriesWithMissingFiles(GetAll(), Directory.Exists, File.Exists);
        }

        /// <summary>
        /// Runs <see cref="RemoveEntriesWithMissingFiles(IEnumerable{DeferredProcessingInfo}, Func{string, bool}, Func{string, bool})"/>
        /// against the shared throttle. Returns true when a check was scheduled, false when
        /// throttled or when there is nothing worth checking.
        /// </summary>
        public static bool ScheduleMissingFileCleanup(IReadOnlyCollection<DeferredProcessingInfo> entries)
        {
            // IsDue is checked first so that no snapshot is cloned when the throttle would refuse
            // anyway.
            if (entries == null || entries.Count == 0 || !s_missingFileCheck.IsDue)
                return false;

            // Pass a snapshot rather than the caller's list: the check may run on a background
            // thread while that caller goes on to mutate its own list. Working from a cloned copy
            // means those changes can't race with, or be clobbered by, this check's removals.
            var snapshot = entries.Select(e => e.Clone()).ToList();

            return s_missingFileCheck.ScheduleIfDue(
                () => RemoveEntriesWithMissingFiles(snapshot, Directory.Exists, File.Exists));
        }

        /// <summary>
        /// Deletes entries whose recorded source directory no longer exists, or whose recorded
        /// source file no longer exists.
        /// </summary>
        /// <returns>The number of entries deleted.</returns>
        public static int RemoveEntriesWithMissingFiles(
            IEnumerable<DeferredProcessingInfo> entries,
            Func<string, bool> directoryExists,
            Func<string, bool> fileExists)
        {
            // Existence is tested on CurrentPath, the file's present location, not the path the
            // record is keyed by; only successful deletes are counted.
            var removed = MissingFileCheck.GetEntriesWithMissingFile(entries, info => info.CurrentPath, directoryExists, fileExists)
                .Count(info => s_store.Delete(info));

            if (removed > 0)
                HealthLogger.Info($"Removed {removed} deferred processing entries with missing files.");

            return removed;
        }

        /// <summary>
        /// The shared throttle, exposed so tests can force it due or reset it between runs.
        /// </summary>
        public static ThrottledBackgroundCheck MissingFileCheckForTests => s_missingFileCheck;

        /// <summary>
        /// Static, so every manager instance shares one five-minute throttle.
        /// </summary>
        private static readonly ThrottledBackgroundCheck s_missingFileCheck =
            new ThrottledBackgroundCheck(TimeSpan.FromMinutes(5));
    }
}
