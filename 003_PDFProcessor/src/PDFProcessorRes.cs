// Holders of readable string names that the code reads and no file declares. Each value is the member's
// own name.

namespace PDFProcessor
{
    internal static class PDFProcessorRes
    {
        internal const string ExceptionEmailToSupportDialogMissingProcessRetry = "ExceptionEmailToSupportDialogMissingProcessRetry";
        internal const string ExceptionEmailToSupportPleaseReport = "ExceptionEmailToSupportPleaseReport";
        internal const string LastRetryCheckFileTimeoutFileExisting = "LastRetryCheckFileTimeoutFileExisting";
        internal const string LastRetryCheckFileTimeoutFilePath = "LastRetryCheckFileTimeoutFilePath";
        internal const string LastRetryCheckFileTimeoutRetryStep = "LastRetryCheckFileTimeoutRetryStep";
        internal const string ProcessingMasterSuppressedEnd = "ProcessingMasterSuppressedEnd";
        internal const string ProcessingMasterSuppressedStart = "ProcessingMasterSuppressedStart";
        internal const string ProcessingPausedChangePause = "ProcessingPausedChangePause";
        internal const string RetryCheckFileMissingProcessRetrySuffix = "RetryCheckFileMissingProcessRetrySuffix";
        internal const string ServiceWorkerBatchTimeoutPrefix = "ServiceWorkerBatchTimeoutPrefix";
        internal const string StartCheckingProfilesWithOwnSchedule = "StartCheckingProfilesWithOwnSchedule";
    }
}
