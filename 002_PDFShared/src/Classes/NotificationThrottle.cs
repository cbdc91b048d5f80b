using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Anti-spam logic for error notifications.
    ///
    /// Problem: a recurring error (e.g. an exception inside a paint loop) can
    /// fire tens of times per second, which would flood the notification sink.
    /// This class decides per error signature whether a notification should
    /// actually be sent:
    ///
    /// - First occurrence of a signature: always send.
    /// - Subsequent occurrence within the throttle window: suppress (just
    ///   count) and refresh the "last seen" timestamp.
    /// - First occurrence after the window has elapsed: send again and report
    ///   how many occurrences were suppressed in between.
    /// - Signatures that have not been seen for the eviction window are
    ///   dropped, which stops the dictionary from growing without bound.
    /// </summary>
    public static class NotificationThrottle
    {
        /// <summary>
        /// After how many minutes the next notification of the same signature
        /// is sent again. Within window: suppressed and counted.
        /// </summary>
        public const int ThrottleMinutes = 15;

        /// <summary>
        /// After how many minutes an inactive signature is forgotten.
        /// </summary>
        public const int EvictionMinutes = 60;

        /// <summary>
        /// Maximum number of signatures to track. When exceeded, the least
        /// recently seen one is dropped.
        /// </summary>
        public const int MaxTrackedSignatures = 500;

        private sealed class ThrottleEntry
        {
            public DateTime FirstSeenUtc;
            public DateTime LastSeenUtc;
            public int SuppressedSinceLastSend;
        }

        private static readonly object _syncRoot = new object();
        private static readonly Dictionary<string, ThrottleEntry> _entries =
            new Dictionary<string, ThrottleEntry>(StringComparer.Ordinal);

        /// <summary>
        /// Decides if the given notification should be forwarded to the
        /// sender.
        ///
        /// The <paramref name="suppressedSinceLastSend"/> out parameter is
        /// non zero only for a send that re-opens the window after at least
        /// one suppressed error of the same signature.
        /// </summary>
        public static bool ShouldSend(string signature, DateTime utcNow, out int suppressedSinceLastSend)
        {
            suppressedSinceLastSend = 0;
            // A null signature is tracked under the same key as an empty one, so all null callers
            // share one throttle entry.
            signature = signature ?? string.Empty;

            lock (_syncRoot)
            {
                // Stale entries are evicted before the lookup, so a signature unseen for more than
                // EvictionMinutes counts as a first sighting and is sent.
                Evict(utcNow);

                if (!_entries.TryGetValue(signature, out var entry))
                {
                    // First sighting of this signature.
                    EnsureCapacityForNew();
                    _entries[signature] = new ThrottleEntry
                    {
                        FirstSeenUtc = utcNow,
                        LastSeenUtc = utcNow
                    };
                    return true;
                }

                // LastSeenUtc is refreshed on every occurrence, suppressed ones included.
                // Therefore an error that keeps firing is never evicted, while the window is still
                // measured from FirstSeenUtc.
                entry.LastSeenUtc = utcNow;
                // The window is measured from the last send, not from the last occurrence.
                // Occurrences at minute 0, 5 and 16 give send, suppress and then send with a count
                // of 1.
                var minutesSinceFirstSend = (utcNow - entry.FirstSeenUtc).TotalMinutes;
                // A negative difference means utcNow is earlier than the stored send time. The
                // throttle sends and restarts the window instead of suppressing until the clock
                // catches up.
                if (minutesSinceFirstSend < 0)
                {
                    // Clock went backwards; treat as new window for safety.
                    suppressedSinceLastSend = entry.SuppressedSinceLastSend;
                    entry.SuppressedSinceLastSend = 0;
                    entry.FirstSeenUtc = utcNow;
                    return true;
                }

                if (minutesSinceFirstSend < ThrottleMinutes)
                {
                    entry.SuppressedSinceLastSend++;
                    return false;
                }

                // Window elapsed -> this notification opens a new window and
                // reports how many occurrences were suppressed in between.
                suppressedSinceLastSend = entry.SuppressedSinceLastSend;
                entry.SuppressedSinceLastSend = 0;
                entry.FirstSeenUtc = utcNow;
                return true;
            }
        }

        /// <summary>
        /// Convenience: builds the canonical throttle signature via
        /// ErrorLog.BuildThrottleSignature.
        /// </summary>
        public static string GetSignature(string errorMessage)
        {
            return ErrorLog.BuildThrottleSignature(errorMessage, null);
        }

        /// <summary>
        /// Resets all state.
        /// </summary>
        public static void Reset()
        {
            lock (_syncRoot)
            {
                _entries.Clear();
            }
        }

        private static void Evict(DateTime utcNow)
        {
            if (_entries.Count == 0) return;

            // The keys are collected into a list first because removing entries while enumerating
            // the dictionary would throw.
            var stale = _entries.Where(kvp => (utcNow - kvp.Value.LastSeenUtc).TotalMinutes > EvictionMinutes)
                .Select(kvp => kvp.Key)
                .ToList();
            foreach (var key in stale)
            {
                _entries.Remove(key);
            }
        }

        private static void EnsureCapacityForNew()
        {
            // This runs in O(n log n) over all entries, but only when the dictionary is full and a
            // new signature arrives. Because Evict runs first, the dropped entry can be younger
            // than EvictionMinutes.
            if (_entries.Count < MaxTrackedSignatures) return;

            // Drop the oldest entry by LastSeenUtc.
            var oldestKey = _entries.OrderBy(kvp => kvp.Value.LastSeenUtc).First().Key;
            _entries.Remove(oldestKey);
        }
    }
}
