/*
 * Turns paths that begin with a drive letter into UNC paths, using one shared, lazily created
 * table of drive-to-share mappings. The table is loaded from a JSON file in app data. In
 * interactive sessions it is also rebuilt by asking Windows about each letter A–Z through
 * WNetGetConnection, and it is saved back to the file only when the result differs. Resolve and
 * GetMappingsSnapshot check the file's last write time at most every three seconds and reload the
 * table when it changed, so a save made elsewhere is picked up. Initialize sets the interactive
 * flag; until then RefreshFromSystemIfDue returns false. The static test switches bypass file and
 * system work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using PDFShared.Classes;

namespace PDFShared
{
    public sealed class DriveMappingResolver
    {
        /// <summary>
        /// Set only by Initialize (or cleared by ResetForTesting); when false,
        /// RefreshFromSystemIfDue never queries the system.
        /// </summary>
        private bool _isInteractive;
        /// <summary>
        /// When true, Initialize, both refresh methods and the file-time check return at once,
        /// leaving the table to SetMappingsForTesting.
        /// </summary>
        private static bool _testMode;
        /// <summary>
        /// Called with keys such as "Z:" in place of the native query; its result still passes
        /// through NormalizeUnc.
        /// </summary>
        private static Func<string, string> _systemQueryOverride;

        [DllImport("mpr.dll", EntryPoint = "WNetGetConnectionW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WNetGetConnection(
            string localName,
            [Out] StringBuilder remoteName,
            ref int length);

        private readonly object _sync = new object();
        /// <summary>
        /// Keys are upper-case "X:" drive keys and values are UNC roots with no trailing separator.
        /// The dictionary is replaced whole, never edited in place, and the ignore-case comparer
        /// lets "z:" find "Z:".
        /// </summary>
        private Dictionary<string, string> _map =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Write time of the mappings file as this instance last saw it; CheckWatcherIfNeeded
        /// reloads when the file's time differs from it.
        /// </summary>
        private DateTime _lastKnownWriteTimeUtc = DateTime.MinValue;
        private DateTime _lastWatcherCheckUtc = DateTime.MinValue;
        private DateTime _lastRefreshCheckUtc = DateTime.MinValue;

        private DriveMappingResolver() { }

        private static readonly Lazy<DriveMappingResolver> _instance =
            new Lazy<DriveMappingResolver>(() => new DriveMappingResolver());

        public static DriveMappingResolver Instance => _instance.Value;

        public static bool TestMode
        {
            get => _testMode;
            set => _testMode = value;
        }

        public static Func<string, string> SystemQueryOverrideForTesting
        {
            get => _systemQueryOverride;
            set => _systemQueryOverride = value;
        }

        // Startup: load cached file, consult WNet only if interactive
        public void Initialize(bool isInteractive)
        {
            if (_testMode)
                return;

            lock (_sync)
            {
                _isInteractive = isInteractive;
            }

            // The file is loaded first; in interactive mode the system query that follows replaces
            // that table outright, even with an empty one.
            LoadFromFileOnly();

            if (isInteractive)
                RefreshFromSystemAndPersist();
        }

        // Background periodic refresh (trigger only if interactive + interval elapsed)
        public bool RefreshFromSystemIfDue(TimeSpan minInterval)
        {
            if (_testMode)
                return false;

            lock (_sync)
            {
                if (!_isInteractive)
                    return false;

                // The timestamp is taken inside the lock before refreshing, so a second caller in
                // the same interval returns false. For example, with minInterval of five minutes,
                // a call two minutes after the last check returns false.
                DateTime now = DateTime.UtcNow;
                if (now - _lastRefreshCheckUtc < minInterval)
                    return false;

                _lastRefreshCheckUtc = now;
            }

            RefreshFromSystemAndPersist();
            return true;
        }

        public string Resolve(string path)
        {
            // Paths shorter than "X:" or not starting with a letter and colon, such as UNC or
            // relative paths, come back unchanged.
            if (string.IsNullOrEmpty(path) || path.Length < 2)
                return path;

            if (!char.IsLetter(path[0]) || path[1] != ':')
                return path;

            CheckWatcherIfNeeded();

            char drive = char.ToUpperInvariant(path[0]);
            string driveKey = drive + ":";

            string unc;
            lock (_sync)
            {
                // Drives with no entry also come back unchanged.
                if (!_map.TryGetValue(driveKey, out unc) || string.IsNullOrEmpty(unc))
                    return path;
            }

            // Example with Z: mapped to \\srv\share: "z:reports\a.pdf" gives rest "reports\a.pdf",
            // gains a backslash and becomes \\srv\share\reports\a.pdf; "Z:" alone gives
            // \\srv\share; "Z:/x" keeps its slash, giving \\srv\share/x.
            string rest = path.Substring(2);
            if (rest.Length == 0)
                return unc;

            if (rest[0] != '\\' && rest[0] != '/')
                rest = "\\" + rest;

            return unc + rest;
        }

        // Manual: always safe. Refresh from system and persist. Update cached write time after save.
        public void RefreshFromSystemAndPersist()
        {
            if (_testMode)
                return;

            lock (_sync)
            {
                // Stamped before querying, so a manual refresh also restarts the interval that
                // RefreshFromSystemIfDue waits for.
                _lastRefreshCheckUtc = DateTime.UtcNow;
            }

            try
            {
                var newMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                // Each of the 26 letters is queried; letters without a network mapping are left
                // out of the new table.
                for (char c = 'A'; c <= 'Z'; c++)
                {
                    string driveKey = c + ":";
                    string unc = QuerySystemMapping(driveKey);
                    if (!string.IsNullOrEmpty(unc))
                        newMap[driveKey] = unc;
                }

                lock (_sync)
                {
                    // The table is swapped even when equal. Values compare ignoring case, so a
                    // change in letter case alone updates memory but writes nothing.
                    bool changed = !MappingsEqual(_map, newMap);
                    _map = newMap;

                    if (!changed)
                        return; // file likely already correct (no spurious timestamp updates)
                }

                // Saving only on change keeps the file's write time still unless the mappings
                // really differ, and that time is what other readers watch.
                var data = new DriveMappingsData
                {
                    LastRefreshUtc = DateTime.UtcNow
                };

                foreach (var kv in newMap)
                    data.Mappings[kv.Key] = kv.Value;

                var path = AppData.GetAppDataPath(SharedPaths.DriveMappingsFileName);
                var serializer = new Serializer(path);

                if (!serializer.TrySave(data, out var error, true))
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(error), nameof(DriveMappingResolver)));

                // Runs even after a failed save. Recording the time of this instance's own write
                // stops its next file check from reloading what it just saved.
                UpdateCachedWriteTime(path);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private void LoadFromFileOnly()
        {
            try
            {
                var path = AppData.GetAppDataPath(SharedPaths.DriveMappingsFileName);
                var s = new Serializer(path);

                // A file that fails to load or has null Mappings leaves the current table. Entries
                // with an empty key or value are dropped, keys are normalised ("c" becomes "C:")
                // and trailing separators are trimmed.
                if (s.Load(out DriveMappingsData data))
                {
                    if (data?.Mappings != null)
                    {
                        var m = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (var kv in data.Mappings)
                        {
                            if (string.IsNullOrEmpty(kv.Key) || string.IsNullOrEmpty(kv.Value))
                                continue;

                            m[NormalizeDriveKey(kv.Key)] = kv.Value.TrimEnd('\\', '/');
                        }

                        lock (_sync)
                        {
                            _map = m;
                        }
                    }
                }

                // The write time is recorded whether or not the load succeeded, so a file that
                // cannot be read is not retried until its time changes again.
                UpdateCachedWriteTime(path);
            }
            catch
            {
            }
        }

        private void CheckWatcherIfNeeded()
        {
            if (_testMode)
                return;

            DateTime now = DateTime.UtcNow;
            lock (_sync)
            {
                // Shared throttle for all callers: after a check at 0 s, a call at 2.5 s skips and
                // one at 3 s checks again.
                if ((now - _lastWatcherCheckUtc).TotalSeconds < 3.0)
                    return;
                _lastWatcherCheckUtc = now;
            }

            string path;
            try
            {
                path = AppData.GetAppDataPath(SharedPaths.DriveMappingsFileName);
                if (!File.Exists(path))
                    return;

                var cur = File.GetLastWriteTimeUtc(path);
                // Any difference, not only a newer time, triggers a reload.
                if (cur == _lastKnownWriteTimeUtc)
                    return;

                LoadFromFileOnly();
            }
            catch
            {
            }
        }

        private void UpdateCachedWriteTime(string path)
        {
            try
            {
                _lastKnownWriteTimeUtc = File.Exists(path)
                    ? File.GetLastWriteTimeUtc(path)
                    : DateTime.MinValue;
            }
            catch
            {
                _lastKnownWriteTimeUtc = DateTime.MinValue;
            }
        }

        private static bool MappingsEqual(Dictionary<string, string> a, Dictionary<string, string> b)
        {
            // A null table equals only another null.
            if (a == null || b == null)
                return ReferenceEquals(a, b);

            if (a.Count != b.Count)
                return false;

            foreach (var kv in a)
            {
                string other;
                if (!b.TryGetValue(kv.Key, out other))
                    return false;

                // Keys are looked up through b's ignore-case comparer, and values are compared
                // ignoring case.
                if (!string.Equals(other, kv.Value, StringComparison.OrdinalIgnoreCase))
                    return false;
            }

            return true;
        }

        private static string NormalizeDriveKey(string key)
        {
            key = key?.Trim() ?? string.Empty;
            // Only the first letter is kept, so "d:\foo" becomes "D:"; keys not starting with a
            // letter come back merely trimmed.
            if (key.Length >= 1 && char.IsLetter(key[0]))
            {
                char upper = char.ToUpperInvariant(key[0]);
                return upper + ":";
            }
            return key;
        }

        // ---------------------------
        // Read-only snapshot helpers
        // ---------------------------

        public Dictionary<string, string> GetMappingsSnapshot()
        {
            CheckWatcherIfNeeded();

            lock (_sync)
            {
                // A copy is returned so callers can read it without the lock and cannot change the
                // live table.
                return new Dictionary<string, string>(_map, StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Reads the file's current write time directly rather than the cached one; returns null
        /// when the file is missing or the check throws.
        /// </summary>
        public DateTime? GetStoredTableTimeUtc()
        {
            try
            {
                string path = AppData.GetAppDataPath(SharedPaths.DriveMappingsFileName);
                if (!File.Exists(path))
                    return null;

                return File.GetLastWriteTimeUtc(path);
            }
            catch
            {
                return null;
            }
        }

        public sealed class VisibleDrive
        {
            public string Drive { get; init; }
            public DriveType Type { get; init; }
            public string Unc { get; init; }
        }

        public List<VisibleDrive> QueryVisibleDrives()
        {
            var list = new List<VisibleDrive>();

            for (char c = 'A'; c <= 'Z'; c++)
            {
                string driveKey = c + ":";

                DriveType type;
                try
                {
                    type = new DriveInfo(driveKey).DriveType;
                }
                catch
                {
                    type = DriveType.Unknown;
                }

                string unc = QuerySystemMapping(driveKey);

                // A letter is listed if it has a root directory or a network mapping. A DriveInfo
                // that throws counts as Unknown, so that letter is listed too.
                if (type != DriveType.NoRootDirectory || unc != null)
                {
                    list.Add(new VisibleDrive
                    {
                        Drive = driveKey,
                        Type = type,
                        Unc = unc
                    });
                }
            }

            return list;
        }

        // Test-only
        public void SetMappingsForTesting(Dictionary<string, string> mappings)
        {
            // Applies the same filtering and normalising as LoadFromFileOnly without touching the
            // file or the system.
            var m = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (mappings != null)
            {
                foreach (var kv in mappings)
                {
                    if (string.IsNullOrEmpty(kv.Key) || string.IsNullOrEmpty(kv.Value))
                        continue;

                    m[NormalizeDriveKey(kv.Key)] = kv.Value.TrimEnd('\\', '/');
                }
            }

            lock (_sync)
            {
                _map = m;
            }
        }

        // Test-only
        public void ResetForTesting()
        {
            // Zeroed timestamps make the next file check and periodic refresh due at once;
            // TestMode and the query override are left as they are.
            lock (_sync)
            {
                _map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                _lastKnownWriteTimeUtc = DateTime.MinValue;
                _lastWatcherCheckUtc = DateTime.MinValue;
                _lastRefreshCheckUtc = DateTime.MinValue;
                _isInteractive = false;
            }
        }

        private static string QuerySystemMapping(string driveKey)
        {
            var ov = SystemQueryOverrideForTesting;
            if (ov != null)
                return NormalizeUnc(ov(driveKey));

            try
            {
                // len goes in as the buffer capacity, and the native call may write a needed
                // length back into it.
                StringBuilder sb = new StringBuilder(512);
                int len = sb.Capacity;

                int result = WNetGetConnection(driveKey, sb, ref len);
                // On result 234 the call is repeated once with a buffer of the length written back
                // into len.
                if (result == 234)
                {
                    sb = new StringBuilder(len);
                    result = WNetGetConnection(driveKey, sb, ref len);
                }

                // Results 0 and 1201 both yield the buffer text; any other result, or an
                // exception, yields null.
                if (result == 0 || result == 1201)
                    return NormalizeUnc(sb.ToString());
            }
            catch
            {
            }

            return null;
        }

        private static string NormalizeUnc(string unc)
        {
            // Only text starting with two backslashes is accepted: "\\srv\share\" becomes
            // "\\srv\share", while null, blank or "C:\x" give null.
            if (string.IsNullOrWhiteSpace(unc) || !unc.StartsWith(@"\" + @"\"))
                return null;
            return unc.TrimEnd('\\', '/');
        }
    }
}
