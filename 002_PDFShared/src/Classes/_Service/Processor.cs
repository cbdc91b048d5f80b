/*
 * Runs one processing pass over PDF files and records the outcome of each file. Execute chooses
 * the file list by process type: the regular file list, the stored retry infos, or a catch-up
 * queue. It then sends each file through ProcessFileSafely, ProcessFileWithTimeout and ProcessFile
 * in that order, and finishes with summaries, notifications and state saves. ProcessFile reads the
 * PDF info and the document text, runs profiles and tasks through the shared ProfileIterator
 * according to the process scope, and sorts the result into progress counters. Its finally block
 * stores the PDFInfo, hashes, log entries and deferred or time-window state. The ProcessData,
 * TaskObjects and ProfileIterator instances are shared by all files, and per-file singletons are
 * reset before each file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using PDFShared.Classes;
using PDFShared.Classes._DocumentReaders;
using PDFShared.Classes._ErrorHandling;
using PDFShared.Classes._NotificationHandling;
using PDFShared.Classes._OutputFiles;
using PDFShared.Classes._Options;
using PDFShared.Classes._PDFInfo;
using PDFShared.Classes._ProcessingDetails;
using PDFShared.Classes._Retry;
using PDFShared.Classes._Tasks;
using static PDFShared.Classes._Service.ProfileIterator;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// An instance holds state that builds up over every file handled by one Execute call:
    /// per-profile results, locked files, retry candidates and the subsequent-run counters.
    /// Per-file state lives in the shared TaskObjects and ProcessData and is overwritten for each
    /// file.
    /// </summary>
    public class Processor
    {
        /// <summary>
        /// Shared with the ProfileIterator and passed to every task. ProcessFile overwrites its
        /// per-file members (PDFInfo, FileWasIgnored, profile lists) before the profiles run.
        /// </summary>
        private ProcessData _processData;
        /// <summary>
        /// The same instance is handed to the ProfileIterator in the constructor and passed to each
        /// task's Perform. ProcessFile resets its item-specific members before each file.
        /// </summary>
        private TaskObjects _taskObjects = new TaskObjects();
        /// <summary>
        /// Filled only in the catch-up branch of Execute, from the queue manager's pending files.
        /// </summary>
        private List<string> _pendingCatchUpFiles = new List<string>();
        /// <summary>
        /// Counts subsequent-run files that produced a no-match because no profile folder matched.
        /// Execute reports it in the summary log and in a warning.
        /// </summary>
        private int _subsequentNoFolderMatchCount;
        /// <summary>
        /// Counts subsequent-run no-match files where a folder matched but a profile filter
        /// rejected the file. This count is mutually exclusive with the no-folder-match count for
        /// each file.
        /// </summary>
        private int _subsequentRejectedByFilterCount;
        private readonly ProfileIterator _profileIterator;
        /// <summary>
        /// Keyed by profile id and kept for the whole run. UpdateProfileResults adds to it after
        /// each counted file and publishes a sorted snapshot.
        /// </summary>
        private readonly Dictionary<int, ProfileRunResult> _profileResults = new Dictionary<int, ProfileRunResult>();
        /// <summary>
        /// Filled by HandleUnprocessableFile only when catch-up settings ask to be notified of
        /// locked files. NotifyAboutLockedFiles reports it once, at the end of Execute.
        /// </summary>
        private List<CatchUpLockedFileInfo> _lockedFiles = new List<CatchUpLockedFileInfo>();
        /// <summary>
        /// Holds paths that the transient failure tracker marked for another attempt. The catch-up
        /// loop in Execute compares its count before and after each file to decide whether to keep
        /// the file queued. It may contain duplicates, so NotifyAboutLockedFiles counts distinct
        /// entries.
        /// </summary>
        private List<string> _filesToRetry = new List<string>();
        private ProcessingLogWriter _processingLogWriter = new ProcessingLogWriter();
        /// <summary>
        /// Maps a folder path to the name shown in IPC progress info. It is rebuilt for each file
        /// list, and an empty map makes lookups fall back to the raw folder path.
        /// </summary>
        private Dictionary<string, string> _folderDisplayNames = new Dictionary<string, string>();

        #region Constructors

        /// <summary>
        /// The iterator receives the same ProcessData and TaskObjects instances, so profile runs
        /// and ProcessFile see the same per-file state. The PDF runtime is initialized before any
        /// file is read.
        /// </summary>
        public Processor(ProcessData processData)
        {
            _processData = processData;
            _profileIterator = new ProfileIterator(
                _processData,
                _taskObjects);
            PdfiumRuntime.EnsureInitialized();
        }

        #endregion
        #region Public Fields

        /// <summary>
        /// When true, a file that exceeds its processing timeout ends the whole process after dirty
        /// file hashes are saved (see ProcessFileWithTimeout).
        /// </summary>
        public static bool IsWorkerProcess = false;

        /// <summary>
        /// Upper bound for a single Join wait, so that JoinWithinBudget recomputes the budget at
        /// least once a second.
        /// </summary>
        private static readonly TimeSpan cWatchdogSlice = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Postponed files due more than this many seconds in the future are left out of the rerun,
        /// and a value of zero or less turns the rerun off.
        /// </summary>
        public static int PostponedRerunMaxWaitSeconds = 60;

        #endregion
        #region Public Methods

        /// <summary>
        /// Clears per-file singletons: failure chains, subgroup tracking and known passwords. It is
        /// called at the start of ProcessFile and again by ProcessFileSafely, so no state from the
        /// previous file leaks into the next one.
        /// </summary>
        public static void ResetPerFileState()
        {
            ProcessFailureManager.Instance.Reset();
            SubgroupTracker.Instance.Reset();
            PDFPasswordProvider.Instance.ResetPasswords();
        }

        /// <summary>
        /// Returns false straight away unless moving error files is enabled globally or in any
        /// profile's subsequent operations. Only then is the RetryManager asked. If ProcessData has
        /// no RetryManager, a new empty one answers the query. ProcessFile uses the result to skip
        /// error actions for a file that still has a retry pending.
        /// </summary>
        private bool GetHasPendingRetry(PDFInfo pdfInfo)
        {
            if (!Options.Instance.Processing.MoveFilesCausingErrors &&
                _processData.AllProfiles?.Any(x => x.SubsequentOperations?
                    .MoveFilesCausingAnyErrors ?? false) != true)
            {
                return false;
            }

            var path = pdfInfo.CurrentPath.GetFullPath();
            var pending = (_processData.RetryManager ??
                new PDFShared.Classes._Retry.RetryManager())
                    .GetHasPendingRetryForFile(path);
            if (pending)
                DiagnosticLogger.Log("File has pending retry: " + path);
            return pending;
        }

        /// <summary>Test-only env var: name of an integer-milliseconds delay that is applied before a file is processed
        /// in the watched thread of <see cref="ProcessFileWithTimeout"/>. Honoured only when the value parses and is positive.</summary>
        public const string cTestHangEnvVar = "APP2_TEST_HANG_MS";

        /// <summary>
        /// Handles one file from start to end: it checks availability, reads the PDF info and text,
        /// runs the profiles for the current scope, classifies the outcome and persists the state
        /// in finally. The fileCounted flag decides whether counters and persistence run, so early
        /// returns before the try block, and returns on read or text failure, leave the file
        /// uncounted. The flag is set only on the normal end of the try block and in the catch
        /// block.
        /// </summary>
        public void ProcessFile(string filePath)
        {
            ResetPerFileState();
            // Pending draft-sent notifications are handled before the file, with PDFInfo lookups
            // and updates routed to the PDFInfos store.
            EmailDraftManager.ProcessDraftSentNotifications(@"fromProcessFile", id =>
            {
                PDFInfos.Instance.TryGetPDFInfo(id, out PDFInfo found);
                return found;
            }, info => PDFInfos.Instance.AddOrUpdate(info, true), true);
            // These exits come before the try block, so no counters, notifications or persistence
            // happen for a shutdown, a cancelled post-processing or a file that no longer exists.
            if (IPCData.ShutDownProcesses ||
                _processData.GetPostProcessingWasCancelled() ||
                !File.Exists(filePath))
            {
                return;
            }

            // Only the Primary scope waits for the file to become available and stable in size.
            // The wait registers the file as locked while it waits.
            if (_processData.ProcessScope == ProcessData.ProcessScopes.Primary)
            {
                FileHelper.WaitUntilFileIsAvailable(
                    filePath,
                    out bool isAvailable,
                    Options.Instance.Processing.FileAvailabilityTimeoutSeconds,
                    Options.Instance.Processing.FileSizeStableSeconds,
                    registerAsLocked: true);

                // An unavailable file is logged and skipped. Only Subsequent runs also record it
                // as unprocessable, which counts an error and may schedule it for retry.
                if (!isAvailable)
                {
                    HealthLogger.WarnThrottled(
                        "Unavailable:" + filePath,
                        "File not available for processing: " + filePath);
                    DiagnosticLogger.Log(
                        $"File available with scope {_processData.ProcessType} ({filePath})");
                    if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                    {
                        HandleLockedFile(filePath);
                    }

                    return;
                }
            }

            // The flags are read in finally. fileCounted enables counting and persistence,
            // alreadyKnown suppresses the IPC processed count, and notificationEmailSent feeds the
            // pause after sending email.
            PDFInfo pdfInfo = null;
            bool alreadyKnown = false;
            bool fileCounted = false;
            bool notificationEmailSent = false;

            pdfInfo = new PDFInfo();

            try
            {
                // If the PDF info cannot be read, a transient failure may be handled as a retry or
                // an unprocessable file (return true). Any other failure goes to
                // HandleInvalidPDFInfo. In both cases fileCounted stays false.
                var infoReader = new PDFInfoReader(filePath, _processData);
                if (!infoReader.TryGetPDFInfoFromFile(out pdfInfo))
                {
                    if (infoReader.IsTransientReadFailure &&
                        HandleTransientReadFailure(infoReader, filePath))
                    {
                        return;
                    }

                    infoReader.HandleInvalidPDFInfo();
                    return;
                }

                // A successful read removes any earlier transient failure record for this path, so
                // a later failure starts counting attempts from the beginning.
                if (TransientFailureTracker.Instance.HasAnyEntries())
                {
                    TransientFailureTracker.Instance.Clear(filePath);
                }

                // For catch-up scans, verify the file's document date falls within the requested range before doing
                // any content extraction.
                if (!GetIsWithinCatchUpDateRange(pdfInfo))
                {
                    return;
                }

                // Text extraction runs only after the date check has passed. On failure the reader
                // handles the invalid text and the file stays uncounted.
                var textReader = new DocumentTextReader(pdfInfo, _processData);
                string documentText;

                if (!textReader.TryGetDocumentText(out documentText))
                {
                    textReader.HandleInvalidDocumentText();
                    return;
                }

                // id can only be determined after a successful processing; remains null in case of getting pdf-info
                // or text extraction failed
                pdfInfo = PDFInfos.Instance.GetPDFInfoWithNewId(pdfInfo);
                // The shared context is reset and filled for this file before any profile runs.
                // The order matters: the PDFInfo with its new id must be in place before the task
                // objects and ProcessData point to it.
                _taskObjects.ResetItemSpecificObjects();
                _taskObjects.FolderPath = Directory.GetParent(filePath).FullName;
                _taskObjects.PDFInfo = pdfInfo;
                _taskObjects.ProcessDate = _processData.ProcessedDate;
                _taskObjects.EmailSent = false;
                _processData.FileWasIgnored = false;
                _processData.PDFInfo = pdfInfo;
                _processData.ProfilesWithSubsequentOperations.Clear();
                _processData.RetryInfoFilePathByProfileId.Clear();

                // Retry infos for this file are collected by profile id, except in Retry runs and
                // in the Secondary scope. When two infos share a profile id, the first one is kept
                // and later ones are ignored.
                if (_processData.ProcessType != ProcessedItem.ItemProcessType.Retry &&
                    _processData.ProcessScope != ProcessData.ProcessScopes.Secondary)
                {
                    foreach ((string retryInfoFilePath, PDFShared.Classes._Retry.RetryInfo retryInfo) in
                        _processData.RetryManager.GetRetryInfosForFile(filePath))
                    {
                        if (!_processData.RetryInfoFilePathByProfileId.ContainsKey(
                            retryInfo.ProfileId))
                        {
                            _processData.RetryInfoFilePathByProfileId.Add(
                                retryInfo.ProfileId,
                                retryInfoFilePath);
                        }
                    }
                }

                // The scope decides how profiles run. In the Primary scope, a file group that
                // postpones the file, or a cancellation before any profile processed it, returns
                // before fileCounted is set, so the file is neither counted nor persisted.
                if (_processData.ProcessScope == ProcessData.ProcessScopes.Primary)
                {
                    if (ApplyFileGroups(pdfInfo) ==
                        FileGroupManager.GroupingStatus.Postponed ||
                        (_processData.GetPostProcessingWasCancelled() &&
                        !_processData.GetFileHasBeenProcessedByAnyProfile()))
                    {
                        return;
                    }
                }
                else if (_processData.ProcessScope == ProcessData.ProcessScopes.PrimarySubgroup)
                {
                    ProcessPrimarySubgroup();
                }
                else if (_processData.ProcessScope == ProcessData.ProcessScopes.PrimaryIndividually)
                {
                    ProcessPrimaryIndividually();
                }
                else
                {
                    ProcessSecondary();
                }

                // Classifies a file that at least one profile processed. If errors occurred, error
                // actions run for the first item with an error task unless a retry is pending. If
                // neither those actions nor a succeeding profile moved the file, it is moved to
                // the global error folder when that option is on and the file still exists.
                // Example: one profile succeeds while another fails, which adds 1 to SuccessCount
                // and 1 to SuccessWithErrorsCount.
                if (_processData.GetFileHasBeenProcessedByAnyProfile())
                {
                    var foundTaskErrorOne = _processData.GetFileProcessingHasErrors();
                    var moveFilesToSuccessHandling = _processData.GetAnyProfileSucceeded();

                    if (foundTaskErrorOne)
                    {
                        var processedItemWithError = _processData.GetCurrentProcessedItemsAsList()
                            .FirstOrDefault(x => x.GetTaskDataListJoined().Any(z => z.ProcessStatus == TaskData.TaskProcessStatus.Error));

                        var moveFilesToErrorHandling =
                            false; // not true if one or more profiles succeeded

                        if ((processedItemWithError != null) &&
                            !GetHasPendingRetry(pdfInfo))
                        {
                            SubsequentOperationsProcessor.ApplyActionsOnError(
                                _processData,
                                processedItemWithError,
                                out moveFilesToErrorHandling,
                                out notificationEmailSent);

                            var currentPath = pdfInfo.CurrentPath.GetFullPath();

                            if (!moveFilesToErrorHandling)
                            {
                                if (!moveFilesToSuccessHandling)
                                {
                                    if (Options.Instance.Processing.MoveFilesCausingErrors)
                                    {
                                        if (File.Exists(currentPath))
                                        {
                                            FileHelper.MoveFileReportErrors(
                                                currentPath,
                                                Options.Instance.Processing.PathForFilesCausingErrors,
                                                processedItemWithError,
                                                pdfInfo,
                                                out moveFilesToErrorHandling,
                                                out notificationEmailSent);
                                        }
                                    }
                                }
                            }
                        }

                        // Any profile success counts the file as a success, even if other profiles
                        // had errors. The file is counted as an error only when no profile
                        // succeeded.
                        if (moveFilesToSuccessHandling)
                        {
                            ProgressInfo.IncValue(ProgressInfo.Values.SuccessCount, 1);
                            if (foundTaskErrorOne)
                            {
                                ProgressInfo.IncValue(ProgressInfo.Values.SuccessWithErrorsCount, 1);
                            }

                            _processData.FileExplorer.ValidFilesCount++;
                        }
                        else
                        {
                            ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
                        }
                    }
                    else if (moveFilesToSuccessHandling)
                    {
                        // Without errors, a file that no profile counted as a success is counted
                        // as not overwritten. Both outcomes count as valid files.
                        ProgressInfo.IncValue(ProgressInfo.Values.SuccessCount, 1);
                        _processData.FileExplorer.ValidFilesCount++;
                    }
                    else
                    {
                        ProgressInfo.IncValue(ProgressInfo.Values.NotOverwrittenCount, 1);
                        _processData.FileExplorer.ValidFilesCount++;
                    }
                }
                else if (!_profileIterator.ProfilesSkippedDueToTimeWindow.Intersect(_profileIterator.ProfilesWithMatchingFilter).Any())
                {
                    // This is the no-match path: no profile processed the file, and no profile
                    // whose filter matched was skipped because of its time window. Files skipped
                    // for a time window are handled in finally instead. A no-match is recorded
                    // only if the file is not part of a primary subgroup, had no errors and is not
                    // already known by its hash. The hash check is skipped in Subsequent runs.
                    var belongsToPrimarySubgroup = SubgroupTracker.Instance.GetProcessedFileBelongsToSubgroup(
                        SubgroupInfo.Ordinalities.Primary,
                        filePath);
                    var hashIsKnown = _processData.ProcessType != ProcessedItem.ItemProcessType.Subsequent
                        && FileHashes.Instance.GetContainsKey(
                            fullPath: pdfInfo.OriginalPath.GetFullPath(),
                            fileSize: pdfInfo.FileSize,
                            dateModifiedUTC: pdfInfo.DateModifiedUTC);

                    if (!belongsToPrimarySubgroup &&
                        !_processData.GetFileProcessingHasErrors() &&
                        !hashIsKnown)
                    {
                        var noMatch = new ProcessedItem
                        {
                            ProcessType = _processData.ProcessType,
                            ProcessedDate = _processData.ProcessedDate,
                            PDFInfoId = pdfInfo.Id,
                            IsNoMatch = true,
                            NoMatchReason = _profileIterator.GetNoMatchReasonsSummary()
                        };

                        var fileMoved = false;

                        // No-match actions from subsequent operations run first. The global move
                        // for non-matching files is used only if those actions did not move the
                        // file.
                        if (_processData
                            .ProfilesWithSubsequentOperations.Any())
                        {
                            SubsequentOperationsProcessor.ApplyActionsOnNoMatch(
                                _processData,
                                noMatch,
                                out fileMoved,
                                out notificationEmailSent);
                        }

                        if (!fileMoved && Options.Instance.Processing.MoveFilesNotMatchingFilterCriteria)
                        {
                            FileHelper.MoveFileReportErrors(
                                filePath,
                                Options.Instance.Processing.PathForFilesNotMatchingFilterCriteria,
                                noMatch,
                                pdfInfo,
                                out fileMoved,
                                out notificationEmailSent);
                        }

                        // The no-match item is added to the PDFInfo so that finally persists it
                        // and registers the file as globally known.
                        pdfInfo.ProcessedItems.Add(noMatch);

                        ProgressInfo.IncValue(ProgressInfo.Values.NoMatchCount, 1);

                        // In Subsequent runs each no-match adds to at most one counter. A missing
                        // folder match is checked first, then rejection by a filter.
                        if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                        {
                            if (!_profileIterator.AnyProfileFolderMatched)
                            {
                                _subsequentNoFolderMatchCount++;
                            }
                            else if (_profileIterator.ProfilesRejectedByFilter.Any())
                            {
                                _subsequentRejectedByFilterCount++;
                            }
                        }
                    }
                    else
                    {
                        // Already handled as a subgroup member, known by hash or recorded with
                        // errors. The file still counts for progress, but not for the IPC
                        // processed count in finally.
                        alreadyKnown = true;
                    }
                }

                // Reached on every path through the try block except the early returns for read
                // failure, text failure, date range and postponed or cancelled file groups.
                fileCounted = true;
                return;
            }
            catch (Exception ex)
            {
                // An exception still counts the file. It is moved to the error folder only when
                // error moving is enabled and the last processed item marks a failed group data
                // extraction.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                fileCounted = true;

                if (Options.Instance.Processing.MoveFilesCausingErrors)
                {
                    var lastProcessedItem = _processData.GetCurrentProcessedItemsAsList().LastOrDefault();

                    if (lastProcessedItem != null && lastProcessedItem.GroupDataExtractionFailed)
                    {
                        FileHelper.MoveFileReportErrors(
                            filePath,
                            Options.Instance.Processing.PathForFilesCausingErrors,
                            lastProcessedItem,
                            pdfInfo,
                            out _,
                            out notificationEmailSent);
                    }
                }

                return;
            }
            finally
            {
                // Everything below runs only for counted files, including files marked as already
                // known.
                if (fileCounted) //=true even if file has been ignored
                {
                    ProgressInfo.IncValue(ProgressInfo.Values.CurrentCount, 1);

                    // Notifications are sent for Regular and Retry runs, and for catch-up runs
                    // only when their settings ask for it. The deferred flag is set first because
                    // notification sending can read it.
                    if (_processData.ProcessType == ProcessedItem.ItemProcessType.Regular ||
                        _processData.ProcessType == ProcessedItem.ItemProcessType.Retry ||
                        (_processData.CatchUpSettings?.SendNotifications ?? false))
                    {
                        _processData.HasDeferredProfilesForCurrentFile =
                            _profileIterator.ProfilesDeferred.Any();
                        _processData.SendNotifications(_processData, out notificationEmailSent);
                    }

                    // The file was not processed and a profile whose filter matched was skipped
                    // because of its time window. In that case only wait info is saved, so the
                    // file can be picked up when the window opens, and the PDFInfo is not
                    // persisted. Nothing is saved when the file is missing from SimpleFileInfos.
                    if (!_processData.GetFileHasBeenProcessedByAnyProfile() &&
                        _profileIterator.ProfilesSkippedDueToTimeWindow.Any() &&
                        _profileIterator.ProfilesSkippedDueToTimeWindow.Intersect(_profileIterator.ProfilesWithMatchingFilter).Any())
                    {
                        var skippedProfileIds = _profileIterator.ProfilesSkippedDueToTimeWindow.Intersect(_profileIterator.ProfilesWithMatchingFilter).ToList();

                        var fileInSimpleList = _processData.SimpleFileInfos?
                            .FirstOrDefault(x => x.Path.Equals(filePath, StringComparison.CurrentCultureIgnoreCase));

                        if (fileInSimpleList != null)
                        {
                            new TimeWindowWaitManager(_processData.GetProfilesForReadingInFiles())
                                .SaveOrUpdateWaitInfo(fileInSimpleList, skippedProfileIds);
                        }
                    }
                    else
                    {
                        // Normal persistence. The current path is tracked, and the PDFInfo store
                        // is updated with true as the second argument only for Regular runs.
                        FilePathTracker.Instance.SetCurrentPath(
                            pdfInfo.OriginalPath.GetFullPath(),
                            pdfInfo.CurrentPath.GetFullPath());
                        PDFInfos.Instance.AddOrUpdate(pdfInfo, _processData.ProcessType == ProcessedItem.ItemProcessType.Regular);

                        // A final path is recorded only when processing moved the file away from
                        // its original path (compared case-insensitively).
                        if (!pdfInfo.CurrentPath.GetFullPath().Equals(
                            pdfInfo.OriginalPath.GetFullPath(),
                            StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessingFileInfos.Instance.SetFinalFilePath(
                                pdfInfo.OriginalPath.GetFullPath(),
                                _processData.ProcessedDate,
                                pdfInfo.CurrentPath.GetFullPath());
                        }

                        // Only the items created in this run, identified by the shared
                        // ProcessedDate, are written to the log files.
                        if (Options.Instance.LogFiles.Enabled)
                        {
                            foreach (var processedItem in pdfInfo.ProcessedItems.Where(
                                x => x.ProcessedDate == _processData.ProcessedDate))
                            {
                                _processingLogWriter.WriteEntry(pdfInfo, processedItem);
                            }
                        }

                        // Each profile that processed the file stores a hash, so unchanged files
                        // can later be recognized as known for that profile.
                        if (Options.Instance.Processing.EnableFileHashTracking &&
                            pdfInfo.ProcessedProfileIds.Any())
                        {
                            foreach (var profileId in pdfInfo.ProcessedProfileIds)
                            {
                                FileHashes.Instance.AddHash(pdfInfo, profileId);
                            }
                        }

                        // For profiles rejected by the filter, register the file as known for those profiles.
                        if (Options.Instance.Processing.EnableFileHashTracking)
                        {
                            foreach (var rejectedProfileId in _profileIterator.ProfilesRejectedByFilter)
                            {
                                FileHashes.Instance.RegisterFileAsKnownForProfile(filePath, rejectedProfileId);
                            }
                        }

                        // A file that no profile processed but that received a no-match item in
                        // this run is registered as known for all profiles.
                        if (!pdfInfo.ProcessedProfileIds.Any() &&
                            pdfInfo.ProcessedItems.Any(x => x.IsNoMatch && x.ProcessedDate == _processData.ProcessedDate))
                        {
                            FileHashes.Instance.RegisterFileAsGloballyKnown(filePath);
                        }

                        // Consume the reprocess-once exemption if the file used it, and stamp iteration info
                        if (pdfInfo.UsedReprocessExemption)
                        {
                            var (iteration, total) = ReprocessOnceManager.Instance.ConsumeExemption(pdfInfo);

                            // An iteration of 0 means nothing was consumed, so no processed items
                            // are stamped.
                            if (iteration > 0)
                            {
                                foreach (var item in pdfInfo.ProcessedItems
                                    .Where(x => x.ProcessedDate == _processData.ProcessedDate))
                                {
                                    item.ReprocessIterationIndex = iteration;
                                    item.ReprocessIterationTotal = total;
                                }
                            }
                        }

                        // Only the first processed profile that asks for reprocessing registers an
                        // exemption, using that profile's iteration count.
                        var reprocessProfile = _processData.AllProfiles?
                            .FirstOrDefault(x => pdfInfo.ProcessedProfileIds.Contains(x.General.Id)
                                && x.General.ReprocessFile);

                        if (reprocessProfile != null)
                        {
                            ReprocessOnceManager.Instance.RegisterExemption(pdfInfo, reprocessProfile.General.ReprocessIterationCount);
                        }

                        // This also runs when only the deferred directory exists, so stored
                        // deferrals can be removed for profiles that have now processed the file.
                        // A profile that processed the file but was deferred again keeps its
                        // entry.
                        if (_profileIterator.ProfilesDeferred.Any() ||
                            Directory.Exists(AppData.GetDeferredProcessingDirectory()))
                        {
                            var simpleFileInfo = _processData.SimpleFileInfos?
                                .FirstOrDefault(x => x.Path.Equals(filePath, StringComparison.CurrentCultureIgnoreCase));

                            if (simpleFileInfo != null)
                            {
                                var manager = new DeferredProcessingManager(_processData.AllProfiles ?? new List<Profile>());

                                foreach (var deferred in _profileIterator.ProfilesDeferred)
                                {
                                    manager.SaveOrUpdate(simpleFileInfo, deferred.Key, deferred.Value);
                                }

                                // remove deferred for files that are eventually processed
                                foreach (var id in pdfInfo.ProcessedProfileIds)
                                {
                                    if (!_profileIterator.ProfilesDeferred.ContainsKey(id))
                                    {
                                        manager.RemoveProfileForFile(simpleFileInfo, id);
                                    }
                                }
                            }
                        }
                    }
                }

                // Temporary OCR data is cleaned up whether or not the file was counted.
                _taskObjects.TempOCRProvider?.Cleanup();

                // Add this file's per-profile results to the totals of the run.
                if (fileCounted)
                {
                    UpdateProfileResults(pdfInfo);
                }

                // The iterator's per-file sets (deferred, rejected, skipped by time window) were
                // read above. They must be reset here before the next file.
                _profileIterator.Reset();

                // Already known files do not advance the IPC processed count or the last
                // processing timestamp. A failure to set the timestamp is ignored.
                if (!alreadyKnown)
                {
                    IPCData.ProcessorCurrentCount++;
                    try { IPCData.LastProcessing = DateTime.UtcNow; } catch { }
                }

                // Pauses only if a task or a notification sent an email for this file.
                EmailHelper.PauseAfterSendingEmail(_taskObjects.EmailSent, notificationEmailSent);
            }
        }

        /// <summary>
        /// Keeps the IPC total and the progress info total the same.
        /// </summary>
        private static void SetTotalCount(int count)
        {
            IPCData.ProcessorTotalCount = count;
            ProgressInfo.SetTotalCount(count);
        }

        /// <summary>
        /// Collects the distinct directory of each path. Paths whose directory cannot be determined
        /// give an empty string and are dropped. Any exception leaves an empty map, so progress
        /// shows raw folder paths.
        /// </summary>
        private void BuildFolderDisplayNames(IEnumerable<string> filePaths)
        {
            try
            {
                var folders = filePaths
                    .Select(p => { try { return Path.GetDirectoryName(p) ?? string.Empty; } catch { return string.Empty; } })
                    .Where(f => !string.IsNullOrEmpty(f))
                    .Distinct()
                    .ToList();

                _folderDisplayNames = FolderDisplayNameBuilder.Build(folders);
            }
            catch
            {
                _folderDisplayNames = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Wraps ProcessFile with crash recovery tracking, IPC progress info and an optional
        /// per-file timeout. Exceptions from ProcessFile reach the caller, and a timeout in a
        /// worker process ends the process.
        /// </summary>
        public void ProcessFileWithTimeout(string filePath)
        {
            // Marks the file as being processed until finally clears the mark, so a crash during
            // processing can be tied to this file.
            CrashRecoveryManager.SetCurrentlyProcessing(filePath);
            var timedOut = false;
            try
            {
                try
                {
                    // Progress display values. Failures here are ignored so they cannot stop the
                    // file from being processed.
                    IPCData.CurrentProcessingFileName = Path.GetFileName(filePath);
                    IPCData.CurrentProcessingFullPath = filePath;
                    var folder = Path.GetDirectoryName(filePath) ?? string.Empty;
                    IPCData.CurrentProcessingFolder = _folderDisplayNames != null && _folderDisplayNames.TryGetValue(folder, out var displayName) ? displayName : folder;
                }
                catch { }

                var timeoutSeconds = Options.Instance.Processing.FileProcessingTimeoutSeconds;

                // A timeout of zero or less runs ProcessFile on the calling thread, without a
                // watched thread or heartbeat.
                if (timeoutSeconds <= 0)
                {
                    ProcessFile(filePath);
                    return;
                }

                // Captures any exception from the worker thread so it can be rethrown on the
                // calling thread after the join.
                Exception threadException = null;

                var thread = new Thread(() =>
                {
                    try
                    {
                        // Test-only hang window, outside the heartbeat scope.
                        ApplyTestHangIfRequested();

                        // Keep a heartbeat for the duration of the file's processing so a live worker
                        // is not treated as hung.
                        using (ProcessingHeartbeat.KeepAlive())
                            ProcessFile(filePath);
                    }
                    catch (Exception ex)
                    {
                        threadException = ex;
                    }
                });

                // The thread uses a single-threaded apartment and runs in the background, so a
                // thread still running after a timeout does not keep the process alive on exit.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;

                thread.Start();

                // Time spent installing OCR language packs or waiting for file locks during the
                // wait is added to the budget, so those waits do not count against the file.
                if (!JoinWithinBudget(
                    thread,
                    TimeSpan.FromSeconds(timeoutSeconds),
                    () => OcrLanguagePackInstaller.GetTimeSpentInstalling() + FileLockWait.GetTimeSpentWaiting()))
                {
                    // On timeout the worker thread is not stopped here. A new TaskObjects instance
                    // replaces the field for the next file.
                    HandleFileProcessingTimeout(filePath, timeoutSeconds);

                    _taskObjects = new TaskObjects();
                    timedOut = true;
                }
                else if (threadException != null)
                {
                    // Rethrown on the calling thread, where ProcessFileSafely logs it and counts
                    // the file as an error.
                    throw threadException;
                }
            }
            finally
            {
                CrashRecoveryManager.ClearCurrentlyProcessing();
            }

            // Only a worker process exits after a timeout, with exit code 10. Dirty hashes are
            // saved first, and failures during saving are ignored.
            if (timedOut && IsWorkerProcess)
            {
                try
                {
                    FileHashes.SaveAllIfDirty();
                }
                catch
                {
                }

                Environment.Exit(10);
            }
        }

        /// <summary>Waits for a worker thread within a time budget. Time spent installing OCR language packs
        /// or waiting for file locks while waiting is added to the budget. Returns <c>true</c> if the worker
        /// completed within the effective budget; <c>false</c> if it timed out.</summary>
        internal static bool JoinWithinBudget(
            Thread thread,
            TimeSpan timeout,
            Func<TimeSpan> getExcludedTime)
        {
            // The excluded time already accrued before the call is taken as a baseline, so only
            // time accrued during this wait extends the budget. Example: with a 30 s timeout and 5
            // s of lock waiting during the wait, the deadline moves to 35 s. If remaining time
            // reaches zero, the thread's final state decides the result.
            var baseline = getExcludedTime();
            var sw = Stopwatch.StartNew();

            while (true)
            {
                var installerDelta = getExcludedTime() - baseline;
                var remaining = timeout + installerDelta - sw.Elapsed;

                if (remaining <= TimeSpan.Zero)
                {
                    // Budget elapsed; report whether the worker has finished after all.
                    return !thread.IsAlive;
                }

                // Waits for at most the remaining budget or one slice, whichever is shorter.
                // Example: with 0.4 s remaining the join waits 0.4 s, with 7 s remaining it waits
                // 1 s.
                var slice = remaining < cWatchdogSlice ? remaining : cWatchdogSlice;

                if (thread.Join(slice))
                {
                    // Worker finished within this slice (or earlier).
                    return true;
                }

                // Loop: either the budget is exhausted (next iteration checks for timeout)
                // or excluded time was spent during the slice and extends the budget on the next compute.
            }
        }

        /// <summary>Test-only: if the env var <see cref="cTestHangEnvVar"/> holds a positive integer,
        /// sleep that many milliseconds. Called inside <see cref="ProcessFileWithTimeout"/>'s watched
        /// thread so the hang is subject to the configured per-file timeout.</summary>
        private static void ApplyTestHangIfRequested()
        {
            // Any failure while reading or parsing the variable is ignored, so the file is still
            // processed.
            try
            {
                var value = Environment.GetEnvironmentVariable(cTestHangEnvVar);
                if (!string.IsNullOrEmpty(value) && int.TryParse(value, out var milliseconds) && milliseconds > 0)
                {
                    Thread.Sleep(milliseconds);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records a timed-out file. The timeout is logged as an error and a health warning, the
        /// path is stored in IPC, open tasks are closed, hashes are added for every reading
        /// profile, and a timed-out ProcessedItem is stored. The counters are increased here
        /// because ProcessFile's finally has not run for this file.
        /// </summary>
        private void HandleFileProcessingTimeout(string filePath, int timeoutSeconds)
        {
            var message = string.Format(SharedGlobalStrings.ZeitlimitFürDateiverarbeitungÜberschrittenXSekunden, timeoutSeconds);

            ErrorLog.Instance.Add(new ErrorLogItem(
                new TimeoutException(message + @" | File: " + filePath),
                string.Empty));

            HealthLogger.Warn($"File processing timed out after {timeoutSeconds} seconds: {filePath}");

            try { IPCData.LastTimeoutFilePath = filePath; } catch { }

            // Closes any task still open in the processing file infos, using the timeout message.
            ProcessingFileInfos.Instance.CloseAllOpenTasks(message, false);

            // Try to save PDFInfo even though processing timed out
            try
            {
                var pdfInfo = _processData.PDFInfo;
                if (pdfInfo != null && Options.Instance.Processing.EnableFileHashTracking)
                {
                    foreach (var profile in _processData.GetProfilesForReadingInFiles())
                    {
                        FileHashes.Instance.AddHash(pdfInfo, profile.General.Id);
                    }
                }

                if (pdfInfo != null)
                {
                    // The profile that was running at the timeout, if any. Without one, the item
                    // uses profile id -1 and the name "Timeout".
                    var currentProfile = _taskObjects?.Profile;
                    pdfInfo.ProcessedItems.Add(new ProcessedItem
                    {
                        FileAccessFailed = true,
                        ReadingMetadataFailed = true,
                        FileProcessingTimedOut = true,
                        ErrorMsg = message,
                        ProcessType = _processData.ProcessType,
                        ProcessedDate = _processData.ProcessedDate,
                        PDFInfoId = pdfInfo.Id,
                        ProfileId = currentProfile?.General?.Id ?? -1,
                        ProfileName = currentProfile?.General?.Name ?? "Timeout"
                    });

                    PDFInfos.Instance.AddOrUpdate(pdfInfo, true);
                }
            }
            catch (Exception ex)
            {
                // A failure while saving timeout data is logged, and the counters below are still
                // increased.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            ProgressInfo.IncValue(ProgressInfo.Values.CurrentCount, 1);
            ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
        }

        /// <summary>
        /// Returns true when the failure has been fully handled and ProcessFile should stop.
        /// Regular runs return the tracker's retry decision. Subsequent runs record the file as
        /// unprocessable and return true. Other types return false, so the caller handles the
        /// invalid PDF info.
        /// </summary>
        private bool HandleTransientReadFailure(PDFInfoReader reader, string filePath)
        {
            var reason = reader.FailureWasTimeout ? SharedGlobalStrings.GrundZeitueberschreitung : SharedGlobalStrings.GrundLesefehler;

            switch (_processData.ProcessType)
            {
                case ProcessedItem.ItemProcessType.Regular:
                    return GetShouldRetryTransientFailure(filePath, reason);

                case ProcessedItem.ItemProcessType.Subsequent:
                    HandleSubsequentTransientFailure(filePath, reason);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Records the attempt with the transient failure tracker. True means the file will be
        /// tried again and is left as it is. False means the limit was reached, and the caller
        /// falls through to the invalid-PDF-info handling.
        /// </summary>
        private bool GetShouldRetryTransientFailure(string filePath, string reason)
        {
            if (TransientFailureTracker.Instance.RecordAttemptAndDecide(
                    filePath,
                    reason,
                    out int attempt,
                    out double delaySeconds))
            {
                HealthLogger.WarnThrottled("Transient:" + filePath, $"Retrying file after transient failure (attempt {attempt}): {filePath}");
                DiagnosticLogger.Log($"Transient failure: attempt {attempt}, delay {delaySeconds:F1}s, retrying | File: {filePath}");

                return true;
            }

            HealthLogger.Warn(
                $"Transient failure limit reached ({4d:F1}s, attempt {attempt}), moving file: {filePath}");
            DiagnosticLogger.Log($"Transient failure limit reached: attempt {attempt} | File: {filePath}");

            return false;
        }

        /// <summary>
        /// A transient read failure in a Subsequent run is handled the same way as a locked file,
        /// with the read failure as the reason.
        /// </summary>
        private void HandleSubsequentTransientFailure(string filePath, string reason)
        {
            HandleUnprocessableFile(filePath, reason);
        }

        /// <summary>
        /// Runs without catch-up settings have no date range, so every file passes.
        /// </summary>
        private bool GetIsWithinCatchUpDateRange(PDFInfo pdfInfo)
        {
            // Catch-up scans only: drop files whose document date falls outside the configured range.
            return _processData.CatchUpSettings == null ||
                _processData.CatchUpSettings.GetIsValidDate(pdfInfo);
        }

        /// <summary>
        /// Success runs the tasks for the profiles the file group applied to. Postponed and Failure
        /// run only the profiles that do not wait on file groups. Other statuses run nothing here,
        /// and ProcessFile returns early on Postponed.
        /// </summary>
        private FileGroupManager.GroupingStatus ApplyFileGroups(PDFInfo pdfInfo)
        {
            var status = FileGroupManager.TryApplyProfilesWithAFileGroup(
                _processData,
                pdfInfo,
                out _);

            if (status == FileGroupManager.GroupingStatus.Success)
            {
                // At least one profile had a matching file group: run the tasks now.
                _profileIterator.RunTasks(pdfInfo.ProcessedProfileIds);
            }
            else if (status == FileGroupManager.GroupingStatus.Postponed ||
                     status == FileGroupManager.GroupingStatus.Failure)
            {
                // Run the profiles that do not wait on file groups.
                RunProfilesNotWaitingOnFileGroups(pdfInfo.ProcessedProfileIds, pdfInfo);
            }

            return status;
        }

        private void RunProfilesNotWaitingOnFileGroups(HashSet<int> processedProfileIds, PDFInfo pdfInfo)
        {
            _profileIterator.RunTasksForProfilesNotWaitingOnFileGroups(processedProfileIds, pdfInfo);
        }

        /// <summary>
        /// Delegates to the shared ProfileIterator, so callers outside this class use the same
        /// per-file state.
        /// </summary>
        public bool ShouldProcessWithoutWaiting(Profile profile, HashSet<int> fileGroupProfileIds, PDFInfo pdfInfo)
        {
            return _profileIterator.ShouldProcessWithoutWaiting(profile, fileGroupProfileIds, pdfInfo);
        }

        /// <summary>
        /// Delegates to the shared ProfileIterator.
        /// </summary>
        public Profile GetFileGroupProfileIfRelevant(int profileId, PDFInfo pdfInfo)
        {
            return _profileIterator.GetFileGroupProfileIfRelevant(profileId, pdfInfo);
        }

        /// <summary>
        /// Runs the Copy, Move and Delete tasks of each profile in scope, with the subgroup infos
        /// from ProcessData. A failed delay stops all remaining profiles, not just the current one.
        /// A blocked failure chain skips the rest of that profile's tasks. Inactive tasks and other
        /// task types are not run.
        /// </summary>
        private void ProcessPrimarySubgroup()
        {
            _taskObjects.SubgroupInfos = _processData.SubgroupInfos;

            foreach (Profile profile in _processData.GetProfilesInScope())
            {
                _taskObjects.Profile = profile;

                if (!_profileIterator.ApplyDelayBeforeProcessing(profile))
                {
                    return;
                }

                foreach (TaskSettings taskData in profile.Tasks.List.Where(x => x.Active))
                {
                    if (!ProcessFailureManager.Instance.GetCanApplyProfile(profile))
                    {
                        break;
                    }

                    _taskObjects.Task = taskData;

                    switch (taskData.GetTaskType())
                    {
                        case TaskSettings.Types.Copy:
                            ExecuteTask(new CopyTask(_processData));
                            break;

                        case TaskSettings.Types.Move:
                            ExecuteTask(new MoveTask(_processData));
                            break;

                        case TaskSettings.Types.Delete:
                            ExecuteTask(new DeleteTask(_processData));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every profile. Passing null instead of a processed profile id set is treated the
        /// same way in the Secondary scope.
        /// </summary>
        private void ProcessPrimaryIndividually()
        {
            _profileIterator.RunTasks(null);
        }

        private void ProcessSecondary()
        {
            _profileIterator.RunTasks(null);
        }

        /// <summary>
        /// Delegates to the shared ProfileIterator.
        /// </summary>
        public void CacheRecurringFileStatus(PDFInfo pdfInfo)
        {
            _profileIterator.CacheRecurringFileStatus(pdfInfo);
        }

        /// <summary>
        /// Delegates to the shared ProfileIterator.
        /// </summary>
        public bool ShouldSkipRecurringFile(Profile profile, PDFInfo pdfInfo)
        {
            return _profileIterator.ShouldSkipRecurringFile(profile, pdfInfo);
        }

        /// <summary>
        /// In Retry runs only the tasks selected by the RetryManager for the current retry info
        /// run. Other run types run every task. Success and not-overwritten counts are captured
        /// before the task so the failure chain can be evaluated on what this task changed.
        /// </summary>
        private void ExecuteTask(DoTaskBase task)
        {
            if (_processData.ProcessType != ProcessedItem.ItemProcessType.Retry ||
                _processData.RetryManager.GetShouldExecuteTask(
                    _taskObjects.Profile.Tasks.List,
                    _taskObjects.Task,
                    _processData.ProcessScope))
            {
                var successCountBefore = _processData.GetSuccessfulProcessingsCount();
                var notOverwrittenCountBefore = _processData.GetNotOverwrittenCount();

                using (ProcessingHeartbeat.KeepAlive())
                    task.Perform(_taskObjects);

                ProcessFailureManager.Instance.EvaluateChainAfterTask(
                    _processData,
                    _taskObjects.Profile,
                    successCountBefore,
                    notOverwrittenCountBefore);
            }
        }

        /// <summary>
        /// Reruns files whose file group postponed them during a Regular run. It waits until the
        /// latest due time plus one second, then processes those files again in sorted order.
        /// Example: at 10:00:00 with files due at 10:00:20 and 10:00:45 and a 60 s maximum, both
        /// are rerun after waiting until 10:00:46. A file due at 10:01:30 is left out. Entries
        /// already past due are included.
        /// </summary>
        private void RerunPostponedFiles(Action<string> processFile)
        {
            // Postponed-file rerun: wait until the latest due time of the postponed files that are still
            // available and within the maximum wait, then rerun exactly that set.
            if (_processData.ProcessType != ProcessedItem.ItemProcessType.Regular ||
                PostponedRerunMaxWaitSeconds <= 0 ||
                !_processData.PostponedFilesDueUtc.Any())
            {
                return;
            }

            var now = DateTime.UtcNow;

            // Entries for vanished files have nothing to rerun.
            var duePostponed = _processData.PostponedFilesDueUtc
                .Where(kv => (kv.Value - now).TotalSeconds <= PostponedRerunMaxWaitSeconds
                    && File.Exists(kv.Key))
                .OrderBy(kv => kv.Value)
                .ToList();

            // Nothing is rerun, and the postponed entries are kept, when no entry is within the
            // wait limit with its file still present.
            if (!duePostponed.Any())
            {
                return;
            }

            var latestDue = duePostponed.Max(kv => kv.Value);
            var waitUntil = latestDue.AddSeconds(1);

            DiagnosticLogger.Log(
                $"Rerunning {duePostponed.Count} postponed files after waiting {Math.Max(0, (waitUntil - now).TotalSeconds):F1} seconds...");

            try
            {
                // Polls every 250 ms and shows the seconds left in IPC. A shutdown during the wait
                // cancels the whole rerun, and finally resets the waiting info.
                while (DateTime.UtcNow < waitUntil)
                {
                    if (IPCData.ShutDownProcesses || ShutdownWatcher.Instance.IsShuttingDown)
                    {
                        return;
                    }

                    var secondsLeft = (int)Math.Ceiling((waitUntil - DateTime.UtcNow).TotalSeconds);
                    IPCData.WaitingForAdditionalFilesInfo = SharedGlobalStrings.Dateigruppe + @" | " + SharedGlobalStrings.WarteAufWeitereDateien + @" (" + secondsLeft + @" " + SharedGlobalStrings.SekundenMitKlammer + @")";
                    System.Threading.Thread.Sleep(250);
                }
            }
            finally
            {
                IPCData.ResetWaitingForAdditionalFilesInfo();
            }

            var filesToRerun = Sorting.GetFileListSorted(
                duePostponed.Select(kv => kv.Key));

            // Counts all postponed entries, including ones left out of the rerun, for the summary.
            var postponedCount = _processData.PostponedFilesDueUtc.Count;
            // Cleared before the rerun; files postponed again during the rerun do not trigger another rerun.
            _processData.PostponedFilesDueUtc.Clear();

            // Set the progress counts to the rerun size.
            IPCData.ProcessorCurrentCount = 0;
            IPCData.ProcessorTotalCount = filesToRerun.Count;

            // Resets the postponed count in IPC, since those files are now being rerun.
            IPCData.ResetPostponedFileCount();

            // Each rerun file goes through the given callback, which Execute passes as
            // ProcessFileSafely. A shutdown stops the remaining files.
            foreach (var file in filesToRerun)
            {
                if (IPCData.ShutDownProcesses) break;
                processFile(file);
            }

            const string summaryKey = "PostponedRerunSummary";
            // The summary is throttled to one entry per 15 minutes under a fixed key.
            HealthLogger.InfoThrottled(
                summaryKey,
                $"Postponed file rerun finished: {postponedCount} postponed event(s), {filesToRerun.Count} file(s) retried.",
                minIntervalMinutes: 15);
        }

        /// <summary>
        /// Runs the whole pass. It builds the file list by process type, processes each file, then
        /// runs the once-per-run managers, logs summaries for Subsequent runs, reports completion,
        /// saves file group detection dates and sends the locked file notification.
        /// </summary>
        public void Execute()
        {
            IPCData.ResetPostponedFileCount();

            var processData = _processData;
            // A schedule context is created only when the caller did not provide one, with the
            // current validator time as run start.
            if (processData.ScheduleRun == null)
            {
                processData.ScheduleRun = new ScheduleRunContext
                {
                    RunStart = ProcessingScheduleValidator.GetNow()
                };
            }

            // Regular runs process the sorted SimpleFileInfos paths, then rerun postponed files.
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Regular)
            {
                var filePaths =
                    _processData.SimpleFileInfos.Select(x => x.Path).ToList();
                filePaths = Sorting.GetFileListSorted(filePaths);

                SetTotalCount(filePaths.Count);
                BuildFolderDisplayNames(filePaths);

                foreach (var path in filePaths)
                {
                    ProcessFileSafely(path);
                }

                RerunPostponedFiles(ProcessFileSafely);
            }
            else if (_processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
            {
                // Each retry info sets its profile and becomes the current retry info before its
                // file is processed, so ExecuteTask asks the RetryManager about the right entry.
                var retryInfos = _processData.RetryManager.EnumerateRetryInfos().ToList();

                SetTotalCount(retryInfos.Count);
                BuildFolderDisplayNames(retryInfos.Select(x => x.Item2.CurrentPath));

                foreach ((string retryInfoFilePath, PDFShared.Classes._Retry.RetryInfo retryInfo) in
                    retryInfos)
                {
                    _processData.UpdateRetryProfile(retryInfo.Profile);
                    _processData.RetryManager.SetCurrentRetryInfo(retryInfoFilePath, retryInfo);
                    ProcessFileSafely(retryInfo.CurrentPath);
                }
            }
            else
            {
                // Catch-up handling, which also covers Subsequent runs. Files come from a
                // persistent queue, so pending files from earlier scans are processed together
                // with newly found ones.
                var queueManager = new CatchUpQueueManager();

                var pendingQueueOnly = _processData.CatchUpSettings?.ProcessPendingQueueOnly ?? false;
                var offerUnprocessedFiles = _processData.CatchUpSettings?.OfferUnprocessedFiles ?? false;

                // IMPORTANT: discard before (not after) the file list is merged
                if (!pendingQueueOnly)
                {
                    var foundFiles = new List<string>();
                    // Clears the queue when unprocessed files are not offered, before newly found
                    // files are merged in.
                    queueManager.DiscardIfNotOffered(offerUnprocessedFiles);

                    // Collects each valid file the explorer reports during the check.
                    void AddFoundFile(object sender, FileExplorer.StringEventArgs args)
                    {
                        foundFiles.Add(args.FilePath);
                    }

                    _processData.FileExplorer.OnValidFileFound +=
                        (System.EventHandler<FileExplorer.StringEventArgs>)AddFoundFile;
                    _processData.FileExplorer.CheckForValidFiles();

                    if (foundFiles.Any())
                    {
                        queueManager.MergeIntoQueue(Sorting.GetFileListSorted(foundFiles));
                    }
                }

                IPCData.ResetCatchUpScanInfo();

                // The pending list is read after the merge and includes both newly found files and
                // files kept from earlier scans.
                _pendingCatchUpFiles = queueManager.GetPendingFiles();

                SetTotalCount(_pendingCatchUpFiles.Count);
                BuildFolderDisplayNames(_pendingCatchUpFiles);

                foreach (var pendingFile in _pendingCatchUpFiles)
                {
                    if (IPCData.ShutDownProcesses) break;
                    // A file stays queued if processing added it to the retry list. Example: a
                    // locked file that the tracker will retry raises the count from 2 to 3, so it
                    // is not removed.
                    var retryCountBefore = _filesToRetry.Count;
                    ProcessFileSafely(pendingFile);
                    if (_filesToRetry.Count <= retryCountBefore)
                    {
                        queueManager.RemoveFromQueue(pendingFile);
                    }
                }

                // On shutdown the queue is left as it is, so unprocessed files remain for the next
                // scan.
                if (!IPCData.ShutDownProcesses)
                {
                    queueManager.DiscardIfNotOffered(offerUnprocessedFiles);
                }
            }

            {
                // Once-per-run managers run after all files. If they fail, a general error with
                // their message is reported.
                if (_processData.PerRunExecutionManagerByProfileName.Any() &&
                    !_processData.TrySubsequentlyRunOncePerRunExecutionManagers(out string errorMessage))
                {
                    Notification.ReportGeneralError(errorMessage, out _);
                }

                if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                {
                    // The result count covers success, error and no-match outcomes.
                    // Not-overwritten files are not part of it.
                    var progressInfo = IPCData.ProgressInfo;
                    var resultCount = progressInfo.SuccessCount + progressInfo.ErrorCount + progressInfo.NoMatchCount;
                    var profileNames = string.Join(", ", _processData.GetProfilesForReadingInFiles().Select(p => p.General.Name));

                    if (progressInfo.CurrentCount > 0)
                    {
                        // The per-profile lines come from the snapshot that UpdateProfileResults
                        // published. Each error line adds the most frequent error message.
                        HealthLogger.Info($"Subsequent operations complete: {progressInfo.CurrentCount} processed, {progressInfo.SuccessCount} succeeded, {progressInfo.SuccessWithErrorsCount} succeeded with errors, {progressInfo.NotOverwrittenCount} not overwritten, {progressInfo.ErrorCount} failed, {progressInfo.NoMatchCount} no match ({_subsequentNoFolderMatchCount} without matching folder, {_subsequentRejectedByFilterCount} rejected by filter) | Profiles: {profileNames}");

                        foreach (var profileResult in progressInfo.ProfileResults)
                        {
                            HealthLogger.Info($"    Profile \"{profileResult.ProfileName}\": {profileResult.SuccessCount} success, {profileResult.NotOverwrittenCount} not overwritten, {profileResult.NoMatchCount} no match, {profileResult.ErrorCount} errors" +
                                (profileResult.ErrorCount > 0 ? @" (" + profileResult.MostFrequentErrorMessage + @")" : string.Empty));
                        }
                    }

                    if (_subsequentNoFolderMatchCount > 0)
                    {
                        HealthLogger.Warn($"Subsequent operations: {_subsequentNoFolderMatchCount} files could not be matched (no matching subsequent task data) - Hint: each folder the profile processes must have its own explicit row in Secondary Profiles; rows inherited from a parent folder no longer match an unrelated drop-folder. Promote the subsequent target onto the primary profile's matching folder row, or add an explicit row for each folder you want it to cover. | Profiles: {profileNames}");
                    }

                    // Files were handled but none produced a success, error or no-match. This is
                    // logged both in the error log and as a health warning.
                    if (resultCount == 0 && progressInfo.CurrentCount > 0)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Subsequent operations: {progressInfo.CurrentCount} files found but none had a matching profile | Profiles: {profileNames}"), string.Empty));
                        HealthLogger.Warn($"Subsequent operations: {progressInfo.CurrentCount} files found but none had a matching profile | Profiles: {profileNames}");
                    }
                }

                // Completes the progress report, clears the current file display and saves file
                // group detection dates if they changed.
                ProgressInfo.ReportAsFinished();
                IPCData.ResetCurrentProcessingFile();
                FileGroupDetectionDateManager.Instance.SaveIfDirty();

                // Notify about files that could not be processed this scan
                if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                {
                    // The locked file notification is sent only for Subsequent runs that ask for
                    // it and only if locked files were recorded.
                    if ((_processData.CatchUpSettings?.NotifyOnLockedFiles ?? false) &&
                        _lockedFiles.Any())
                    {
                        NotifyAboutLockedFiles();
                    }
                }
            }
        }
        #endregion
        #region Non-Public Methods

        private void UpdateProfileResults(PDFInfo
            pdfInfo)
        {
            // Aggregate per-profile counters from this file's processing into the cross-file dictionary, then publish as a
            // sorted snapshot to the progress info. Runs once per processed file; the dictionary accumulates across the whole scan.
            try
            {
                // Items with profile id -1 are not counted. Each counted item adds one to the
                // counter for its status. Error messages are stored without file paths so the same
                // error on different files groups together.
                foreach (var processedItem in _processData.GetCurrentProcessedItemsAsList())
                {
                    if (processedItem.ProfileId != -1)
                    {
                        var profileResult = GetOrAddProfileResult(processedItem.ProfileId, processedItem.ProfileName);

                        switch (processedItem.GetProcessStatus())
                        {
                            case TaskData.TaskProcessStatus.Error:
                                profileResult.ErrorCount++;
                                profileResult.AddErrorMessage(GetErrorMessageWithoutPaths(processedItem, pdfInfo));
                                break;
                            case TaskData.TaskProcessStatus.Success:
                                profileResult.SuccessCount++;
                                break;
                            case TaskData.TaskProcessStatus.NotOverwritten:
                                profileResult.NotOverwrittenCount++;
                                break;
                            case TaskData.TaskProcessStatus.NoMatch:
                                profileResult.NoMatchCount++;
                                break;
                        }
                    }
                }

                // Profiles whose filter rejected the file count it as a no-match, even though no
                // ProcessedItem exists for them.
                foreach (var rejectedProfileId in _profileIterator.ProfilesRejectedByFilter)
                {
                    GetOrAddProfileResult(rejectedProfileId, null).NoMatchCount++;
                }

                ProgressInfo.SetProfileResults(
                    _profileResults.Values.OrderBy(x => x.ProfileName, StringComparer.CurrentCultureIgnoreCase));
            }
            catch (Exception ex)
            {
                // A failure in aggregation is logged and does not affect processing of the file.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

        }

        /// <summary>
        /// The name is fixed when the entry is first created. An empty name is looked up among all
        /// profiles by id and falls back to an empty string. Later calls return the stored entry
        /// unchanged.
        /// </summary>
        private ProfileRunResult GetOrAddProfileResult(int profileId, string profileName)
        {
            if (_profileResults.TryGetValue(profileId, out var profileResult))
            {
                return profileResult;
            }

            var name = string.IsNullOrEmpty(profileName)
                ? _processData.AllProfiles?.FirstOrDefault(x => x.General.Id == profileId)?.General.Name ?? string.Empty
                : profileName;

            profileResult = new ProfileRunResult { ProfileId = profileId, ProfileName = name };
            _profileResults[profileId] = profileResult;
            return profileResult;
        }

        /// <summary>
        /// Uses the item's error message or, if that is blank, the first error message from its
        /// main task data. Both the current and the original file path are removed from it.
        /// Example: "Cannot open C:\in\a.pdf" becomes "Cannot open", which matches the same error
        /// for other files.
        /// </summary>
        private static string GetErrorMessageWithoutPaths(ProcessedItem processedItem, PDFInfo pdfInfo)
        {
            var message = string.IsNullOrWhiteSpace(processedItem.ErrorMsg)
                ? processedItem.GetMainTaskDataListJoined().FirstOrDefault(m => m.ProcessStatus == TaskData.TaskProcessStatus.Error)?.ErrorMessage ?? string.Empty
                : processedItem.ErrorMsg;

            foreach (var path in new[]
                 {
                pdfInfo?.CurrentPath?.GetFullPath(),
                pdfInfo?.OriginalPath?.GetFullPath()
                 })
            {
                if (!string.IsNullOrEmpty(path))
                    message = message.Replace(path, string.Empty);
            }

            return message.Trim();
        }

        /// <summary>
        /// A locked file is recorded as an unprocessable file, with the locked-file reason.
        /// </summary>
        private void HandleLockedFile(string filePath)
        {
            HandleUnprocessableFile(filePath, SharedGlobalStrings.DateiIstGesperrt);
        }

        /// <summary>
        /// Counts an error, records the attempt and gets the tracker's retry decision. The file is
        /// added to the locked-file report only when notification is enabled and at least one
        /// profile monitors its folder. It is added to the retry list when the tracker will retry
        /// it. Failures are logged and ignored.
        /// </summary>
        private void HandleUnprocessableFile(string filePath, string reason)
        {
            try
            {
                ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);

                var willRetry = TransientFailureTracker.Instance.RecordAttemptAndDecide(
                    filePath,
                    reason,
                    out int attempt,
                    out double delaySeconds);

                if (_processData.CatchUpSettings?.NotifyOnLockedFiles ?? false)
                {
                    var profileNames = GetProfileNamesMonitoringFolder(filePath);

                    if (profileNames.Any())
                    {
                        _lockedFiles.Add(new CatchUpLockedFileInfo
                        {
                            Path = filePath,
                            ProfileNames = profileNames,
                            Reason = reason
                        });
                    }
                }

                if (willRetry)
                {
                    _filesToRetry.Add(filePath);
                }

                HealthLogger.WarnThrottled("ProcessingError:" + filePath,
                    @"Processing error (" + reason + @", attempt " + attempt + (willRetry ? @", will retry next scan" : @", giving up") + @"): " + filePath);
                DiagnosticLogger.Log($"File error: {reason}, attempt {attempt}, delay {delaySeconds:F1}s, transient={willRetry} | File: {filePath}");
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Returns the names of all profiles that monitor the folder of the given file.
        /// </summary>
        private List<string> GetProfileNamesMonitoringFolder(string filePath)
        {
            // Each profile that reads files is checked against the file's directory. The result
            // may be empty, in which case the file is not reported.
            var profileNames = new List<string>();
            var folder = Path.GetDirectoryName(filePath);

            foreach (var profile in _processData.GetProfilesForReadingInFiles())
            {
                if (SubFolderHelper.GetIsFolderMonitored(folder, profile))
                {
                    profileNames.Add(profile.General.Name);
                }
            }

            return profileNames;
        }

        /// <summary>
        /// Builds one UI notification listing each locked file with its reason and monitoring
        /// profiles. The number of files to retry is added only when unprocessed files are offered,
        /// and failures are logged.
        /// </summary>
        private void NotifyAboutLockedFiles()
        {
            try
            {
                var sb = new System.Text.StringBuilder();
                sb.AppendLine(SharedGlobalStrings.NichtVerarbeitbareDateienBeimNachholen);
                sb.AppendLine();

                foreach (var lockedFile in _lockedFiles)
                {
                    var reason = string.IsNullOrEmpty(lockedFile.Reason) ? string.Empty : @" | " + lockedFile.Reason + @" (" + SharedGlobalStrings.N1xAufgetreten + @")";
                    sb.AppendLine($"{lockedFile.Path}{reason}");

                    if (lockedFile.ProfileNames.Any())
                    {
                        sb.AppendLine($"    {SharedGlobalStrings.Profil}: {string.Join(", ", lockedFile.ProfileNames)}");
                    }
                }

                // The retry count counts distinct paths, since a file can be added to the retry
                // list more than once.
                var retryCount = _processData.CatchUpSettings?.OfferUnprocessedFiles ?? false
                    ? _filesToRetry.Distinct().Count()
                    : 0;

                if (retryCount > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine(string.Format(SharedGlobalStrings.DateienWerdenErneutVersucht, retryCount));
                }

                UINotificationItems.Instance.Add(sb.ToString().TrimEnd());
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Wraps processing of one file so that any exception is logged and counted as one
        /// processed file with an error. Files already known as primary subgroup files are skipped.
        /// </summary>
        private void ProcessFileSafely(string filePath)
        {
            try
            {
                ResetPerFileState();
                OutlookKeepAlive.Instance.ReleaseIfIdle();
                OutlookAnchor.Instance.CloseIfIdle();

                if (!_processData.KnownPrimarySubgroupFiles.Contains(filePath))
                {
                    var knownCountBefore = _processData.KnownPrimarySubgroupFiles.Count;
                    // Snapshots of the current PDFInfo as JSON before and after processing show
                    // whether the file changed anything. Only then, and only if the pause option
                    // is above zero, is the next file delayed by the delay for this process type.
                    var jsonBefore = Serializer.GetAsJSON(_processData.PDFInfo ?? new PDFInfo());
                    ProcessFileWithTimeout(filePath);
                    var jsonAfter = Serializer.GetAsJSON(_processData.PDFInfo ?? new PDFInfo());

                    if (Options.Instance.Processing.PauseUntilProcessingNextMessage > 0)
                    {
                        if (jsonAfter != jsonBefore || _processData.KnownPrimarySubgroupFiles.Count != knownCountBefore)
                        {
                            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Regular ||
                                _processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
                            {
                                _processData.DelayRegularProcessing();
                            }
                            else if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                            {
                                _processData.DelaySubsequentProcessing();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                ProgressInfo.IncValue(ProgressInfo.Values.CurrentCount, 1);
                ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
            }
        }
        #endregion
    }
}
