using System;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Hält das Ergebnis der Lizenzprüfung für den Dauerbetrieb des Office-Processors in-memory vor.
    /// Bei gültiger Lizenz wird alle 24 Stunden, bei ungültiger Lizenz alle 5 Minuten erneut geprüft.
    /// </summary>
    public sealed class ProcessorLicenseGate
    {
        public static readonly TimeSpan ValidRecheckInterval = TimeSpan.FromHours(24);
        public static readonly TimeSpan InvalidRecheckInterval = TimeSpan.FromMinutes(5);
        
        private readonly Func<bool> _getIsValid;
        private readonly Func<DateTime> _utcNow;
        private readonly Action _onInvalid;
        private readonly Action _onValidAgain;

        private DateTime _lastCheckUtc;
        private bool _isBlocked; // true = Job wird wegen Lizenzproblem gestoppt

        public static ProcessorLicenseGate CreateForProcessor()
        {
            return new ProcessorLicenseGate(
                getIsValid: () =>
                {
                    PDFLManager p = new PDFLManager();
                    p.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
                    return p.GetIsValidOrInTrialPeriod();
                },
                utcNow: () => DateTime.UtcNow,
                onInvalid: () =>
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(SharedGlobalStrings.LizenzNichtMehrGueltig), string.Empty));
                    HealthLogger.Warn(Resources.Strings.Lizenz_nicht_mehr_gltig);
                },
                onValidAgain: () => { HealthLogger.Info(Resources.Strings.Lizenz_wieder_gltig); });
        }

        public ProcessorLicenseGate(Func<bool> getIsValid, Func<DateTime> utcNow, Action onInvalid, Action onValidAgain)
        {
            _getIsValid = getIsValid;
            _utcNow = utcNow;
            _onInvalid = onInvalid;
            _onValidAgain = onValidAgain;
            // The first real check happens one full valid interval after construction; until then
            // processing is allowed.
            _lastCheckUtc = utcNow();
        }

        /// <summary>
        /// Liefert, ob im aktuellen Verarbeitungszyklus verarbeitet werden darf. Führt bei fälligem Intervall
        /// erst eine neue Lizenzprüfung aus; wechselt das Ergebnis, wird der zugehörige Callback aufgerufen.
        /// </summary>
        public bool GetMayProcess()
        {
            DateTime jetzt = _utcNow();
            // While blocked the shorter interval applies, so recovery is noticed within about 5
            // minutes instead of a day.
            TimeSpan faellig = _isBlocked ? InvalidRecheckInterval : ValidRecheckInterval;
            // Also treats a clock that moved backwards (now earlier than the last check) as due,
            // so a clock correction cannot freeze the current state for up to 24 hours.
            if (jetzt >= _lastCheckUtc && jetzt - _lastCheckUtc < faellig)
                return !_isBlocked;

            // The check time is taken before the validity call, so a slow or throwing check still
            // counts as done for this interval.
            _lastCheckUtc = jetzt;
            bool gueltig = _getIsValid();
            // Callbacks fire only on a state change, so a persistent invalid license is reported
            // once, not on every recheck.
            if (!gueltig && !_isBlocked)
            {
                _isBlocked = true; // bleibt gesperrt bis zur nächsten gültigen Prüfung
                InvokeSafe(_onInvalid);
            }
            else if (gueltig && _isBlocked)
            {
                _isBlocked = false;
                InvokeSafe(_onValidAgain);
            }
            return !_isBlocked;
        }

        private static void InvokeSafe(Action callback)
        {
            try
            {
                // A null callback is tolerated; exceptions from it are swallowed so state changes
                // still take effect.
                callback?.Invoke();
            }
            catch { /* Callback (UI/Logging) darf den Runtime-Prüfer nicht brechen */ }
        }
    }
}
