namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Small consecutive-miss counter that drives the engine's absence trigger.
    /// A file is only flagged <c>ABSENT</c> once it has been missing for several
    /// polls in a row; any appearance resets it.
    ///
    /// This is the single place the "N consecutive polls" rule lives, so the
    /// source-folder absence trigger stays easy to reason about and unit-test in
    /// isolation: the engine reports exactly one observation per file per poll,
    /// <see cref="ReportMissing"/> when the source query lost it and
    /// <see cref="ReportPresent"/> when it was found again. A negative or zero
    /// threshold is clamped to 1 so a miss is always allowed to count.
    /// </summary>
    public sealed class AbsenceDebouncer {
        private readonly int _requiredConsecutiveMisses;
        private int _currentMisses;

        /// <summary>How many consecutive missed polls are needed to report absence.</summary>
        public int RequiredConsecutiveMisses => this._requiredConsecutiveMisses;

        /// <summary>Consecutive misses recorded so far (0 after a present/never-missing state).</summary>
        public int CurrentMisses => this._currentMisses;

        /// <summary>
        /// A threshold of 0 or less becomes 1, so with 0 the first ReportMissing already returns
        /// true.
        /// </summary>
        public AbsenceDebouncer(int requiredConsecutiveMisses) {
            this._requiredConsecutiveMisses = requiredConsecutiveMisses < 1 ? 1 : requiredConsecutiveMisses;
        }

        /// <summary>
        /// Records a missed poll. Returns true once the consecutive-miss count has
        /// reached the threshold, and keeps returning true for every further miss
        /// until the file is reported present again.
        /// </summary>
        public bool ReportMissing() {
            int misses = this.CurrentMisses;
            // Counts with no upper cap; with a threshold of 3, calls return false, false, true,
            // and then true for every further miss until ReportPresent resets the counter.
            this._currentMisses = misses + 1;
            return this.CurrentMisses >= this.RequiredConsecutiveMisses;
        }

        /// <summary>
        /// Records a present poll: resets the counter and returns the count that was
        /// discarded, purely so callers can log how long the outage lasted.
        /// </summary>
        public int ReportPresent() {
            // The returned count is the run of misses just ended; it is 0 when the file was never
            // missed.
            int previous = this.CurrentMisses;
            this._currentMisses = 0;
            return previous;
        }
    }
}
