using System;

namespace PDFShared
{
    /// <summary>
    /// Handshake with the processor before writing to the database: heartbeat and DB search happen
    /// concurrently -> lost updates. Asks the processor to suspend the writing workflow.
    /// </summary>
    public class ProcessorWritePause
    {
        private bool _isAcquired;
        private System.DateTime _lastRenewUtc = System.DateTime.MinValue;

        //length of the pause window requested from the processor
        public const int cPauseWindowMinutes = 5;

        /// <summary>
        /// Max wait for the ack when the processor reports being idle.
        /// </summary>
        public const int cAckWaitSecondsIdle = 15;

        /// <summary>
        /// Max wait for the ack while the processor is working.
        /// </summary>
        public const int cAckWaitSecondsWhileProcessing = 120;

        /// <summary>Testing override for the ack timeouts: <c>0</c> uses the constants (default).</summary>
        public static int AckWaitSecondsForTests = 0;

        /// <summary>Testing override for the renew interval of <see cref="RenewIfDue"/>: <c>0</c> uses 60 seconds (default).</summary>
        public static int RenewAfterSecondsForTests = 0;

        public ProcessorWritePause()
        {
        }

        /// <summary>
        /// Requests the pause and waits until the processor acknowledges it and reports being idle.
        /// Returns false with a note if the request fails or no ack arrives in time.
        /// </summary>
        public bool TryAcquire(out string note)
        {
            note = null;

            try
            {
                DateTime requestedUtc = DateTime.UtcNow;
                // The pause window is written before any wait. If the UI dies without calling
                // Release, the processor's pause still expires after cPauseWindowMinutes.
                PDFShared.Classes.IPCData.ProcessingPausedUntilUtc = requestedUtc.AddMinutes(cPauseWindowMinutes);
                _isAcquired = true;
                // The request time becomes the baseline for the acknowledgement. Only an ack
                // stamped at or after this request counts, so an ack left over from an earlier
                // pause is ignored.
                _lastRenewUtc = requestedUtc;
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new Classes.ErrorLogItem(ex, "ProcessorWritePause.TryAcquire1"));
                note = SharedGlobalStrings.SchreibpauseNichtBestaetigt;
                return false;
            }

            //choose the ack timeout by whether the processor is currently working
            bool processorIsProcessing = true;
            try { processorIsProcessing = !PDFShared.Classes.IPCData.GetIsExecutionIdle(); }
            catch { } //undetermined => step cautiously

            int waitSeconds = AckWaitSecondsForTests > 0 ? AckWaitSecondsForTests : (processorIsProcessing ? cAckWaitSecondsWhileProcessing : cAckWaitSecondsIdle);

            DateTime waitStart = DateTime.UtcNow;
            bool ackIsReceived = false;

            while ((DateTime.UtcNow - waitStart).TotalSeconds < waitSeconds)
            {
                try
                {
                    // Success needs both a fresh ack and an idle processor. An ack arriving while
                    // a job is still writing keeps the wait going until timeout.
                    bool ack = PDFShared.Classes.IPCData.ProcessingPauseAcknowledgedUtc >= _lastRenewUtc;
                    bool idle = ack && PDFShared.Classes.IPCData.GetIsExecutionIdle();

                    if (idle)
                    {
                        ackIsReceived = true;
                        break;
                    }
                }
                catch
                {
                    // An IPC read error ends the wait at once and reports failure, rather than
                    // retrying until the timeout.
                    break;
                }

                // Polling every 250 ms gives about 60 checks for the 15 second timeout and about
                // 480 for the 120 second one.
                System.Threading.Thread.Sleep(250);
            }

            // On failure the pause stays requested and _isAcquired stays true, so the caller is
            // still expected to call Release.
            if (ackIsReceived) return true;

            note = SharedGlobalStrings.SchreibpauseNichtBestaetigt;

            return false;
        }

        /// <summary>
        /// To be called regularly during long-running write operations; extends the pause window
        /// before it expires.
        /// </summary>
        public void RenewIfDue()
        {
            if (!_isAcquired) return;

            int interval = RenewAfterSecondsForTests > 0 ? RenewAfterSecondsForTests : 60;
            // Renewing every 60 seconds against a 5 minute window leaves about 4 minutes of margin
            // if a renewal is late or fails.
            if ((DateTime.UtcNow - _lastRenewUtc).TotalSeconds < interval) return;

            try
            {
                PDFShared.Classes.IPCData.ProcessingPausedUntilUtc = DateTime.UtcNow.AddMinutes(cPauseWindowMinutes);
                // The ack baseline moves forward with each renewal, even though the ack is only
                // checked during TryAcquire.
                _lastRenewUtc = DateTime.UtcNow;
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new Classes.ErrorLogItem(ex, "ProcessorWritePause.RenewIfDue"));
            }
        }

        /// <summary>
        /// Lift the pause at once and clear the handshake fields. Idempotent.
        /// </summary>
        public void Release()
        {
            if (!_isAcquired) return;

            try
            {
                PDFShared.Classes.IPCData.ClearProcessingPause();
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new Classes.ErrorLogItem(ex, "ProcessorWritePause.Release"));
            }
            finally
            {
                // The flag is reset even if clearing fails, so repeated calls never retry clearing
                // the pause. The processor's pause then ends only when the window expires.
                _isAcquired = false;
            }
        }
    }
}
