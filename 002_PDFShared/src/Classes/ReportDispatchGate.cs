using System;

namespace PDFShared.Classes
{
    /// <summary>
    /// Steuert den Mindestabstand zwischen SMTP-/Berichtswiederholungsversuchen
    /// nach einem Sendefehler. Erfolgreiche SMTP-Sendungen bleiben davon unberührt.
    /// </summary>
    public class ReportDispatchGate
    {
        public const int RetryMinutes = 15;

        /// <summary>
        /// DateTime.MinValue means no block is in place.
        /// </summary>
        private DateTime _blockedUntilUtc = DateTime.MinValue;

        public ReportDispatchGate() { }

        /// <summary>Darf ein Dispatchversuch jetzt stattfinden?</summary>
        public bool MayAttemptNow(DateTime utcNow)
        {
            // Liegt die Sperre mehr als RetryMinutes in der Zukunft, gilt der Wert als ungültig und blockiert nicht.
            if ((_blockedUntilUtc - utcNow).TotalMinutes > RetryMinutes)
                return true;
            // Otherwise attempts are allowed again from the block time onward. Example: blocked
            // until 10:15, an attempt at 10:15 passes.
            return utcNow >= _blockedUntilUtc;
        }

        /// <summary>Protokolliert das Ergebnis eines Versuchs. Erfolg setzt die Drosselung zurück.</summary>
        public bool RecordResult(bool succeeded, DateTime utcNow)
        {
            if (succeeded)
            {
                _blockedUntilUtc = DateTime.MinValue;
                return true;
            }
            // Each failure restarts the full wait, so a failure at 10:00 blocks until 10:15. The
            // return value repeats the success flag.
            _blockedUntilUtc = utcNow.AddMinutes(RetryMinutes);
            return false;
        }
    }
}
