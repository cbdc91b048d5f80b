using PDFShared.Classes;
using PDFShared.Classes._ProcessingDetails;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Geregelte Start-Wartung des Office-Processors:
    /// <list type="number">
    ///   <item><description>nach dem Warten auf die Sperre ein neu geladener Stand der <see cref="FileHashes"/>,</description></item>
    ///   <item><description><see cref="FileHashes.PerformStartupCleanup"/>,</description></item>
    ///   <item><description><see cref="IndexedProfileFolders.PerformStartupMigration"/>,</description></item>
    ///   <item><description>Aufräumen veralteter Wiederholversuchsstände und temporärer Dateien,</description></item>
    ///   <item><description>zuletzt Absturzrettungslauf <see cref="CrashRecoveryManager.TryRecoverFromCrash"/>.</description></item>
    /// </list>
    /// </summary>
    public static class ProcessorStartupMaintenance
    {
        /// <summary>
        /// Führt die Start-Wartung durch und liefert zuletzt den <see cref="CrashRecoveryManager.TryRecoverFromCrash"/>-Wert.
        /// </summary>
        /// <param name="waitedForLock">true, wenn auf die Sperre gewartet wurde; dann wird der Stand der
        /// <see cref="FileHashes"/> zuerst neu von der Festplatte geladen.</param>
        public static bool Run(bool waitedForLock)
        {
            // After waiting for the lock, another process may have changed the hashes on disk, so
            // the in-memory state is reloaded before cleanup works on it.
            if (waitedForLock)
                ReloadFileHashes();

            FileHashes.PerformStartupCleanup();
            IndexedProfileFolders.PerformStartupMigration();
            // The numeric arguments are age limits passed through to each cleanup; their unit is
            // set by the called methods.
            ReprocessOnceManager.Instance.CleanupStale(7);
            TransientFailureTracker.Instance.CleanupStale(4.0);
            CrashRetryTracker.Instance.CleanupStale(1.0);
            TempOCRProvider.CleanupStaleTempFiles(6);
            DocumentSplitter.CleanupStaleTempFiles(6);
            EmailHelper.CleanupStaleTempFiles(6);
            PDFDataProvider.CleanupStaleLargeFileCopies(6);
            // Tasks still open from an earlier run are closed as aborted before crash recovery
            // runs.
            ProcessingFileInfos.Instance.CloseAllOpenTasks(SharedGlobalStrings.VerarbeitungAbgebrochen, true);
            new ProcessingLogWriter().CleanupOldFiles();
            // Crash recovery runs last, after stale state and temp files are removed, and its
            // result is the return value.
            return CrashRecoveryManager.TryRecoverFromCrash();
        }

        internal static void ReloadFileHashes() { FileHashes.Instance.ReloadFromDisk(); }
    }
}
