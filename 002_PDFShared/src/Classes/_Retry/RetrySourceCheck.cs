using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;

namespace PDFShared.Classes._Retry
{
    /// <summary>
    /// Throttled retry poll that deletes every retry file whose source pdf/file has vanished.
    /// </summary>
    public static class RetrySourceCheck
    {
        private static readonly ThrottledBackgroundCheck Throttle = new ThrottledBackgroundCheck(TimeSpan.FromMinutes(5));

        /// <summary>
        /// Changing this at runtime affects the next due check of the shared throttle.
        /// </summary>
        public static TimeSpan Interval { get => Throttle.Interval; set => Throttle.Interval = value; }

        /// <summary>Schedules a poll if entries exist and the interval elapsed. Entries are value
        /// tuples of (retry file column value, source file/pdf column value).</summary>
        public static bool ScheduleIfDue(IReadOnlyCollection<(string RetryFile, string SourceValue)> entries)
        {
            // Returns false without scheduling when there are no entries or the interval has not
            // elapsed, so no list copy is made on frequent calls.
            if (entries == null || entries.Count == 0 || !Throttle.IsDue) return false;
            // Copied before scheduling so the background work never reads the caller's collection
            // after it changes.
            List<(string RetryFile, string SourceValue)> snapshot = entries.ToList();
            return Throttle.ScheduleIfDue(() =>
            {
                // Retry files with an empty name are filtered out before the check, so only real
                // paths reach the delete.
                foreach (string retryFile in GetRetryFilesWithMissingSource(snapshot, Directory.Exists, File.Exists))
                    FileHelper.TryDeleteFile(retryFile);
            });
        }

        /// <summary>Pure logic: the retry files of the entries whose source value has no
        /// corresponding file. Entries without a retry file are skipped.</summary>
        public static List<string> GetRetryFilesWithMissingSource(
            IEnumerable<(string RetryFile, string SourceValue)> entries,
            Func<string, bool> directoryExists, Func<string, bool> fileExists)
            => MissingFileCheck.GetEntriesWithMissingFile(
                    entries.Where(e => !string.IsNullOrEmpty(e.RetryFile)),
                    e => e.SourceValue, directoryExists, fileExists)
                .Select(e => e.RetryFile)
                .ToList();

        /// <summary>Test hook.</summary>
        public static void ResetForTests() => Throttle.Reset();
    }
}
