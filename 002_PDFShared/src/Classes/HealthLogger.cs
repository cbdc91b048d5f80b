/*
 * Appends timestamped lines for info, warnings and heartbeats to one log file per local day, in a
 * directory under AppData or an override directory. Info and Warn write at once, while the
 * throttled variants and Heartbeat first check UTC timestamps under a shared lock and return early
 * if their interval has not passed. Each write first runs a once-per-day prune of dated log files
 * older than 14 days. The write paths swallow exceptions, so a logging failure never reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PDFShared.Classes
{
    /// <summary>
    /// Day-file logger for health information, warnings and heartbeats.
    /// </summary>
    public static partial class HealthLogger
    {
        /// <summary>
        /// Name of the subdirectory created under the AppData directory when no override is set.
        /// </summary>
        public const string FolderName = "Health";

        /// <summary>When non-null this directory is used instead of AppData.</summary>
        public static string? OverrideDirectory;

        private static readonly TimeSpan HeartbeatInterval = TimeSpan.FromMinutes(15);
        private static readonly TimeSpan WarnThrottleInterval = TimeSpan.FromMinutes(30);
        /// <summary>
        /// Guards the heartbeat, throttle and prune state and also serializes file appends within
        /// the process.
        /// </summary>
        private static readonly object _sync = new();
        /// <summary>
        /// MinValue makes the first heartbeat after startup or a reset always due.
        /// </summary>
        private static DateTime _lastHeartbeatUtc = DateTime.MinValue;
        /// <summary>
        /// Warning and info throttles share this map, so the same key used by both shares one
        /// timer.
        /// </summary>
        private static readonly Dictionary<string, DateTime> _warnLast = new();
        /// <summary>
        /// Local calendar date of the last prune attempt.
        /// </summary>
        private static DateTime _lastPruneDate = DateTime.MinValue;

        public static void Info(string message)
            => Write(CrashLogger.FolderName, message);

        public static void Warn(string message)
            => Write(CrashLogger.WarningsFolderName, message);

        // --- Throttled write: logs only once per key per interval ---
        public static void WarnThrottled(string key, string message)
        {
            ThrottledWrite(CrashLogger.WarningsFolderName, key, message, WarnThrottleInterval);
        }

        public static void InfoThrottled(string key, string message, int minIntervalMinutes = 15)
        {
            ThrottledWrite(CrashLogger.FolderName, key, message, TimeSpan.FromMinutes(minIntervalMinutes));
        }

        private static void ThrottledWrite(string subFolder, string key, string message, TimeSpan interval)
        {
            try
            {
                var now = DateTime.UtcNow;
                lock (_sync)
                {
                    // An unseen key always writes. The timestamp is stored before Write runs, so a
                    // failed write still uses up the interval.
                    if (_warnLast.TryGetValue(key, out var last) && !IsDue(last, now, interval))
                        return; // skip — already logged recently
                    _warnLast[key] = now;
                }
                Write(subFolder, message);
            }
            catch { }
        }

        /// <summary>Removes a key from the throttle so the next throttled call will log immediately.</summary>
        public static void ResetThrottle(string key)
        {
            try
            {
                lock (_sync) _warnLast.Remove(key);
            }
            catch { }
        }

        /// <summary>
        /// At most once per HeartbeatInterval writes the given message.
        /// Safe to call from multiple entry points.
        /// </summary>
        public static void Heartbeat(string message)
        {
            try
            {
                var now = DateTime.UtcNow;
                lock (_sync)
                {
                    // One global timer ignores the message text. For example, calls at minutes 0,
                    // 10 and 16 write only at 0 and 16.
                    if (!IsDue(_lastHeartbeatUtc, now, HeartbeatInterval))
                        return;
                    _lastHeartbeatUtc = now;
                }
                Write(CrashLogger.LogsFolderName, message);
            }
            catch { }
        }

        private static void Write(string subFolder, string message)
        {
            try
            {
                var dir = GetBaseLogDirectory();
                Directory.CreateDirectory(dir);

                // Local time picks the file name and line stamp, whereas the throttles compare UTC
                // times.
                var now = DateTime.Now;
                lock (_sync)
                {
                    // Pruning runs inside the lock, so concurrent writers cannot both prune on the
                    // same day.
                    TryPrune(dir, now);
                    var file = Path.Combine(dir, FilePrefix + now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + FileExtension);
                    var sb = new StringBuilder();
                    // Each line reads as the time in brackets, then the subfolder name padded to
                    // five characters in brackets, then a space and the message.
                    sb.Append('[').Append(now.ToString("HH:mm:ss")).Append(']')
                      .Append('[').Append((subFolder ?? string.Empty).PadRight(5)).Append(']')
                      .Append(' ').Append(message)
                      .AppendLine();
                    File.AppendAllText(file, sb.ToString());
                }
            }
            catch { }
        }

        private static string GetBaseLogDirectory()
            => OverrideDirectory ?? Path.Combine(AppData.GetAppDataDirectory(), FolderName);

        private static void TryPrune(string dir, DateTime now)
        {
            var today = now.Date;
            // The date is marked before pruning, so a prune that throws is not retried until the
            // next local day.
            if (_lastPruneDate == today) return;
            _lastPruneDate = today;
            try { PruneOldLogs(dir, now, 14); }
            catch { }
        }

        // ---------------------------------------------------------------
        // Internal helpers (exposed for testability)
        // ---------------------------------------------------------------

        public static bool IsDue(DateTime lastUtc, DateTime nowUtc, TimeSpan interval)
            => nowUtc - lastUtc >= interval;

        public static bool IsExpiredLogFile(string? fileName, DateTime now, int retentionDays)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            if (!fileName.StartsWith(FilePrefix, StringComparison.OrdinalIgnoreCase) ||
                !fileName.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase))
                return false;

            // Takes the text between FilePrefix and FileExtension, which must parse exactly as a
            // year-month-day date.
            var datePart = fileName.Substring(FilePrefix.Length, fileName.Length - FilePrefix.Length - FileExtension.Length);
            if (!DateTime.TryParseExact(datePart, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var fileDate))
                return false;

            // With retentionDays 14, the cutoff is 14 days before today. A file dated exactly 14
            // days ago is kept, and one dated 15 days ago is expired.
            return fileDate.Date < now.Date.AddDays(-retentionDays);
        }

        /// <summary>Returns the count of deleted files.</summary>
        public static int PruneOldLogs(string dir, DateTime now, int retentionDays)
        {
            if (!Directory.Exists(dir)) return 0;
            var deleted = 0;
            // Only files ending in .log are checked. A file whose delete throws is skipped and not
            // counted.
            foreach (var file in Directory.GetFiles(dir, "*.log"))
            {
                if (IsExpiredLogFile(Path.GetFileName(file), now, retentionDays))
                {
                    try { File.Delete(file); deleted++; }
                    catch { }
                }
            }
            return deleted;
        }

        /// <summary>Resets per-process state (heartbeat, throttle &amp; prune timestamps). For test isolation only.</summary>
        public static void ResetStateForTests()
        {
            // Uses the same lock as the writers, so a reset cannot interleave with a throttle
            // check.
            lock (_sync)
            {
                _lastHeartbeatUtc = DateTime.MinValue;
                _warnLast.Clear();
                _lastPruneDate = DateTime.MinValue;
            }
        }
    }
}
