/*
 * Finds the files that a set of dynamic attachment rules match in their source folders, waiting up
 * to each rule's time limit for matching files to appear, and returns them as one sorted list.
 * TryGetFileList refreshes the extracted data, then calls WaitForCompletion. WaitForCompletion
 * first records the files already in each folder, tests them all, and then polls about once a
 * second, testing only files not seen before. Matches collect per rule, and are then graded
 * against each rule's existence and multi-match settings. While it waits, a timer publishes a
 * progress line of match count and remaining seconds to IPCData.SecondarySubgroupInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using PDFShared.Classes._Data;
using static PDFShared.Words;

namespace PDFShared.Classes._Service;

public class DynamicAttachmentManager
{
    /// <summary>
    /// Set as a side effect of every IsCancelled call, so it reflects the last shutdown or cancel
    /// check.
    /// </summary>
    private bool _cancelled;
    private readonly TaskObjects _taskObjects;
    private readonly System.Timers.Timer _timer;
    /// <summary>
    /// Starts at 0, becomes 1 after the initial scans, and grows by one per failed poll;
    /// HasExceededGroupScanCount uses it to force at least one polling round.
    /// </summary>
    private int _callCount;

    /// <summary>
    /// One entry per rule, created in the constructor; the keys are the rule list used everywhere
    /// via GetDynamicAttachments. Each value lists matched paths, and a path can appear under
    /// several rules.
    /// </summary>
    private readonly Dictionary<DynamicAttachment, List<(string file, DynamicAttachment dynamicAttachment)>> _filesByDynamicAttachment = new();
    private List<DataExtractionResult> _allDataExtractionResults = new();
    /// <summary>
    /// MinValue means no file has matched any rule yet; GetIsGroupFinalizedAndComplete requires a
    /// real timestamp here.
    /// </summary>
    private DateTime _lastMatchingFileFoundOn = DateTime.MinValue;
    private DateTime _lastChangedTimestampOnGroupStatus = DateTime.UtcNow;
    /// <summary>
    /// Waiting times are measured from construction, not from when WaitForCompletion starts.
    /// </summary>
    private DateTime _createdOn = DateTime.UtcNow;
    /// <summary>
    /// Keyed by the unresolved folder and search option, so rules sharing a folder share one
    /// baseline scan; each set holds every path already seen there, so later scans test only new
    /// files.
    /// </summary>
    private readonly Dictionary<(string folder, SearchOption searchOption), HashSet<string>> _filesAlreadyScannedByFolderAndSearchOption = new();
    /// <summary>
    /// Paths that CheckFile never treats as matches.
    /// </summary>
    private List<string> _emailFiles = new();

    public DynamicAttachmentManager(List<DynamicAttachment> dynamicAttachments,
        TaskObjects taskObjects)
    {
        _taskObjects = taskObjects;
        _allDataExtractionResults = taskObjects.ExtractionResults;

        // When files are processed as a group, the primary subgroup's file list is used; otherwise
        // only the current PDF's full path.
        var subgroupInfo = taskObjects.SubgroupInfos.FirstOrDefault(_ => _.Ordinality == SubgroupInfo.Ordinalities.Primary);
        
        if (subgroupInfo != null && !taskObjects.Profile.FileGroup.ProcessFilesIndividually)
        {
            _emailFiles = subgroupInfo.Files;
        }
        else
        {
            _emailFiles.Add(taskObjects.PDFInfo.CurrentPath.GetFullPath());
        }

        dynamicAttachments.ForEach(_ => _filesByDynamicAttachment.Add(_, new List<(string file, DynamicAttachment dynamicAttachment)>()));

        // Ticks every 100 ms from construction, but progress is only published once
        // WaitForCompletion attaches the Elapsed handler.
        _timer = new System.Timers.Timer { Interval = 100, Enabled = true };
    }

    public bool Cancelled
    {
        get => _cancelled;
        set => _cancelled = value;
    }

    /// <summary>
    /// Returns false with a message when extraction fails, the group is incomplete, or any scan
    /// throws; the catch keeps the innermost message and skips the error log when cancelled. The
    /// finally always stops the timer and clears the progress line.
    /// </summary>
    public bool TryGetFileList(out List<string> matchingFiles, out string errorMsg)
    {
        matchingFiles = new();
        errorMsg = string.Empty;
        var successful = true;

        try
        {
            // Done first because rule filenames contain placeholders filled from these results in
            // CheckFile.
            if (_taskObjects.DataExtractionManager.TryGetDataExtractionResults(_taskObjects.Profile, _taskObjects.PDFInfo, out var allDataExtractionResults, out errorMsg))
            {
                _allDataExtractionResults = allDataExtractionResults;
            }
            else
            {
                throw new(errorMsg);
            }

            WaitForCompletion(out var filesByDynamicAttachment, out var groupCompleted);

            if (!groupCompleted)
            {
                throw new(GetErrorMsg(filesByDynamicAttachment));
            }

            // Files from all rules are merged and deduplicated, since one file may match more than
            // one rule.
            matchingFiles = filesByDynamicAttachment.Values.SelectMany(_ => _.files).Distinct().ToList();
            matchingFiles = Sorting.GetFileListSorted(matchingFiles);
        }
        catch (Exception ex)
        {
            errorMsg = (ex.InnerException ?? ex).Message;

            if (!Cancelled)
            {
                ErrorLog.Instance.Add(new(ex, string.Empty));
            }

            successful = false;
        }
        finally
        {
            StopTimer();
            IPCData.ResetSecondarySubgroupInfo();
        }

        return successful;
    }

    public void StopTimer() =>
        _timer.Stop();

    private void DynamicAttachmentManager_TimerElapsed(object sender, ElapsedEventArgs e)
    {
        // Counts distinct paths across all rules, so a file matched by two rules counts once.
        var filesCount = _filesByDynamicAttachment.SelectMany(_ => _.Value).Select(_ => _.file).Distinct().Count();
        IPCData.SecondarySubgroupInfo = $"{SharedGlobalStrings.DynamischeAnhänge} {Words.Minus} {SharedGlobalStrings.PassendeDateien} {Words.Equal} {filesCount}; {SharedGlobalStrings.Verbleibend} {Words.Equal} {GetRemainingTimeInSeconds()}{SharedGlobalStrings.SekundenKurz}";
    }

    /// <summary>
    /// Each unsuccessful poll sleeps 1000 ms and then scans for new files. The loop runs while some
    /// rule's waiting time remains, or while _callCount is below 2, so at least one poll happens.
    /// Example: with MaxWaitingTimeInSeconds 5, polling continues for about five seconds after
    /// construction. If the loop ends without success and without cancellation, GetIsGroupComplete
    /// grades the matches once more without the every-rule-has-a-file requirement, so optional
    /// rules with no file can still complete.
    /// </summary>
    public void WaitForCompletion(out Dictionary<DynamicAttachment, (DynamicAttachment.Results Result, HashSet<string> files)> filesByDynamicAttachment, out bool groupCompleted)
    {
        filesByDynamicAttachment = new();

        _timer.Elapsed += DynamicAttachmentManager_TimerElapsed;

        // Records the baseline; the next call tests those baseline files, so files already present
        // can match too.
        ScanCreateTimeFolders();
        ScanModifiedTimeFolders();

        _callCount++;
        groupCompleted = false;

        while (!groupCompleted && !IsCancelled() && HasRemainingDynamicAttachments())
        {
            groupCompleted = GetIsGroupFinalizedAndComplete(out filesByDynamicAttachment);

            if (!groupCompleted)
            {
                SleepHelper.Instance.Sleep(1000);

                if (!IsCancelled())
                {
                    ScanLastWriteTimeFolders();
                }

                _callCount++;
            }
        }

        if (!IsCancelled() && !groupCompleted)
        {
            groupCompleted = GetIsGroupComplete(out filesByDynamicAttachment);
        }
    }

    /// <summary>
    /// Reports the first MustExist rule with no file, before any ReportError rule with more than
    /// one file; empty when neither applies.
    /// </summary>
    private static string GetErrorMsg(Dictionary<DynamicAttachment, (DynamicAttachment.Results Result, HashSet<string> files)> dyanmticAttachmentResults)
    {
        var dynamicAttachmentWithNoFile = dyanmticAttachmentResults.Keys.FirstOrDefault(_ => _.ExistenceType == DynamicAttachment.ExistenceTypes.MustExist && !dyanmticAttachmentResults[_].files.Any());

        if (dynamicAttachmentWithNoFile != null)
        {
            return SharedGlobalStrings.KeinePassendeDatei + Words.Equal + dynamicAttachmentWithNoFile.Name;
        }

        var dynamicAttachmentWithMultiMatch = dyanmticAttachmentResults.Keys.FirstOrDefault(_ => _.MultiMatchHandling == DynamicAttachment.MultiMatchHandlings.ReportError && dyanmticAttachmentResults[_].files.Count > 1);

        if (dynamicAttachmentWithMultiMatch != null)
        {
            return SharedGlobalStrings.UnerlaubteMehrfachTreffer + Words.Equal + dynamicAttachmentWithMultiMatch.Name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Collects the baseline of existing files for each folder key not yet scanned, without testing
    /// them. Returns early on cancellation, leaving that key's set partly filled.
    /// </summary>
    private void ScanCreateTimeFolders()
    {
        string folder;
        SearchOption searchOption;
        (string folder, SearchOption searchOption) folderKey;
        HashSet<string> pastLookupList;
        string resolvedFolder;

        foreach (var _ in GetDynamicAttachments())
        {
            searchOption = GetSearchOption(_);
            folder = GetFolder(_);
            folderKey = (folder, searchOption);

            if (!_filesAlreadyScannedByFolderAndSearchOption.ContainsKey(folderKey))
            {
                pastLookupList = new();
                _filesAlreadyScannedByFolderAndSearchOption.Add(folderKey, pastLookupList);
                resolvedFolder = DriveMappingResolver.Instance.Resolve(folder);

                try
                {
                    // Constructing DirectoryInfo checks only the path string; a failure is
                    // rethrown with the unresolved folder name in the message.
                    new DirectoryInfo(resolvedFolder);
                }
                catch (Exception ex)
                {
                    throw new($"{SharedGlobalStrings.FehlerBeimLesenEinesOrdners} {Words.Minus} {folder} ({Words.Equal}{Words.Equal}{Words.Minus}{Words.Equal}: {(ex.InnerException ?? ex).Message})");
                }

                foreach (var fileInfo in new DirectoryInfo(resolvedFolder).EnumerateFiles("*", searchOption))
                {
                    pastLookupList.Add(fileInfo.FullName);

                    if (IsCancelled())
                    {
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// An empty or whitespace SourceFolder falls back to the folder of the current PDF.
    /// </summary>
    private string GetFolder(DynamicAttachment _)
    {
        var folder = _.SourceFolder;

        if (string.IsNullOrWhiteSpace(folder))
        {
            folder = _taskObjects.PDFInfo.CurrentPath.FolderPath;
        }

        return folder;
    }

    private void ScanModifiedTimeFolders()
    {
        foreach (var folderKey in _filesAlreadyScannedByFolderAndSearchOption.Keys)
        {
            foreach (var file in _filesAlreadyScannedByFolderAndSearchOption[folderKey])
            {
                CheckFile(folderKey, file);
            }
        }
    }

    /// <summary>
    /// Re-enumerates each rule's folder and tests only paths missing from the baseline set, adding
    /// them so each is tested once. Relies on ScanCreateTimeFolders having created the set for
    /// every folder key.
    /// </summary>
    private void ScanLastWriteTimeFolders()
    {
        string folder;
        string filePath;
        SearchOption searchOption;
        (string folder, SearchOption searchOption) folderKey;
        HashSet<string> pastLookupList;
        string resolvedFolder;

        foreach (var _ in GetDynamicAttachments())
        {
            searchOption = GetSearchOption(_);
            folder = GetFolder(_);

            folderKey = (folder, searchOption);
            pastLookupList = _filesAlreadyScannedByFolderAndSearchOption[folderKey];
            resolvedFolder = DriveMappingResolver.Instance.Resolve(folder);

            try
            {
                new DirectoryInfo(resolvedFolder);
            }
            catch (Exception ex)
            {
                throw new($"{SharedGlobalStrings.FehlerBeimLesenEinesOrdners} {Words.Minus} {folder} ({Words.Equal}{Words.Equal}{Words.Minus}{Words.Equal}: {(ex.InnerException ?? ex).Message})");
            }

            foreach (var fileInfo in new DirectoryInfo(resolvedFolder).EnumerateFiles("*", searchOption))
            {
                filePath = fileInfo.FullName;

                if (!pastLookupList.Contains(filePath))
                {
                    pastLookupList.Add(filePath);
                    CheckFile(folderKey, filePath);
                }

                if (IsCancelled())
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Tests one path against every rule whose folder and search option equal the given key, and
    /// records a match under each matching rule. Email files are skipped first. Any error is
    /// rethrown with the file name.
    /// </summary>
    private void CheckFile((string folder, SearchOption searchOption) folderKey, string _)
    {
        if (EmailHelper.ContainsFile(_emailFiles, _))
        {
            return;
        }

        try
        {
            string dynamicAttachmentFolder;
            (string folder, SearchOption searchOption) folderKeyOfAttachment;
            SearchOption searchOption;
            string originalFilename;

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var dynamicAttachment in GetDynamicAttachments())
            {
                dynamicAttachmentFolder = GetFolder(dynamicAttachment);
                searchOption = GetSearchOption(dynamicAttachment);
                folderKeyOfAttachment = folderKey;

                if (dynamicAttachmentFolder == folderKeyOfAttachment.folder && searchOption == folderKeyOfAttachment.searchOption)
                {
                    // Placeholders are filled on every call, so the pattern reflects the latest
                    // extraction results.
                    var filename = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(dynamicAttachment.Filename, _allDataExtractionResults);

                    originalFilename = Path.GetFileName(_);

                    // Compares the filled-in pattern with the bare file name, not the full path,
                    // using the rule's comparison operator.
                    if (Filter.IsValidProperty(filename, originalFilename, dynamicAttachment.ComparisonOperator))
                    {
                        var values = _filesByDynamicAttachment[dynamicAttachment];
                        var value = (_, dynamicAttachment);

                        values.Add(value);
                        _filesByDynamicAttachment[dynamicAttachment] = values;

                        // Any match refreshes this timestamp, which is the timestamp
                        // GetIsGroupFinalizedAndComplete compares.
                        _lastMatchingFileFoundOn = DateTime.UtcNow;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new($"{SharedGlobalStrings.FehlerBeimLesenEinerDatei} {Words.Minus} {Path.GetFileName(_)} ({Words.Equal}{Words.Equal}{Words.Minus}{Words.Equal}: {(ex.InnerException ?? ex).Message})");
        }
    }

    /// <summary>
    /// Uses the longest waiting time among the rules, rounds up and floors at 0. Example:
    /// construction 3.2 s ago and a longest wait of 10 s gives 6.8, shown as 7.
    /// </summary>
    private int GetRemainingTimeInSeconds()
    {
        var remainingTimeInSeconds =
            (int)Math.Ceiling((_createdOn.AddSeconds(GetDynamicAttachments().Max(_ => _.MaxWaitingTimeInSeconds)) - DateTime.UtcNow).TotalSeconds);

        if (remainingTimeInSeconds <= 0)
        {
            return 0;
        }

        return remainingTimeInSeconds;
    }

    /// <summary>
    /// Succeeds early only when every rule has a match, every waiting time is over, some match
    /// exists, and the last match time differs from the stored group-status time; it then stamps
    /// that time and grades the group.
    /// </summary>
    private bool GetIsGroupFinalizedAndComplete(out Dictionary<DynamicAttachment, (DynamicAttachment.Results Result, HashSet<string> files)> filesByDynamicAttachment)
    {
        filesByDynamicAttachment = new();

        if (!_filesByDynamicAttachment.Any(_ => !_.Value.Any()) &&
            GetDynamicAttachments().All(IsDynamicFileWaitingTimeOver) &&
            _lastMatchingFileFoundOn != DateTime.MinValue && _lastMatchingFileFoundOn != _lastChangedTimestampOnGroupStatus)
        {
            _lastChangedTimestampOnGroupStatus = DateTime.UtcNow;

            return GetIsGroupComplete(out filesByDynamicAttachment);
        }

        return false;
    }

    /// <summary>
    /// Builds MatchingFile or NoFile per rule, then lets HandleErrors and HandleFiles downgrade or
    /// narrow entries. Returns true only when there are rules and none ended as MissingFile or
    /// MultiMatchError.
    /// </summary>
    protected bool GetIsGroupComplete(out Dictionary<DynamicAttachment, (DynamicAttachment.Results Result, HashSet<string> files)> filesByDynamicAttachment)
    {
        filesByDynamicAttachment = new();
        bool allFoundFilesCompleted;

        foreach (var dynamicAttachment in GetDynamicAttachments())
        {
            var files = _filesByDynamicAttachment[dynamicAttachment].Select(_ => _.file).ToHashSet();

            filesByDynamicAttachment.Add(dynamicAttachment, (files.Any() ? DynamicAttachment.Results.MatchingFile : DynamicAttachment.Results.NoFile, files));
        }

        HandleErrors(filesByDynamicAttachment);
        HandleFiles(filesByDynamicAttachment);

        allFoundFilesCompleted = filesByDynamicAttachment.Values.All(_ => _.Result == DynamicAttachment.Results.MatchingFile || _.Result == DynamicAttachment.Results.NoFile);

        if (GetDynamicAttachments().Any() && !allFoundFilesCompleted)
        {
            return false;
        }

        if (GetDynamicAttachments().Any() && allFoundFilesCompleted)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// A MustExist rule with no files becomes MissingFile; its empty file set is kept.
    /// </summary>
    private void HandleErrors(Dictionary<DynamicAttachment, (DynamicAttachment.Results Result, HashSet<string> files)> filesByDynamicAttachment)
    {
        void AdjustFilesByDynamicAttachment(DynamicAttachment _) =>
            filesByDynamicAttachment[_] = (DynamicAttachment.Results.MissingFile, filesByDynamicAttachment[_].files);
        
        GetDynamicAttachments()
            .Where(_ => _.ExistenceType == DynamicAttachment.ExistenceTypes.MustExist && !filesByDynamicAttachment[_].files.Any())
            .ToList()
            .ForEach(AdjustFilesByDynamicAttachment);
    }

    /// <summary>
    /// ReportError rules with more than one file become MultiMatchError. Newest and oldest rules
    /// keep a single file ordered by File.GetLastWriteTime. Example: files a, then b written later;
    /// ProcessNewestFile keeps b, ProcessOldestFile keeps a.
    /// </summary>
    private void HandleFiles(Dictionary<DynamicAttachment, (DynamicAttachment.Results Result, HashSet<string> files)> filesByDynamicAttachment)
    {
        void AdjustFilesByDynamicAttachmentMultiMatch(DynamicAttachment dynamicAttachment) =>
            filesByDynamicAttachment[dynamicAttachment] = (DynamicAttachment.Results.MultiMatchError, filesByDynamicAttachment[dynamicAttachment].files);

        GetDynamicAttachments()
            .Where(_ => _.MultiMatchHandling == DynamicAttachment.MultiMatchHandlings.ReportError && filesByDynamicAttachment[_].files.Count > 1)
            .ToList()
            .ForEach(AdjustFilesByDynamicAttachmentMultiMatch);

        void AdjustFilesByDynamicAttachmentNewest(DynamicAttachment dynamicAttachment) =>
            filesByDynamicAttachment[dynamicAttachment] = (DynamicAttachment.Results.MatchingFile, new() { filesByDynamicAttachment[dynamicAttachment].files.OrderBy(File.GetLastWriteTime).Last() } );
        
        GetDynamicAttachments()
            .Where(_ => _.MultiMatchHandling == DynamicAttachment.MultiMatchHandlings.ProcessNewestFile && filesByDynamicAttachment[_].files.Count > 1)
            .ToList()
            .ForEach(AdjustFilesByDynamicAttachmentNewest);

        void AdjustFilesByDynamicAttachmentOldest(DynamicAttachment dynamicAttachment) =>
            filesByDynamicAttachment[dynamicAttachment] = (DynamicAttachment.Results.MatchingFile, new() { filesByDynamicAttachment[dynamicAttachment].files.OrderBy(File.GetLastWriteTime).First() } );
        
        GetDynamicAttachments()
            .Where(_ => _.MultiMatchHandling == DynamicAttachment.MultiMatchHandlings.ProcessOldestFile && filesByDynamicAttachment[_].files.Count > 1)
            .ToList()
            .ForEach(AdjustFilesByDynamicAttachmentOldest);
    }

    /// <summary>
    /// Cancelled on shutdown, or when this is subsequent processing and
    /// IPCData.CancelPostProcessing is set.
    /// </summary>
    private bool IsCancelled()
    {
        Cancelled = ShutdownWatcher.Instance.IsShuttingDown || IsCancelled_Task();

        return Cancelled;

        bool IsCancelled_Task() =>
            _taskObjects.ProcessType == ProcessedItem.ItemProcessType.Subsequent && IPCData.CancelPostProcessing;
    }

    /// <summary>
    /// Returns a new list, so callers can iterate while the dictionary's values change.
    /// </summary>
    protected List<DynamicAttachment> GetDynamicAttachments() =>
        _filesByDynamicAttachment.Keys.ToList();

    private bool HasRemainingDynamicAttachments() =>
        GetDynamicAttachments().Any(IsRemainingDynamicFileWaitingTimeNotOver) || !HasExceededGroupScanCount();

    private bool HasExceededGroupScanCount() =>
        _callCount >= 2;

    /// <summary>
    /// Ignores the rule and always searches only the top folder, so subfolders are never scanned
    /// and all keys share this option.
    /// </summary>
    private SearchOption GetSearchOption(DynamicAttachment _) =>
        SearchOption.TopDirectoryOnly;

    /// <summary>
    /// ReportError rules never make the loop wait: they count as finished at once. Other rules
    /// finish once their MaxWaitingTimeInSeconds has passed since construction.
    /// </summary>
    private bool IsDynamicFileWaitingTimeOver(DynamicAttachment dynamicAttachment)
    {
        if (dynamicAttachment.MultiMatchHandling != DynamicAttachment.MultiMatchHandlings.ReportError)
        {
            return (DateTime.UtcNow - _createdOn).TotalSeconds >= dynamicAttachment.MaxWaitingTimeInSeconds;
        }

        return true;
    }

    private bool IsRemainingDynamicFileWaitingTimeNotOver(DynamicAttachment dynamicAttachment) =>
        (DateTime.UtcNow - _createdOn).TotalSeconds < dynamicAttachment.MaxWaitingTimeInSeconds;
}
