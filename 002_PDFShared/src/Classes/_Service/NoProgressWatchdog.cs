using System;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Detects whether a long-running pipeline has stopped making progress so it can be
    /// cancelled before it hangs forever. The watchdog is fed a "progress signature" — a cheap
    /// snapshot of how far the pipeline has got. As long as that signature keeps changing, the
    /// watchdog keeps resetting its idle timer; once the signature stops changing for the
    /// configured timeout period, <see cref="ShouldStop"/> returns true and the caller is
    /// expected to request cancellation.
    ///
    /// Pure state tracker: no thread, no timer, no I/O — callers drive evaluation through
    /// <see cref="ShouldStop"/>.
    /// </summary>
    public class NoProgressWatchdog
    {
        private readonly TimeSpan _timeout;
        private string _lastSignature;
        private DateTime _lastProgressUtc;

        /// <summary>
        /// Creates a watchdog that treats the pipeline as stuck after
        /// <paramref name="timeout" /> of no change in the progress signature.
        /// </summary>
        /// <param name="timeout">Idle window. Pass TimeSpan.Zero to disable.</param>
        /// <param name="initialSignature">Signature at construction time.</param>
        /// <param name="nowUtc">Construction timestamp. Used as the initial "last progress" reference.</param>
        public NoProgressWatchdog(TimeSpan timeout, string initialSignature, DateTime nowUtc)
        {
            _timeout = timeout;
            // A null initial signature is stored as empty, matching the null handling in
            // ShouldStop, so null and empty count as the same signature.
            _lastSignature = initialSignature ?? string.Empty;
            _lastProgressUtc = nowUtc;
        }

        /// <summary>True only when the configured timeout is positive. Callers can use this to skip work entirely when the feature is off.</summary>
        public bool IsEnabled
        {
            // A negative timeout also disables the watchdog.
            get { return _timeout > TimeSpan.Zero; }
        }

        /// <summary>
        /// Feed the current progress signature and the wall-clock "now". Returns true when the
        /// pipeline has been idle for at least the configured timeout (i.e. the most recent
        /// signature has equalled the one we saw at the start of the idle window for the entire
        /// timeout duration).
        /// </summary>
        /// <param name="currentSignature">Caller-defined progress signature; compared with simple string equality.</param>
        /// <param name="nowUtc">The current UTC time. Pass DateTime.UtcNow in production.</param>
        public bool ShouldStop(string currentSignature, DateTime nowUtc)
        {
            // When disabled, no state is updated, so re-enabling is impossible; the timeout is
            // fixed at construction.
            if (!IsEnabled)
            {
                return false;
            }

            if (currentSignature == null)
            {
                currentSignature = string.Empty;
            }

            // Ordinal comparison: signatures differing only in case or culture count as progress.
            if (!currentSignature.Equals(_lastSignature, StringComparison.Ordinal))
            {
                // Progress was made since the last call — reset the idle window.
                _lastSignature = currentSignature;
                // The caller's clock is stored as given; mixing local and UTC times would skew the
                // idle window.
                _lastProgressUtc = nowUtc;
                return false;
            }

            // Inclusive boundary: with a 30 s timeout, a call exactly 30 s after the last change
            // already returns true. Later calls keep returning true until the signature changes.
            return (nowUtc - _lastProgressUtc) >= _timeout;
        }
    }
}
