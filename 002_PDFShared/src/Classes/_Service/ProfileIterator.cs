/*
 * Decides, for the PDF held in the shared task objects, which profiles in scope run their tasks,
 * then runs them one profile at a time in name order. Each candidate profile passes a chain of
 * checks: the process is not cancelled, the file still exists, the profile's folders match the
 * current folder, the file is not a skipped recurring or already processed file, the filter
 * accepts it, no deferral is pending, the schedule window is open, and any delay has run. Only
 * then does RunTasksForProfile run each active task. CacheRecurringFileStatus is called at the
 * start of both loops, because ShouldSkipRecurringFile reads the cached result. The outcome sets
 * and reasons build up across calls until Reset clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using PDFShared.Classes._Options;
using PDFShared.Classes._Profile;
using PDFShared.Classes._Service;
using PDFShared.Classes._Service._Logging;
using PDFShared.Classes._Service._Processing;
using PDFShared.Classes._Task;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Holds the per-file outcome of profile selection so that callers can report why profiles did
    /// not run after either loop returns.
    /// </summary>
    public class ProfileIterator
    {
        /// <summary>
        /// Shared process state: profiles in scope, their folder paths, process type, catch-up
        /// settings and the processed-item log that the checks read and write.
        /// </summary>
        private readonly ProcessData _processData;
        /// <summary>
        /// Shared with every runner; the loops set Profile and Task on it before each runner
        /// performs.
        /// </summary>
        private readonly TaskObjects _taskObjects;
        /// <summary>
        /// Ids of schedule-using profiles whose filter matched but whose time window was closed or
        /// already used.
        /// </summary>
        private readonly HashSet<int> _profilesSkippedDueToTimeWindow = [];
        /// <summary>
        /// Ids of schedule-using profiles whose filter accepted the file, whether or not they then
        /// ran.
        /// </summary>
        private readonly HashSet<int> _profilesWithMatchingFilter = [];
        private readonly HashSet<int> _profilesRejectedByFilter = [];
        /// <summary>
        /// Keyed by profile name, not id, so two profiles that share a name overwrite each other's
        /// reason.
        /// </summary>
        private readonly Dictionary<string, string> _noMatchReasonsByProfile = [];
        /// <summary>
        /// Profile id mapped to the UTC time before which the file is held back for that profile.
        /// </summary>
        private readonly Dictionary<int, DateTime> _profilesDeferred = [];
        /// <summary>
        /// Built on first use by GetDeferralInfos and keyed by file hash; Reset does not clear it,
        /// so it is loaded at most once per instance.
        /// </summary>
        private Dictionary<string, DeferredProcessingInfo> _deferralInfos;
        /// <summary>
        /// Set when at least one profile's folder list contains the current folder, even if that
        /// profile is then skipped.
        /// </summary>
        private bool _anyProfileFolderMatched;
        /// <summary>
        /// Null until CacheRecurringFileStatus runs and again after Reset; while null,
        /// ShouldSkipRecurringFile asks FileHashes directly.
        /// </summary>
        private bool? _isMovedRecurringFileCache;

        public HashSet<int> ProfilesSkippedDueToTimeWindow => _profilesSkippedDueToTimeWindow;
        public HashSet<int> ProfilesWithMatchingFilter => _profilesWithMatchingFilter;
        public HashSet<int> ProfilesRejectedByFilter => _profilesRejectedByFilter;
        public Dictionary<string, string> NoMatchReasonsByProfile => _noMatchReasonsByProfile;
        public Dictionary<int, DateTime> ProfilesDeferred => _profilesDeferred;
        public bool AnyProfileFolderMatched => _anyProfileFolderMatched;

        /// <summary>
        /// TestHangInTaskSeam reads this variable; a positive millisecond value makes it sleep
        /// before a profile's tasks.
        /// </summary>
        public const string cTestHangInTaskEnvVar = "APP2_TEST_HANG_IN_TASK_MS";

        public ProfileIterator(ProcessData processData, TaskObjects taskObjects)
        {
            _processData = processData;
            _taskObjects = taskObjects;
        }

        /// <summary>
        /// Produces one "name: reason" line per entry, joined by new lines; with no entries it
        /// returns an empty string.
        /// </summary>
        public string GetNoMatchReasonsSummary() =>
            string.Join(Environment.NewLine, NoMatchReasonsByProfile.Select(entry => $"{entry.Key}: {entry.Value}"));

        /// <summary>
        /// Clears every per-file outcome and both flags so the next file starts fresh; the loaded
        /// deferral map is kept.
        /// </summary>
        public void Reset()
        {
            ProfilesSkippedDueToTimeWindow.Clear();
            ProfilesWithMatchingFilter.Clear();
            ProfilesRejectedByFilter.Clear();
            NoMatchReasonsByProfile.Clear();
            ProfilesDeferred.Clear();
            _anyProfileFolderMatched = false;
            _isMovedRecurringFileCache = null;
        }

        /// <summary>
        /// The caller's set is read to skip profiles and is also extended with each profile that
        /// runs here, so a later pass over the same set will not run them again.
        /// </summary>
        public void RunTasksForProfilesNotWaitingOnFileGroups(HashSet<int> alreadyProcessedProfileIds, PDFInfo pdfInfo)
        {
            // Ids of profiles that own a file group; ShouldProcessWithoutWaiting uses them to hold
            // back profiles waiting on such a group.
            HashSet<int> fileGroupProfileIds = _processData.GetProfilesWithAFileGroup()
                .Select(profile => profile.General.Id)
                .ToHashSet();

            // Copied before any runner performs so that runners see the current subgroups and
            // process type.
            _taskObjects.SubgroupInfos = _processData.SubgroupInfos;
            _taskObjects.ProcessType = _processData.ProcessType;
            // Must run before the loop; otherwise ShouldSkipRecurringFile would hit FileHashes
            // once for each profile.
            CacheRecurringFileStatus(pdfInfo);
            // Sorting by name fixes the run order; MarkProfilesSkippedByStop relies on the same
            // name order to list the profiles a stop cut off.
            foreach (var currentProfile in _processData.GetProfilesInScope()
                         .Where(profile => !alreadyProcessedProfileIds.Contains(profile.General.Id) && ShouldProcessWithoutWaiting(profile, fileGroupProfileIds, pdfInfo))
                         .OrderBy(profile => profile.General.Name))
            {
                // Re-checked for each profile because a task of the previous profile may have
                // moved or deleted the file; the walk then ends for all remaining profiles.
                if (_processData.GetPostProcessingWasCancelled() || !File.Exists(_taskObjects.PDFInfo.CurrentPath.GetFullPath()))
                    return;

                // A profile whose folder list does not include the current folder is passed over
                // without any reason being recorded.
                if (_processData.ProfilePaths[currentProfile.General.Id].Any(folderPath => SubFolderHelper.FolderPathsEqual(folderPath, _taskObjects.FolderPath)))
                {
                    _anyProfileFolderMatched = true;

                    if (ShouldSkipRecurringFile(currentProfile, pdfInfo))
                    {
                        NoMatchReasonsByProfile[currentProfile.General.Name] = SharedGlobalStrings.WiederkehrendeDateiUebersprungen;
                        continue;
                    }

                    // Unlike the recurring case, no reason is recorded here.
                    if (ShouldSkipAlreadyProcessedFile(currentProfile, pdfInfo))
                        continue;

                    // The filter reports both an explicit reason and the list of criteria it
                    // evaluated, used below to build the log text.
                    if (!currentProfile.Filter.IsValidFile(pdfInfo, new ExtractionFilterContext(currentProfile, _taskObjects.DataExtractionManager), out string noMatchReason, out List<Filter.Criteria> criteriaReport))
                    {
                        ProfilesRejectedByFilter.Add(currentProfile.General.Id);
                        // The no-match actions (moving the file) act on the profiles with subsequent operations.
                        _processData.AddToProfilesWithSubsequentOperations(currentProfile);
                        // Prefer an explicit constraint message (created-date / catch-up snapshot) over the
                        // generic criteria summary — otherwise the task log omits why the file was skipped.
                        string reason = !string.IsNullOrEmpty(noMatchReason) ? noMatchReason : Filter.GetCriteriaDescription(criteriaReport);
                        // An empty reason, from either source, leaves any earlier entry for this
                        // profile name untouched.
                        if (!string.IsNullOrEmpty(reason))
                            NoMatchReasonsByProfile[currentProfile.General.Name] = reason;
                        continue;
                    }

                    if (currentProfile.General.UseProfileProcessingSchedule)
                        ProfilesWithMatchingFilter.Add(currentProfile.General.Id);
                    // In a catch-up run set to ignore deferring profiles, a profile with
                    // postponement on is dropped before the deferral check, so it never appears in
                    // ProfilesDeferred.
                    if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent &&
                        (_processData.CatchUpSettings?.IgnoreProfilesWithActiveDeferrals ?? false) &&
                        (currentProfile.General.Postponement?.PostponeProcessing ?? false))
                        continue;

                    // A pending deferral takes precedence over the schedule check, so a deferred
                    // profile never reaches the time window test.
                    if (TryGetDeferralEarliestUtc(currentProfile, out DateTime earliestUtc))
                    {
                        ProfilesDeferred[currentProfile.General.Id] = earliestUtc;
                        continue;
                    }

                    if (!IsProfileProcessingTimeValid(currentProfile, pdfInfo))
                    {
                        if (currentProfile.General.UseProfileProcessingSchedule)
                            ProfilesSkippedDueToTimeWindow.Add(currentProfile.General.Id);
                        continue;
                    }

                    // False means the run was cancelled or the file vanished while waiting, so no
                    // further profile is tried.
                    if (!ApplyDelayBeforeProcessing(currentProfile))
                        return;

                    RunTasksForProfile(currentProfile);
                    // Recorded even if the tasks failed, so the same profile is never retried in
                    // this pass.
                    alreadyProcessedProfileIds.Add(currentProfile.General.Id);
                    if (currentProfile.General.StopProcessingAfterApplying)
                    {
                        // Stop applies only when the profile really processed the file and logged
                        // at least one successful item; a profile whose tasks all failed lets
                        // later profiles run.
                        if (_processData.GetFileHasBeenProcessedByProfile(currentProfile.General.Id) &&
                            _processData.GetCurrentProcessedItemsAsList().Any(item => item.ProfileId == currentProfile.General.Id && item.GetProcessStatus() == TaskData.TaskProcessStatus.Success))
                        {
                            MarkProfilesSkippedByStop(currentProfile, alreadyProcessedProfileIds);
                            // Set on the caller's PDFInfo so that code after this method can tell
                            // the stop fired.
                            pdfInfo.StopProcessingAfterApplyingTriggered = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records on the stop profile's last successful item the names of profiles that would have
        /// run after it: active, not yet processed, matching the current folder, and with a name
        /// that sorts after the stop profile under current culture. For example, a stop on "B" with
        /// matching profiles "A", "C" and "D" lists "C" and "D". Any error is logged rather than
        /// thrown, so the stop itself still takes effect.
        /// </summary>
        private void MarkProfilesSkippedByStop(Profile stopProfile, HashSet<int> alreadyProcessedProfileIds)
        {
            try
            {
                var stopItem = _processData.GetCurrentProcessedItemsAsList()
                    .LastOrDefault(item => item.ProfileId == stopProfile.General.Id && item.GetProcessStatus() == TaskData.TaskProcessStatus.Success);
                // No successful item means there is nowhere to store the list, so nothing is
                // recorded.
                if (stopItem == null)
                    return;

                string stopProfileName = stopProfile.General.Name ?? string.Empty;
                stopItem.ProfilesSkippedByStop = _processData.GetProfilesInScope()
                    .Where(profile =>
                        profile.General.Active &&
                        profile.General.Id != stopProfile.General.Id &&
                        (alreadyProcessedProfileIds == null || !alreadyProcessedProfileIds.Contains(profile.General.Id)) &&
                        string.Compare(profile.General.Name ?? string.Empty, stopProfileName, StringComparison.CurrentCulture) > 0 &&
                        _processData.ProfilePaths.TryGetValue(profile.General.Id, out var folderPaths) &&
                        folderPaths.Any(folderPath => SubFolderHelper.FolderPathsEqual(folderPath, _taskObjects.FolderPath)))
                    .OrderBy(profile => profile.General.Name)
                    .Select(profile => profile.General.Name)
                    .ToList();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Waits the profile's delay in one-second steps, publishing a countdown for display, then
        /// checks cancellation and file existence only once the whole delay has passed. A delay of
        /// zero or less returns true at once without those checks.
        /// </summary>
        public bool ApplyDelayBeforeProcessing(Profile profile)
        {
            if (profile.General.DelayBeforeProcessingSeconds <= 0)
                return true;

            int delayInMilliseconds = profile.General.DelayBeforeProcessingSeconds * 1000;
            for (int elapsedDelayInMilliseconds = 0; elapsedDelayInMilliseconds < delayInMilliseconds; elapsedDelayInMilliseconds += 1000)
            {
                // Elapsed time grows in whole seconds, so the rounding yields whole counts; a
                // 3-second delay shows 3, 2, 1 and sleeps three times.
                int remainingDelayInSeconds = (int)Math.Round((delayInMilliseconds - elapsedDelayInMilliseconds) / 1000d);
                IPCData.DelayBeforeProcessingInfo = $"{profile.General.Name}: {SharedGlobalStrings.VerzoegerungVorDerVerarbeitung} {remainingDelayInSeconds} {SharedGlobalStrings.SekundenMitKlammer}";
                SleepHelper.Instance.Sleep(1000);
            }

            // Clears the countdown text so it does not linger once the wait ends.
            IPCData.ResetDelayBeforeProcessingInfo();
            return !_processData.GetPostProcessingWasCancelled() && File.Exists(_taskObjects.PDFInfo.CurrentPath.GetFullPath());
        }

        /// <summary>
        /// WaitForNone never waits. WaitForSelected waits only if a selected id belongs to a
        /// profile that owns a file group and whose filter accepts this file. Every other mode,
        /// WaitForAll included, always waits. For example, with selected ids {3, 7}, where only 7
        /// owns a file group and its filter rejects the file, the profile runs now.
        /// </summary>
        public bool ShouldProcessWithoutWaiting(Profile profile, HashSet<int> fileGroupProfileIds, PDFInfo pdfInfo)
        {
            return profile.General.FileGroupWaitMode switch
            {
                General.FileGroupWaitModes.WaitForNone => true,
                General.FileGroupWaitModes.WaitForSelected => !profile.General.WaitForFileGroupProfileIds.Any(profileId =>
                    fileGroupProfileIds.Contains(profileId) && GetFileGroupProfileIfRelevant(profileId, pdfInfo) != null),
                _ => false // WaitForAll
            };
        }

        /// <summary>
        /// Returns the file-group profile with this id only when its filter accepts the file; an
        /// unknown id, or a profile without a file group, yields null.
        /// </summary>
        public Profile GetFileGroupProfileIfRelevant(int profileId, PDFInfo pdfInfo)
        {
            var profileWithFileGroup = _processData.GetProfilesWithAFileGroup()
                .FirstOrDefault(profile => profile.General.Id == profileId);
            if (profileWithFileGroup == null)
                return null;

            return profileWithFileGroup.Filter.IsValidFile(pdfInfo, new ExtractionFilterContext(profileWithFileGroup, _taskObjects.DataExtractionManager), out _, out _)
                ? profileWithFileGroup
                : null;
        }

        /// <summary>
        /// Test seam: lets the test suite induce a hang inside a profile's task run
        /// without running real PDF tasks. Only active when the env var is
        /// set to a positive millisecond value.
        /// </summary>
        private static void TestHangInTaskSeam()
        {
            try
            {
                string hangMs = Environment.GetEnvironmentVariable(cTestHangInTaskEnvVar);
                // A missing, non-numeric, zero or negative value leaves processing untouched; a
                // valid value blocks the calling thread.
                if (!string.IsNullOrEmpty(hangMs) && int.TryParse(hangMs, out int ms) && ms > 0)
                    Thread.Sleep(ms);
            }
            catch
            {
                // never block real processing due to a malformed env value
            }
        }

        /// <summary>
        /// Records the profile for crash recovery and publishes it on the task objects before any
        /// task runs. Active tasks then run in list order with a new runner for each, and the
        /// failure manager can end the chain before any task. The None type, and any type not
        /// listed, does nothing.
        /// </summary>
        public virtual void RunTasksForProfile(Profile profile)
        {
            CrashRecoveryManager.UpdateCurrentProfile(profile.General.Id, profile.General.Name);
            _taskObjects.Profile = profile;
            TestHangInTaskSeam();
            foreach (var taskSettings in profile.Tasks.List.Where(task => task.Active))
            {
                // Abort further tasks in this profile if the chain has been terminated.
                if (!ProcessFailureManager.Instance.GetCanApplyProfile(profile))
                    return;

                // Set before the runner is built because RunTaskIfShouldExecute and the runner
                // read the current task from the shared objects.
                _taskObjects.Task = taskSettings;
                switch (taskSettings.GetTaskType())
                {
                    case TaskSettings.Types.Rename:
                        RunTaskIfShouldExecute(new RenameRunner(_processData));
                        break;
                    case TaskSettings.Types.Move:
                        RunTaskIfShouldExecute(new MoveRunner(_processData));
                        break;
                    case TaskSettings.Types.Copy:
                        RunTaskIfShouldExecute(new CopyRunner(_processData));
                        break;
                    case TaskSettings.Types.SaveAttachments:
                        RunTaskIfShouldExecute(new SaveAttachmentsRunner(_processData));
                        break;
                    case TaskSettings.Types.SaveExtract:
                        RunTaskIfShouldExecute(new SaveExtractRunner(_processData));
                        break;
                    case TaskSettings.Types.Print:
                        RunTaskIfShouldExecute(new PrintRunner(_processData));
                        break;
                    case TaskSettings.Types.Merge:
                        RunTaskIfShouldExecute(new MergeRunner(_processData));
                        break;
                    case TaskSettings.Types.Split:
                        RunTaskIfShouldExecute(new SplitRunner(_processData));
                        break;
                    case TaskSettings.Types.SendEmail:
                        RunTaskIfShouldExecute(new SendEmailRunner(_processData));
                        break;
                    case TaskSettings.Types.OCR:
                        RunTaskIfShouldExecute(new OCRRunner(_processData));
                        break;
                    case TaskSettings.Types.Delete:
                        RunTaskIfShouldExecute(new DeleteRunner(_processData));
                        break;
                    case TaskSettings.Types.UseTemplate:
                        RunTaskIfShouldExecute(new UseTemplateRunner(_processData));
                        break;
                    case TaskSettings.Types.ChangeFileProtection:
                        RunTaskIfShouldExecute(new ChangeFileProtectionRunner(_processData));
                        break;
                    case TaskSettings.Types.Compress:
                        RunTaskIfShouldExecute(new CompressRunner(_processData));
                        break;
                    case TaskSettings.Types.EmbedAttachments:
                        RunTaskIfShouldExecute(new EmbedAttachmentsRunner(_processData));
                        break;
                    case TaskSettings.Types.CreateZugferd:
                        RunTaskIfShouldExecute(new ZugferdRunner(_processData));
                        break;
                    case TaskSettings.Types.ConvertToPdfA:
                        RunTaskIfShouldExecute(new ConvertToPdfARunner(_processData));
                        break;
                    case TaskSettings.Types.RemovePages:
                        RunTaskIfShouldExecute(new RemovePagesRunner(_processData));
                        break;
                    case TaskSettings.Types.AddAnnotations:
                        RunTaskIfShouldExecute(new AddAnnotationsRunner(_processData));
                        break;
                    case TaskSettings.Types.InsertBarcode:
                        RunTaskIfShouldExecute(new InsertBarcodeRunner(_processData));
                        break;
                    case TaskSettings.Types.ReplaceContent:
                        RunTaskIfShouldExecute(new ReplaceContentRunner(_processData));
                        break;
                    case TaskSettings.Types.FlattenPages:
                        RunTaskIfShouldExecute(new FlattenPagesRunner(_processData));
                        break;
                    case TaskSettings.Types.AutoRotatePages:
                        RunTaskIfShouldExecute(new AutoRotatePagesRunner(_processData));
                        break;
                    case TaskSettings.Types.RedactText:
                        RunTaskIfShouldExecute(new RedactTextRunner(_processData));
                        break;
                    case TaskSettings.Types.SaveToDatabase:
                        RunTaskIfShouldExecute(new SaveToDatabaseRunner(_processData));
                        break;
                    case TaskSettings.Types.None:
                        break;
                }
            }
        }

        /// <summary>
        /// General loop over profiles in scope. The caller's set may be null here, and no filter
        /// rejection reason is recorded. In a retry run, the folder match and the filter are both
        /// treated as passed.
        /// </summary>
        public void RunTasks(HashSet<int> alreadyProcessedProfileIds)
        {
            _taskObjects.SubgroupInfos = _processData.SubgroupInfos;
            _taskObjects.ProcessType = _processData.ProcessType;
            // Checked up front and again before every profile, because an earlier profile's tasks
            // may have moved or deleted the file.
            if (_processData.GetPostProcessingWasCancelled() || !File.Exists(_taskObjects.PDFInfo.CurrentPath.GetFullPath()))
                return;

            // Computed only after the early exit so a cancelled or missing file costs no hash
            // lookup.
            CacheRecurringFileStatus(_taskObjects.PDFInfo);
            List<Profile> scopedProfiles = _processData.GetProfilesInScope();
            DiagnosticLogger.Log($"ProfileIterator.RunTasks: file='{_taskObjects.PDFInfo.CurrentPath.GetFullPath()}', folder='{_taskObjects.FolderPath}', scope={scopedProfiles.Count}");
            foreach (var currentProfile in scopedProfiles
                         .Where(profile => alreadyProcessedProfileIds == null || !alreadyProcessedProfileIds.Contains(profile.General.Id))
                         .OrderBy(profile => profile.General.Name))
            {
                if (_processData.GetPostProcessingWasCancelled() || !File.Exists(_taskObjects.PDFInfo.CurrentPath.GetFullPath()))
                    return;

                bool isRetryRun = _processData.ProcessType == ProcessedItem.ItemProcessType.Retry;
                // A retry run processes the profiles in scope directly, without folder matching or filter evaluation.
                bool anyCriterionMatchesFolder = isRetryRun
                                                 || _processData.ProfilePaths[currentProfile.General.Id].Any(folderPath => SubFolderHelper.FolderPathsEqual(folderPath, _taskObjects.FolderPath));
                if (anyCriterionMatchesFolder)
                    _anyProfileFolderMatched = true;

                // Both skip checks run for every profile, matching or not, so the log line below
                // can show them; each may also set UsedReprocessExemption on the PDF as a side
                // effect.
                bool shouldSkipRecurringFile = ShouldSkipRecurringFile(currentProfile, _taskObjects.PDFInfo);
                bool shouldSkipAlreadyProcessedFile = ShouldSkipAlreadyProcessedFile(currentProfile, _taskObjects.PDFInfo);
                DiagnosticLogger.Log($"  Profile '{currentProfile.General.Name}' (Id={currentProfile.General.Id}): anyCriterionMatchesFolder={anyCriterionMatchesFolder}, skipRecurring={shouldSkipRecurringFile}, skipAlreadyProcessed={shouldSkipAlreadyProcessedFile}, ProfilePaths=[{string.Join("; ", _processData.ProfilePaths[currentProfile.General.Id])}]");
                if (anyCriterionMatchesFolder)
                {
                    // A recurring skip takes precedence: it records a reason, and the
                    // already-processed result is then not consulted.
                    if (shouldSkipRecurringFile)
                        NoMatchReasonsByProfile[currentProfile.General.Name] = SharedGlobalStrings.WiederkehrendeDateiUebersprungen;
                    else if (!shouldSkipAlreadyProcessedFile)
                    {
                        // In a retry run, the filter is not evaluated at all.
                        if (!(isRetryRun ||
                              currentProfile.Filter.IsValidFile(_taskObjects.PDFInfo, new ExtractionFilterContext(currentProfile, _taskObjects.DataExtractionManager), out _, out _)))
                        {
                            ProfilesRejectedByFilter.Add(currentProfile.General.Id);
                            _processData.AddToProfilesWithSubsequentOperations(currentProfile);
                        }
                        else
                        {
                            if (currentProfile.General.UseProfileProcessingSchedule)
                                ProfilesWithMatchingFilter.Add(currentProfile.General.Id);
                            // Same catch-up rule as in the other loop: a postponing profile is
                            // dropped before its deferral is recorded.
                            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent &&
                                (_processData.CatchUpSettings?.IgnoreProfilesWithActiveDeferrals ?? false) &&
                                (currentProfile.General.Postponement?.PostponeProcessing ?? false))
                                continue;

                            // The checks are chained so that a deferred profile is recorded and a
                            // closed window is counted only for schedule-using profiles; neither
                            // runs the tasks.
                            if (TryGetDeferralEarliestUtc(currentProfile, out DateTime earliestUtc))
                                ProfilesDeferred[currentProfile.General.Id] = earliestUtc;
                            else if (!IsProfileProcessingTimeValid(currentProfile, _taskObjects.PDFInfo))
                            {
                                if (currentProfile.General.UseProfileProcessingSchedule)
                                {
                                    ProfilesSkippedDueToTimeWindow.Add(currentProfile.General.Id);
                                }
                            }
                            else
                            {
                                if (!ApplyDelayBeforeProcessing(currentProfile))
                                    return;

                                DiagnosticLogger.Log($"  Profile '{currentProfile.General.Name}' — RunTasksForProfile");
                                RunTasksForProfile(currentProfile);
                                // Null-conditional because this entry point accepts a null set.
                                alreadyProcessedProfileIds?.Add(currentProfile.General.Id);
                                bool hasBeenProcessed = _processData.GetFileHasBeenProcessedByProfile(currentProfile.General.Id);
                                DiagnosticLogger.Log($"  Profile done. fileHasBeenProcessedByProfile={hasBeenProcessed}, stopProcessingAfterApplying={currentProfile.General.StopProcessingAfterApplying}");
                                if (currentProfile.General.StopProcessingAfterApplying && hasBeenProcessed
                                                 && _processData.GetCurrentProcessedItemsAsList().Any(item => item.ProfileId == currentProfile.General.Id && item.GetProcessStatus() == TaskData.TaskProcessStatus.Success))
                                {
                                    DiagnosticLogger.Log($"  Profile '{currentProfile.General.Name}' — STOP PROCESSING triggered");
                                    MarkProfilesSkippedByStop(currentProfile, alreadyProcessedProfileIds);
                                    _taskObjects.PDFInfo.StopProcessingAfterApplyingTriggered = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the profile has postponement on and the current UTC time is still
        /// before its earliest allowed time. A stored deferral for the file's hash and this profile
        /// wins; otherwise the time is worked out from the file's detected date, or from now if the
        /// file is not listed. When postponement is off, or a catch-up run ignores deferrals,
        /// earliestUtc stays DateTime.MinValue.
        /// </summary>
        public bool TryGetDeferralEarliestUtc(Profile profile, out DateTime earliestUtc)
        {
            earliestUtc = DateTime.MinValue;
            if (profile.General.Postponement?.PostponeProcessing != true)
                return false;
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent &&
                (_processData.CatchUpSettings?.IgnoreActiveDeferrals ?? false))
                return false;

            // The file is found by its original path, ignoring case, so a path changed by earlier
            // tasks still finds its entry.
            var file = _processData.SimpleFileInfos?.FirstOrDefault(fileInfo => fileInfo.Path.Equals(_taskObjects.PDFInfo.OriginalPath.GetFullPath(), StringComparison.CurrentCultureIgnoreCase));
            string fileHash = file?.GetFileHash();
            if (fileHash != null &&
                GetDeferralInfos().TryGetValue(fileHash, out var info) &&
                info.EarliestUtcByProfileId.TryGetValue(profile.General.Id, out var infoEarliestUtc))
            {
                earliestUtc = infoEarliestUtc;
            }
            else
            {
                DateTime detectedDate = file?.DetectedDate ?? DateTime.Now;
                earliestUtc = profile.General.Postponement.GetEarliestProcessingTime(detectedDate).ToUniversalTime();
            }

            // earliestUtc is still filled when this returns false, so callers see the past time
            // too.
            return DateTime.UtcNow < earliestUtc;
        }

        /// <summary>
        /// Loads every stored deferral once, covering all profiles where available and otherwise
        /// only those in scope. Entries that share a hash keep the last one read. If loading fails,
        /// the error is logged and the empty or partial map is kept with no retry.
        /// </summary>
        private Dictionary<string, DeferredProcessingInfo> GetDeferralInfos()
        {
            if (_deferralInfos == null)
            {
                _deferralInfos = [];
                try
                {
                    foreach (var info in new DeferredProcessingManager(_processData.AllProfiles ?? _processData.GetProfilesInScope()).GetAll())
                        _deferralInfos[info.GetFileHash()] = info;
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }

            return _deferralInfos;
        }

        /// <summary>
        /// A file queued for reprocessing is never treated as a moved recurring file. Any other
        /// file is judged by FileHashes from its original path, size and modified time.
        /// </summary>
        public void CacheRecurringFileStatus(PDFInfo pdfInfo)
        {
            var file = _processData.SimpleFileInfos?.FirstOrDefault(fileInfo => fileInfo.Path.Equals(pdfInfo.OriginalPath.GetFullPath(), StringComparison.CurrentCultureIgnoreCase));
            if (file?.IsReprocessFile == true)
                _isMovedRecurringFileCache = false;
            else
                _isMovedRecurringFileCache = FileHashes.Instance.IsMovedFile(pdfInfo.OriginalPath.GetFullPath(), pdfInfo.FileSize, pdfInfo.DateModifiedUTC);
        }

        /// <summary>
        /// Order matters: the one-run exemption is checked first so that its flag is stamped even
        /// when a later rule would also return false. Profiles that treat recurring files as new,
        /// catch-up runs and retry runs never skip. Otherwise the cached result is used if present.
        /// </summary>
        public bool ShouldSkipRecurringFile(Profile profile, PDFInfo pdfInfo)
        {
            if (ReprocessOnceManager.Instance.IsExempt(pdfInfo))
            {
                // User opted this single process run into treating recurring files as new.
                // Still stamp the flag (skips the cache) so this run's processed entries carry it.
                pdfInfo.UsedReprocessExemption = true;
                return false;
            }
            if (profile.General.TreatRecurringFilesAsNew)
                return false;
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                return false;
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
                return false;

            if (_isMovedRecurringFileCache.HasValue)
                return _isMovedRecurringFileCache.Value;
            return FileHashes.Instance.IsMovedFile(pdfInfo.OriginalPath.GetFullPath(), pdfInfo.FileSize, pdfInfo.DateModifiedUTC);
        }

        /// <summary>
        /// Returns true only when hash tracking is on and FileHashes lists this profile among those
        /// that already processed a file with the same original path, size and modified time.
        /// Catch-up runs, retry runs, files queued for reprocessing, the one-run exemption and
        /// profiles that treat recurring files as new all bypass it.
        /// </summary>
        public bool ShouldSkipAlreadyProcessedFile(Profile profile, PDFInfo pdfInfo)
        {
            // Only file-hash tracking prevents reprocessing of already processed files.
            if (!Options.Instance.Processing.EnableFileHashTracking)
                return false;
            // Catch-up and retry runs are meant to process files again, so they bypass the hash
            // check.
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                return false;
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
                return false;
            if (_processData.SimpleFileInfos?.Any(fileInfo => fileInfo.IsReprocessFile && fileInfo.Path.Equals(pdfInfo.OriginalPath.GetFullPath(), StringComparison.CurrentCultureIgnoreCase)) == true)
                return false;
            if (ReprocessOnceManager.Instance.IsExempt(pdfInfo))
            {
                // User opted this single process run into treating recurring files as new.
                // Still stamp the flag (skips the cache) so this run's processed entries carry it.
                pdfInfo.UsedReprocessExemption = true;
                return false;
            }
            if (profile.General.TreatRecurringFilesAsNew)
                return false;

            return FileHashes.Instance.GetProcessedProfileIds(pdfInfo.OriginalPath.GetFullPath(), pdfInfo.FileSize, pdfInfo.DateModifiedUTC).Contains(profile.General.Id);
        }

        /// <summary>
        /// A catch-up run that ignores processing times, or a profile without a schedule, always
        /// passes. Otherwise the current time must fall within a schedule slot, taking the
        /// schedule-run flag into account. The file must also not have been processed by this
        /// profile in that window. A null pdfInfo skips the second test.
        /// </summary>
        public bool IsProfileProcessingTimeValid(Profile profile, PDFInfo pdfInfo)
        {
            // When processing times are not to be considered for a catch-up (Subsequent) run,
            // time windows are ignored.
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent &&
                _processData.CatchUpSettings != null &&
                !_processData.CatchUpSettings.ConsiderProcessingTimes)
                return true;
            if (!profile.General.UseProfileProcessingSchedule)
                return true;
            List<ProcessingTimeSlot> processingSchedule = profile.General.ProcessingSchedule;
            DateTime now = ProcessingScheduleValidator.GetNow();
            if (!ProcessingScheduleValidator.IsTimeValid(processingSchedule, now, _processData.ScheduleRun))
                return false;

            // The check uses the file's own processed items, so a second copy of the same content
            // is judged apart.
            return pdfInfo == null ||
                   !ProcessingScheduleValidator.WasAlreadyProcessedInCurrentWindow(processingSchedule, pdfInfo.ProcessedItems, profile.General.Id, now);
        }

        /// <summary>
        /// Outside retry runs every task performs. In a retry run, RetryManager decides from the
        /// profile's task list, the task and the scope whether this task needs to run again. The
        /// two counts are taken before the task so that EvaluateChainAfterTask can compare them
        /// with the totals afterwards.
        /// </summary>
        private void RunTaskIfShouldExecute(RunnerBase runner)
        {
            if (_processData.ProcessType != ProcessedItem.ItemProcessType.Retry ||
                _processData.RetryManager.GetShouldExecuteTask(_taskObjects.Profile.Tasks.List, _taskObjects.Task, _processData.ProcessScope))
            {
                int successfulProcessings = _processData.GetSuccessfulProcessingsCount();
                int notOverwrittenCount = _processData.GetNotOverwrittenCount();
                // Long-running tasks (OCR, PDF/A conversion, heavy export) must not trip the
                // no-activity hang guard. Scoped KeepAlive is released as soon as the task returns.
                using (ProcessingHeartbeat.KeepAlive())
                    runner.Perform(_taskObjects);
                // Runs after each performed task and may end the chain, which the check at the top
                // of the task loop in RunTasksForProfile then sees.
                ProcessFailureManager.Instance.EvaluateChainAfterTask(_processData, _taskObjects.Profile, successfulProcessings, notOverwrittenCount);
            }
        }
    }
}
