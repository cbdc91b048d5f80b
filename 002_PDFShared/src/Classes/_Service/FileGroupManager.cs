/*
 * Decides whether a primary PDF and the PDFs of a profile's secondary subgroups form a complete
 * file group, and then runs the profile tasks over that group. The static entry points go through
 * the profiles with a file group that monitor the file's folder, check the profile filter, and
 * create one FileGroupManager per matching profile. A manager lists each monitored folder of its
 * secondary subgroups, classifies each PDF through the candidate cache, and collects matches per
 * subgroup. Completion is decided by testing every combination of one match per subgroup against
 * the file group validations. The non-blocking path checks once and may postpone the file with a
 * retry time, while the blocking path rescans once a second until the group is complete, the
 * waiting times run out or cancellation is requested, then processes the group.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._CustomExceptions;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Threading;
using System.Timers;

namespace PDFShared.Classes._Service;

/// <summary>
/// Holds the state of one grouping attempt for one primary file and one profile; the static entry
/// points create an instance per matching profile and drop it after use.
/// </summary>
public class FileGroupManager
{
  /// <summary>
  /// Outcome of a grouping attempt: Postponed means further files can still be expected and the
  /// file is queued again, Success means the group is complete, Failure means no definite result
  /// can be reached.
  /// </summary>
  public enum GroupingStatus
  {
    Postponed,
    Success,
    Failure
  }

  /// <summary>
  /// Written by CancelRequested on every call; the blocking entry point reads it through Cancelled
  /// to suppress error reporting for a cancelled run.
  /// </summary>
  private bool _cancelled;

  protected Profile _profile;
  protected PDFInfo _primaryPDFInfo;
  protected PrimarySubgroupManager _primarySubgroupManager;
  /// <summary>
  /// Uses the cache of the shared ProcessData when there is one, so read, filter and extraction
  /// results for a file are shared with other managers; without ProcessData a cache is created
  /// lazily for this instance only.
  /// </summary>
  private FileGroupCandidateCache fileGroupFilterCache => _processData?.FileGroupCandidateCache ?? (_fileGroupFilterCache ??= new FileGroupCandidateCache());

  private ProcessData _processData;

  /// <summary>
  /// Ticks every 100 ms to refresh the progress text; it runs from construction on, but only has a
  /// handler once WaitForCompletion subscribes, so callers must stop it with StopTimer.
  /// </summary>
  private System.Timers.Timer _fileSearchTimer;

  /// <summary>
  /// Count of completion checks done; CompletionCheckIsOngoing keeps waiting until it reaches 2.
  /// MarkPriorCompletionCheck presets it to 1 and CheckCompletionNonBlocking to 2, which shortens
  /// or removes that minimum.
  /// </summary>
  private int _completionCheckCount;

  /// <summary>
  /// Once set, the Elapsed handler leaves the timer disabled, so a tick already in progress cannot
  /// switch it back on after StopTimer.
  /// </summary>
  private bool _timerStopped;

  private FileGroupCandidateCache _fileGroupFilterCache;

  /// <summary>
  /// One match list per configured secondary subgroup, all keys added in the constructor; its key
  /// set is the source of GetSecondarySubgroups. Each entry is a file that passed the read,
  /// creation date, filter and extraction checks, with its extraction results and owning subgroup.
  /// </summary>
  protected Dictionary<SecondarySubgroup, List<(string path, DateTime dateModified, List<DataExtractionResult> extractionResults, SecondarySubgroup secondarySubgroup)>> _matchesBySecondarySubgroup = [];

  /// <summary>
  /// UTC time at which the latest secondary match was recorded; MinValue means no secondary file
  /// has matched yet, which makes GetIsGroupCompleteAfterWaitingTimes return false without
  /// checking.
  /// </summary>
  private DateTime _newestMatchingNonPrimaryFileDateTime = DateTime.MinValue;

  private DateTime _lastMatchedFileModifiedDetected = DateTime.UtcNow;
  /// <summary>
  /// Base of all waiting time computations. Setting it to MinValue, as the callers and
  /// GetIsGroupCompleteAfterWaitingTimes do, makes every waiting time count as exceeded.
  /// </summary>
  private DateTime _startTime = DateTime.UtcNow;
  /// <summary>
  /// Reference point for the creation date deviation check in FillFilePathKnowledge.
  /// </summary>
  private DateTime _primaryFileCreationTimeUTC = DateTime.MinValue;
  /// <summary>
  /// PDF files seen per monitored folder and search option, so a folder shared by several subgroups
  /// with the same option is listed once. Because the tuple holds modification time and length, a
  /// rewritten file counts as a new entry on rescan.
  /// </summary>
  private Dictionary<(string folder, SearchOption searchOption), HashSet<(string path, DateTime dateModified, long length)>> _filesByFolderKey = [];
  /// <summary>
  /// Extraction results of the primary file keyed by Rule.General.Id, filled once on first need by
  /// FindResultOfLastMatchedPrimarySubgroupFile and reused for later combinations.
  /// </summary>
  private Dictionary<int, DataExtractionResult> _dataExtractionResultsByProfile = [];


  /// <summary>
  /// Builds the primary subgroup manager first; if it throws, the error is stored on the profile's
  /// processed item, when there is ProcessData, and rethrown, so no half-built manager is returned.
  /// </summary>
  public FileGroupManager(Profile profile, PDFInfo primaryPDFInfo, ProcessData processData, DateTime startTime)
  {
    _processData = processData;
    _profile = profile;
    _primaryPDFInfo = primaryPDFInfo;
    try
    {
      _primarySubgroupManager = new(profile, primaryPDFInfo, processData, startTime);
    }
    catch (Exception ex)
    {
      if (_processData is not null)
      {
        var processedItem = processData.GetExistingOrNewProcessedItem(profile);
        processedItem.GroupDataExtractionFailed = true;
        // Removes a read-error prefix naming the primary file, built the same way as in
        // FillFilePathKnowledge, so ErrorMsg keeps only the underlying cause; the inner
        // exception's message is preferred when present.
        processedItem.ErrorMsg = ((ex.InnerException ?? ex).Message ?? string.Empty).Replace(SharedGlobalStrings.FehlerBeimLesenEinerDatei + "\"" + Path.GetFileName(_primaryPDFInfo.CurrentPath.GetFullPath()) + "\"!" + Environment.NewLine, string.Empty);
      }
      // Rethrows with the original stack, so callers still see the failure after the processed
      // item is marked.
      throw;
    }

    _primaryFileCreationTimeUTC = File.GetCreationTimeUtc(primaryPDFInfo.CurrentPath.GetFullPath());
    _startTime = startTime;

    // Must run before any scan: GetSecondarySubgroups reads these keys, so a subgroup not added
    // here is never searched. The same subgroup listed twice would make Dictionary.Add throw.
    profile.FileGroup.SecondarySubgroups.ForEach(AddDictionaryIfSecondarySubgroup);

    // Enabled at once; until WaitForCompletion attaches FileSearchTimer_Elapsed the ticks do
    // nothing.
    _fileSearchTimer = new()
    {
      Interval = 100,
      Enabled = true
    };
  }

  #region Public methods

  public bool Cancelled
  {
    get => _cancelled;
    set => _cancelled = value;
  }

  /// <summary>
  /// Returns GroupingStatus.Success if primary subgroup and all secondary subgroups were found; 
  /// GroupingStatus.Postponed if a secondary subgroup and the primary subgroup can be expected, so the whole thing is to be postponed,
  /// and GroupingStatus.Failure if a definite result (postponing or success) is not reachable.
  /// </summary>
  public static GroupingStatus TryApplyProfilesWithAFileGroup(ProcessData processData, PDFInfo pdfInfo, out string errorMsg)
  {
    // A file whose processing was stopped after an applying trigger counts as grouped with no
    // message, so no folders are scanned for it.
    if (pdfInfo.StopProcessingAfterApplyingTriggered)
    {
      errorMsg = string.Empty;
      return GroupingStatus.Success;
    }

    DateTime startTime;
    GroupingStatus groupingStatus;

    // With the blocking option the file waits here for its group, so Postponed never comes from
    // this branch.
    if (PDFShared.Classes._Options.Options.Instance.Processing.BlockingWaitingForFileGroupCompletion)
    {
      return TryApplyProfilesWithAFileGroupBlocking(processData, pdfInfo, DateTime.UtcNow, out errorMsg) ? GroupingStatus.Success : GroupingStatus.Failure;
    }

    // The start time is looked up by path; the entry is removed at the end of this method unless
    // the file is postponed, so a retried postponed file can get the same start time again.
    startTime = FileGroupDetectionDateManager.Instance.GetStartTime(pdfInfo.CurrentPath.GetFullPath());
    GroupingStatus result = GroupingStatus.Success;
    // A dry run: managers created in it stop their timer and process no files; it only yields
    // status, message, failing profile and retry time.
    groupingStatus = GetGroupingStatusNonBlocking(processData, pdfInfo, startTime, out errorMsg, out var errorProfile, out var postponedUntilUtc);

    switch (groupingStatus)
    {
      case GroupingStatus.Postponed:
        // Regular and retry runs can be queued again until postponedUntilUtc; other process types
        // cannot, so they fall back to a blocking wait.
        if (processData.ProcessType == ProcessedItem.ItemProcessType.Regular || processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
        {
          result = GroupingStatus.Postponed;
          processData.RegisterPostponedFile(pdfInfo.CurrentPath.GetFullPath(), postponedUntilUtc);
          DiagnosticLogger.Log("\"" + pdfInfo.CurrentPath.FileName + "\" vorläufig zurückgestellt (bis " + postponedUntilUtc.ToLocalTime() + ")");
        }
        else // for subsequent process files completed monitored folders must be assumed, 
             // hence there is no start time for the file group actual file arrival date times
        {
          // MinValue makes every subgroup's waiting time count as exceeded, so the blocking wait
          // stops as soon as the minimum checks and the primary subgroup allow.
          startTime = DateTime.MinValue;
          result = TryApplyProfilesWithAFileGroupBlocking(processData, pdfInfo, startTime, out errorMsg) ? GroupingStatus.Success : GroupingStatus.Failure;
        }

        break;
      case GroupingStatus.Success:
        // Completion was already seen in the dry run; passing true presets the check count, so the
        // blocking wait does not insist on a second check.
        result = TryApplyProfilesWithAFileGroupBlocking(processData, pdfInfo, startTime, out errorMsg, true) ? GroupingStatus.Success : GroupingStatus.Failure;
        break;
      case GroupingStatus.Failure:
        startTime = DateTime.MinValue;
        // A message means a definite error, reported once through ApplyGroupError; an empty
        // message means the group was just incomplete, and a blocking attempt with exceeded
        // waiting times decides and reports its own errors.
        if (!string.IsNullOrEmpty(errorMsg))
        {
          result = GroupingStatus.Failure;
          ApplyGroupError(processData, pdfInfo, errorMsg, errorProfile);
        }
        else
        {
          result = TryApplyProfilesWithAFileGroupBlocking(processData, pdfInfo, startTime, out errorMsg) ? GroupingStatus.Success : GroupingStatus.Failure;
        }
        break;
    }

    // The stored start time is dropped once the file is done; only postponed regular or retry
    // files keep it for the next attempt.
    if (processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent || result != GroupingStatus.Postponed)
    {
      FileGroupDetectionDateManager.Instance.Remove(pdfInfo.CurrentPath.GetFullPath());
    }
    return result;
  }

  /// <summary>
  /// Returns GroupingStatus.Success if primary subgroup and all secondary subgroups were found; 
  /// GroupingStatus.Postponed if a secondary subgroup and the primary subgroup can be expected, so the whole thing is to be postponed,
  /// and GroupingStatus.Failure if a definite result is not reachable or a critical validation failed.
  /// </summary>
  public static GroupingStatus GetGroupingStatusNonBlocking(ProcessData processData, PDFInfo pdfInfo, DateTime startTime, out string errorMsg, out Profile errorProfile)
  {
    // Same check without the retry time, for callers that do not queue the file again.
    return GetGroupingStatusNonBlocking(processData, pdfInfo, startTime, out errorMsg, out errorProfile, out _);
  }

  /// <summary>
  /// Returns GroupingStatus.Success if primary subgroup and all secondary subgroups were found; 
  /// GroupingStatus.Postponed if a secondary subgroup and the primary subgroup can be expected, so the whole thing is to be postponed,
  /// and GroupingStatus.Failure if a definite result is not reachable or a critical validation failed.
  /// </summary>
  public static GroupingStatus GetGroupingStatusNonBlocking(ProcessData processData, PDFInfo pdfInfo, DateTime startTime, out string errorMsg, out Profile errorProfile, out DateTime postponedUntilUtc)
  {
    // Profiles are checked in order: Success moves on to the next profile, while Failure or
    // Postponed ends the loop. The result is therefore Success when every checked profile
    // completed or none applied.
    GroupingStatus result = GroupingStatus.Success;
    errorMsg = string.Empty;
    errorProfile = null;
    postponedUntilUtc = DateTime.MinValue;
    GroupingStatus listValue;
    FileGroupManager fileGroupManager;
    // One TempOCRProvider serves all filter checks of the loop and is disposed in the finally
    // block even when a check throws.
    TempOCRProvider tempOcrProvider = new();
    try
    {
      DataExtractionManager dataExtractionManager = new() { TempOCRProvider = tempOcrProvider };
      foreach (var profile in processData.GetProfilesWithAFileGroup())
      {
        IEnumerable<string> profilePaths = processData.ProfilePaths[profile.General.Id];
        // Only profiles that monitor the file's own folder take part; folders are compared with
        // SubFolderHelper.FolderPathsEqual rather than by plain string equality.
        if (profilePaths.Any(folder => SubFolderHelper.FolderPathsEqual(folder, pdfInfo.CurrentPath.FolderPath)))
        {
          // A filter miss with an empty message just skips the profile; a non-empty message ends
          // the loop with Failure for this profile.
          if (profile.Filter.IsValidFile(pdfInfo, new(profile, dataExtractionManager), out errorMsg, out var criteria))
          {
            fileGroupManager = new(profile, pdfInfo, processData, startTime);
            // No progress text is needed for a single check, so the timer is stopped right after
            // construction.
            fileGroupManager.StopTimer();
            GroupingStatus completionStatus = result;
            try
            {
              // Scan and extraction errors become Failure, with the inner exception's message when
              // there is one, attributed to this profile.
              completionStatus = fileGroupManager.CheckCompletionNonBlocking();
            }
            catch (Exception ex)
            {
              errorMsg = (ex.InnerException ?? ex).Message;
              errorProfile = profile;
              result = GroupingStatus.Failure;
              break;
            }
            if (completionStatus == GroupingStatus.Success || completionStatus == GroupingStatus.Failure)
            {
              result = completionStatus;
              if (completionStatus != GroupingStatus.Success)
              {
                break;
              }
              continue;
            }
            result = completionStatus; // status is GroupingStatus.Postponed
            // Retry time is the start time plus the longest waiting time; for example start
            // 10:00:00 with subgroup waits of 30 and 120 seconds gives 10:02:00.
            postponedUntilUtc = fileGroupManager.GetWaitStopTimeUtc();
            break;
          }
          else if (!string.IsNullOrEmpty(errorMsg))
          {
            errorProfile = profile;
            result = GroupingStatus.Failure;
            break;
          }
        }
      }
      listValue = result;
    }
    finally
    {
      tempOcrProvider.Dispose();
    }
    return listValue;
  }

  /// <summary>
  /// Waits for the completion of the file group of each profile monitoring the folder of the file and processes the completed group.
  /// Returns false if an error occurred.
  /// </summary>
  public static bool TryApplyProfilesWithAFileGroupBlocking(ProcessData processData, PDFInfo pdfInfo, DateTime startTime, out string errorMsg, bool completionAlreadyVerified = false)
  {
    // firstErrorMsg keeps the first profile's error for the return value; later profiles still run
    // and get their own errors reported.
    errorMsg = string.Empty;
    string firstErrorMsg = string.Empty;
    foreach (var profile in processData.GetProfilesWithAFileGroup())
    {
      IEnumerable<string> profilePaths = processData.ProfilePaths[profile.General.Id];

      if (profilePaths.Any(folder => SubFolderHelper.FolderPathsEqual(folder, pdfInfo.CurrentPath.FolderPath)))
      {
        // With hash tracking in regular runs, a profile already recorded for this file's path,
        // size and modification time is skipped, unless the file is listed as a reprocess file.
        if (processData.ProcessType != ProcessedItem.ItemProcessType.Subsequent && processData.ProcessType != ProcessedItem.ItemProcessType.Retry && PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking)
        {
          List<SimpleFileInfo> files = processData.SimpleFileInfos;
          if (!files.Any(fi => fi.IsReprocessFile && fi.Path.Equals(pdfInfo.OriginalPath.GetFullPath(), StringComparison.CurrentCultureIgnoreCase))
              && FileHashes.Instance.GetProcessedProfileIds(pdfInfo.OriginalPath.GetFullPath(), pdfInfo.FileSize, pdfInfo.DateModifiedUTC).Contains(profile.General.Id))
          {
            continue;
          }
        }
        var primaryFiles = new List<string>();
        Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup = [];
        FileGroupManager? fileGroupManager = null;
        try
        {
          using TempOCRProvider tempOcrProvider = new();
          // The filter gets its own TempOCRProvider, disposed when the try block is left.
          if (profile.Filter.IsValidFile(pdfInfo, new(profile, new DataExtractionManager() { TempOCRProvider = tempOcrProvider }), out errorMsg, out var _))
          {
            fileGroupManager = new(profile, pdfInfo, processData, startTime);
            if (completionAlreadyVerified)
            {
              fileGroupManager.MarkPriorCompletionCheck();
            }
            // Blocks until complete, out of time or cancelled; the primary file list used below
            // comes from the primary subgroup manager, not from primaryFiles.
            fileGroupManager.WaitForCompletion(out primaryFiles, out filesBySecondarySubgroup, out var groupCompleted);

            if (!groupCompleted)
            {
              // An incomplete group becomes an exception whose message names the first missing
              // mandatory subgroup or the first forbidden multi match; the catch and finally
              // blocks below log and report it.
              throw new FileGroupException(GetReasonForFailedGroupCompletion(profile.General.Name, filesBySecondarySubgroup));
            }

            // Order matters: index 0 is the primary subgroup and the secondary entries follow,
            // because ProcessSecondarySubgroupsAsAGroup takes Skip(1).
            processData.SubgroupInfos.Clear();
            processData.SubgroupInfos.Add(new(SubgroupInfo.Ordinalities.Primary, profile, fileGroupManager._primarySubgroupManager.GetMatchingFiles()));
            SubgroupTracker.Instance.AddProcessedFiles(SubgroupInfo.Ordinalities.Primary, fileGroupManager._primarySubgroupManager.GetMatchingFiles());

            // Secondary entries follow their position in the profile configuration, whatever order
            // the dictionary holds them in.
            filesBySecondarySubgroup.Keys.OrderBy(ssg => profile.FileGroup.SecondarySubgroups.IndexOf(ssg)).ToList()
              .ForEach(ssg =>
              {
                processData.SubgroupInfos.Add(new(SubgroupInfo.Ordinalities.Secondary, ssg.Profile, Sorting.GetFileListSorted(filesBySecondarySubgroup[ssg].files)));
                SubgroupTracker.Instance.AddProcessedFiles(SubgroupInfo.Ordinalities.Secondary, filesBySecondarySubgroup[ssg].files);
              });

            // With individual processing every primary subgroup file runs through the primary
            // profile; otherwise the primary file runs first and the others depend on the file
            // group settings.
            if (profile.FileGroup.ProcessFilesIndividually)
            {
              fileGroupManager.ProcessSecondarySubgroupsIndividually(processData.SubgroupInfos);
            }
            else
            {
              fileGroupManager.ProcessPrimarySubgroupBufferedFiles(processData.SubgroupInfos);
            }

            fileGroupManager.StopTimer();
            // Secondary profiles run after the primary subgroup, with the primary profile name
            // passed as the trigger.
            fileGroupManager.ProcessSecondarySubgroupsAsAGroup(processData.SubgroupInfos.Skip(1).ToList(), profile.General.Name);

            pdfInfo.ProcessedProfileIds.Add(profile.General.Id);

            // The other primary subgroup files were handled together with this file, so their
            // stored start times are dropped; this file's own entry is removed by the caller.
            foreach (var mp in fileGroupManager._primarySubgroupManager.GetMatchingFiles())
            {
              if (!mp.Equals(pdfInfo.CurrentPath.GetFullPath(), StringComparison.CurrentCultureIgnoreCase))
              {
                FileGroupDetectionDateManager.Instance.Remove(mp);
              }
            }

            // Registering the hashes of the other primary files lets the hash check above skip
            // this profile for them later; a file that cannot be read is skipped silently.
            if (PDFShared.Classes._Options.Options.Instance.Processing.EnableFileHashTracking)
            {
              foreach (var mp in fileGroupManager._primarySubgroupManager.GetMatchingFiles())
              {
                if (!mp.Equals(pdfInfo.CurrentPath.GetFullPath(), StringComparison.CurrentCultureIgnoreCase))
                {
                  try
                  {
                    var fileInfo = new FileInfo(mp);
                    var hash = FileHashes.GetHash(mp, fileInfo.Length, fileInfo.LastWriteTimeUtc);
                    FileHashes.Instance.AddHash(hash, profile.General.Id);
                  }
                  catch { }
                }
              }
            }
          }
          else
          {
            if (!string.IsNullOrEmpty(errorMsg))
            {
              throw new FileGroupException(errorMsg);
            }
          }
        }
        catch (Exception ex)
        {
          // Exceptions of a cancelled manager are neither logged nor reported; before a manager
          // exists, for example on a filter or constructor error, every exception counts.
          if (fileGroupManager is null || !fileGroupManager.Cancelled)
          {
            errorMsg = (ex.InnerException ?? ex).Message;
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
          }
        }
        finally
        {
          // Runs for every profile: stops the timer, clears the progress text and the subgroup
          // list so the next profile starts empty, then reports a pending error once.
          fileGroupManager?.StopTimer();
          IPCData.ResetSecondarySubgroupInfo();
          processData.SubgroupInfos.Clear();

          if ((fileGroupManager is null || !fileGroupManager.Cancelled) && !string.IsNullOrEmpty(errorMsg))
          {
            ApplyGroupError(processData, pdfInfo, errorMsg, profile);
          }
        }
        if (string.IsNullOrEmpty(firstErrorMsg))
        {
          firstErrorMsg = errorMsg;
        }
      }
    }
    errorMsg = firstErrorMsg;
    // True only when no profile produced an error message.
    return string.IsNullOrEmpty(errorMsg);
  }

  /// <summary>
  /// Reports the error naming profile and file, then marks the profile's processed item as having
  /// failed group building, with the message.
  /// </summary>
  private static void ApplyGroupError(ProcessData processData, PDFInfo pdfInfo, string errorMsg, Profile profile)
  {
    Notification.ReportGeneralError(SharedGlobalStrings.Profil + "\"" + profile.General.Name + Environment.NewLine + SharedGlobalStrings.Datei + "\"" + pdfInfo.CurrentPath.GetFullPath() + Environment.NewLine + errorMsg, out bool wasDisplayed);
    EmailHelper.PauseAfterSendingEmail(false, wasDisplayed);
    ProcessedItem processedItem = processData.GetExistingOrNewProcessedItem(profile);
    processedItem.GroupBuildingFailed = true;
    processedItem.ErrorMsg = errorMsg;
  }

  /// <summary>
  /// The flag is set before Stop, so an Elapsed handler running at that moment leaves the timer
  /// disabled.
  /// </summary>
  public void StopTimer()
  { 
    _timerStopped = true; 
    _fileSearchTimer.Stop();
  }
  #endregion Public methods

  #region Private methods

  /// <summary>
  /// Processes the primary file and, depending on the file group settings, the further files of the primary subgroup.
  /// </summary>
  private void ProcessPrimarySubgroupBufferedFiles(List<SubgroupInfo> processDataSubgroupInfos)
  {
    // A separate ProcessData with scope PrimaryIndividually hands the subgroup list to the
    // processor; the primary file is always processed first.
    List<string> primarySubsets = _primarySubgroupManager.GetMatchingFiles();

    IPCData.SecondarySubgroupInfo = SharedGlobalStrings.Dateigruppe + "\"" + _profile.General.Name + "\"" + Environment.NewLine + SharedGlobalStrings.AktuellesProfil + "\"" + _profile.General.Name;

    ProcessData processData = new(_processData.ProcessType, ProcessData.ProcessScopes.PrimaryIndividually, _profile, [], string.Empty, null, null)
    {
      ProcessedDate = _processData.ProcessedDate,
      SubgroupInfos = processDataSubgroupInfos,
    };
    Processor processor = new(processData);
    processor.ProcessFileWithTimeout(_primaryPDFInfo.CurrentPath.GetFullPath());
    IPCData.ProcessorCurrentCount--;
    _processData.KnownPrimarySubgroupFiles.Add(_primaryPDFInfo.CurrentPath.GetFullPath());
    // When task execution extends to the primary subgroup, the other primary files also run the
    // task under scope PrimarySubgroup; otherwise, if the subgroup can hold several files, they
    // are only registered as known, without running tasks.
    if (_profile.FileGroup.GetExtendTaskExecutionToPrimarySubgroup())
    {
      processData.ProcessScope = ProcessData.ProcessScopes.PrimarySubgroup;

      // Except uses default string equality, which is case-sensitive, so the primary path is
      // removed only if it appears in exactly this form in GetMatchingFiles.
      foreach (var subset in primarySubsets.Except([_primaryPDFInfo.CurrentPath.GetFullPath()]))
      {
        processor.ProcessFileWithTimeout(subset);
        _processData.KnownPrimarySubgroupFiles.Add(subset); // no registration since this state is already indicated by having the profile task executed
      }
    }
    else if (_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
    {
      foreach (var subset in primarySubsets.Except([_primaryPDFInfo.CurrentPath.GetFullPath()]))
      {
        FileHashes.Instance.RegisterFileAsGloballyKnown(subset);
        _processData.KnownPrimarySubgroupFiles.Add(subset);
      }
    }
  }

  private void ProcessSecondarySubgroupsIndividually(List<SubgroupInfo> processDataSubgroupInfos)
  {
    // Runs the primary profile over every file of the primary subgroup, the primary file included,
    // in the order GetMatchingFiles returns them, with one shared processor.
    List<string> primarySubsets = _primarySubgroupManager.GetMatchingFiles();

    IPCData.SecondarySubgroupInfo = SharedGlobalStrings.Dateigruppe + "\"" + _profile.General.Name + "\"" + Environment.NewLine + SharedGlobalStrings.AktuellesProfil + "\"" + _profile.General.Name;

    ProcessData processData = new(_processData.ProcessType, ProcessData.ProcessScopes.PrimaryIndividually, _profile, [], string.Empty, null, null)
    {
      ProcessedDate = _processData.ProcessedDate,
      SubgroupInfos = processDataSubgroupInfos,
    };
    Processor processor = new(processData);

    foreach (var subset in primarySubsets)
    {
      processor.ProcessFileWithTimeout(subset);
      _processData.KnownPrimarySubgroupFiles.Add(subset);
    }
    IPCData.ProcessorCurrentCount--;
  }


  private void ProcessSecondarySubgroupsAsAGroup(List<SubgroupInfo> processDataSubgroupInfos, string trigger)
  {
    // Only secondary subgroups whose profile has an active task and at least one file are
    // processed; each gets its own processor with scope Secondary and the primary profile name as
    // trigger.
    foreach (var subgroupInfo in processDataSubgroupInfos.Where(m => m.Profile.Tasks.GetHasActiveTask() && m.Files.Any()))
    {
      IPCData.SecondarySubgroupInfo = SharedGlobalStrings.Dateigruppe + "\"" + _profile.General.Name + "\"" + Environment.NewLine + SharedGlobalStrings.AktuellesProfil + "\"" + subgroupInfo.Profile.General.Name;
      Processor processor = new(new ProcessData(_processData.ProcessType, ProcessData.ProcessScopes.Secondary, subgroupInfo.Profile, [], trigger, null, null)
      {
        ProcessedDate = _processData.ProcessedDate,
      });
      foreach (var file in subgroupInfo.Files)
      {
        processor.ProcessFileWithTimeout(file);
      }
    }
  }

  /// <summary>
  /// Checks once for group completion without waiting.
  /// Returns GroupingStatus.Postponed while further files of the group can still be expected.
  /// </summary>
  public GroupingStatus CheckCompletionNonBlocking()
  {
    // A count of 2 marks the minimum checks as done, so CompletionCheckIsOngoing then depends only
    // on waiting times and the primary subgroup. Folders must be listed before the breakdown, and
    // the primary manager filled before its initial check.
    _completionCheckCount = 2;
    InitializeFilesByFolderKey();
    _primarySubgroupManager.FillFilePathsByMonitoredFolder();
    BreakdownFilesByFolder();

    _primarySubgroupManager.PerformInitialCheckOfFiles();

    // Complete with waiting times allowing it gives Success; otherwise, while files can still
    // arrive, Postponed; after that a final check without waiting decides between Success and
    // Failure.
    if (GetIsGroupCompleteAfterWaitingTimes(out _, out var _))
    {
      return GroupingStatus.Success;
    }
    if (CompletionCheckIsOngoing())
    {
      return GroupingStatus.Postponed;
    }

    if (!GetIsGroupComplete(out var _, out var _))
    {
      return GroupingStatus.Failure;
    }
    return GroupingStatus.Success;
  }

  /// <summary>
  /// Scans the monitored folders repeatedly until the group is complete, the waiting times are exceeded or cancellation is requested.
  /// </summary>
  public void WaitForCompletion(out List<string> primaryFiles, out Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup, out bool groupCompleted)
  {
    primaryFiles = [];
    filesBySecondarySubgroup = [];
    // The Elapsed handler is attached only here, so progress text appears only during blocking
    // waits.
    _fileSearchTimer.Elapsed += FileSearchTimer_Elapsed;
    InitializeFilesByFolderKey();
    _primarySubgroupManager.FillFilePathsByMonitoredFolder();
    BreakdownFilesByFolder();
    _primarySubgroupManager.PerformInitialCheckOfFiles();
    // The initial scan counts as the first check, so the loop runs at least once more unless
    // MarkPriorCompletionCheck already set the count to 1.
    _completionCheckCount++;
    groupCompleted = false;
    while (!groupCompleted && !CancelRequested() && CompletionCheckIsOngoing())
    {
      groupCompleted = GetIsGroupCompleteAfterWaitingTimes(out primaryFiles, out filesBySecondarySubgroup);
      if (!groupCompleted)
      {
        // One second between scans; a rescan only classifies files not seen before with the same
        // path, time and length.
        SleepHelper.Instance.Sleep(1000);
        if (!CancelRequested())
        {
          RescanMonitoredFolders();
          _primarySubgroupManager.CheckNewFiles();
        }
        _completionCheckCount++;
      }
    }

    // After the wait ends without cancellation, one last check skips the new-match guard, so
    // optional subgroups whose waiting time has passed can complete the group without a file.
    if (!CancelRequested() && !groupCompleted)
    {
      groupCompleted = GetIsGroupComplete(out primaryFiles, out filesBySecondarySubgroup);
    }
  }

  private void FileSearchTimer_Elapsed(object o, ElapsedEventArgs e)
  {
    // Disabling the timer stops further ticks while the text is built; it is enabled again only if
    // StopTimer has not run meanwhile. The text shows secondary plus primary match counts and the
    // remaining seconds.
    _fileSearchTimer.Enabled = false;
    IPCData.SecondarySubgroupInfo = SharedGlobalStrings.Dateigruppe + "\"" + _profile.General.Name + "\"" + Environment.NewLine + SharedGlobalStrings.PotentielleDateien + "\"" + (_matchesBySecondarySubgroup.Values.Sum(grp => grp.Count) + _primarySubgroupManager.GetNumberOfMatchingFiles()).ToString() + "\"" + Environment.NewLine + SharedGlobalStrings.Verbleibend + "\"" + GetWaitStopTimeInSeconds().ToString() + SharedGlobalStrings.SekundenKurz;
    _fileSearchTimer.Enabled = !_timerStopped;
  }

  public static string GetReasonForFailedGroupCompletion(string primaryProfileName, Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup)
  {
    // A missing mandatory subgroup is reported before a forbidden multi match; each is the first
    // found in dictionary order. With neither, the reason is empty.
    var firstSsgWithoutFilesError = filesBySecondarySubgroup.Keys.FirstOrDefault(
      ssg => ssg.ExistenceType == SecondarySubgroup.ExistenceTypes.MustExist && !filesBySecondarySubgroup[ssg].files.Any());
    if (firstSsgWithoutFilesError is not null)
    {
      return SharedGlobalStrings.KeinePassendeDatei + "\"" + primaryProfileName + "\"." + Environment.NewLine + "\"" +
      firstSsgWithoutFilesError.Profile.General.Name + "\"" + Environment.NewLine +
      SharedGlobalStrings.KeinePassendeDateiErklaerung + ".";
    }

    var firstMultifilesError = filesBySecondarySubgroup.Keys.FirstOrDefault(
      ssg => ssg.MultiMatchHandling == SecondarySubgroup.MultiMatchHandlings.ReportError && filesBySecondarySubgroup[ssg].files.Count > 1);
    if (firstMultifilesError is not null)
    {
      return SharedGlobalStrings.UnerlaubteMehrfachTreffer + "\"" + primaryProfileName + "\"." + Environment.NewLine + "\"" +
      firstMultifilesError.Profile.General.Name;
    }
    return string.Empty;
  }

  /// <summary>
  /// A monitored path might have many new files, while only few of them are associated with the file group to resolve,
  /// so the files of each monitored folder are enumerated once and kept by folder.
  /// </summary>
  private void InitializeFilesByFolderKey()
  {
    // Each folder and search option pair is listed once, even when several subgroups share it;
    // mapped drives are resolved first. The key is added before listing, so a listing cut short by
    // cancellation stays partial and only a rescan adds the rest.
    foreach (var ssg in GetSecondarySubgroups())
    {
      var so = GetSearchOption(ssg);
      foreach (var mp in ssg.Profile.MonitoredFolders.Paths)
      {
        var folderkey = (mp, so);
        if (!_filesByFolderKey.ContainsKey(folderkey))
        {
          HashSet<(string path, DateTime dateModified, long length)> files = [];
          _filesByFolderKey.Add(folderkey, files);
          var mpr = DriveMappingResolver.Instance.Resolve(mp);
          try
          {
            // Building a DirectoryInfo checks the resolved path, so an invalid path surfaces as
            // FileGroupException naming the configured folder.
            var _ = new DirectoryInfo(mpr);
          }
          catch (Exception ex)
          {
            throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinesOrdners + "\"" + mp + "\"!" + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
          }
          foreach (FileInfo fileInfo in new DirectoryInfo(mpr).EnumerateFiles("*.pdf", so))
          {
            files.Add((fileInfo.FullName, fileInfo.LastWriteTimeUtc, fileInfo.Length));
            if (CancelRequested())
            {
              return;
            }
          }
        }
      }
    }
  }

  private void BreakdownFilesByFolder()
  {
    foreach (var folderKey in _filesByFolderKey.Keys)
    {
      // Files are classified newest first within each folder, so each match list holds newer files
      // before older ones from the same folder.
      foreach (var file in _filesByFolderKey[folderKey].OrderByDescending(f => f.dateModified))
      {
        FillFilePathKnowledge(folderKey, file);
      }
    }
  }

  private void RescanMonitoredFolders()
  {
    foreach (var ssg in GetSecondarySubgroups())
    {
      var so = GetSearchOption(ssg);
      foreach (var mp in ssg.Profile.MonitoredFolders.Paths)
      {
        var folderkey = (mp, so);
        // Relies on the keys created by InitializeFilesByFolderKey; a missing key would throw
        // KeyNotFoundException.
        var files = _filesByFolderKey[folderkey];
        var mpr = DriveMappingResolver.Instance.Resolve(mp);
        try
        {
          var _ = new DirectoryInfo(mpr);
        }
        catch (Exception ex)
        {
          throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinesOrdners + "\"" + mp + "\"!" + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
        }
        foreach (FileInfo fileInfo in new DirectoryInfo(mpr).EnumerateFiles("*.pdf", so))
        {
          var missingFileInfo = (fileInfo.FullName, fileInfo.LastWriteTimeUtc, fileInfo.Length);
          // A file with a changed time or length is a new tuple and is classified again.
          if (!files.Contains(missingFileInfo))
          {
            files.Add(missingFileInfo);
            FillFilePathKnowledge(folderkey, missingFileInfo);
          }
          if (CancelRequested())
          {
            return;
          }
        }
      }
    }
  }

  /// <summary>
  /// For every subgroup watching this folder key, the cached evaluation of read, filter and
  /// extraction is fetched by profile, path, length and date. A file outside the creation date
  /// deviation or failing the filter without message is dropped silently; any message aborts with
  /// an exception.
  /// </summary>
  private void FillFilePathKnowledge((string folder, SearchOption searchOption) folderkey, (string path, DateTime dateModified, long length) file)
  {
    try
    {
      foreach (var ssg in GetSecondarySubgroups())
      {
        if (ssg.Profile.MonitoredFolders.Paths.Any(f => (f, GetSearchOption(ssg)) == folderkey))
        {
          var profile = ssg.Profile;
          var entry = fileGroupFilterCache.GetOrEvaluate(profile, file.path, file.length, file.dateModified, () => FileGroupCandidateCache.Evaluate(profile, file.path, null));
          string error = entry.ReadErrorMsg;
          // Example: primary created 10:00:00, candidate 10:00:45, maximum deviation 60 seconds:
          // 45 is at most 60, so the file is checked further; at 10:01:30 it would be skipped.
          if (string.IsNullOrEmpty(error)
              && (ssg.CreationDateDeviation == FileGroup.CreationDateDeviations.Unlimited
                  || Math.Abs((_primaryFileCreationTimeUTC - File.GetCreationTimeUtc(file.path)).TotalSeconds) <= ssg.MaxCreationDateDeviation))
          {
            error = entry.FilterErrorMsg;
            if (entry.FilterIsValid)
            {
              error = entry.ExtractionErrorMsg;
              if (entry.ExtractionSucceeded)
              {
                var dataExtractionResultsBySecondarySubgroup = _matchesBySecondarySubgroup[ssg];
                dataExtractionResultsBySecondarySubgroup.Add((file.path, file.dateModified, entry.ExtractionResults, ssg));
                _matchesBySecondarySubgroup[ssg] = dataExtractionResultsBySecondarySubgroup;
                // Marks a new secondary match, which re-enables the combination check in
                // GetIsGroupCompleteAfterWaitingTimes.
                _newestMatchingNonPrimaryFileDateTime = DateTime.UtcNow;
              }
            }
          }
          if (!string.IsNullOrEmpty(error))
          {
            throw new FileGroupException(error);
          }
        }
      }
    }
    catch (Exception ex)
    {
      // Every failure, including the FileGroupException thrown above, is wrapped with the file
      // name prefix that the constructor strips again.
      throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinerDatei + "\"" + Path.GetFileName(file.path) + "\"!" + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
    }
  }

  /// <summary>
  /// The start time plus the longest waiting time of the file group (if the primary subgroup can contain multiple files) and of its secondary subgroups.
  /// </summary>
  public DateTime GetWaitStopTimeUtc()
  {
    // The file group's own waiting time counts only when the primary subgroup can hold several
    // files; otherwise 0 enters the maximum. For example, subgroup waits of 30 and 120 seconds
    // give _startTime plus 120 seconds.
    int maxWaitTime = _profile.FileGroup.PrimarySubgroupCanContainMultipleFiles ? _profile.FileGroup.MaxWaitingTimeInSeconds : 0;
    var secondarySubgroups = GetSecondarySubgroups();
    var maxSecondaryWaitTime = maxWaitTime;
    if (secondarySubgroups.Any())
    {
      maxSecondaryWaitTime = secondarySubgroups.Select(ssg => ssg.MaxWaitingTimeInSeconds).Append(maxWaitTime).Max();
    }
    return _startTime.AddSeconds(maxSecondaryWaitTime);
  }

  private int GetWaitStopTimeInSeconds()
  {
    // Rounded up, so 12.3 seconds left shows 13, and a stop time already passed shows 0.
    var waitTime = (int)Math.Ceiling((GetWaitStopTimeUtc() - DateTime.UtcNow).TotalSeconds);
    if (waitTime <= 0)
    {
      return 0;
    }
    return waitTime;
  }

  /// <summary>
  /// When postponing, the initial file group detection happens before all relevant files (below monitored folders) become available.
  /// </summary>
  public void MarkPriorCompletionCheck()
  { 
    // WaitForCompletion adds one after its initial scan, reaching the minimum of 2 at once.
    _completionCheckCount = 1;
  }

  /// <summary>
  /// Checks for group completion only when no mandatory secondary subgroup lacks files, the waiting times allow it and a new matching file was found since the last check.
  /// On a multi match error the check is repeated with the waiting times regarded as exceeded, unless a subsequent process does not block.
  /// </summary>
  private bool GetIsGroupCompleteAfterWaitingTimes(out List<string> primaryFiles, out Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup)
  {
    primaryFiles = [];
    filesBySecondarySubgroup = [];

    // A subsequent run without blocking never waits for waiting times to run out, and gives up on
    // multi match errors.
    bool nonBlockingSubsequent = _processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent &&
      !PDFShared.Classes._Options.Options.Instance.Processing.BlockingWaitingForFileGroupCompletion;

    // Skips the check when the primary subgroup can hold several files, a mandatory subgroup has
    // no match, a subgroup not handled by ReportError is still within its waiting time, no
    // secondary match exists yet, or both timestamps are equal.
    if (_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles
        || _matchesBySecondarySubgroup.Where(kvp => kvp.Key.ExistenceType == SecondarySubgroup.ExistenceTypes.MustExist).Any(kvp => !kvp.Value.Any())
        || !GetSecondarySubgroups().All(ssg => ssg.MultiMatchHandling == SecondarySubgroup.MultiMatchHandlings.ReportError
                                              || (DateTime.UtcNow - _startTime).TotalSeconds >= ssg.MaxWaitingTimeInSeconds
                                              || nonBlockingSubsequent)
        || _newestMatchingNonPrimaryFileDateTime == DateTime.MinValue
        || _newestMatchingNonPrimaryFileDateTime == _lastMatchedFileModifiedDetected)
    {
      return false;
    }

    // Remembers when this check ran, for comparison with the time of the newest match.
    _lastMatchedFileModifiedDetected = DateTime.UtcNow;

    var completed = GetIsGroupComplete(out primaryFiles, out filesBySecondarySubgroup);
    // On a multi match error the waiting times are treated as exceeded by setting _startTime to
    // MinValue and checking again; this also ends the wait loop, because
    // MaxCompletionTimeNotExceeded then fails for every subgroup.
    if (filesBySecondarySubgroup.Any(kvp => kvp.Value.result == SecondarySubgroup.Results.MultiMatchError))
    {
      if (nonBlockingSubsequent)
      {
        return false;
      }
      _startTime = DateTime.MinValue;
      completed = GetIsGroupComplete(out primaryFiles, out filesBySecondarySubgroup);
    }
    return completed;
  }

  /// <summary>
  /// Tests every combination of one matching file per secondary subgroup against the file group validations
  /// and returns the list of matched files with respective results by secondary subgroup.
  /// </summary>
  protected bool GetIsGroupComplete(out List<string> primaryFiles, out Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup)
  {
    primaryFiles = [];

    // True for subsequent non-blocking runs set to cancel when optional files are missing; then an
    // optional subgroup is never accepted without a file.
    bool nonBlocking = _processData is not null &&
      (!PDFShared.Classes._Options.Options.Instance.Processing.BlockingWaitingForFileGroupCompletion &&
      _processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent &&
      _processData.CatchUpSettings.FileGroups.ProcedureWhenOptionalFilesAreMissing == CatchUpSettings.FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.CancelProcessing);

    filesBySecondarySubgroup = [];

    foreach (var ssg in GetSecondarySubgroups())
    {
      // Every subgroup starts as NoFile with an empty set, so subgroups left out of the
      // combinations still appear in the result.
      filesBySecondarySubgroup.Add(ssg, (SecondarySubgroup.Results.NoFile, []));
    }
    // Number of subgroups with at least one match; a combination is accepted only when accepted
    // entries from that many distinct subgroups remain.
    var totalMatchCount = _matchesBySecondarySubgroup.Values.Count(ls => ls.Any());

    // Subgroups without matches are left out of the product, so they cannot empty it; they keep
    // NoFile or later become MissingFile.
    IEnumerable<IEnumerable<(string path, DateTime dateModified, List<DataExtractionResult> extractionResults, SecondarySubgroup secondarySubgroup)>> subgroupsWithFiles = _matchesBySecondarySubgroup.Values.Where(ls => ls.Any());
    // The primary file's extraction results are computed again on each check; a failure ends the
    // check with its message.
    if (!new DataExtractionManager().TryGetDataExtractionResults(_profile, _primaryPDFInfo, out var dataExtractionResults, out var extractionErrorMsg))
    {
      throw new FileGroupException(extractionErrorMsg);
    }

    // The primary file is prepended as a one-element sequence with a placeholder subgroup holding
    // the primary profile, so each combination is the primary file plus one match per subgroup; 2
    // matches in A and 3 in B give 6 combinations.
    foreach (var subgroupFiles in Permute(subgroupsWithFiles.Prepend([(_primaryPDFInfo.CurrentPath.GetFullPath(), _primaryPDFInfo.DateModified, dataExtractionResults, new SecondarySubgroup() { Profile = _profile })])))
    {
      HashSet<(string file, SecondarySubgroup ssg)> matchingSubgroupFiles = [];
      // Leaves out the primary placeholder, recognised by its profile.
      foreach (var matchesBySSG in subgroupFiles.Where(IsMatchingSSG))
      {
        bool completed = true;
        // A subgroup without validations counts as validated; one with validations counts only
        // once both values of some validation were found.
        var validated = !matchesBySSG.secondarySubgroup.FileGroupValidations.Items.Any();
        foreach (var validation in matchesBySSG.secondarySubgroup.FileGroupValidations.Items)
        {
          // The internal value comes from the candidate's own results, matched by profile and rule
          // against the validation's internal rule.
          var in1Result = matchesBySSG.extractionResults.FirstOrDefault(er => new FileGroupValidation.ValidationRuleInfo(matchesBySSG.secondarySubgroup.Profile, er.Rule.General).Equals(validation.InternalRuleInfo));

          if (in1Result != null && FindResultOfLastMatchedPrimarySubgroupFile(subgroupFiles, validation, out DataExtractionResult inResult))
          {
            validated = true;
            switch (validation.ComparisonOperator)
            {
              case FileGroupValidation.ComparisonOperators.Equals:
                // Equals compares with string inequality, so case matters; Contains requires the
                // candidate's value to contain the external value, with null read as empty.
                if (in1Result.Value != inResult.Value)
                {
                  completed = false;
                }
                break;
              case FileGroupValidation.ComparisonOperators.Contains:
                if (!((in1Result.Value ?? string.Empty).Contains(inResult.Value ?? string.Empty)))
                {
                  completed = false;
                }
                break;
            }
          }
        }
        // Accepted if validated and no comparison failed; an optional subgroup past its waiting
        // time is accepted with an empty path unless nonBlocking; otherwise Clear drops every
        // entry accepted so far in this combination, while later subgroups are still tested.
        if (validated && completed)
        {
          matchingSubgroupFiles.Add((matchesBySSG.path, matchesBySSG.secondarySubgroup));
          continue;
        }
        else if (matchesBySSG.secondarySubgroup.ExistenceType == SecondarySubgroup.ExistenceTypes.CanExist && !nonBlocking
                 && (DateTime.UtcNow - _startTime).TotalSeconds >= matchesBySSG.secondarySubgroup.MaxWaitingTimeInSeconds)
        {
          matchingSubgroupFiles.Add((string.Empty, matchesBySSG.secondarySubgroup));
          continue;
        }
        matchingSubgroupFiles.Clear();
      }

      // Example: matches in A and B give totalMatchCount 2; the combination counts only if entries
      // for both A and B survived.
      bool multiMatches = matchingSubgroupFiles.Select(tup => tup.ssg).Distinct().Count() == totalMatchCount;
      if (multiMatches)
      {
        foreach (var match in subgroupFiles.Where(IsMatchingSSGExpression))
        {
          var result = filesBySecondarySubgroup[match.secondarySubgroup];

          // First cannot fail here, because the count check above means every matching subgroup
          // has an accepted entry; an empty path adds no file.
          var file = matchingSubgroupFiles.First(tup => tup.ssg == match.secondarySubgroup).file;
          if (file is not null && !string.IsNullOrEmpty(file))
          {
            result.files.Add(match.path);
          }
          // Sets build up across combinations, so a subgroup can collect several files, which
          // LogMultiFilesForValidation then resolves.
          result.result = result.files.Any()
            ? SecondarySubgroup.Results.MatchingFile
            : SecondarySubgroup.Results.NoFile;

          filesBySecondarySubgroup[match.secondarySubgroup] = result;
        }
      }
      matchingSubgroupFiles.Clear();
    }

    // Missing files are marked first, then multi matches; both overwrite the result set by the
    // combinations.
    LogMissingFilesForValidation(filesBySecondarySubgroup);
    LogMultiFilesForValidation(filesBySecondarySubgroup);

    primaryFiles = _primarySubgroupManager.GetMatchingFiles();
    // True only when no subgroup ended as MissingFile or MultiMatchError.
    var filesFound = filesBySecondarySubgroup.Values.All(res => res.result == SecondarySubgroup.Results.MatchingFile
                                                                || res.result == SecondarySubgroup.Results.NoFile);

    // With secondary subgroups the result is filesFound; without any, the group is complete only
    // if the primary subgroup can hold several files.
    if (GetSecondarySubgroups().Any() && !filesFound)
    {
      return false;
    }
    if (GetSecondarySubgroups().Any() && filesFound)
    {
      return true;
    }
    if (_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
    {
      return true;
    }
    return false;
  }

  private bool FindResultOfLastMatchedPrimarySubgroupFile(IEnumerable<(string path, DateTime DateModified, List<DataExtractionResult> extractionResults, SecondarySubgroup secondary)> subgroupFiles,
                                     FileGroupValidation validation, out DataExtractionResult extractionResult)
  {
    // Resolves the external value of a validation within the combination: first from a secondary
    // subgroup with the external profile id, else from the primary file if the primary profile has
    // that id. False leaves the validation unevaluated.
    SecondarySubgroup ssg = GetSecondarySubgroups().FirstOrDefault(p => p.Profile.General.SecondaryId == validation.ExternalRuleInfo.SecondaryProfileId);

    if (ssg is not null)
    {
      var matchingExtractionResult = subgroupFiles.SelectMany(sf => sf.extractionResults)
        .FirstOrDefault(er => new FileGroupValidation.ValidationRuleInfo(ssg.Profile, er.Rule.General).Equals(validation.ExternalRuleInfo));

      if (matchingExtractionResult is not null)
      {
        extractionResult = matchingExtractionResult;
      }
      else if (_profile.General.SecondaryId == validation.ExternalRuleInfo.SecondaryProfileId)
      {
        var matchingPrimaryExtractionResult = subgroupFiles.SelectMany(sf => sf.extractionResults)
          .FirstOrDefault(er => new FileGroupValidation.ValidationRuleInfo(_profile, er.Rule.General).Equals(validation.ExternalRuleInfo));

        if (matchingPrimaryExtractionResult is not null)
        {
          // The primary results are extracted once per manager and kept by rule id; two results
          // with the same rule id would make Add throw.
          if (_dataExtractionResultsByProfile.Count == 0)
          {
            if (!new DataExtractionManager().TryGetDataExtractionResults(_profile, _primaryPDFInfo, out var dataExtractionResults, out var extractionErrorMsg))
            {
              throw new FileGroupException(extractionErrorMsg);
            }

            foreach (var dataExtractionResult in dataExtractionResults)
            {
              _dataExtractionResultsByProfile.Add(dataExtractionResult.Rule.General.Id, dataExtractionResult);
            }
          }
          // Looks up the freshly extracted result for the rule found in the combination; a rule id
          // missing from the cache would throw KeyNotFoundException.
          extractionResult = _dataExtractionResultsByProfile[matchingPrimaryExtractionResult.Rule.General.Id];
        }
        else
        {
          extractionResult = null;
        }
      }
      else
      {
        extractionResult = null;
      }
    }
    else if (_profile.General.SecondaryId == validation.ExternalRuleInfo.SecondaryProfileId)
    {
      var matchingPrimaryExtractionResult = subgroupFiles.SelectMany(sf => sf.extractionResults)
        .FirstOrDefault(er => new FileGroupValidation.ValidationRuleInfo(_profile, er.Rule.General).Equals(validation.ExternalRuleInfo));

      if (matchingPrimaryExtractionResult is not null)
      {
        if (_dataExtractionResultsByProfile.Count == 0)
        {
          if (!new DataExtractionManager().TryGetDataExtractionResults(_profile, _primaryPDFInfo, out var dataExtractionResults, out var extractionErrorMsg))
          {
            throw new FileGroupException(extractionErrorMsg);
          }

          foreach (var dataExtractionResult in dataExtractionResults)
          {
            _dataExtractionResultsByProfile.Add(dataExtractionResult.Rule.General.Id, dataExtractionResult);
          }
        }
        extractionResult = _dataExtractionResultsByProfile[matchingPrimaryExtractionResult.Rule.General.Id];
      }
      else
      {
        extractionResult = null;
      }
    }
    else
    {
      extractionResult = null;
    }
    return extractionResult is not null;
  }

  private void LogMissingFilesForValidation(Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup)
  {
    // Every mandatory subgroup without a file becomes MissingFile, keeping its empty set.
    var firstSSGWithoutMatchingFileError = filesBySecondarySubgroup.Keys.Where(ssg =>
      ssg.ExistenceType == SecondarySubgroup.ExistenceTypes.MustExist
      && !filesBySecondarySubgroup[ssg].files.Any()).ToList();

    firstSSGWithoutMatchingFileError.ForEach(ssg => filesBySecondarySubgroup[ssg] = (SecondarySubgroup.Results.MissingFile, filesBySecondarySubgroup[ssg].files));
  }

  private void LogMultiFilesForValidation(Dictionary<SecondarySubgroup, (SecondarySubgroup.Results result, HashSet<string> files)> filesBySecondarySubgroup)
  {
    var firstMultifilesError = filesBySecondarySubgroup.Keys.Where(
      ssg => ssg.MultiMatchHandling == SecondarySubgroup.MultiMatchHandlings.ReportError
      && filesBySecondarySubgroup[ssg].files.Count > 1).ToList();

    // ReportError subgroups with more than one file become MultiMatchError; newest and oldest
    // handling instead keep a single file chosen by last write time.
    firstMultifilesError.ForEach(ssg => filesBySecondarySubgroup[ssg] = (SecondarySubgroup.Results.MultiMatchError, filesBySecondarySubgroup[ssg].files));

    var firstMultifilesAccepted = filesBySecondarySubgroup.
      Where(kvp => kvp.Key.MultiMatchHandling == SecondarySubgroup.MultiMatchHandlings.ProcessNewestFile && kvp.Value.files.Count > 1).ToList().
      ConvertAll(kvp => kvp.Key);

    firstMultifilesAccepted.ForEach(ssg => filesBySecondarySubgroup[ssg] =
      (SecondarySubgroup.Results.MatchingFile,
      new() { filesBySecondarySubgroup[ssg].files.OrderBy(GetFileDate).Last() }));

    var firstMultifilesOldestAccepted = filesBySecondarySubgroup.
      Where(kvp => kvp.Key.MultiMatchHandling == SecondarySubgroup.MultiMatchHandlings.ProcessOldestFile && kvp.Value.files.Count > 1).ToList()
      .ConvertAll(kvp => kvp.Key);

    firstMultifilesOldestAccepted.ForEach(ssg => filesBySecondarySubgroup[ssg] =
      (SecondarySubgroup.Results.MatchingFile,
      new() { filesBySecondarySubgroup[ssg].files.OrderBy(GetFileDate).First() }));
  }

  /// <summary>
  /// Builds the cartesian product of the passed sequences, one element of each sequence per combination.
  /// </summary>
  private static IEnumerable<IEnumerable<T>> Permute<T>(IEnumerable<IEnumerable<T>> list) =>
      list.Aggregate<IEnumerable<T>, IEnumerable<IEnumerable<T>>>(
          new[] { Enumerable.Empty<T>() },
          (x, y) => x.SelectMany(_ => y, (combination, item) => combination.Concat([item])));

  /// <summary>
  /// Re-evaluated on each call and stored in Cancelled, so the blocking caller can tell a cancelled
  /// run from a failure.
  /// </summary>
  private bool CancelRequested()
  {
    Cancelled = ShutdownWatcher.Instance.IsShuttingDown || _processData.GetPostProcessingWasCancelled();
    return Cancelled;
  }

  protected List<SecondarySubgroup> GetSecondarySubgroups()
  {
    // A copy of the keys, so callers cannot change the match dictionary through it.
    return [.. _matchesBySecondarySubgroup.Keys];
  }

  private bool CompletionCheckIsOngoing()
  {
    // A subsequent run without blocking never waits. Otherwise waiting continues while the primary
    // subgroup wants more time, any subgroup is within its waiting time, or fewer than two checks
    // were done.
    if (_processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent && !PDFShared.Classes._Options.Options.Instance.Processing.BlockingWaitingForFileGroupCompletion)
    {
      return false;
    }
    return _primarySubgroupManager.GetShouldWaitLonger()
        || GetSecondarySubgroups().Any(MaxCompletionTimeNotExceeded)
        || !CompletedMinimumCheckCampaign();
  }

  private bool CompletedMinimumCheckCampaign()
  {
    return _completionCheckCount >= 2;
  }

  private SearchOption GetSearchOption(SecondarySubgroup secondarySubgroup)
  {
    // Including subfolders lists the whole tree; otherwise only the top folder.
    return secondarySubgroup.Profile.MonitoredFolders.IncludingSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
  }

  private void AddDictionaryIfSecondarySubgroup(SecondarySubgroup ssgItem)
  {
    _matchesBySecondarySubgroup.Add(ssgItem, new());
  }

  /// <summary>
  /// Returns the last write time of a secondary subgroup file.
  /// </summary>
  private DateTime GetFileDate(string arrivedSSGfilePath)
  {
    // Local last write time; only used to order the files of one subgroup against each other.
    return File.GetLastWriteTime(arrivedSSGfilePath);
  }

  private bool IsMatchingSSG((string path, DateTime dateModified, List<DataExtractionResult> extractionResults, SecondarySubgroup secondary) ssg)
  {
    // Excludes the primary placeholder entry, which carries the primary profile.
    return ssg.secondary.Profile != _profile;
  }

  private bool IsMatchingSSGExpression((string path, DateTime dateModified, List<DataExtractionResult> extractionResults, SecondarySubgroup secondary) ssg)
  {
    // Same test as IsMatchingSSG, used when results are filled per subgroup.
    return ssg.secondary.Profile != _profile;
  }

  private bool MaxCompletionTimeNotExceeded(SecondarySubgroup ssg)
  {
    // Strictly less: with a 60 second wait, 59.9 seconds after start is still within it, 60 is
    // not; a start time of MinValue makes it false for every subgroup.
    return (DateTime.UtcNow - _startTime).TotalSeconds < ssg.MaxWaitingTimeInSeconds;
  }

  #endregion
}
