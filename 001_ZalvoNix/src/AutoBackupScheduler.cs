/*
 * Runs application-data backups into a zip, either on a one-minute timer or when called directly,
 * and keeps two backups from running at once. Each timer tick records a heartbeat timestamp in
 * IPCData, then calls RunBackup only if the backup options allow it and the last backup is not
 * recent. RunBackup locks the backup directory, writes a file named from the current time through
 * CreateBackupCore, and then prunes old backups. CreateBackupCore holds the run flag under
 * syncRoot and, unless forced, stops processing and tries a write pause before writing the zip.
 * CreateStandaloneBackup writes a zip without any of these guards.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using PDFShared.Classes;
using PDFShared.Classes._Options;

public sealed partial class AutoBackupScheduler
{
    /// <summary>
    /// Shared instance, but the constructor is public, so every other instance has its own timer
    /// and run flag, and the run guard only stops callers that use the same instance.
    /// </summary>
    public static readonly AutoBackupScheduler Instance =
        new AutoBackupScheduler();

    /// <summary>
    /// Read and written only under syncRoot; set by TryAcquireRun and cleared by ReleaseRun, so
    /// only one CreateBackupCore call at a time gets past its run check.
    /// </summary>
    private bool runInProgress;
    private System.Timers.Timer checkTimer;
    /// <summary>
    /// Volatile because IsEnabled and the timer handler's finally block read it without taking
    /// syncRoot.
    /// </summary>
    private volatile bool enabled;
    private readonly object syncRoot = new object();

    public AutoBackupScheduler()
    {
        // 60 * 1000 ms gives one check per minute; the timer stays off until Start enables it.
        checkTimer = new System.Timers.Timer
        {
            Interval = 60 * 1000,
            Enabled = false
        };
        checkTimer.Elapsed += OnCheckTimerElapsed;
    }

    public bool IsRunning()
    {
        lock (syncRoot)
        {
            return runInProgress;
        }
    }

    public bool IsEnabled()
    {
        return enabled;
    }

    public void Start()
    {
        enabled = true;
        checkTimer.Enabled = true;
        PDFShared.Classes.IPCData.LastAutoBackupCheckByMainProgramUtc = DateTime.UtcNow;
    }

    public void Stop()
    {
        // enabled is cleared as well as the timer, so a tick already running leaves the timer off
        // when its finally block restores it.
        enabled = false;
        checkTimer.Enabled = false;
    }

    public bool TryAcquireRun()
    {
        lock (syncRoot)
        {
            if (runInProgress)
                return false;
            runInProgress = true;
            return true;
        }
    }

    public void ReleaseRun()
    {
        lock (syncRoot)
        {
            runInProgress = false;
        }
    }

    /// <summary>
    /// System.Timers.Timer raises this on a thread-pool thread. The heartbeat is written before the
    /// option checks, so it updates even when no backup is due.
    /// </summary>
    private void OnCheckTimerElapsed(object sender, ElapsedEventArgs e)
    {
        PDFShared.Classes.IPCData.LastAutoBackupCheckByMainProgramUtc = DateTime.UtcNow;

        if (!PDFShared.Classes._Options.Options.Instance.Backup.CreateBackups ||
            !PDFShared.Classes._Options.Options.Instance.Backup.BackupEveryXHours ||
            ProcessorAutomaticBackup.GetIsRecent(
                PDFShared.Classes.IPCData.LastAutoBackup,
                DateTime.UtcNow,
                PDFShared.Classes._Options.Options.Instance.Backup.HourlyInterval))
            return;

        // Turned off while the backup runs so that no further ticks start another attempt.
        checkTimer.Enabled = false;

        try
        {
            // LastAutoBackup moves forward only on success; a busy or failed run leaves it as it
            // was, so the next minute's tick tries again.
            if (RunBackup())
                PDFShared.Classes.IPCData.LastAutoBackup = DateTime.UtcNow;
        }
        finally
        {
            // Resumes only if Stop was not called during the run.
            checkTimer.Enabled = enabled;
        }
    }

    public bool RunBackup()
    {
        return RunBackup(out _);
    }

    /// <summary>
    /// isBusy is true when the directory lock is held or CreateBackupCore reports busy; a false
    /// return with isBusy false means the write failed.
    /// </summary>
    public bool RunBackup(out bool isBusy)
    {
        // An empty or blank directory option is replaced with the default and saved back into the
        // options.
        if (string.IsNullOrWhiteSpace(PDFShared.Classes._Options.Options.Instance.Backup.BackupDirectory))
        {
            PDFShared.Classes._Options.Options.Instance.Backup.BackupDirectory =
                PDFShared.Classes.BackupFiles.GetDefaultBackupDirectory();
        }

        var backupDirectory =
            PDFShared.Classes._Options.Options.Instance.Backup.BackupDirectory;

        // The lock covers both writing and pruning and is disposed by the using block on every
        // exit.
        if (!PDFShared.Classes.BackupFiles.TryLockBackupDirectory(
            backupDirectory, out System.IDisposable directoryLock))
        {
            isBusy = true;
            return false;
        }

        using (directoryLock)
        {
            var backupPath = Path.Combine(
                backupDirectory,
                BackupFiles.GetBackupFileName(DateTime.Now));

            if (!CreateBackupCore(
                    backupPath,
                    false,
                    out _,
                    out _,
                    out isBusy))
            {
                return false;
            }

            // Old backups are pruned only after the new file has been written.
            PDFShared.Classes.BackupFiles.RemoveOutdatedBackups(
                backupDirectory);
            return true;
        }
    }

    /// <summary>
    /// Runs the same busy checks and process shutdown as a scheduled run, but takes no directory
    /// lock and prunes nothing.
    /// </summary>
    public bool CreateBackupFile(
        string targetPath,
        out string errorMessage,
        out string warningMessage)
    {
        return CreateBackupCore(
            targetPath,
            false,
            out errorMessage,
            out warningMessage,
            out _);
    }

    /// <summary>
    /// Forced runs skip the active-operation check, the process shutdown and the write pause, but
    /// still need the run flag.
    /// </summary>
    public bool CreateForcedBackupFile(
        string targetPath,
        out string errorMessage)
    {
        return CreateBackupCore(
            targetPath,
            true,
            out errorMessage,
            out _,
            out _);
    }

    private bool CreateBackupCore(
        string targetPath,
        bool forced,
        out string errorMessage,
        out string warningMessage,
        out bool isBusy)
    {
        Exception deleteError = null;

        errorMessage = string.Empty;
        warningMessage = string.Empty;
        isBusy = false;

        // These two checks come before the try, so returning here never calls ReleaseRun on a run
        // this call did not acquire.
        if (!forced && ActiveOperationCounter.IsActive())
        {
            isBusy = true;
            errorMessage = LocalizedStrings.BackupBlockedByActiveOperation();
            return false;
        }

        if (!TryAcquireRun())
        {
            isBusy = true;
            errorMessage = LocalizedStrings.BackupAlreadyRunning();
            return false;
        }

        bool succeeded = false;
        // Saved so that the finally block resets IPCData.ShutDownProcesses to false only if it was
        // false at the start, leaving an earlier shutdown request in place.
        bool shutDownWasRequested =
            PDFShared.Classes.IPCData.ShutDownProcesses;
        string tempPath = null;
        PDFShared.ProcessorWritePause writePause =
            new PDFShared.ProcessorWritePause();

        try
        {
            if (!forced)
            {
                // Suppression is lifted in the finally block on every path, including the early
                // return below.
                ProcessingMonitor2.Instance
                    .SetSuppressed(true);

                if (!ProcessingMonitor2.Instance
                        .ShutDownProcesses(
                            false,
                            ProtectedStrings.Get(25304631)))
                {
                    isBusy = true;
                    errorMessage = LocalizedStrings.ProcessesCouldNotBeStopped();
                    return false;
                }

                // If processing is still detected elsewhere, a write pause is tried. If it cannot
                // be acquired, the warning names the blocking machine and is logged, but the
                // backup still goes ahead.
                if (IsProcessingElsewhere())
                {
                    if (writePause.TryAcquire(out string blockingMachine))
                    {
                        PDFShared.Classes.HealthLogger.Info(
                            ProtectedStrings.Get(
                                25304595));
                    }
                    else
                    {
                        warningMessage =
                            AppendServiceDisplayName(
                                LocalizedStrings.ProcessingRunningElsewhere()) +
                            Environment.NewLine +
                            Environment.NewLine +
                            blockingMachine;

                        PDFShared.ErrorLog.Instance.Add(
                            new PDFShared.Classes.ErrorLogItem(
                                new Exception(warningMessage),
                                string.Empty));
                    }
                }
            }

            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));

            // The zip is written to a temporary file beside the target and then moved, so the
            // target is only replaced by a finished archive.
            tempPath =
                PDFShared.Classes.FileHelper.GetTempPathBesideTarget(
                    targetPath);

            var warnings = new System.Collections.Generic.List<string>();

            // writePause.RenewIfDue is passed as a delegate, so the builder can call it while
            // writing.
            PDFShared.Classes.BackupZipBuilder.CreateBackupZip(
                PDFShared.Classes.AppData.GetAppDataDirectory(),
                tempPath,
                forced,
                warnings,
                false,
                writePause.RenewIfDue,
                PDFShared.Classes._Options.Options.Instance.General.CentrallyManagedProfileFile);

            // When GetContainsCoreFile reports true, the backup fails and the finally block
            // deletes the temporary file. Any other warnings are only logged, and the backup still
            // succeeds.
            if (PDFShared.Classes.BackupZipBuilder.GetContainsCoreFile(warnings))
            {
                errorMessage =
                    string.Format(
                        LocalizedStrings.BackupMissingCoreFiles(),
                        string.Join(
                            ProtectedStrings.Get(
                                25305044),
                            warnings));

                PDFShared.ErrorLog.Instance.Add(
                    new PDFShared.Classes.ErrorLogItem(
                        new Exception(errorMessage),
                        string.Empty));

                return false;
            }

            if (warnings.Any())
            {
                PDFShared.ErrorLog.Instance.Add(
                    new PDFShared.Classes.ErrorLogItem(
                        new Exception(
                            string.Format(
                                LocalizedStrings.BackupCompletedWithWarnings(),
                                string.Join(
                                    ProtectedStrings.Get(
                                        25305044),
                                    warnings))),
                        string.Empty));
            }

            // Overwrites any existing target. tempPath is cleared so the finally block does not
            // delete the file that was just moved.
            File.Move(tempPath, targetPath, true);
            tempPath = null;
            succeeded = true;
        }
        catch (Exception ex)
        {
            // Unwraps only one level of InnerException for both the log entry and the message.
            var error = ex.InnerException ?? ex;

            PDFShared.ErrorLog.Instance.Add(
                new PDFShared.Classes.ErrorLogItem(error, string.Empty));

            errorMessage =
                LocalizedStrings.LocalizedText172() +
                ProtectedStrings.Get(25305035) +
                error.Message;
        }
        finally
        {
            // Runs on every exit from the try: the write pause is released, the leftover temp file
            // is deleted, the shutdown flag and suppression are restored, and the run flag is
            // freed last.
            writePause.Release();

            if (tempPath != null)
            {
                PDFShared.Classes.FileHelper.TryDeleteFile(
                    tempPath,
                    out deleteError);
            }

            if (!shutDownWasRequested)
            {
                PDFShared.Classes.IPCData.ShutDownProcesses = false;
            }

            ProcessingMonitor2.Instance
                .SetSuppressed(false);
            ReleaseRun();
        }

        return succeeded;
    }

    /// <summary>
    /// Adds the service-name hint only when a service display name can be found; otherwise the
    /// message is returned unchanged.
    /// </summary>
    public static string AppendServiceDisplayName(
        string message)
    {
        var serviceName = GetServiceDisplayName();

        if (!string.IsNullOrEmpty(serviceName))
        {
            return message + Environment.NewLine + Environment.NewLine +
                   string.Format(
                       LocalizedStrings.ServiceNameHint(),
                       serviceName);
        }

        return message;
    }

    /// <summary>
    /// A negative first check returns false at once. Otherwise it checks again after 500 ms and
    /// returns true only if both checks report processing, so a brief positive is ignored.
    /// </summary>
    public static bool IsProcessingElsewhere()
    {
        if (!PDFShared.ProcessingSingleInstanceLock
                .GetIsProcessingElsewhere(out bool _, null))
        {
            return false;
        }

        System.Threading.Thread.Sleep(500);

        return PDFShared.ProcessingSingleInstanceLock
            .GetIsProcessingElsewhere(out _, null);
    }

    /// <summary>
    /// Returns null if locating the service throws or if no service is found.
    /// </summary>
    public static string GetServiceDisplayName()
    {
        try
        {
            return PDFShared.ProcessorServiceLocator
                .Find(ExternalProcessorGuard.GetProcessorPath())?
                .ServiceName;
        }
        catch
        {
            return null;
        }
    }

    public static string GetBackupTargetPath()
    {
        return Path.Combine(
            PDFShared.Classes.BackupFiles.GetBackupDirectory(),
            PDFShared.Classes.AppData.AppNamePlusVersion + ProtectedStrings.Get(25305026));
    }

    /// <summary>
    /// Takes no run flag and does no active-operation check, process shutdown or write pause. It
    /// passes true as the builder's fifth argument and no renew delegate, and returns the bare
    /// exception message with no localized prefix.
    /// </summary>
    public bool CreateStandaloneBackup(out string errorMessage)
    {
        errorMessage = string.Empty;
        var targetPath = GetBackupTargetPath();
        string tempPath = null;
        Exception deleteError = null;

        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            tempPath = PDFShared.Classes.FileHelper.GetTempPathBesideTarget(targetPath);
            var warnings = new System.Collections.Generic.List<string>();

            PDFShared.Classes.BackupZipBuilder.CreateBackupZip(
                PDFShared.Classes.AppData.GetAppDataDirectory(),
                tempPath,
                false,
                warnings,
                true,
                null,
                PDFShared.Classes._Options.Options.Instance.General.CentrallyManagedProfileFile);

            if (PDFShared.Classes.BackupZipBuilder.GetContainsCoreFile(warnings))
            {
                errorMessage =
                    string.Format(
                        LocalizedStrings.BackupMissingCoreFiles(),
                        string.Join(
                            ProtectedStrings.Get(
                                25305044),
                            warnings));

                PDFShared.ErrorLog.Instance.Add(
                    new PDFShared.Classes.ErrorLogItem(
                        new Exception(errorMessage),
                        string.Empty));

                return false;
            }

            File.Move(tempPath, targetPath, true);
            tempPath = null;
            return true;
        }
        catch (Exception ex)
        {
            var error = ex.InnerException ?? ex;
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(error, string.Empty));
            errorMessage = error.Message;
            return false;
        }
        finally
        {
            if (tempPath != null)
            {
                PDFShared.Classes.FileHelper.TryDeleteFile(tempPath, out deleteError);
            }
        }
    }
}
