namespace PDFShared.Classes
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using System.Globalization;

    /// <summary>
    /// Class for shared IPC Data
    /// </summary>
    public abstract class IPCData
    {
        /// <summary>
        /// Value of a local shutdown flag if shutdonw flags are stored locally and not in the registry i.e.
        /// DisableSingletonClient is true
        /// This usually happens with AltUserProgramms
        /// </summary>
        private static bool useLocalShutdownFlag = false;

        /// <summary>
        /// Value of a local shutdown flag if DisableSingletonClient is true
        /// </summary>
        private static bool localShutDownProcesses = false;

        /// <summary>
        /// These are stored in the registry by member name through ToString, so renaming a member
        /// breaks values already written. Adding members is safe.
        /// </summary>
        public enum ExecutionStates
        {
            None,
            StartCheck,
            CheckFinished,
            StartProcessor,
            ProcessorFinished,
            StartPostProcessor,
            PostProcessorFinished,
            StartReportGenerator,
            ReportGeneratorFinished,
            StartFullyReadFoldersUpdate,
            FullyReadFoldersUpdateFinished,
            Preparing,
            PreCustomProcessing,
            PreCustomDataProcessing,
            PostCustomProcessing,
            CleanUpCustomProcessing,
            DoingAI,
            Watching,
            Processing,
            Finished,
            IsBeingOpenedAgain,
            Ready,
            Idle,
            ForceWork,
            CheckingNow,
            CheckingForNewFilesNow,
            GeneratingResult,
            PDFPreviewGeneration,
            ExecutionError,

            // Another version's main window (frmZalvoNix) shows the monitor's message in this state.
            WaitingForEventsTimeOut
        }

        /// <summary>
        /// These are stored by name. A value that cannot be parsed reads back as None.
        /// </summary>
        public enum UserActions
        {
            None,
            RequestReport,
            RequestPostProcessor,
            RequestFullyReadFoldersUpdate,
            RequestImmediateCheck,
            HideProcessingNotification,
            ShowProcessingNotification,
            ViewActivityTracker,
            ViewHelp
        }

        /// <summary>
        /// Maximum accepted duration pause allowed by the UI.
        /// </summary>
        public const int cMaxProcessingPauseMinutes = 15;

        /// <summary>
        /// Gets or sets the current execution status
        /// </summary>
        public static ExecutionStates ExecutionStatus
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_ExecutionStatus);

                // TryParse also accepts numeric strings, so a number is returned as that enum
                // value even if no member is defined for it. Missing or invalid text maps to None.
                if (!Enum.TryParse(value, out ExecutionStates executionStatus))
                {
                    // Return None which will result in a standard "PDF-Shelter Core processes are not being executed"
                    return ExecutionStates.None;
                }

                return executionStatus;
            }

            set => SetValue(GlobalStrings.IPCDataKey_ExecutionStatus, value.ToString());
        }

        /// <summary>
        /// Gets or sets the UI action waiting to be consumed by the backend.
        /// </summary>
        public static UserActions PendingUserAction
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_PendingUserAction);

                // An unparsable or missing value reads as None, meaning no pending action.
                if (!Enum.TryParse(value, out UserActions userAction))
                {
                    return UserActions.None;
                }

                return userAction;
            }

            set => SetValue(GlobalStrings.IPCDataKey_PendingUserAction, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last options changed
        /// </summary>
        public static DateTime LastOptionsChanged
        {
            get
            {
                string time = GetValue(GlobalStrings.IPCDataKey_LastOptionsChange);

                // The setter writes value.ToString() in the writer's culture, and this parses in
                // the reader's current culture. Processes with different cultures can misread or
                // reject the value, and a rejected value returns MinValue.
                if (!DateTime.TryParse(time, out DateTime lastOptionsChanged))
                {
                    return DateTime.MinValue;
                }

                return lastOptionsChanged;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastOptionsChange, value.ToString());
        }

        /// <summary>
        /// Gets or sets a value indicating whether to cancel current post processing
        /// </summary>
        public static bool CancelPostProcessing
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_CancelPostProcessing);

                if (!bool.TryParse(value, out bool cancelPostProcessing))
                {
                    return false;
                }

                return cancelPostProcessing;
            }

            set => SetValue(GlobalStrings.IPCDataKey_CancelPostProcessing, value.ToString());
        }

        /// <summary>
        /// Whether to use local shutdown flags, i.e., DisableSingletonClient is true
        /// This usually happens with AltUserProgramms
        /// </summary>
        public static bool UseLocalShutdownFlag
        {
            get => useLocalShutdownFlag;
            set => useLocalShutdownFlag = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to shut-down all processes
        /// </summary>
        public static bool ShutDownProcesses
        {
            // When UseLocalShutdownFlag is set, the flag lives only in this process's static
            // field. Other processes cannot see it, and the registry value is neither read nor
            // written.
            get
            {
                // If we do not have access to the registry, we need to use a local flag
                if (UseLocalShutdownFlag)
                    return localShutDownProcesses;

                string value = GetValue(GlobalStrings.IPCDataKey_ShutdownProcesses);

                if (!bool.TryParse(value, out bool shutDownProcesses))
                {
                    return false;
                }

                return shutDownProcesses;
            }

            set
            {
                // If we do not have access to the registry, we need to use a local flag
                if (UseLocalShutdownFlag)
                {
                    // This sets the process-local flag only and skips the registry.
                    localShutDownProcesses = value;
                    return;
                }

                SetValue(GlobalStrings.IPCDataKey_ShutdownProcesses, value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to shut-down all processes for an update.
        /// System-scope so the Updater (running under a separate account) can set it.
        /// </summary>
        public static bool ShutDownProcessesForUpdate
        {
            get
            {
                // The value is read through GetSystemValue, so a non-empty user value wins over
                // the system value.
                string value = GetSystemValue(GlobalStrings.IPCDataKey_ShutdownProcessesForUpdate);

                if (!bool.TryParse(value, out bool shutDownProcessesForUpdate))
                {
                    return false;
                }

                return shutDownProcessesForUpdate;
            }

            // This writes the user scope first and then tries the system scope. The system write
            // is silently skipped without elevation.
            set => SetSystemValue(GlobalStrings.IPCDataKey_ShutdownProcessesForUpdate, value.ToString());
        }

        /// <summary>
        /// Resets the flag for shutting down background processes for updates.
        /// Should be called at program startup to prevent stale/invalid values from blocking operations.
        /// </summary>
        public static void ResetShutDownProcessesForUpdateAtStartup()
        {
            // Startup clears a "true" that may have been left behind, so it does not keep
            // requesting a shutdown.
            ResetSystemFlag(GlobalStrings.IPCDataKey_ShutdownProcessesForUpdate);
        }

        /// <summary>
        /// Gets or sets an optional reason hint for the close request. Used by the PDF Viewer
        /// to indicate to Core whether the close is user-driven (in which case the watcher row
        /// for that folder should be released immediately) or a routine swap-to-next-file
        /// triggered by the auto-scroll (in which case Core stays busy and the row continues to
        /// appear busy, while Viewer advances to the next pending file on its own).
        /// Empty for generic update / shutdown requests where the per-folder semantics do not
        /// apply.
        /// </summary>
        public static string ShutdownReasonHint
        {
            get => GetValue(GlobalStrings.IPCDataKey_ShutdownReasonHint);
            // Null is stored as an empty string, and the getter also returns an empty string when
            // the value is missing.
            set => SetValue(GlobalStrings.IPCDataKey_ShutdownReasonHint, value ?? string.Empty);
        }

        /// <summary>
        /// Gets or sets a flag to check whether we have already shown the confirmation message to update the Machine Learning files.
        /// </summary>
        public static bool MessageDisplayedMachineLearningDLLs
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_MessageDisplayedMachineLearningDLLs);

                if (!bool.TryParse(value, out bool messageDisplayedMachineLearningDLLs))
                {
                    return false;
                }

                return messageDisplayedMachineLearningDLLs;
            }

            set => SetValue(GlobalStrings.IPCDataKey_MessageDisplayedMachineLearningDLLs, value.ToString());
        }

        /// <summary>
        /// Gets or sets a flag to check whether we have already shown the confirmation message to update the IronSoftware Files.
        /// </summary>
        public static bool MessageDisplayedIronSoftwareDeployment
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_MessageDisplayedIronSoftwareDeployment);

                if (!bool.TryParse(value, out bool messageDisplayedIronSoftwareDeployment))
                {
                    return false;
                }

                return messageDisplayedIronSoftwareDeployment;
            }

            set => SetValue(GlobalStrings.IPCDataKey_MessageDisplayedIronSoftwareDeployment, value.ToString());
        }

        /// <summary>
        /// Whether the UI / main window of the Core program is visible
        /// </summary>
        public static bool ShowMainWindow
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_ShowMainWindow);

                if (!bool.TryParse(value, out bool showMainWindow))
                {
                    return false;
                }

                return showMainWindow;
            }

            set => SetValue(GlobalStrings.IPCDataKey_ShowMainWindow, value.ToString());
        }

        /// <summary>
        /// Time stamp when a new pause after sending email was started
        /// </summary>
        public static DateTime PauseAfterSendingEmailStarted
        {
            get
            {
                // Get the registry key
                string pauseStartedString = GetValue(GlobalStrings.IPCDataKey_PauseAfterSendingEmailStarted);

                if (!DateTime.TryParse(pauseStartedString, out DateTime pauseStarted))
                {
                    return DateTime.MinValue;
                }

                return pauseStarted;
            }

            set => SetValue(GlobalStrings.IPCDataKey_PauseAfterSendingEmailStarted, value.ToString());
        }

        /// <summary>
        /// UTC marker for "Fehlerprotokoll löschen" — the moment the error log was last cleared.
        /// MinValue (default when the key is unset) means no clear has happened yet.
        /// Stored as ISO-8601 UTC ("o") so multiple processes on the same machine see
        /// a consistent value.
        /// </summary>
        public static DateTime ErrorLogClearedUtc
        {
            // This uses the ParseUtc/FormatUtc pair, so MinValue is stored as an empty string.
            get => ParseUtc(GetValue(GlobalStrings.IPCDataKey_ErrorLogClearedUtc));
            set => SetValue(GlobalStrings.IPCDataKey_ErrorLogClearedUtc, FormatUtc(value));
        }

        /// <summary>
        /// UTC moment until which the Core service should not start a new folder-processing cycle.
        /// A value in the past means processing may resume normally.
        /// </summary>
        public static DateTime ProcessingPausedUntilUtc
        {
            // The maintenance pause check reads this value through GetIsProcessingPaused.
            get => ParseUtc(GetValue(GlobalStrings.IPCDataKey_ProcessingPausedUntilUtc));
            set => SetValue(GlobalStrings.IPCDataKey_ProcessingPausedUntilUtc, FormatUtc(value));
        }

        /// <summary>
        /// Returns whether the Core service is currently paused for maintenance by the UI.
        /// </summary>
        public static bool GetIsProcessingPaused()
        {
            DateTime pausedUntil = ProcessingPausedUntilUtc;
            DateTime now = DateTime.UtcNow;

            // An unset or cleared pause reads as MinValue, so it is never in the future and counts
            // as not paused.
            if (pausedUntil <= now)
            {
                return false;
            }

            // Ignore unexpectedly far-future markers left by stale or malformed updates.
            return pausedUntil <= now.AddMinutes(IPCData.cMaxProcessingPauseMinutes);
        }

        /// <summary>
        /// UTC moment when the Core service observed the requested maintenance pause.
        /// MinValue means it has not yet observed the request.
        /// </summary>
        public static DateTime ProcessingPauseAcknowledgedUtc
        {
            // MinValue round-trips as an empty string through FormatUtc and ParseUtc.
            get => ParseUtc(GetValue(GlobalStrings.IPCDataKey_ProcessingPauseAcknowledgedUtc));
            set => SetValue(GlobalStrings.IPCDataKey_ProcessingPauseAcknowledgedUtc, FormatUtc(value));
        }

        /// <summary>
        /// Clears any active maintenance pause and lets processing continue immediately.
        /// </summary>
        public static void ClearProcessingPause()
        {
            // FormatUtc writes MinValue as an empty string, which ParseUtc reads back as MinValue.
            ProcessingPausedUntilUtc = DateTime.MinValue;
        }

        /// <summary>
        /// Checks whether overall processing might be idle
        /// </summary>
        /// <returns>true, if processing is idle</returns>
        public static bool GetIsExecutionIdle()
        {
            ExecutionStates status = ExecutionStatus;

            // Every "Finished" state, Idle and None count as idle, while every "Start..." state counts
            // as busy. A new enum member falls to the default case and is treated as busy until it
            // is listed here.
            switch (status)
            {
                case ExecutionStates.None:
                case ExecutionStates.Idle:
                case ExecutionStates.CheckFinished:
                case ExecutionStates.ProcessorFinished:
                case ExecutionStates.PostProcessorFinished:
                case ExecutionStates.ReportGeneratorFinished:
                case ExecutionStates.FullyReadFoldersUpdateFinished:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Number of seconds to display on the PDF Viewer
        /// </summary>
        public static int PauseDuration
        {
            get
            {
                // Get the stored registry key
                string durationString = GetValue(GlobalStrings.IPCDataKey_PauseDuration);

                // A missing or non-integer value reads as 0.
                if (!int.TryParse(durationString, out int duration))
                {
                    return 0;
                }

                return duration;
            }

            set => SetValue(GlobalStrings.IPCDataKey_PauseDuration, value.ToString());
        }

        /// <summary>
        /// Current info about the secondary subgroup folders
        /// </summary>
        public static string SecondarySubgroupInfo
        {
            get => GetValue(GlobalStrings.IPCDataKey_SecondarySubgroupInfo);
            set => SetValue(GlobalStrings.IPCDataKey_SecondarySubgroupInfo, value);
        }

        /// <summary>
        /// Info about waiting for other files (sub level folder or timespan)
        /// </summary>
        public static string WaitingForAdditionalFilesInfo
        {
            get => GetValue(GlobalStrings.IPCDataKey_WaitingForAdditionalFilesInfo);
            set => SetValue(GlobalStrings.IPCDataKey_WaitingForAdditionalFilesInfo, value);
        }

        /// <summary>
        /// Info about folders which are being processed elesewhere and therefore delayed
        /// </summary>
        public static string DelayBeforeProcessingInfo
        {
            get => GetValue(GlobalStrings.IPCDataKey_DelayBeforeProcessingInfo);
            set => SetValue(GlobalStrings.IPCDataKey_DelayBeforeProcessingInfo, value);
        }

        /// <summary>
        /// Current report settings
        /// </summary>
        public static ReportSettings ReportSettings
        {
            get
            {
                // Get the registry key
                string reportSettingsString = GetValue(GlobalStrings.IPCDataKey_ReportSettings);

                // A missing value gives a default instance. JSON that fails to deserialize is
                // logged and also gives a default instance. Text that deserializes to null (for
                // example the literal null) is returned as null.
                if (string.IsNullOrEmpty(reportSettingsString))
                {
                    return new ReportSettings();
                }

                try
                {
                    return JsonConvert.DeserializeObject<ReportSettings>(reportSettingsString);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                    return new ReportSettings();
                }
            }

            // The whole object is stored as one JSON string, so a reader never sees fields from
            // two different writes mixed together.
            set => SetValue(GlobalStrings.IPCDataKey_ReportSettings, JsonConvert.SerializeObject(value));
        }

        /// <summary>
        /// Current progress Info
        /// </summary>
        public static ProgressInfo ProgressInfo
        {
            get
            {
                // Get the registry key
                string progressInfoString = GetValue(GlobalStrings.IPCDataKey_ProgressInfo);

                // The same fallback rules as ReportSettings apply: missing or invalid JSON gives a
                // new ProgressInfo.
                if (string.IsNullOrEmpty(progressInfoString))
                {
                    return new ProgressInfo();
                }

                try
                {
                    return JsonConvert.DeserializeObject<ProgressInfo>(progressInfoString);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                    return new ProgressInfo();
                }
            }

            set => SetValue(GlobalStrings.IPCDataKey_ProgressInfo, JsonConvert.SerializeObject(value));
        }

        /// <summary>
        /// Gets or sets the current count of the watcher
        /// </summary>
        public static int WatcherCurrentCount
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_WatcherCurrentCount);

                if (!int.TryParse(value, out int watcherCurrentCount))
                {
                    return 0;
                }

                return watcherCurrentCount;
            }

            set => SetValue(GlobalStrings.IPCDataKey_WatcherCurrentCount, value.ToString());
        }

        /// <summary>
        /// Gets or sets the current info message about what the watcher is doing
        /// </summary>
        public static string WatcherCurrentFolderDisplayName
        {
            get => GetValue(GlobalStrings.IPCDataKey_WatcherCurrentFolderDisplayName);
            set => SetValue(GlobalStrings.IPCDataKey_WatcherCurrentFolderDisplayName, value ?? string.Empty);
        }

        /// <summary>
        /// Comma-separated list of watcher and processor folders which
        /// are currently being handled by another backend.
        /// </summary>
        public static string FoldersProcessedElsewhere
        {
            get => GetValue(GlobalStrings.IPCDataKey_FoldersProcessedElsewhere);
            set => SetValue(GlobalStrings.IPCDataKey_FoldersProcessedElsewhere, value ?? string.Empty);
        }

        /// <summary>
        /// Gets or sets the state indicating that schedule-bound checking
        /// runs should use only profiles with their own scheduling configured.
        /// </summary>
        public static bool CheckingProfilesWithOwnScheduleOnly
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_CheckingProfilesWithOwnScheduleOnly);

                if (!bool.TryParse(value, out bool checkingProfilesWithOwnScheduleOnly))
                {
                    return false;
                }

                return checkingProfilesWithOwnScheduleOnly;
            }

            set => SetValue(GlobalStrings.IPCDataKey_CheckingProfilesWithOwnScheduleOnly, value.ToString());
        }

        /// <summary>
        /// Gets or sets the current count of the processor
        /// </summary>
        public static int ProcessorCurrentCount
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_ProcessorCurrentCount);

                if (!int.TryParse(value, out int processorCurrentCount))
                {
                    return 0;
                }

                return processorCurrentCount;
            }

            set => SetValue(GlobalStrings.IPCDataKey_ProcessorCurrentCount, value.ToString());
        }

        /// <summary>
        /// Gets or sets the total count of the processor
        /// </summary>
        public static int ProcessorTotalCount
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_ProcessorTotalCount);

                if (!int.TryParse(value, out int processorTotalCount))
                {
                    return 0;
                }

                return processorTotalCount;
            }

            set => SetValue(GlobalStrings.IPCDataKey_ProcessorTotalCount, value.ToString());
        }

        /// <summary>
        /// Gets or sets the number of postponed files
        /// </summary>
        public static int PostponedFileCount
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_PostponedFileCount);

                if (!int.TryParse(value, out int postponedFileCount))
                {
                    return 0;
                }

                return postponedFileCount;
            }

            set => SetValue(GlobalStrings.IPCDataKey_PostponedFileCount, value.ToString());
        }

        /// <summary>
        /// Resets the number of postponed files
        /// </summary>
        public static void ResetPostponedFileCount()
        {
            PostponedFileCount = 0;
        }

        /// <summary>
        /// Gets or sets the current file name that is beeing processed
        /// </summary>
        public static string CurrentProcessingFileName
        {
            get => GetValue(GlobalStrings.IPCDataKey_CurrentProcessingFileName);
            set => SetValue(GlobalStrings.IPCDataKey_CurrentProcessingFileName, value ?? string.Empty);
        }

        /// <summary>
        /// Gets or sets the current folder that is beeing processed
        /// </summary>
        public static string CurrentProcessingFolder
        {
            get => GetValue(GlobalStrings.IPCDataKey_CurrentProcessingFolder);
            set => SetValue(GlobalStrings.IPCDataKey_CurrentProcessingFolder, value ?? string.Empty);
        }

        /// <summary>
        /// Gets or sets the current full path that is beeing processed
        /// </summary>
        public static string CurrentProcessingFullPath
        {
            get => GetValue(GlobalStrings.IPCDataKey_CurrentProcessingFullPath);
            set => SetValue(GlobalStrings.IPCDataKey_CurrentProcessingFullPath, value ?? string.Empty);
        }

        /// <summary>
        /// Current heartbeat from a worker thread (any component). Format: "ComponentName|Description|ISO-timestamp"
        /// Used to detect threads that have stopped unexpectedly (e.g. crashed LibreOffice conversion).
        /// </summary>
        public static string WorkerProgressHeartbeat
        {
            get => GetValue(GlobalStrings.IPCDataKey_WorkerProgressHeartbeat);
            set => SetValue(GlobalStrings.IPCDataKey_WorkerProgressHeartbeat, value ?? string.Empty);
        }

        /// <summary>
        /// Name/path of the last file that timed out during conversion. Allows subsequent pipeline stages to
        /// skip the file silently instead of reporting the same error again.
        /// </summary>
        public static string LastTimeoutFilePath
        {
            get => GetValue(GlobalStrings.IPCDataKey_LastTimeoutFilePath);
            set => SetValue(GlobalStrings.IPCDataKey_LastTimeoutFilePath, value ?? string.Empty);
        }

        /// <summary>
        /// Gets or sets the overall information about any subfolder scan.
        /// On failures triggered by others, this shows the folder being examined.
        /// </summary>
        public static string CatchUpScanInfo
        {
            get => GetValue(GlobalStrings.IPCDataKey_CatchUpScanInfo);
            set => SetValue(GlobalStrings.IPCDataKey_CatchUpScanInfo, value ?? string.Empty);
        }

        /// <summary>
        /// Gets or sets the last time new files were found
        /// </summary>
        public static DateTime LastNewFilesFound
        {
            get
            {
                // Get the registry key
                string lastNewFilesFoundString = GetValue(GlobalStrings.IPCDataKey_LastNewFilesFound);
                if (!DateTime.TryParse(lastNewFilesFoundString, out DateTime lastNewFilesFound))
                {
                    return DateTime.MinValue;
                }

                return lastNewFilesFound;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastNewFilesFound, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last check
        /// </summary>
        public static DateTime LastCheck
        {
            get
            {
                // Get the registry key
                string lastCheckString = GetValue(GlobalStrings.IPCDataKey_LastCheck);

                if (!DateTime.TryParse(lastCheckString, out DateTime lastCheck))
                {
                    return DateTime.MinValue;
                }

                return lastCheck;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastCheck, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last processing date
        /// </summary>
        public static DateTime LastProcessing
        {
            get
            {
                // Get the registry key
                string lastProcessingString = GetValue(GlobalStrings.IPCDataKey_LastProcessing);

                if (!DateTime.TryParse(lastProcessingString, out DateTime lastProcessing))
                {
                    // Unlike the other timestamps, a missing or unparsable value returns the
                    // current UTC time here, so the last processing looks recent instead of never.
                    // TryGetLastProcessing exposes the failure instead of substituting this
                    // fallback.
                    return DateTime.UtcNow;
                }

                return lastProcessing;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastProcessing, value.ToString());
        }

        /// <summary>
        /// Tries to get the last processing value without substituting the fallback on failure.
        /// Returns false if no value is persisted yet or the value cannot be parsed.
        /// </summary>
        public static bool TryGetLastProcessing(out DateTime lastProcessing)
        {
            // This uses the same current-culture parse as the getter but keeps the failure visible
            // to the caller.
            return DateTime.TryParse(GetValue(GlobalStrings.IPCDataKey_LastProcessing), out lastProcessing);
        }

        /// <summary>
        /// Gets or sets the processing status
        /// </summary>
        public static bool IsProcessing
        {
            get
            {
                // Get the registry key
                string isProcessingString = GetValue(GlobalStrings.IPCDataKey_IsProcessing);

                if (!bool.TryParse(isProcessingString, out bool isProcessing))
                {
                    return false;
                }

                return isProcessing;
            }

            set => SetValue(GlobalStrings.IPCDataKey_IsProcessing, value.ToString());
        }

        /// <summary>
        /// Gets or sets a flag to detlere whether we inform the worker thread to stop
        /// </summary>
        public static bool WorkerStopRequested
        {
            get
            {
                // Read the shutdown flag
                string stopServicesString = GetValue(GlobalStrings.IPCDataKey_StopServicesRequested);
                if (!bool.TryParse(stopServicesString, out bool stopServices))
                {
                    return false;
                }

                return stopServices;
            }

            set => SetValue(GlobalStrings.IPCDataKey_StopServicesRequested, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last time the Outlook application was used.
        /// </summary>
        public static DateTime LastOutlookUseUtc
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_LastOutlookUseUtc);
                // This is parsed as invariant UTC, so the worker and GUI compare the same instant.
                // MinValue means never used.
                return ParseUtc(value);
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastOutlookUseUtc, FormatUtc(value));
        }

        /// <summary>
        /// Gets or sets the time when the backend last completed Outlook COM cleanup.
        /// </summary>
        public static DateTime LastOutlookReleaseUtc
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_LastOutlookReleaseUtc);
                return ParseUtc(value);
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastOutlookReleaseUtc, FormatUtc(value));
        }

        /// <summary>
        /// Gets or sets the process id of the backend Outlook automation process recorded during cleanup.
        /// </summary>
        public static int LastOutlookReleaseProcessId
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_LastOutlookReleaseProcessId);

                if (!int.TryParse(value, out int processId))
                {
                    return 0;
                }

                return processId;
            }

            // The PID is written with the invariant culture, matching int.TryParse for plain
            // digits.
            set => SetValue(GlobalStrings.IPCDataKey_LastOutlookReleaseProcessId, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes a per-PID marker to the IPC registry key so the GUI can detect
        /// which Core PIDs were launched by a manual start versus an AltUser start.
        /// The value holds the UTC ticks of the launch so the GUI can sanity-check timestamps.
        /// </summary>
        /// <param name="coreProcessId">PID of the Core process being marked.</param>
        /// <param name="launchedUtcTicks">UTC ticks of the launch moment.</param>
        internal static void SetCorePid(int coreProcessId, long launchedUtcTicks)
        {
            // The value name is the prefix followed by the invariant decimal PID. For example, PID
            // 4321 becomes prefix + "4321", and its value is the tick count as an
            // invariant-culture string.
            SetValue(GlobalStrings.IPCDataKey_PidPrefix + coreProcessId.ToString(CultureInfo.InvariantCulture), launchedUtcTicks.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Removes the per-PID marker for a Core process that has terminated.
        /// </summary>
        /// <param name="coreProcessId">PID of the Core process that has terminated.</param>
        internal static void ClearCorePid(int coreProcessId)
        {
            // Deleting a marker that is already absent is harmless. Failures are logged rather
            // than thrown.
            DeleteValue(GlobalStrings.IPCDataKey_PidPrefix + coreProcessId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads all per-PID markers from the IPC registry key.
        /// </summary>
        /// <returns>Pairs of (PID, launch UTC ticks) for every marker found.</returns>
        internal static List<(int CoreProcessId, long LaunchedUtcTicks)> GetCorePids()
        {
            var result = new List<(int, long)>();

            try
            {
                // The key is opened read-only and disposed at the end of the loop. Any failure is
                // logged and yields the entries collected so far, possibly an empty list.
                using var key = OpenIpcRegistryKey(writable: false);
                if (key == null)
                    return result;

                foreach (string name in key.GetValueNames())
                {
                    // The comparison is ordinal, so the prefix must match exactly, including case.
                    // A name with the prefix but a non-numeric suffix is skipped by the next
                    // check.
                    if (!name.StartsWith(GlobalStrings.IPCDataKey_PidPrefix, StringComparison.Ordinal))
                        continue;

                    if (!int.TryParse(name.Substring(GlobalStrings.IPCDataKey_PidPrefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out int pid))
                        continue;

                    // A marker stored as a non-string kind is not a string, so it is skipped, as
                    // is a value that does not parse as a long.
                    var raw = key.GetValue(name) as string;
                    if (raw == null)
                        continue;

                    if (!long.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out long ticks))
                        continue;

                    result.Add((pid, ticks));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return result;
        }

        /// <summary>
        /// Gets or sets the last date processing has been finished
        /// </summary>
        public static DateTime LastProcessingDetails
        {
            get
            {
                // Get the registry key
                string lastProcessingDetailsString = GetValue(GlobalStrings.IPCDataKey_LastProcessingDetails);

                if (!DateTime.TryParse(lastProcessingDetailsString, out DateTime lastProcessingDetails))
                {
                    return DateTime.MinValue;
                }

                return lastProcessingDetails;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastProcessingDetails, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last auto backup
        /// </summary>
        public static DateTime LastAutoBackup
        {
            get
            {
                string lastAutoBackupString = GetValue(GlobalStrings.IPCDataKey_LastAutoBackup);
                return ParseLastAutoBackup(lastAutoBackupString);
            }

            // The value is written with FormatUtc, so MinValue clears the key and other values are
            // stored as invariant UTC.
            set => SetValue(GlobalStrings.IPCDataKey_LastAutoBackup, FormatUtc(value));
        }

        /// <summary>
        /// Parses the persisted "last auto backup" value back to a UTC DateTime. Accepts the
        /// current invariant/ISO round-trip format plus the legacy formats produced by older
        /// releases, which serialized the value with the worker's local culture.
        /// </summary>
        private static DateTime ParseLastAutoBackup(string value)
        {
            // An empty or missing value means no backup has been recorded yet.
            if (string.IsNullOrEmpty(value))
            {
                return DateTime.MinValue;
            }

            // Current format: round-trip ("o") writes DateTimeKind.Utc — DateTimeStyles.AssumeUniversal
            // is just a safety in case the trailing 'Z' is ever dropped.
            if (DateTime.TryParseExact(
                    value,
                    GlobalStrings.IPCDataKey_LastAutoBackup_Format,
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal,
                    out DateTime dateTime))
            {
                return dateTime;
            }

            // Legacy format: older releases wrote the UTC value with a culture-dependent format.
            // Try the current thread culture first, then a few common cultures explicitly.
            foreach (var culture in new[] {
                         CultureInfo.CurrentCulture,
                         new CultureInfo("de-DE"),
                         new CultureInfo("en-US")
                    })
            {
                if (DateTime.TryParse(value, culture, DateTimeStyles.None, out DateTime legacyLocal))
                {
                    // The legacy text stored a UTC wall-clock time, so Kind is relabelled as Utc
                    // without shifting the time.
                    return DateTime.SpecifyKind(legacyLocal, DateTimeKind.Utc);
                }
            }

            // Text that no format accepts is treated the same as no backup.
            return DateTime.MinValue;
        }

        /// <summary>
        /// Gets or sets the last time the main program checked for needed auto backup
        /// </summary>
        public static DateTime LastAutoBackupCheckByMainProgramUtc
        {
            get
            {
                string value = GetValue(GlobalStrings.IPCDataKey_LastAutoBackupCheckByMainProgram);
                return ParseUtc(value);
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastAutoBackupCheckByMainProgram, FormatUtc(value));
        }

        /// <summary>
        /// Gets or sets the last auto report
        /// </summary>
        public static DateTime LastAutoReport
        {
            get
            {
                // Get the registry key
                string lastAutoReportString = GetValue(GlobalStrings.IPCDataKey_LastAutoReport);

                if (!DateTime.TryParse(lastAutoReportString, out DateTime lastAutoReport))
                {
                    return DateTime.MinValue;
                }

                return lastAutoReport;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastAutoReport, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last time a heart beat has been send
        /// If no heartbeat has been send for a certain time, something might be wrong
        /// </summary>
        public static DateTime LastHeartbeat
        {
            get
            {
                // Get the registry key
                string lastHeartbeatString = GetValue(GlobalStrings.IPCDataKey_LastHeartbeat);

                if (!DateTime.TryParse(lastHeartbeatString, out DateTime lastHeartbeat))
                {
                    return DateTime.MinValue;
                }

                return lastHeartbeat;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastHeartbeat, value.ToString());
        }

        /// <summary>
        /// Gets or sets the last time the Core service signaled that it is alive
        /// If no more alive signal has been send for a certain time, we know that the service has stopped in the meantime and can restart it
        /// </summary>
        public static DateTime LastAlive
        {
            get
            {
                // Get the registry key
                string lastAliveString = GetValue(GlobalStrings.IPCDataKey_LastAlive);

                if (!DateTime.TryParse(lastAliveString, out DateTime lastAlive))
                {
                    return DateTime.MinValue;
                }

                return lastAlive;
            }

            set => SetValue(GlobalStrings.IPCDataKey_LastAlive, value.ToString());
        }

        /// <summary>
        /// Resets the last processing date
        /// </summary>
        public static void ResetLastProcessingDate()
        {
            // The date is set to now, not cleared, so it matches the getter's fallback.
            LastProcessing = DateTime.UtcNow;
        }

        /// <summary>
        /// Resets the last heartbeat date
        /// </summary>
        public static void ResetLastHeartbeat()
        {
            LastHeartbeat = DateTime.UtcNow;
        }

        /// <summary>
        /// Resets the last alive date
        /// </summary>
        public static void ResetLastAlive()
        {
            LastAlive = DateTime.UtcNow;
        }

        /// <summary>
        /// Resets the last pause date
        /// </summary>
        public static void ResetLastPauseDate()
        {
            // MinValue is the "no pause" value, and the getter also returns it when the value is
            // missing.
            PauseAfterSendingEmailStarted = DateTime.MinValue;
        }

        /// <summary>
        /// Resets the secondary subgroup info
        /// </summary>
        public static void ResetSecondarySubgroupInfo()
        {
            SecondarySubgroupInfo = string.Empty;
        }

        /// <summary>
        /// Resets the waiting for additional files info
        /// </summary>
        public static void ResetWaitingForAdditionalFilesInfo()
        {
            WaitingForAdditionalFilesInfo = string.Empty;
        }

        /// <summary>
        /// Resets the delay before processing info
        /// </summary>
        public static void ResetDelayBeforeProcessingInfo()
        {
            DelayBeforeProcessingInfo = string.Empty;
        }

        /// <summary>
        /// Resets the watcher info
        /// </summary>
        public static void ResetWatcherCurrentFolderDisplayName()
        {
            WatcherCurrentFolderDisplayName = string.Empty;
        }

        /// <summary>
        /// Resets the catch-up scan info
        /// </summary>
        public static void ResetCatchUpScanInfo()
        {
            CatchUpScanInfo = string.Empty;
        }

        /// <summary>
        /// Resets the current processing file
        /// </summary>
        public static void ResetCurrentProcessingFile()
        {
            // All three values are cleared together, so a reader never sees a file name paired
            // with a stale folder or path.
            CurrentProcessingFileName = string.Empty;
            CurrentProcessingFolder = string.Empty;
            CurrentProcessingFullPath = string.Empty;
        }

        /// <summary>
        /// Clears any pending UI action.
        /// </summary>
        public static void ResetPendingUserAction()
        {
            // None is written as its enum name, and the getter maps both "None" and a missing
            // value to None.
            PendingUserAction = UserActions.None;
        }

        /// <summary>
        /// Parses an IPC time stamp consistently as UTC so worker and GUI use the same interval semantics.
        /// </summary>
        private static DateTime ParseUtc(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return DateTime.MinValue;
            }

            // Invariant culture keeps parsing independent of each process's locale.
            // AssumeUniversal treats a string without an offset as UTC, and AdjustToUniversal
            // returns Kind Utc. An unparsable string gives MinValue.
            if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime parsedValue))
            {
                return DateTime.MinValue;
            }

            return parsedValue;
        }

        /// <summary>
        /// Serializes UTC IPC time stamps as ISO 8601 so timer and sync ticks are cross-process comparable.
        /// </summary>
        private static string FormatUtc(DateTime value)
        {
            // MinValue is written as an empty string, and ParseUtc maps an empty string back to
            // MinValue. This makes MinValue the "unset" value for the UTC timestamps and lets
            // ClearProcessingPause blank the key.
            if (value == DateTime.MinValue)
            {
                return string.Empty;
            }

            // Local and Unspecified values are converted with ToUniversalTime. Unspecified is
            // treated as local, so a UTC value whose Kind was lost would be shifted by the
            // machine's offset.
            var utcValue = value.Kind == DateTimeKind.Utc ? value : value.ToUniversalTime();
            // This uses the same format constant as LastAutoBackup, which ParseLastAutoBackup
            // reads with TryParseExact. Changing the constant changes both the written format and
            // the exact-match parse.
            return utcValue.ToString(GlobalStrings.IPCDataKey_LastAutoBackup_Format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets a value from the registry
        /// </summary>
        /// <param name="name">the value name</param>
        /// <returns>the value</returns>
        private static string GetValue(string name)
        {
            string value = string.Empty;

            try
            {
                // The default passed in is an empty string, and a missing key or value yields it.
                // The cast fails for non-string registry kinds such as DWORD; the catch below then
                // reports it and returns an empty string.
                value = (string) Registry.GetValue(AppData.RegistryKeyName, name, value) ??
                        string.Empty;
            }
            catch (Exception ex)
            {
                // The inner exception's message is shown to the user when one exists. The outer
                // exception is what gets logged.
                var exOriginal = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimZugriffAufDieRegistry + GlobalStrings.IPCData_RegistryErrorSeparator + Environment.NewLine + Environment.NewLine + exOriginal.Message, out var _);

                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// Sets a value in the registry
        /// </summary>
        /// <param name="name">the value name</param>
        /// <param name="value">the value</param>
        private static void SetValue(string name, dynamic value)
        {
            try
            {
                // Set the registry key
                Registry.SetValue(AppData.RegistryKeyName, name, value, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                var exOriginal = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimZugriffAufDieRegistry + GlobalStrings.IPCData_RegistryErrorSeparator + Environment.NewLine + Environment.NewLine + exOriginal.Message, out var _);

                // This rethrows after logging and showing the notification, so every property
                // setter can throw. Getters never throw, because GetValue returns an empty string
                // on error.
                throw;
            }
        }

        /// <summary>
        /// Gets a value from the user registry, falling back to the system registry when it is not set there.
        /// </summary>
        /// <param name="name">The value name.</param>
        /// <returns>The registry value or an empty string.</returns>
        private static string GetSystemValue(string name)
        {
            try
            {
                // User scope is read first, and the system scope is read only when the user value
                // is null or empty. A "false" in HKCU therefore hides a "true" in HKLM.
                // ResetSystemFlag relies on this order.
                var userValue = Registry.GetValue(AppData.RegistryKeyName, name, null) as string;
                if (userValue != null && userValue != string.Empty)
                {
                    return userValue;
                }

                return Registry.GetValue(AppData.SystemRegistryKeyName, name, null) as string ?? string.Empty;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets a value in the registry, and additionally mirrors it to the system registry.
        /// This allows cross-user communication between the Updater and the Core services.
        /// </summary>
        /// <param name="name">The value name</param>
        /// <param name="value">The value</param>
        private static void SetSystemValue(string name, string value)
        {
            // The user write goes through SetValue, so it logs, notifies and rethrows on failure,
            // and the system write is then skipped. A failure to write the system key after a
            // successful user write is swallowed, so the two scopes can differ.
            SetValue(name, value);

            // Also write to system registry so the Updater (different user account) can read the flag.
            // Writing to HKEY_LOCAL_MACHINE throws for non-privileged users, so those errors are swallowed.
            try
            {
                // Only UnauthorizedAccessException and SecurityException are caught here. Any
                // other registry exception propagates to the caller after the user value has
                // already been written.
                Registry.SetValue(AppData.SystemRegistryKeyName, name, value, RegistryValueKind.String);
            }
            catch (UnauthorizedAccessException)
            {
                // Expected when running without elevation - non-critical
            }
            catch (System.Security.SecurityException)
            {
                // Expected when running without elevation - non-critical
            }
        }

        /// <summary>
        /// Resets a flag in both the user and system registry so a stale "true" value does not
        /// block future operations.
        /// </summary>
        /// <param name="name">The value name</param>
        private static void ResetSystemFlag(string name)
        {
            try
            {
                // The system key is cleared first because only an elevated process can write it.
                // Unauthorized and security errors are ignored, and the user-side steps below
                // still run.
                Registry.SetValue(AppData.SystemRegistryKeyName, name, GlobalStrings.IPCDataKey_FlagFalseString, RegistryValueKind.String);
            }
            catch (UnauthorizedAccessException)
            {
                // Non-critical: process may not have elevation to clear the system-wide flag.
            }
            catch (System.Security.SecurityException)
            {
                // Same as above.
            }

            // The user value is deleted first. The check below then writes "false" back into HKCU
            // only if HKLM still holds true, so in the normal case the user key is left without a
            // value.
            DeleteValue(name);

            // If the system flag could not be cleared, shadow it with a "false" value in the
            // user registry, which is read first.
            try
            {
                // If the HKLM write above failed, a stale "true" can remain there. GetSystemValue
                // falls back to HKLM only when the HKCU value is empty or missing, so writing
                // "false" into HKCU shadows it and ShutDownProcessesForUpdate reads false.
                var systemValue = Registry.GetValue(AppData.SystemRegistryKeyName, name, null) as string;
                if (systemValue != null && bool.TryParse(systemValue, out bool systemFlag) && systemFlag)
                {
                    Registry.SetValue(AppData.RegistryKeyName, name, GlobalStrings.IPCDataKey_FlagFalseString, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Removes one IPC value without throwing if it is already absent.
        /// </summary>
        /// <param name="name">The value name to delete.</param>
        private static void DeleteValue(string name)
        {
            try
            {
                using var key = OpenIpcRegistryKey(writable: true);
                // A null key, meaning the subkey is missing or the hive is unrecognised, is a
                // no-op. An already absent value does not throw because throwOnMissingValue is
                // false.
                key?.DeleteValue(name, throwOnMissingValue: false);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Opens the PDF-Shelter IPC registry key without changing ownership or access rules.
        /// </summary>
        /// <param name="writable">True to request write access, false for read-only access.</param>
        /// <returns>The opened subkey or null if it does not exist.</returns>
        private static RegistryKey OpenIpcRegistryKey(bool writable)
        {
            var registryKeyName = AppData.RegistryKeyName;

            // Both prefix checks ignore case, and the prefix is stripped to get the subkey path
            // under the hive. A RegistryKeyName under any other hive returns null, so the per-PID
            // helpers and DeleteValue silently do nothing.
            if (registryKeyName.StartsWith(GlobalStrings.IPCDataKey_CurrentUserRegistryScratchPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return Registry.CurrentUser.OpenSubKey(
                    registryKeyName.Substring(GlobalStrings.IPCDataKey_CurrentUserRegistryScratchPrefix.Length),
                    writable);
            }

            if (registryKeyName.StartsWith(GlobalStrings.IPCDataKey_LocalMachineRegistryScratchPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return Registry.LocalMachine.OpenSubKey(
                    registryKeyName.Substring(GlobalStrings.IPCDataKey_LocalMachineRegistryScratchPrefix.Length),
                    writable);
            }

            return null;
        }
    }
}
