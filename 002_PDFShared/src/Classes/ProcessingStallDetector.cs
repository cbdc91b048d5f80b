using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    /// <summary>
    /// Decides from timestamps alone whether scheduled processing has stopped making progress. The
    /// caller supplies every input.
    /// </summary>
    public static class ProcessingStallDetector
    {
        public static bool GetIsScanExpected(DateTime now, bool processingPaused)
        {
            // A scan is expected only when processing is not paused, the time lies inside the
            // processing window and automatic processing is not suppressed.
            return !processingPaused
                && EnvironmentValidator.GetIsValidProcessingWindow(now)
                && !EnvironmentValidator.GetIsAutomaticProcessingSuppressed();
        }

        /// <summary>
        /// Evaluates whether scheduled processing has stalled, i.e. no scan/processing progress for
        /// at least <paramref name="thresholdMinutes"/> while processing is expected to run.
        /// </summary>
        /// <param name="nowUtc">The current UTC time.</param>
        /// <param name="lastProgressUtc">Timestamp of the last scan/processing progress (UTC).</param>
        /// <param name="processingAllowed">Only true during the scheduled processing window while processing is not paused.</param>
        /// <param name="processStartedUtc">UTC start time of the processing process. If recent enough, startup is treated as progress.</param>
        public static Result Evaluate(DateTime nowUtc, DateTime lastProgressUtc, bool processingAllowed, DateTime processStartedUtc, double thresholdMinutes)
        {
            if (!processingAllowed)
                return default;

            // MinValue means the start time is unknown, and then the startup grace period is
            // skipped.
            if (processStartedUtc != DateTime.MinValue && (nowUtc - processStartedUtc).TotalMinutes < thresholdMinutes)
                return default; // the process has just started

            // If no progress has ever been recorded, nothing is reported. This avoids measuring
            // the gap from year one.
            if (lastProgressUtc == DateTime.MinValue)
                return default;

            double minutesSinceProgress = (nowUtc - lastProgressUtc).TotalMinutes;
            // The threshold is inclusive. Example: a threshold of 30 with progress 30 minutes ago
            // gives Stalled = true.
            return new Result { Stalled = minutesSinceProgress >= thresholdMinutes, MinutesSinceLastProgress = minutesSinceProgress };
        }

        /// <summary>
        /// Convenience overload: progress is the most recent of the last automatic scan and the last completed processing.
        /// </summary>
        public static Result Evaluate(DateTime nowUtc, DateTime lastScanUtc, DateTime? lastProcessingUtc, bool processingAllowed, DateTime processStartedUtc, double thresholdMinutes)
        {
            DateTime lastProgressUtc = lastScanUtc;
            // Whichever is later wins. A null processing time leaves the scan time as the
            // progress.
            if (lastProcessingUtc.HasValue && lastProcessingUtc.Value > lastProgressUtc)
                lastProgressUtc = lastProcessingUtc.Value;

            return Evaluate(nowUtc, lastProgressUtc, processingAllowed, processStartedUtc, thresholdMinutes);
        }

        /// <summary>
        /// The default value (Stalled false, 0 minutes) is returned whenever nothing can be judged.
        /// </summary>
        public readonly struct Result
        {
            public bool Stalled { get; init; }
            public double MinutesSinceLastProgress { get; init; }
        }
    }
}
