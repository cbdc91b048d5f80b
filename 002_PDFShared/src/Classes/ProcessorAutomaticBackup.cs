using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    /// <summary>
    /// Creates due automatic backups from the Processor itself when the main program is not actively in use.
    /// The main program has priority: automatic backups are only created when <see cref="IPCData.LastAutoBackupCheckByMainProgramUtc"/>
    /// shows that the main program has not checked for a due backup within the last <see cref="cMainProgramActiveMinutes"/> minutes.
    /// </summary>
    public sealed class ProcessorAutomaticBackup
    {
        /// <summary>
        /// Minutes after the main program's last backup check during which the main program counts as active.
        /// </summary>
        public const int cMainProgramActiveMinutes = 3;

        /// <summary>
        /// Limits GetIsDue, which reads the options and IPCData, to at most once per minute.
        /// </summary>
        private static readonly TimeSpan cCacheInterval = TimeSpan.FromMinutes(1);
        /// <summary>
        /// This delay applies only after a Failed result. A locked directory falls back to the
        /// one-minute interval.
        /// </summary>
        private static readonly TimeSpan cUnavailableCooldown = TimeSpan.FromMinutes(15);

        private bool mUnavailableNotificationSent = false;
        /// <summary>
        /// Both delegates are replaceable so the clock and the notification can be substituted.
        /// </summary>
        internal Func<DateTime> mUtcNowProvider = () => DateTime.UtcNow;
        internal Action<string> mUnavailableNotification = message => HealthLogger.Warn(message);
        private DateTime mNextAttemptUtc = DateTime.MinValue;
        private DateTime mLastHeartbeatUtc = DateTime.MinValue;

        private enum BackupAttemptResult
        {
            Success = 0,
            DirectoryLocked = 1,
            Failed = 2
        }

        public bool RunIfDue()
        {
            DateTime now = mUtcNowProvider();

            // The clock moved backwards: do not wait for an attempt time that was computed on the old time base.
            if (now < mLastHeartbeatUtc)
                mNextAttemptUtc = DateTime.MinValue;
            // Recording the time on every call lets the next call notice a backward clock jump.
            mLastHeartbeatUtc = now;

            if (now < mNextAttemptUtc)
                return false;

            // The next attempt is set before the due check, so a check that finds nothing due also
            // waits a minute.
            mNextAttemptUtc = now + cCacheInterval;
            if (!GetIsDue(now))
                return false;

            BackupAttemptResult result = TryCreate(now, out string message);

            if (result == BackupAttemptResult.Failed)
            {
                // Backup directory unavailable or backup failed: do not retry every minute, try again after the cooldown
                mNextAttemptUtc = now + cUnavailableCooldown;

                // Warns only once per outage. The flag is cleared again only by a successful
                // backup.
                if (!mUnavailableNotificationSent)
                {
                    mUnavailableNotificationSent = true;
                    try
                    {
                        mUnavailableNotification?.Invoke(message);
                    }
                    catch
                    {
                        // Notification must never stop the Processor or the backup retry
                    }
                }
            }
            else if (result == BackupAttemptResult.Success)
            {
                mUnavailableNotificationSent = false; // Recovered - a future outage may notify again
            }

            return result == BackupAttemptResult.Success;
        }

        /// <summary>
        /// Due-check without drive access: automatic hourly backups are enabled, no recent backup exists in
        /// <see cref="IPCData.LastAutoBackup"/> and the main program has not checked for a due backup recently.
        /// </summary>
        public static bool GetIsDue(DateTime utcNow)
        {
            OptionsBackup backup = Options.Instance.Backup;
            if (!backup.CreateBackups || !backup.BackupEveryXHours)
                return false;

            if (GetIsRecent(IPCData.LastAutoBackup, utcNow, backup.HourlyInterval))
                return false;

            // If the main program checked within the last 3 minutes, it counts as active and
            // creates the backup itself.
            return utcNow - IPCData.LastAutoBackupCheckByMainProgramUtc >= TimeSpan.FromMinutes(cMainProgramActiveMinutes);
        }

        public static bool GetIsRecent(DateTime lastBackupUtc, DateTime utcNow, int hourlyInterval)
        {
            TimeSpan difference = utcNow - lastBackupUtc;
            // A backup time in the future gives a negative difference, which counts as not recent.
            // A wrong or moved-back timestamp therefore makes the backup due instead of blocking
            // it. Example: interval 4 and last backup 3.5 hours ago means not due.
            return difference >= TimeSpan.Zero && difference.TotalHours < hourlyInterval;
        }

        private static BackupAttemptResult TryCreate(DateTime now, out string message)
        {
            message = string.Empty;
            string backupDirectory = DriveMappingResolver.Instance.Resolve(BackupFiles.GetBackupDirectory());
            // The lock stops two processes from writing a backup into the same directory at the
            // same time.
            if (!BackupFiles.TryLockBackupDirectory(backupDirectory, out IDisposable directoryLock))
                return BackupAttemptResult.DirectoryLocked; // Already being created by another process

            string? tempFile = null;
            try
            {
                // The file name uses local time, while LastAutoBackup stores the UTC time passed
                // in.
                string targetFile = Path.Combine(backupDirectory, BackupFiles.GetBackupFileName(DateTime.Now));
                tempFile = FileHelper.GetTempPathBesideTarget(targetFile);
                List<string> skippedFiles = new List<string>();
                // The zip is written to a temporary file beside the target and then moved into
                // place, so a backup that fails partway never appears under the backup name.
                BackupZipBuilder.CreateBackupZip(AppData.GetAppDataDirectory(), tempFile, false, skippedFiles, false, null, Options.Instance.General.CentrallyManagedProfileFile);

                // If a core file was skipped, the whole backup counts as failed and the temporary
                // file is deleted in finally.
                if (BackupZipBuilder.GetContainsCoreFile(skippedFiles))
                {
                    string incompleteMessage = string.Format(SharedGlobalStrings.SicherungUnvollständig, string.Join(", ", skippedFiles));
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(incompleteMessage), string.Empty));
                    message = "Automatische Sicherung nach " + backupDirectory + " fehlgeschlagen: " + incompleteMessage;
                    return BackupAttemptResult.Failed;
                }

                if (skippedFiles.Any())
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(string.Format(SharedGlobalStrings.SicherungMitÜbersprungenenDateien, string.Join(", ", skippedFiles))), string.Empty));

                File.Move(tempFile, targetFile, true);
                // Clearing tempFile after the move keeps finally from deleting the file, which is
                // now the finished backup.
                tempFile = null;
                // LastAutoBackup is set only after the move succeeds, so a failed attempt stays
                // due.
                IPCData.LastAutoBackup = now;
                BackupFiles.RemoveOutdatedBackups(backupDirectory);
                HealthLogger.Info("Automatische Sicherung erstellt: " + Path.GetFileName(targetFile));
                return BackupAttemptResult.Success;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "Automatische Sicherung"));
                // The inner exception's message is preferred because it usually names the concrete
                // cause.
                message = "Automatische Sicherung nach " + backupDirectory + " fehlgeschlagen: " + (ex.InnerException ?? ex).Message;
                string serviceDriveHint = ExceptionMessageHelper.GetServiceDriveHintForPath(backupDirectory);
                if (!string.IsNullOrEmpty(serviceDriveHint))
                    message = message + " " + serviceDriveHint;
                return BackupAttemptResult.Failed;
            }
            finally
            {
                if (tempFile != null)
                    FileHelper.TryDeleteFile(tempFile, out Exception _);
                directoryLock?.Dispose();
            }
        }
    }
}
