using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Manages a list of folders that have been fully read at least once by the Watcher during startup or runtime.
    /// Once a folder appears here, its complete file contents have been evaluated against all watching profiles.
    /// Therefore, subsequent OnCreated/OnChanged events can be filtered to only process files that did not exist at the first read.
    /// </summary>
    public class FullyReadFolders
    {
        private const string cFileName = "FullyReadFolders.json";

        public HashSet<string> Items { get; set; } = [];

        /// <summary>
        /// Load the fully read folder list from the app data directory.
        /// </summary>
        public static FullyReadFolders Load()
        {
            // Load leaves the out value null when nothing usable was read, so the caller falls
            // back to an empty list and a first run starts with no folder marked as fully read.
            new Serializer(AppData.GetAppDataPath(cFileName)).Load(out FullyReadFolders fullyReadFolders);
            return fullyReadFolders ?? new FullyReadFolders();
        }

        /// <summary>
        /// Save the current state of the fully read folder list.
        /// </summary>
        public void Save()
        {
            // A failed save is logged rather than thrown, so the caller keeps running with the
            // in-memory list and only the persisted copy is stale.
            if (!new Serializer(AppData.GetAppDataPath(cFileName)).TrySave(this, out string errorMessage, true))
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorMessage), $"{nameof(FullyReadFolders)}.{nameof(Save)}"));
        }

        /// <summary>
        /// Removes entries from the list that are no longer part of any active profile's MonitoredFolders.
        /// Folders can be added during a watcher session; those that leave the monitored set are
        /// pruned so the list stays bounded instead of accumulating every folder ever observed.
        /// Match is case-insensitive and normalizes trailing directory separators on both sides.
        /// </summary>
        public void RemoveUnmonitoredFolders()
        {
            // Profiles are reloaded here so pruning works against the saved profile set, not
            // against whatever a caller holds.
            Profiles profiles = Profiles.Load();
            // Environment variables in the paths must be expanded before comparing, because stored
            // folders hold concrete paths.
            _Service.Watcher.ReplaceEnvironmentVariablesInMonitoredFolderPaths(profiles.List);
            
            // Lower-casing and ending every path with exactly one separator makes "C:\A", "c:\a\"
            // and "C:\A/" compare equal.
            string Normalize(string path) => path.ToLowerInvariant().TrimEnd(
                System.IO.Path.DirectorySeparatorChar,
                System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;

            // Build a candidate set that ALSO covers network-drive UNC equivalents.
            // A profile may be watching "Y:\Test" while the folder was read as
            // "\\server\share\Test" (or vice versa) — without this expansion the prune would
            // mark that folder as unmonitored and silently drop it.
            HashSet<string> monitoredSet = profiles.List
                .SelectMany(p => p.MonitoredFolders.Paths)
                .SelectMany(p => new[] { p, DriveMappingResolver.Instance.Resolve(p) })
                .Select(Normalize)
                .ToHashSet();

            // Stale entries are collected first and removed afterwards so the set is not modified
            // while it is being enumerated.
            HashSet<string> stale = Items.Where(f => !monitoredSet.Contains(Normalize(f))).ToHashSet();
            Items.RemoveWhere(stale.Contains);
        }

        /// <summary>
        /// Removes the entries that none of the given profiles' monitored folders holds (another
        /// version's processor hands every profile's folders, inactive ones included). Paths are
        /// compared as in RemoveUnmonitoredFolders.
        /// </summary>
        public void Remove(List<(bool active, List<string> paths, bool includingSubFolders)> folderInfos)
        {
            string Normalize(string path) => path.ToLowerInvariant().TrimEnd(
                System.IO.Path.DirectorySeparatorChar,
                System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;

            HashSet<string> monitoredSet = folderInfos.SelectMany(f => f.paths).Select(Normalize).ToHashSet();
            Items.RemoveWhere(f => !monitoredSet.Contains(Normalize(f)));
        }
    }
}
