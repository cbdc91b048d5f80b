/*
 * Decides whether processing may run. Only the StartCheck and StartProcessor execution states are
 * gated, and for them the current time must lie in the configured processing window and automatic
 * processing must not be suppressed in admin mode. The same checks pick which profile ids
 * automatic processing considers, with all settings read from Options.Instance.
 */
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes._Service
{
    public class EnvironmentValidator
    {
        #region Member

        #endregion

        #region Constructor

        public EnvironmentValidator() { }

        public static bool GetCanRun()
        {
            // Any other state passes unconditionally. The overload below does the same for a state
            // passed in, instead of IPCData.ExecutionStatus.
            if (!CheckForExecutionStates(IPCData.ExecutionStatus))
            {
                return true;
            }

            return CheckForValidProcessingWindow() && !GetIsAutomaticProcessingSuppressed();
        }

        public static bool GetCanRun(IPCData.ExecutionStates executionState)
        {
            if (!CheckForExecutionStates(executionState))
            {
                return true;
            }

            return CheckForValidProcessingWindow() && !GetIsAutomaticProcessingSuppressed();
        }

        public static bool GetIsAutomaticProcessingSuppressed()
        {
            try
            {
                return Options.Instance.General.GetIsAutomaticProcessingSuppressedInAdminMode();
            }
            catch
            {
                // A failure reading the options counts as not suppressed, so it never blocks a run
                // by itself.
                return false;
            }
        }

        public static List<int> GetProfileIdsForAutomaticProcessing(Func<IEnumerable<Profile>> getProfiles, DateTime now)
        {
            if (GetIsAutomaticProcessingSuppressed())
            {
                return new List<int>();
            }

            // The three outcomes differ: an empty list when suppressed, null inside the window,
            // otherwise a list of ids.
            if (GetIsValidProcessingWindow(now))
            {
                return null;
            }

            var profiles = getProfiles?.Invoke() ?? Enumerable.Empty<Profile>();

            // Only active profiles that use their own processing schedule are kept. Null profiles
            // and null General sections are skipped.
            return profiles
                .Where(p =>
                    p?.General != null &&
                    p.General.Active &&
                    p.General.UseProfileProcessingSchedule)
                .Select(p => p.General.Id)
                .ToList();
        }

        #endregion

        #region Private

        private static bool CheckForExecutionStates(IPCData.ExecutionStates exucutionState)
        {
            return new IPCData.ExecutionStates[] { IPCData.ExecutionStates.StartCheck, IPCData.ExecutionStates.StartProcessor }.Contains(exucutionState);
        }

        private static bool CheckForValidProcessingWindow()
        {
            var now = DateTime.Now;

            return GetIsValidProcessingWindow(now);
        }

        public static bool GetIsValidProcessingWindow(DateTime now)
        {
            // Moves the time of day onto the fixed date cDateForLimitProcessingWindow and drops
            // milliseconds, so only clock time is compared. For example, 14:30:05 becomes that
            // date plus 14h 30m 5s, which is accepted when ProcessFrom ≤ it < ProcessTo.
            var cDateTimeNow = OptionsProcessing.cDateForLimitProcessingWindow.AddHours(now.Hour).AddMinutes(now.Minute).AddSeconds(now.Second);

            var options = Options.Instance.Processing;

            return
                !options.LimitProcessingWindow
                ||
                (
                    options.ProcessWeekdays.Contains(now.DayOfWeek)
                    &&
                    cDateTimeNow >= options.ProcessFrom
                    &&
                    cDateTimeNow < options.ProcessTo
                )
            ;
        }

        #endregion
    }
}
