using System.Collections.Generic;
using PDFShared.Classes._Retry;

namespace PDFShared.Classes
{
    /// <summary>
    /// The files queued for another try after an error: the retry info files of RetryManager.
    /// </summary>
    public static class _QueuedErrorDatabase
    {
        /// <summary>
        /// Removes the retries queued for the file, e.g. once it was deleted.
        /// </summary>
        public static void RemovePdfInfo(PDFInfo pdfInfo)
        {
            // Looking up the retries of one file needs no profiles.
            var retryManager = new RetryManager(new List<Profile>());
            foreach ((string retryInfoPath, RetryInfo _) in retryManager.GetRetryInfosForFile(pdfInfo.CurrentPath.GetFullPath()))
                FileHelper.TryDeleteFile(retryInfoPath);
        }
    }
}
