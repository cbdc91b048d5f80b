/*
 * Runs the processing service's polling loop. Each pass refreshes liveness, checks the licence,
 * pause and environment gates, and handles one pending user request. It then lets the Watcher find
 * new files and passes them, together with time-window releases and retry entries, to
 * WorkerProcessor. State shared with other processes goes through the statically imported IPCData
 * members such as ExecutionStatus, PendingUserAction and LastNewFilesFound, and each step
 * publishes its start and finish phase there. CanStart takes a static single-instance lock that
 * Run releases when the loop ends, and during each worker batch a background thread stamps
 * IPCData.LastHeartbeat every five seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Decryption;
using Decryption.Version4;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Retry;
using PDFShared.Classes._Service;
using static PDFShared.Classes.IPCData;

namespace PDFProcessor.Service
{
    /// <summary>
    /// One instance is created per Run call. Its fields carry loop state from one pass to the next,
    /// while the static fields and the IPCData members are shared by all instances.
    /// </summary>
    public sealed class Processor
    {
        private Watcher Watcher = new();
        /// <summary>
        /// Files returned by the last check, plus released time-window waits. These are the input
        /// for both the regular batch and the retry batch.
        /// </summary>
        private List<SimpleFileInfo> LastFiles = [];
        private DateTime LastSendReportCheckUtc = DateTime.MinValue;
        private readonly ReportDispatchGate LastSendReportGate = new();
        /// <summary>
        /// Set once the pause message has been logged and cleared when a pass runs unpaused, so the
        /// message appears once per pause.
        /// </summary>
        private bool MissingLicenseLogged;
        /// <summary>
        /// Last suppression state seen, so the change is logged only on a transition.
        /// </summary>
        private bool AutomaticProcessingSuppressed;
        private ScheduleRunContext CurrentScheduleRun;
        /// <summary>
        /// Volatile because the heartbeat thread reads it. The heartbeat loop runs while it is
        /// false, and StopHangDetection sets it to true to end that loop.
        /// </summary>
        private volatile bool HangDetectionEnabled;
        private Thread HangDetectorThread;
        /// <summary>
        /// Profile ids chosen by the last check. Null means the check was not restricted to
        /// particular profiles, and the last value is kept until the next check.
        /// </summary>
        private List<int> CurrentProcessingProfileIds;
        private readonly RetentionMaintenance ProcessorHousekeeping = RetentionMaintenance.CreateForProcessor();
        private readonly ProcessorAutomaticBackup ProcessorBackup = new();
        /// <summary>
        /// Used as a threshold, not as a sleep: only passes shorter than this are reported to
        /// ScheduleRuns as idle.
        /// </summary>
        private static readonly TimeSpan MaximumSleepPerLoopIteration = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan DriveMappingRefreshInterval = TimeSpan.FromSeconds(30);
        private readonly ScheduleRunTracker ScheduleRuns = new();
        /// <summary>
        /// Time the last check finished; the next check waits for CheckInterval from here. MinValue
        /// forces an immediate check.
        /// </summary>
        private DateTime CheckingSinceUtc = DateTime.MinValue;
        /// <summary>
        /// LastNewFilesFound value at the last processing run. While the two are equal, the same
        /// batch is not processed again.
        /// </summary>
        private DateTime LastAnyProcessingRunUtc = DateTime.MinValue;
        private DateTime LastProcessingSkippedPauseLogFileUtc = DateTime.MinValue;
        private DateTime LastActiveProfilesSweepUtc = DateTime.MinValue;
        /// <summary>
        /// Null until first set, so the first call of UpdateCheckingProfilesWithOwnScheduleFlag
        /// always publishes its value.
        /// </summary>
        private bool? CheckingOnlyOwnScheduleProfiles;
        /// <summary>
        /// Static, so retry information read from disk is shared by every RetryManager that is
        /// built.
        /// </summary>
        private static readonly RetryInfoFileCache RetryInfoCache = new();
        private readonly ProcessorLicenseGate LicenseGate = ProcessorLicenseGate.CreateForProcessor();
        private static readonly TimeSpan HeartbeatPollInterval = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Static and volatile because the host's cancellation callback sets it from another
        /// thread.
        /// </summary>
        private static volatile bool StopRequested;
        private static ProcessingSingleInstanceLock ProcessingLock;

        /// <summary>
        /// One processor a data folder: the start is refused while another process holds the
        /// processing role. The role is held until Run ends.
        /// </summary>
        public static bool CanStart()
        {
            // TryAcquire can return an object even when the role was not obtained, so that object
            // is disposed rather than kept.
            ProcessingLock = ProcessingSingleInstanceLock.TryAcquire(out bool acquired, out bool _);
            if (!acquired)
            {
                ProcessingLock?.Dispose();
                ProcessingLock = null;
            }
            return acquired;
        }

        public static void Log(string message)
        {
            HealthLogger.Info(message);
        }

        /// <summary>
        /// Clears a shutdown signal left by a crashed run and runs the start maintenance, as the
        /// built start does before its first check.
        /// </summary>
        public static void Initialize()
        {
            ShutdownWatcher.RemoveShutDownSignal();
            ProcessorStartupMaintenance.Run(false);
        }

        /// <summary>
        /// A valid licence or a running trial.
        /// </summary>
        public static bool CheckPrerequisites()
        {
            PDFLManager licenseData = new PDFLManager();
            licenseData.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
            return licenseData.GetIsValidOrInTrialPeriod();
        }

        public static void SetReady(bool ready)
        {
            // Any value other than true is published as ExecutionError, not as Idle.
            ExecutionStatus = ready ? ExecutionStates.Ready : ExecutionStates.ExecutionError;
        }

        /// <summary>
        /// Runs the service loop until the shutdown signal, or, run as a service, until the host
        /// stops; then gives up the processing role.
        /// </summary>
        public static void Run(CancellationToken stoppingToken, bool asService)
        {
            StopRequested = false;
            try
            {
                // As a service, cancellation of the host token sets StopRequested. Otherwise the
                // default registration disposes as a no-op, and only the shutdown signal ends the
                // loop.
                using (asService ? stoppingToken.Register(() => StopRequested = true) : default(CancellationTokenRegistration))
                    new Processor().OnStart();
            }
            finally
            {
                // Released even when OnStart throws, so another process can take the processing
                // role.
                ProcessingLock?.Dispose();
                ProcessingLock = null;
            }
        }
        /// <summary>
        /// Records the application start and sweeps orphaned Outlook anchors once, then loops until
        /// ShutDownProcesses or StopRequested is set. Every gate that fails sleeps and continues,
        /// so later steps run only when all earlier gates pass.
        /// </summary>
        public void OnStart()
        {
            ActivityTracker.OnApplicationStart();
            OutlookAnchor.Instance.SweepOrphans();
            while (!ShutDownProcesses && !StopRequested)
            {
                Stopwatch loopStopwatch = Stopwatch.StartNew();

                try
                {
                    // Liveness is refreshed first, so idle, paused and gated passes still report
                    // the service as alive.
                    ResetLastAlive();
                    UpdateHeartbeatIfNeeded();

                    // Without licence permission, the loop shows Idle and polls once a second.
                    if (!LicenseGate.GetMayProcess())
                    {
                        ExecutionStatus = ExecutionStates.Idle;
                        Thread.Sleep(1000);
                        ScheduleRuns.NoteIdle(DateTime.Now);
                        continue;
                    }

                    if (GetIsProcessingPaused())
                    {

                        // The pause is acknowledged to other processes at most every 2000 ms. For
                        // example, a pause seen at 0 ms and 1500 ms is stamped once, and again at
                        // 2000 ms.
                        if ((DateTime.UtcNow - LastProcessingSkippedPauseLogFileUtc).TotalMilliseconds >= 2000)
                        {
                            ProcessingPauseAcknowledgedUtc = DateTime.UtcNow;
                            LastProcessingSkippedPauseLogFileUtc = DateTime.UtcNow;
                            if (!MissingLicenseLogged)
                            {
                                HealthLogger.Info(PDFProcessorRes.ProcessingPausedChangePause);
                                MissingLicenseLogged = true;
                            }
                        }

                        // The shorter 250 ms sleep lets a resume be noticed sooner than the
                        // one-second sleep of the other gates.
                        Thread.Sleep(250);
                        ScheduleRuns.NoteIdle(DateTime.Now);
                        continue;
                    }

                    MissingLicenseLogged = false;

                    // A handled request skips the rest of the pass, including the 100 ms sleep,
                    // and the loop starts again at once.
                    if (TryHandleManualUserAction())
                        continue;

                    RefreshProcessingMasterSuppressionLog();

                    if (!EnvironmentValidator.GetCanRun())
                    {
                        ExecutionStatus = ExecutionStates.Idle;
                        Thread.Sleep(1000);
                        ScheduleRuns.NoteIdle(DateTime.Now);
                        continue;
                    }


                    if (AllowCheckForFiles(out List<int> profileIds))
                    {
                        // The phase is published as StartCheck before the Watcher runs. FindFiles
                        // sets it to CheckFinished afterwards.
                        WatcherCurrentCount = 0;
                        ExecutionStatus = ExecutionStates.StartCheck;
                        LogProcessingTargetsCurrency();
                        CurrentProcessingProfileIds = profileIds;
                        FindFiles(null, profileIds);

                        // Retries run only after an unrestricted check. A check limited to
                        // own-schedule profiles leaves the retry queue alone.
                        if (profileIds == null)
                            CheckRetryQueue();

                        // Stamped after the check completes, so the interval counts from its end.
                        // A check taking 20 s with a 60 s interval starts the next one 80 s after
                        // this one began.
                        CheckingSinceUtc = DateTime.UtcNow;
                    }

                    if (AllowProcessing())
                    {
                        ProcessorCurrentCount = 0;
                        ProcessorTotalCount = 0;
                        ResetCurrentProcessingFile();
                        // Stamped before processing, so AllowProcessing refuses the same batch
                        // until LastNewFilesFound changes.
                        LastAnyProcessingRunUtc = LastNewFilesFound;
                        ExecutionStatus = ExecutionStates.StartProcessor;
                        LogProcessingTargetsCurrency();
                        // Uses the profile ids of the last check, which may come from an earlier
                        // pass than this one.
                        ProcessFiles(null, CurrentProcessingProfileIds);
                    }

                    SendAutoReportsIfNeeded();

                    // Throttled save of file hashes. The unthrottled save runs after the loop, at
                    // shutdown.
                    FileHashes.SaveAllIfDirtyThrottled(60);

                    ProcessorHousekeeping.RunIfDue();

                    ProcessorBackup.RunIfDue();

                    OutlookKeepAlive.Instance.ReleaseIfIdle();

                    // Measured before the sleep. A pass of 300 ms counts as idle, while a pass
                    // that ran a five-second batch does not.
                    bool ran = loopStopwatch.Elapsed < MaximumSleepPerLoopIteration;

                    Thread.Sleep(100);

                    if (ran)
                        ScheduleRuns.NoteIdle(DateTime.Now);
                }
                catch (Exception ex)
                {
                    // Any exception in a pass is logged and followed by a one-second pause, and
                    // the loop keeps running.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    Thread.Sleep(1000);
                }
            }

            // Force-save regardless of the poll throttle before shutting down.
            FileHashes.SaveAllIfDirty();

            // Idle is published only after the final hash save.
            ExecutionStatus = ExecutionStates.Idle;
        }
        private void RefreshProcessingMasterSuppressionLog()
        {
            // Logs the start or end of suppression only when the state differs from the last one
            // seen.
            bool suppressed = EnvironmentValidator.GetIsAutomaticProcessingSuppressed();
            if (suppressed == AutomaticProcessingSuppressed)
                return;

            AutomaticProcessingSuppressed = suppressed;
            HealthLogger.Info(suppressed ? PDFProcessorRes.ProcessingMasterSuppressedStart : PDFProcessorRes.ProcessingMasterSuppressedEnd);
        }
        /// <summary>
        /// Decides whether to check and for which profiles. Null profile ids mean all profiles, an
        /// empty list means no check, and a list limits the check. When the environment allows a
        /// full check, one runs; otherwise an own-schedule sweep runs at most once per
        /// CheckInterval.
        /// </summary>
        private bool AllowCheckForFiles(out List<int> profileIds)
        {
            profileIds = null;
            TimeSpan checkInterval = TimeSpan.FromSeconds(Options.Instance.Processing.CheckInterval);

            // For example, with a CheckInterval of 60 and a last check at 10:00:00, nothing
            // happens before 10:01:00.
            if (DateTime.UtcNow < CheckingSinceUtc.Add(checkInterval))
                return false;

            if (EnvironmentValidator.GetCanRun(ExecutionStates.StartCheck))
            {
                UpdateCheckingProfilesWithOwnScheduleFlag(false);
                return true;
            }

            // The sweep has its own timestamp, so a refused full check does not query profile
            // schedules on every pass.
            if (DateTime.UtcNow < LastActiveProfilesSweepUtc.Add(checkInterval))
                return false;
            LastActiveProfilesSweepUtc = DateTime.UtcNow;

            profileIds = EnvironmentValidator.GetProfileIdsForAutomaticProcessing(
                       () => Profiles.Load().List, DateTime.Now);
            // A null result from the validator is treated like a full check.
            if (profileIds == null)
            {
                UpdateCheckingProfilesWithOwnScheduleFlag(false);
                return true;
            }

            UpdateCheckingProfilesWithOwnScheduleFlag(profileIds.Count > 0);
            return profileIds.Count > 0;
        }
        private void UpdateCheckingProfilesWithOwnScheduleFlag(bool value)
        {
            if (CheckingOnlyOwnScheduleProfiles == value)
                return;
            // Published to IPCData only on change. Only the switch to true is logged.
            IPCData.CheckingProfilesWithOwnScheduleOnly = value;
            CheckingOnlyOwnScheduleProfiles = value;
            if (value)
                HealthLogger.Info(PDFProcessorRes.StartCheckingProfilesWithOwnSchedule);
        }
        private bool AllowProcessing()
        {
            // No files, or a batch that was already run for the current LastNewFilesFound, means
            // there is nothing to process.
            if (!LastFiles.Any() || LastAnyProcessingRunUtc == LastNewFilesFound)
                return false;

            if (EnvironmentValidator.GetCanRun(ExecutionStates.StartProcessor))
                return true;

            // If the environment refuses processing, the run may still go ahead for a check
            // limited to profile ids, as long as automatic processing is not suppressed.
            return CurrentProcessingProfileIds != null && !EnvironmentValidator.GetIsAutomaticProcessingSuppressed();
        }
        private bool TryHandleManualUserAction()
        {
            UserActions userAction = PendingUserAction;
            if (userAction == UserActions.None)
                return false;

            // The request is cleared before it is handled, so a new request that arrives meanwhile
            // stays pending for the next pass.
            ResetPendingUserAction();

            switch (userAction)
            {
                case UserActions.RequestReport:
                    ExecutionStatus = ExecutionStates.StartReportGenerator;
                    GenerateRequestedReport();
                    return true;

                case UserActions.RequestPostProcessor:
                    ExecutionStatus = ExecutionStates.StartPostProcessor;
                    CatchUpFiles();
                    return true;

                case UserActions.RequestFullyReadFoldersUpdate:
                    ExecutionStatus = ExecutionStates.StartFullyReadFoldersUpdate;
                    PerformMissingSourcesCheck();
                    return true;

                case UserActions.RequestImmediateCheck:
                    // Nothing runs here: clearing CheckingSinceUtc makes AllowCheckForFiles pass
                    // its interval test on the next pass.
                    CheckingSinceUtc = DateTime.MinValue;
                    return true;

                default:
                    // An unknown action is cleared but returns false, so the pass carries on
                    // normally.
                    return false;
            }
        }
        /// <summary>
        /// Finds and processes files for the given folders with no profile restriction, then saves
        /// hashes at once. The folders are passed to ProcessFiles as profile names.
        /// </summary>
        public void CatchUpFiles(List<string> folders)
        {
            LogProcessingTargetsCurrency();
            FindFiles(folders, null);
            ProcessFiles(folders, null);
            FileHashes.SaveAllIfDirty();
        }
        private static void LogProcessingTargetsCurrency()
        {
            // Despite its name, this only refreshes the drive mappings from the system, at most
            // every 30 seconds.
            DriveMappingResolver.Instance.RefreshFromSystemIfDue(DriveMappingRefreshInterval);
        }
        /// <summary>
        /// Runs the step that matches the current published ExecutionStatus. Unlike the loop, the
        /// check here is always unrestricted and always followed by the retry queue. States without
        /// a case do nothing.
        /// </summary>
        public void ProcessQueue()
        {

            switch (ExecutionStatus)
            {
                case ExecutionStates.StartCheck:
                    WatcherCurrentCount = 0;
                    FindFiles(null, null);
                    CheckRetryQueue();
                    break;

                case ExecutionStates.StartProcessor:
                    ProcessorCurrentCount = 0;
                    ProcessorTotalCount = 0;
                    ResetCurrentProcessingFile();
                    ProcessFiles(null, null);
                    break;

                case ExecutionStates.StartPostProcessor:
                    CatchUpFiles();
                    break;

                case ExecutionStates.StartReportGenerator:
                    GenerateRequestedReport();
                    break;

                case ExecutionStates.StartFullyReadFoldersUpdate:
                    PerformMissingSourcesCheck();
                    break;
            }
        }

        private void FindFiles(List<string> folders, List<int> profileIds)
        {
            // A new schedule run is started for each check, and the batches that follow use it.
            CurrentScheduleRun = ScheduleRuns.StartRun(DateTime.Now);

            LegacyTimeWindowWaitEntries.RetireOnce(() => Profiles.Load().List);
            // Replaces the previous file list, so files from an earlier check that were not
            // processed are dropped from it.
            LastFiles = Watcher.CheckForNewFiles(folders, profileIds);

            // Must run after the Watcher, because it appends released waits to the new LastFiles.
            CheckPendingTimeWindowWaits();

            IPCData.LastCheck = DateTime.UtcNow;
            ExecutionStatus = ExecutionStates.CheckFinished;
        }
        private void CheckPendingTimeWindowWaits()
        {
            try
            {

                var allProfiles = Profiles.Load().List;
                TimeWindowWaitManager waitManager = new TimeWindowWaitManager(allProfiles);

                var allWaits = waitManager.GetWaitingFiles();
                TimeWindowWaitManager.ScheduleMissingFileCleanup(allWaits);

                // For each wait, at most one profile is released per check: the first listed
                // profile that has its own schedule which is valid now.
                foreach (var wait in allWaits)
                {
                    // A copy is iterated because RemoveProfileFromWaitInfo changes the wait's
                    // profile list.
                    foreach (int profileId in wait.WaitingForProfileIds.ToList())
                    {

                        Profile profile = allProfiles.FirstOrDefault(p => p.General.Id == profileId);
                        if (profile != null && profile.General.UseProfileProcessingSchedule &&
                            ProcessingScheduleValidator.IsTimeValid(profile.General.ProcessingSchedule, DateTime.Now, CurrentScheduleRun))
                        {

                            if (!File.Exists(wait.CurrentPath))
                            {

                                // A missing file removes the wait only when GetIsFileGone confirms
                                // it. Either way, the loop moves on to the next wait.
                                if (TimeWindowWaitManager.GetIsFileGone(wait))
                                    waitManager.RemoveWaitInfo(wait);
                                break;
                            }

                            // Paths are compared case-insensitively, so a file already found by
                            // the Watcher is not added twice.
                            if (!LastFiles.Any(f => f.Path.Equals(wait.CurrentPath, StringComparison.CurrentCultureIgnoreCase)))
                                LastFiles.Add(wait.ToSimpleFileInfo());

                            waitManager.RemoveProfileFromWaitInfo(wait, profileId);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged so that a failed wait check does not stop the files already
                // found from being processed.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        private void CheckRetryQueue()
        {
            try
            {
                // Built with the shared static cache. The missing-source check is scheduled on
                // every call, even when there is nothing to retry.
                RetryManager retryManager = new RetryManager(Profiles.Load().List, RetryInfoCache);
                retryManager.ScheduleMissingSourceCheck();

                if (retryManager.GetHasCurrentRetryInfos())
                {
                    StartHangDetection();

                    // The retry batch gets the current LastFiles and the schedule run of the
                    // check.
                    WorkerProcessor.DoProcessing(new WorkerBatchDescriptor
                    {
                        ProcessType = ProcessedItem.ItemProcessType.Retry,
                        Scope = ProcessData.ProcessScopes.Primary,
                        Files = LastFiles,
                        PrimaryProfileName = string.Empty,
                        ProfileNames = null,
                        ScheduleRun = CurrentScheduleRun
                    });

                    // IsProcessing is reset after the batch, and any exception from doing so is
                    // ignored.
                    try { IsProcessing = false; } catch { }

                    StopHangDetection();
                    LastProcessing = DateTime.UtcNow;
                }
            }
            catch (Exception ex)
            {
                // StopHangDetection also runs on failure, so the heartbeat thread does not keep
                // running after an exception.
                StopHangDetection();
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        private void ProcessFiles(List<string> folders, List<int> profileIds)
        {
            try
            {
                if (LastFiles.Any())
                {

                    // The licence files are read again before each batch. If the licence is no
                    // longer valid, the files are skipped but the state still ends as
                    // ProcessorFinished.
                    PDFLManager LicenseData = new PDFLManager();
                    LicenseData.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);

                    if (LicenseData.GetIsValidOrInTrialPeriod())
                    {
                        StartHangDetection();

                        WorkerProcessor.ProcessResult result = WorkerProcessor.DoProcessing(new WorkerBatchDescriptor
                        {
                            ProcessType = ProcessedItem.ItemProcessType.Regular,
                            Scope = ProcessData.ProcessScopes.Primary,
                            Files = LastFiles,
                            PrimaryProfileName = string.Empty,
                            ProfileNames = folders,
                            ProfileIds = profileIds,
                            ScheduleRun = CurrentScheduleRun
                        });

                        try { IsProcessing = false; } catch { }

                        // After a timed-out batch, the file that timed out is registered as
                        // globally known in FileHashes, and the hashes are saved at once.
                        if (result.GetHasTimedOut() && !string.IsNullOrEmpty(result.GetLastTimeoutFilePath()))
                        {
                            try
                            {
                                FileHashes.Instance.RegisterFileAsGloballyKnown(result.GetLastTimeoutFilePath());
                                FileHashes.SaveAllIfDirty();
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                            }

                            HealthLogger.Warn(PDFProcessorRes.ServiceWorkerBatchTimeoutPrefix + result.GetLastTimeoutFilePath());
                        }

                        StopHangDetection();
                        LastProcessing = DateTime.UtcNow;
                    }
                }
                // The one-second pause follows every call, even when there were no files.
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                StopHangDetection();
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            // Published even after an exception, so waiting processes see the step end.
            ExecutionStatus = ExecutionStates.ProcessorFinished;
        }
        private void CatchUpFiles()
        {
            try
            {
                StartHangDetection();

                LogProcessingTargetsCurrency();

                // CatchUpWorkerLoop repeats the batch below. Each call returns a count and a
                // timeout path, and the two callbacks after it log timeouts and missing-process
                // retries.
                CatchUpWorkerLoop.Run(
                    new CatchUpQueueManager(),
                    5,
                    forceQueueOnly =>
                    {
                        // Cleared before each batch, so a batch that does not time out returns an
                        // empty path unless the worker set one.
                        LastTimeoutFilePath = string.Empty;

                        WorkerProcessor.ProcessResult result = WorkerProcessor.DoProcessing(
                            new WorkerBatchDescriptor
                            {
                                ProcessType = ProcessedItem.ItemProcessType.Subsequent,
                                Scope = ProcessData.ProcessScopes.Primary,
                                Files = [],
                                PrimaryProfileName = string.Empty,
                                ForceQueueOnly = forceQueueOnly
                            }
                        );

                        try { IsProcessing = false; } catch { }

                        // A timeout returns 10 with the timed-out path. Otherwise, the worker's
                        // missing-process count is returned.
                        if (result.GetHasTimedOut())
                            return (10, result.GetLastTimeoutFilePath());
                        else
                            return (result.GetMissingProcessCount(), LastTimeoutFilePath);
                    },
                    (timedOutFilePath, retryStep) =>
                    {
                        HealthLogger.Warn(PDFProcessorRes.LastRetryCheckFileTimeoutFilePath + timedOutFilePath);
                        DiagnosticLogger.Log($"{PDFProcessorRes.LastRetryCheckFileTimeoutRetryStep}{retryStep}{PDFProcessorRes.LastRetryCheckFileTimeoutFileExisting}{timedOutFilePath}");
                    },
                    retryNumber =>
                    {
                        HealthLogger.Warn($"{PDFProcessorRes.ExceptionEmailToSupportDialogMissingProcessRetry}{retryNumber}{PDFProcessorRes.RetryCheckFileMissingProcessRetrySuffix}" + PDFProcessorRes.ExceptionEmailToSupportPleaseReport);
                    });

                StopHangDetection();
                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                StopHangDetection();
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Stamped after success and after failure, then the phase is published as
            // PostProcessorFinished.
            LastProcessing = DateTime.UtcNow;
            ExecutionStatus = ExecutionStates.PostProcessorFinished;
        }
        private void GenerateRequestedReport()
        {
            try
            {
                // Uses the report settings that the requesting process placed in IPCData.
                ReportGenerator.Instance.GenerateReport(IPCData.ReportSettings);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            ExecutionStatus = ExecutionStates.ReportGeneratorFinished;
        }
        private void PerformMissingSourcesCheck()
        {
            try
            {
                // Prunes folders that are no longer monitored from the fully-read list and saves
                // it, then removes indexed entries for stale profile folders.
                FullyReadFolders fullyReadFolders = FullyReadFolders.Load();
                fullyReadFolders.RemoveUnmonitoredFolders();
                fullyReadFolders.Save();

                Profiles profiles = Profiles.Load();
                // Environment variables in the monitored folder paths of the loaded profiles are
                // replaced before the indexed folders are compared with them.
                Watcher.ReplaceEnvironmentVariablesInMonitoredFolderPaths(profiles.List);

                IndexedProfileFolders indexedFolders = IndexedProfileFolders.Load();
                indexedFolders.RemoveStaleEntries(profiles.List);
                indexedFolders.SaveIfDirty();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            ExecutionStatus = ExecutionStates.FullyReadFoldersUpdateFinished;
        }
        public void SendAutoReportsIfNeeded()
        {

            // Checks at most every five seconds. For example, a check at 12:00:03 skips calls at
            // 12:00:06 and runs again from 12:00:08.
            if ((DateTime.UtcNow - LastSendReportCheckUtc).TotalSeconds < 5)
                return;

            try
            {
                // The gate decides whether an attempt is allowed now, and RecordResult tells
                // whether LastAutoReport should advance.
                if (LastSendReportGate.MayAttemptNow(DateTime.UtcNow))
                {
                    ReportHelper reportHelper = new(null);
                    List<ReportSettings> reportsToSend = reportHelper.GetAutoGeneratedReportsToSend();
                    if (reportsToSend.Any())
                    {
                        // Report generation temporarily shows as the execution state. The previous
                        // state is restored afterwards, also when generation throws.
                        ExecutionStates saveStatus = ExecutionStatus;
                        ExecutionStatus = ExecutionStates.StartReportGenerator;

                        try
                        {
                            bool allSucceeded = true;
                            foreach (ReportSettings reportRequest in reportsToSend)
                            {
                                // &= does not short-circuit, so every report is still generated
                                // after one of them fails.
                                allSucceeded &= ReportGenerator.Instance.GenerateReport(reportRequest);
                            }

                            if (LastSendReportGate.RecordResult(allSucceeded, DateTime.UtcNow))
                                LastAutoReport = DateTime.UtcNow;
                        }
                        finally
                        {
                            ExecutionStatus = saveStatus;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Stamped even after an exception, so a failing attempt is not retried on every pass.
            LastSendReportCheckUtc = DateTime.UtcNow;
        }
        private DateTime LastHeartbeatUpdate = DateTime.MinValue;
        private void UpdateHeartbeatIfNeeded()
        {
            // Runs at most every 30 seconds, measured in local time.
            if ((DateTime.Now - LastHeartbeatUpdate).TotalSeconds < 30)
                return;

            ActivityTracker.UpdateHeartbeat();
            LastHeartbeatUpdate = DateTime.Now;
        }

        /// <summary>
        /// Runs on the background thread and stamps IPCData.LastHeartbeat every five seconds while
        /// HangDetectionEnabled is false. StopHangDetection ends it by setting the flag and
        /// interrupting the sleep.
        /// </summary>
        private void HeartbeatLoop()
        {
            while (!HangDetectionEnabled)
            {
                try
                {
                    IPCData.LastHeartbeat = DateTime.UtcNow;
                    Thread.Sleep((int)HeartbeatPollInterval.TotalMilliseconds);
                }
                catch (ThreadInterruptedException)
                {
                    // Interrupt raises this exception in Sleep and ends the loop at once. Other
                    // exceptions are logged and the loop continues.
                    break;
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }
        }
        private void StartHangDetection()
        {

            HangDetectionEnabled = false;
            // Stamped before the thread starts, so the heartbeat is fresh from the beginning of
            // the batch.
            IPCData.LastHeartbeat = DateTime.UtcNow;
            HangDetectorThread = new Thread(HeartbeatLoop);
            // As a background thread, it does not keep the process alive at exit.
            HangDetectorThread.IsBackground = true;
            HangDetectorThread.Start();
        }
        private void StopHangDetection()
        {
            HangDetectionEnabled = true;
            // A null or finished thread is allowed, so the catch paths can call this even when
            // StartHangDetection never ran.
            if (HangDetectorThread != null && HangDetectorThread.IsAlive)
            {
                HangDetectorThread.Interrupt();
                // Waits at most one second for the thread to end, then drops the reference either
                // way.
                HangDetectorThread.Join(1000);
            }
            HangDetectorThread = null;
        }
    }
}
