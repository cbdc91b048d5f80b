/*
 * Sends a mail when processing stops making progress and another when it runs again. NotifyStall
 * and NotifyRecovery build a subject from SharedGlobalStrings.APPStatus plus a specific subject
 * and pass it with the message text to SendErrorMail. SendErrorMail reads
 * Options.Instance.Processing on every call, so changes to NotifyOnErrors or RecipientsOnErrors
 * apply to the next notice. The mail goes out on a background task, so callers never wait for it
 * and never see its exceptions.
 */
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    public static class MalfunctionNotifier
    {
        public static string BuildStallMessage(int minutesSinceProgress)
        {
            // string.Format places minutesSinceProgress into the placeholder of the format text,
            // so a caller passing 15 gets that number in the message.
            return string.Format(SharedGlobalStrings.StoerungVerarbeitungStehtMeldung, minutesSinceProgress);
        }

        public static string BuildRecoveryMessage()
        {
            return SharedGlobalStrings.StoerungVerarbeitungLaeuftWiederMeldung;
        }

        public static void NotifyStall(int minutesSinceProgress)
        {
            SendErrorMail(SharedGlobalStrings.APPStatus + ": " + SharedGlobalStrings.StoerungVerarbeitungStehtBetreff,
                          BuildStallMessage(minutesSinceProgress));
        }

        public static void NotifyRecovery()
        {
            SendErrorMail(SharedGlobalStrings.APPStatus + ": " + SharedGlobalStrings.StoerungVerarbeitungLaeuftWiederBetreff,
                          BuildRecoveryMessage());
        }

        private static void SendErrorMail(string subject, string message)
        {
            try
            {
                // Notices are dropped without a trace when error notification is switched off or
                // no recipient is set.
                if (Options.Instance.Processing.NotifyOnErrors == false)
                    return;

                var recipients = Options.Instance.Processing.RecipientsOnErrors;
                if (string.IsNullOrWhiteSpace(recipients))
                    return;

                // The task is not awaited and the out error value is discarded, so only exceptions
                // from SendNotificationMail reach the error log.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        Notification.SendNotificationMail(recipients, subject, message, out var error);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches failures that happen before the task starts, such as reading the
                // options.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
