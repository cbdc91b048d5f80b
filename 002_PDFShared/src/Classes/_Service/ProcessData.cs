/*
 * Holds the state of one processing pass: the profiles chosen to read in files, their folder
 * paths, the current PDFInfo, and retry, postponement and subgroup bookkeeping. The constructor
 * picks profiles by scope and process type, registers their password managers, expands environment
 * variables in their monitored folders and then computes folder paths. After each task,
 * AfterTaskFinished files its result under a ProcessedItem keyed by profile id and ProcessedDate.
 * The Get* queries filter PDFInfo.ProcessedItems by that same ProcessedDate, so only this run's
 * items count. PDFInfo must be set before tasks finish; notifications and once-per-run programs
 * are fired afterwards by separate calls.
 */
using Newtonsoft.Json;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._ProcessingDetails;
using PDFShared.Classes._Retry;
using PDFShared.Properties;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PDFShared.Classes._Service
{
    public class ProcessData
    {
        /// <summary>
        /// The constructor handles Primary, PrimaryIndividually and Secondary; for PrimarySubgroup
        /// it has no branch, so the profile list stays empty.
        /// </summary>
        public enum ProcessScopes
        {
            Primary,
            PrimarySubgroup,
            PrimaryIndividually,
            Secondary
        }

        /// <summary>
        /// Joins profile name and task type into the once-per-run key, e.g. profile "A" with task
        /// type T gives "A - T".
        /// </summary>
        private const string cPerRunKeySeparator = " - ";
        /// <summary>
        /// Each failing program's message is wrapped in double quotes before the messages are
        /// joined with newlines.
        /// </summary>
        private const string cErrorMessageQuote = "\"";

        /// <summary>
        /// Profiles whose folders are scanned in this run; UpdateRetryProfile replaces the list
        /// with a single profile.
        /// </summary>
        private List<Profile> ProfilesForReadingInFiles;
        /// <summary>
        /// Read only when the scope is Secondary, where it prefixes the ProcessedItem's profile
        /// name.
        /// </summary>
        private string _PrimaryProfileName;

        /// <summary>
        /// Every collection is created before the try block, so collection members are non-null
        /// even when loading fails. Exceptions are logged, not rethrown, so a failure leaves a
        /// partly built object; for example, FileExplorer stays null if an error occurs before it
        /// is created.
        /// </summary>
        public ProcessData(ProcessedItem.ItemProcessType processType, ProcessScopes processScope, Profile secondaryProfile, List<SimpleFileInfo> newItems, string primaryProfileName = "", List<string> profileNames = null, List<int> profileIds = null)
        {
            ProcessedDate = DateTime.Now;
            ProfilePaths = new Dictionary<int, List<string>>();
            SimpleFileInfos = new List<SimpleFileInfo>();
            ProfilesWithSubsequentOperations = new HashSet<Profile>();
            PerRunExecutionManagerByProfileName = new Dictionary<string, ExecutionManager>();
            RetryManager = new RetryManager();
            RetryInfoFilePathByProfileId = new Dictionary<int, string>();
            SubgroupInfos = new List<SubgroupInfo>();
            KnownPrimarySubgroupFiles = new HashSet<string>();
            FileGroupCandidateCache = new FileGroupCandidateCache();
            // Paths are keyed case-insensitively, so "C:\A.pdf" and "c:\a.pdf" share one due time.
            PostponedFilesDueUtc = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
            ProfilesForReadingInFiles = new List<Profile>();
            DeactivationMonitor = new ProfileDeactivationMonitor();

            try
            {
                ProcessType = processType;
                ProcessScope = processScope;


                // The licence files are read from the app data directory, and the purchase state
                // is taken from them before any profile is loaded.
                PDFLManager pDFLManager = new PDFLManager();
                pDFLManager.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
                SetIsPurchased(pDFLManager.IsPurchased);

                AllProfiles = Profiles.Load().List;


                // On Primary scope, profile statuses are loaded and entries for profiles that no
                // longer exist are dropped.
                if (ProcessScope == ProcessScopes.Primary)
                {
                    ProfileStatusses = PDFShared.Classes.ProfileStatusses.Load();
                    ProfileStatusses.RemoveNonExistingProfiles();

                    if (ProcessType == ProcessedItem.ItemProcessType.Regular)
                    {
                        // Only active profiles are kept, then narrowed by name (case-insensitive)
                        // and by id; a null or empty list skips its filter. Example: names ["a"]
                        // and ids [5] keep only an active profile named "A" whose Id is 5.
                        ProfilesForReadingInFiles = AllProfiles.Where(x => x.General.Active).ToList();
                        if (profileNames?.Any() == true)
                        {
                            ProfilesForReadingInFiles = ProfilesForReadingInFiles
                                .Where(x => profileNames.Any(n => x.General.Name.Equals(n, StringComparison.OrdinalIgnoreCase)))
                                .ToList();
                        }
                        if (profileIds?.Any() == true)
                        {
                            ProfilesForReadingInFiles = ProfilesForReadingInFiles
                                .Where(x => profileIds.Contains(x.General.Id))
                                .ToList();
                        }
                    }
                    else if (ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                    {
                        // Catch-up runs take the profiles listed in the catch-up settings,
                        // whatever their Active flag. Under Primary, any other process type leaves
                        // the list empty.
                        CatchUpSettings = CatchUpSettings.Load();
                        ProfilesForReadingInFiles = AllProfiles.Where(x => CatchUpSettings.ProfileIDs.Contains(x.General.Id)).ToList();
                    }
                }
                else if (ProcessScope == ProcessScopes.PrimaryIndividually || ProcessScope == ProcessScopes.Secondary)  //only single profile, has no file group, unless PrimarySubgroup
                {
                    // Statuses are loaded here without pruning; on Secondary they stay null, so
                    // processed dates are never recorded for that scope.
                    if (ProcessScope == ProcessScopes.PrimaryIndividually)
                    {
                        ProfileStatusses = PDFShared.Classes.ProfileStatusses.Load();
                    }

                    ProfilesForReadingInFiles = new List<Profile> { secondaryProfile };
                    _PrimaryProfileName = primaryProfileName;
                }

                foreach (var profile in ProfilesForReadingInFiles)
                {
                    // Every selected profile's password manager is registered with the shared
                    // provider before any file is read.
                    PDFPasswordProvider.Instance.AddProfilePasswordManager(profile.General.PasswordManager);
                }


                // A null newItems is allowed and simply adds nothing.
                if (newItems != null)
                    SimpleFileInfos.AddRange(newItems);

                // Created only after the profile list is final, because it receives this instance.
                FileExplorer = new FileExplorer(this);

                // Must run before FillFolderPathsOfProfile, which builds folder paths from the
                // monitored paths this step rewrites.
                ReplaceEnvironmentVariables();

                FillFolderPathsOfProfile();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        public List<Profile> AllProfiles { get; set; }
        public ProfileStatusses ProfileStatusses { get; set; }
        public bool IsPurchased { get; private set; }

        private void SetIsPurchased(bool isPurchased)
        {
            IsPurchased = isPurchased;
        }

        public bool IsShuttingDown
        {
            get
            {
                return ShutdownWatcher.Instance.IsShuttingDown;
            }
        }

        public ProcessedItem.ItemProcessType ProcessType { get; set; }
        public ProcessScopes ProcessScope { get; set; }
        public DateTime ProcessedDate { get; set; }
        public Dictionary<int, List<string>> ProfilePaths { get; set; }
        public PDFInfo PDFInfo { get; set; }
        public bool FileWasIgnored { get; set; }
        public List<SimpleFileInfo> SimpleFileInfos { get; set; }
        public HashSet<Profile> ProfilesWithSubsequentOperations { get; set; }  //Profiles with postprocessing (email, save attachments, ...)
        public bool HasDeferredProfilesForCurrentFile { get; set; }
        public FileExplorer FileExplorer { get; set; }
        public CatchUpSettings CatchUpSettings { get; set; }
        public ScheduleRunContext ScheduleRun { get; set; }
        public Dictionary<string, ExecutionManager> PerRunExecutionManagerByProfileName { get; set; }
        public RetryManager RetryManager { get; set; }
        public Dictionary<int, string> RetryInfoFilePathByProfileId { get; set; }

        /// <summary>
        /// Runtime-only grouping for candidate files discovered from one monitored file.
        /// </summary>
        public List<SubgroupInfo> SubgroupInfos { get; set; }

        /// <summary>
        /// Runtime-only marker used to distinguish files that are already known primary
        /// subgroup files from truly new independent source files.
        /// </summary>
        public HashSet<string> KnownPrimarySubgroupFiles { get; set; }

        /// <summary>
        /// Cache of candidate/building/extraction/child-discovery work for runtime subgroup
        /// candidate files.
        /// </summary>
        public FileGroupCandidateCache FileGroupCandidateCache { get; }

        /// <summary>
        /// Runtime-only candidate files that are postponed, with the UTC time they are due.
        /// </summary>
        public Dictionary<string, DateTime> PostponedFilesDueUtc { get; }

        /// <summary>
        /// Keeps the latest due time per path. Example: with 10:05 stored, a new 10:00 is ignored
        /// and a new 10:10 replaces it. A null or empty path returns before the shared count is
        /// touched; otherwise the count is published on every call.
        /// </summary>
        public void RegisterPostponedFile(string filePath, DateTime dueUtc)
        {
            if (string.IsNullOrEmpty(filePath)) return;

            if (!PostponedFilesDueUtc.TryGetValue(filePath, out var existing) || dueUtc > existing)
            {
                PostponedFilesDueUtc[filePath] = dueUtc;
            }

            IPCData.PostponedFileCount = PostponedFilesDueUtc.Count;
        }

        /// <summary>
        /// Returns the same instance so the call can be chained after construction.
        /// </summary>
        public ProcessData WithRetryManager(RetryManager retryManager)
        {
            RetryManager = retryManager;
            return this;
        }

        /// <summary>
        /// Switches to a single retry profile and takes a fresh ProcessedDate, so this retry's
        /// results form a new set of ProcessedItems. It repeats the constructor's setup in the same
        /// order; unlike the constructor it catches nothing, apart from inside
        /// ReplaceEnvironmentVariables.
        /// </summary>
        public void UpdateRetryProfile(Profile profile)
        {
            ProfilesForReadingInFiles = new List<Profile> { profile };
            ProcessedDate = DateTime.Now;
            PDFPasswordProvider.Instance.AddProfilePasswordManager(profile.General.PasswordManager);
            ProfileStatusses = PDFShared.Classes.ProfileStatusses.Load();
            FileExplorer = new FileExplorer(this);
            ReplaceEnvironmentVariables();
            FillFolderPathsOfProfile();
        }

        /// <summary>
        /// Set of soft-deleted / deactivated profile IDs. Profiles in this set are excluded
        /// from ProcessData pipelines so that a mid-run delete stops further work.
        /// </summary>
        public ProfileDeactivationMonitor DeactivationMonitor { get; set; }

        /// <summary>
        /// With no monitor, the list is returned unfiltered. The filter is lazy, so the
        /// deactivation check runs when callers call ToList, not when this method returns.
        /// </summary>
        private IEnumerable<Profile> ExcludeDeactivated(IEnumerable<Profile> list)
        {
            return DeactivationMonitor == null
                ? list
                : list.Where(p => !DeactivationMonitor.IsDeactivatedOrDeleted(p.General.Id));
        }

        /// <summary>
        /// Profiles among those read in files whose file group has subgroups. Deactivated /
        /// soft-deleted profiles are excluded so a mid-run delete stops further work.
        /// </summary>
        public List<Profile> GetProfilesWithAFileGroup()
        {
            return ExcludeDeactivated(ProfilesForReadingInFiles.Where(x => x.FileGroup.GetHasSubgroups()))
                .ToList();
        }

        public List<Profile> GetProfilesForReadingInFiles()
        {
            // Returns the same list instance rather than a copy, so changes made by callers affect
            // this run.
            return ProfilesForReadingInFiles;
        }

        /// <summary>
        /// Profiles in the current process scope, without deactivated / soft-deleted profiles.
        /// On Primary scope only profiles without secondary subgroups and without a primary
        /// subgroup that can contain multiple files are returned.
        /// </summary>
        public List<Profile> GetProfilesInScope()
        {
            // On Primary, profiles with secondary subgroups or with a primary subgroup that can
            // hold several files are left out. Every other scope returns all profiles that are not
            // deactivated.
            if (ProcessScope == ProcessScopes.Primary)
            {
                return ExcludeDeactivated(
                    ProfilesForReadingInFiles.Where(x => !x.FileGroup.SecondarySubgroups.Any() && !x.FileGroup.PrimarySubgroupCanContainMultipleFiles)).ToList();
            }

            return ExcludeDeactivated(ProfilesForReadingInFiles).ToList();
        }

        private void ReplaceEnvironmentVariables()
        {
            try
            {
                EnvironmentVariablesHelper.ReplaceInMonitoredFolderPaths(ProfilesForReadingInFiles);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        private void FillFolderPathsOfProfile()
        {
            // Cleared first, so a retry profile does not inherit the previous profile's paths. Add
            // throws if two profiles share an Id.
            ProfilePaths.Clear();
            foreach (var profile in ProfilesForReadingInFiles)
            {
                // One profile per call, so each Id maps only to its own folders.
                List<string> folderPaths = SubFolderHelper.GetFolderPaths(new List<Profile> { profile });
                ProfilePaths.Add(profile.General.Id, folderPaths);
            }
        }

        /// <summary>
        /// Records dates only on Primary and PrimaryIndividually scopes, and only when statuses
        /// were loaded. Regular and Retry runs record the regular date. Other runs need catch-up
        /// settings, which are loaded only for Primary catch-up runs.
        /// </summary>
        public void AddOrUpdateProfilesProcessedDate(int profileId)
        {
            if (ProcessScope != ProcessScopes.Primary && ProcessScope != ProcessScopes.PrimaryIndividually)
                return;

            if (ProfileStatusses == null)
                return;

            if (ProcessType == ProcessedItem.ItemProcessType.Regular || ProcessType == ProcessedItem.ItemProcessType.Retry)
            {
                ProfileStatusses.AddOrUpdateProfilesRegularlyProcessedDate(profileId);
            }
            else if (CatchUpSettings != null)
            {
                // Without a period limit, the status class's unlimited bounds are used instead of
                // the configured range.
                DateTime dateFrom = CatchUpSettings.LimitPeriod ? CatchUpSettings.DateFrom : ProfileStatus.cUnlimitedCaughtUpFrom;
                DateTime dateTo = CatchUpSettings.LimitPeriod ? CatchUpSettings.DateTo : ProfileStatus.cUnlimitedCaughtUpTo;
                // If PDFInfo is null, both file dates fall back to DateTime.MinValue before the
                // received time is derived.
                DateTime fileReceivedTime = ProfileInactivityChecker.GetFileReceivedTime(PDFInfo?.DateCreated ?? DateTime.MinValue, PDFInfo?.DateModified ?? DateTime.MinValue, DateTime.Now);
                ProfileStatusses.AddOrUpdateSubsequentlyProcessedDate(profileId, dateFrom, dateTo, fileReceivedTime);
            }
        }

        public ProcessedItem GetExistingOrNewProcessedItem(Profile profile)
        {
            // Matching on ProcessedDate gives one item per profile per run; a later run with a
            // different date creates a new item. PDFInfo must be non-null.
            var profileProcessedItem = PDFInfo.ProcessedItems.FirstOrDefault(x => x.ProfileId == profile.General.Id && x.ProcessedDate == ProcessedDate);

            if (profileProcessedItem == null)
            {
                profileProcessedItem = new ProcessedItem
                {
                    ProcessType = ProcessType,
                    ProcessedDate = ProcessedDate,
                    PDFInfoId = PDFInfo.Id,
                    ProfileId = profile.General.Id,
                    ProfileName = ((ProcessScope == ProcessScopes.Secondary) ? _PrimaryProfileName + Resources.Resources_GetExistingOrNewProcessedItem_ + profile.General.Name : profile.General.Name)
                };

                PDFInfo.ProcessedItems.Add(profileProcessedItem);
            }

            return profileProcessedItem;
        }

        /// <summary>
        /// Called after every task. Failure status is recorded for every outcome, but only four
        /// statuses reach the ProcessedItem. Later steps depend on the item-existence check coming
        /// before the item is created.
        /// </summary>
        public void AfterTaskFinished(TaskObjects taskObjects, TaskData taskData)
        {
            var profile = taskObjects.Profile;

            ProcessFailureManager.Instance.AddProcessStatus(this, taskObjects, taskData);

            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success)
            {
                // Only successful tasks that expose an execution manager can run a program.
                if (taskObjects.Task is IExecutionManager executionManager)
                    AddExecutionManagerToPerRunExecutionManagers(executionManager.ExecutionManager, taskObjects.PDFInfo.CurrentPath.GetFullPath());
            }

            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success || taskData.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
            {
                if (ProcessType == ProcessedItem.ItemProcessType.Regular || ProcessType == ProcessedItem.ItemProcessType.Retry)
                {
                    if (!PDFInfo.ProcessedItems.Any(x => x.ProfileId == profile.General.Id && x.ProcessedDate == ProcessedDate))
                    {
                        profile.Notification.ExecutePlaySoundAsync();
                    }
                }

                AddOrUpdateProfilesProcessedDate(profile.General.Id);
            }

            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success || taskData.ProcessStatus == TaskData.TaskProcessStatus.Error || taskData.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten || taskData.ProcessStatus == TaskData.TaskProcessStatus.NoMatch)
            {
                var profileProcessedItem = GetExistingOrNewProcessedItem(profile);
                profileProcessedItem.AddTaskData(taskData);

                if (taskData is TaskDataSendEmail sendEmailData
                    && sendEmailData.SavedAsDraft
                    && !string.IsNullOrEmpty(sendEmailData.DraftId))
                {
                    // Points the email draft at this file, this item and the index of the item's
                    // last send-email entry.
                    EmailDraftManager.Instance.UpdateMetadataReferences(
                        sendEmailData.DraftId,
                        profileProcessedItem.PDFInfoId,
                        profileProcessedItem.Id,
                        profileProcessedItem.DataListSendEmail.Count - 1);
                }

                ProcessingFileInfos.Instance.AddFinishedTaskInfo(taskObjects.PDFInfo.OriginalPath.GetFullPath(), taskObjects.Profile, taskData, profileProcessedItem);

                if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success)
                {
                    CrashRecoveryManager.MarkSideEffectingTaskCompleted();
                }

                // For retries, this waits until some profile has processed the file in this run.
                // The retry info is removed only when no current item has errors or failure flags.
                if (ProcessType == ProcessedItem.ItemProcessType.Retry && GetFileHasBeenProcessedByAnyProfile())
                {
                    if (RetryManager.GetIsLastTryOfCurrentRetryInfo())
                    {
                        profileProcessedItem.IsLastRetry = true;
                    }

                    if (!GetFileProcessingHasErrors())
                    {
                        RetryManager.RemoveCurrentRetryInfoAfterSuccess();
                    }
                }
            }

            // Does nothing unless the manager has RunProgram set. A run-once manager is stored
            // under the first key for its profile and task type; later duplicates are ignored and
            // it runs later in TrySubsequentlyRunOncePerRunExecutionManagers. Otherwise the
            // program runs at once, except for split tasks that target parent folders after
            // completion, and the further-process data is added to the item.
            void AddExecutionManagerToPerRunExecutionManagers(ExecutionManager executionManager, string destination)
            {
                if (!executionManager.RunProgram)
                    return;

                if (executionManager.RunOnlyOnce)
                {
                    string key = string.Concat(taskObjects.Profile.General.Name, cPerRunKeySeparator, taskData.GetTaskType().ToString());
                    if (!PerRunExecutionManagerByProfileName.ContainsKey(key))
                    {
                        PerRunExecutionManagerByProfileName.Add(key, executionManager);
                    }
                }
                else if (!(taskData is TaskDataSplit) || executionManager.SplittingOption != ExecutionManager.SplittingOptions.TargetParentFoldersAfterCompletion)
                {
                    var furtherProcessData = new TaskDataFurtherProcess { Destination = destination };
                    executionManager.ExecuteRunProgram(furtherProcessData, taskObjects.ExtractionResults, PDFInfo, ProcessedDate);
                    GetExistingOrNewProcessedItem(profile).AddTaskData(furtherProcessData);
                }
            }
        }

        public void AddToProfilesWithSubsequentOperations(Profile profile)
        {
            ProfilesWithSubsequentOperations.Add(profile);
        }

        public bool GetPostProcessingWasCancelled()
        {
            return ProcessType == ProcessedItem.ItemProcessType.Subsequent && IPCData.CancelPostProcessing;
        }

        /// <summary>
        /// Runs the stored once-per-run programs in sorted key order and collects every failure, so
        /// one failure does not stop the rest. Example: failures "x" and "y" give "\"x\"" and
        /// "\"y\"" on separate lines, and the method returns false.
        /// </summary>
        public bool TrySubsequentlyRunOncePerRunExecutionManagers(out string errorMessage)
        {
            List<string> errorMessages = new List<string>();

            foreach (string profileName in PerRunExecutionManagerByProfileName.Keys.OrderBy(x => x))
            {
                if (!ExecutionManager.TryExecuteSubsequentlyRunProgram(profileName, PerRunExecutionManagerByProfileName[profileName], out errorMessage))
                {
                    errorMessages.Add(errorMessage);
                }
            }

            // The out variable is reused in the loop and only overwritten here with the joined
            // result.
            errorMessage = String.Join(Environment.NewLine, errorMessages.Select(x => cErrorMessageQuote + x + cErrorMessageQuote));

            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Profiles are looked up in the argument's profile list, not this instance's; items whose
        /// profile is not there get no profile notification. The four checks are independent, so an
        /// error on the last retry sends both the error mail and the retry mail.
        /// </summary>
        public void SendNotifications(ProcessData processData, out bool hasSent)
        {
            hasSent = false;

            foreach (var item in GetCurrentProcessedItemsAsList())
            {
                var profile = processData.ProfilesForReadingInFiles.FirstOrDefault(x => x.General.Id == item.ProfileId);

                if (profile != null)
                {
                    SendNotification(profile, item, profile.Notification.NotifyOnSuccess && item.GetProcessStatus() == TaskData.TaskProcessStatus.Success, TaskDataNotify.NotificationTypes.Success, out var hasSentWasSuccessful1);
                    SendNotification(profile, item, profile.Notification.NotifyOnError && item.GetProcessStatus() == TaskData.TaskProcessStatus.Error, TaskDataNotify.NotificationTypes.Error, out var hasSentRequestErrorTask2);
                    SendNotification(profile, item, profile.Notification.NotifyOnNoFurtherRetries && item.GetProcessStatus() == TaskData.TaskProcessStatus.Error && item.IsLastRetry, TaskDataNotify.NotificationTypes.Retry, out var hasSentRetryWasSuccessful);
                    SendNotification(profile, item, profile.Notification.NotifyOnPartialProcessing && item.GetIsPartialProcessing(), TaskDataNotify.NotificationTypes.PartialProcessing, out var hasSentRequestPartialProcessing);
                    hasSent = hasSent || hasSentWasSuccessful1 || hasSentRequestErrorTask2 || hasSentRetryWasSuccessful || hasSentRequestPartialProcessing;
                }
            }

            var noMatchEligibleItems = GetCurrentProcessedItemsAsList();

            // Whether a no-match mail goes out depends on this run's items, the process type,
            // whether profiles were deferred for the file, and the processing options.
            if (NoMatchNotificationMigration.ShouldSendNoMatchNotification(
                    noMatchEligibleItems,
                    ProcessType,
                    HasDeferredProfilesForCurrentFile,
                    Options.Instance.Processing))
            {
                var lastRunProcessedItem = noMatchEligibleItems.FirstOrDefault(x => x.IsNoMatch);
                if (lastRunProcessedItem != null)
                {
                    lastRunProcessedItem.AddTaskData(new TaskDataNotify
                    {
                        Type = TaskDataNotify.Types.Notify,
                        NotificationType = TaskDataNotify.NotificationTypes.NoMatch,
                        ProfileName = String.Empty
                    });

                    // The profile name is blanked only while the mail is built and is restored
                    // afterwards, so the item keeps its name.
                    var originalProfileName = lastRunProcessedItem.ProfileName;
                    lastRunProcessedItem.ProfileName = String.Empty;
                    Notification.DoSendMail(
                        PDFInfo,
                        lastRunProcessedItem,
                        TaskDataNotify.NotificationTypes.NoMatch,
                        Options.Instance.Processing.RecipientsOnNoMatch,
                        NoMatchNotificationMigration.BuildReasonText(noMatchEligibleItems));
                    lastRunProcessedItem.ProfileName = originalProfileName;
                    hasSent = true;
                }
            }
        }

        private void SendNotification(Profile profile, ProcessedItem profileProcessedItem, bool success, TaskDataNotify.NotificationTypes notificationType, out bool hasSent)
        {
            hasSent = false;

            if (success)
            {
                profile.Notification.SendMail(PDFInfo, profileProcessedItem, notificationType);
                hasSent = true;
            }
        }

        /// <summary>
        /// Waits one second per pass, for at most the configured number of seconds, and stops early
        /// on cancellation or shutdown. Example: 3 runs at most three sleeps; 0 or less does not
        /// wait.
        /// </summary>
        public void DelaySubsequentProcessing()
        {
            int delaySeconds = Options.Instance.Processing.PauseUntilProcessingNextMessage;

            while (!IPCData.CancelPostProcessing && !IsShuttingDown && delaySeconds-- > 0)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Same wait as DelaySubsequentProcessing, but it ignores the post-processing cancel flag.
        /// </summary>
        public void DelayRegularProcessing()
        {
            int delaySeconds = Options.Instance.Processing.PauseUntilProcessingNextMessage;

            while (!IsShuttingDown && delaySeconds-- > 0)
            {
                Thread.Sleep(1000);
            }
        }


        public List<ProcessedItem> GetCurrentProcessedItemsAsList()
        {
            // Returns an empty list when no file is loaded, so the queries below count nothing
            // instead of throwing.
            if (PDFInfo?.ProcessedItems == null)
                return new List<ProcessedItem>();

            return PDFInfo.ProcessedItems.Where(x => x.ProcessedDate == ProcessedDate).ToList();
        }

        public bool GetFileProcessingHasErrors()
        {
            // Counts as failed if any current task has Error status, or if any group building,
            // extraction, text or metadata reading flag is set.
            return GetCurrentProcessedItemsAsList().Any(x => x.GetTaskDataListJoined(true).Any(y => y.ProcessStatus == TaskData.TaskProcessStatus.Error) || x.GroupBuildingFailed || x.GroupDataExtractionFailed || x.ReadingDocumentTextFailed || x.ReadingMetadataFailed);
        }

        public bool GetFileHasBeenProcessedByAnyProfile()
        {
            return GetCurrentProcessedItemsAsList().Any(x => x.GetTaskDataListJoined(true).Any());
        }

        public bool GetAnyProfileSucceeded()
        {
            // True if some item has no main-task errors and at least one successful main task.
            return GetCurrentProcessedItemsAsList().Any(x => !x.GetAnyMainTaskHadErrors() && x.GetMainTaskDataListJoined().Any(y => y.ProcessStatus == TaskData.TaskProcessStatus.Success));
        }

        public bool GetFileHasBeenProcessedByProfile(int profileId)
        {
            // True as soon as an item exists for the profile in this run, whatever its status.
            return GetCurrentProcessedItemsAsList().Any(x => x.ProfileId == profileId);
        }

        public int GetSuccessfulProcessingsCount()
        {
            // Counts successful main tasks across all profiles' items from this run.
            return GetCurrentProcessedItemsAsList().SelectMany(x => x.GetMainTaskDataListJoined()).Count(y => y.ProcessStatus == TaskData.TaskProcessStatus.Success);
        }

        public int GetNotOverwrittenCount()
        {
            return GetCurrentProcessedItemsAsList().SelectMany(x => x.GetMainTaskDataListJoined()).Count(y => y.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten);
        }
    }
}
