/*
 * Builds a preview of how one PDF would be handled by a profile. Create reads the file's metadata,
 * size, text-layer state, filter verdict and extracted data. For the public entry it also previews
 * the profile's file group, re-checks the profile's example files against its filter, and scans
 * other active profiles that share monitored folders. Results land in private fields during
 * creation and callers read them through getters. GetSplitOutcome runs a split task later, on
 * demand, and caches the outcome for each split settings object. SplitOutcome and FileCheck hold
 * per-split and per-example-file results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._CustomExceptions;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

/// <summary>
/// The constructor is private, so instances come only from Create. A result whose GetIsActive is
/// false had a null profile, a blank path or a path that no longer exists, and carries nothing but
/// its source path.
/// </summary>
public sealed class ProcessPdfFileResult
{
    private bool _IsActive;
    private string _ErrorMessage;
    private PDFInfo _PdfInfo;
    /// <summary>
    /// Null means the text-layer check failed or threw, so the state is unknown.
    /// </summary>
    private OcrRecommendationHelper.TextLayerStates? _TextLayerState;
    private bool _IsFilterMatch;
    private string _DataReadError;
    private bool _IsGroupPreviewed;
    private bool _IsGroupFailed;
    private string _GroupError;
    private bool _IsGroupComplete;
    private TempOCRProvider _TempOcrProvider;
    private bool _ExamplesProcessed;
    private int _SkippedFileCount;
    private bool _IsBulkMode;
    private int _ProfileCount;
    private int _SkippedProfileCount;
    private string _SourcePath = string.Empty;
    /// <summary>
    /// -1 marks an unknown page count, used when the PDF metadata has no page count.
    /// </summary>
    private int _PageCount = -1;
    /// <summary>
    /// -1 marks an unknown size, and GetFileSizeDisplay shows a fixed text for it.
    /// </summary>
    private long _FileSize = -1;
    private string _FilterResultText = string.Empty;
    private List<DataExtractionResult> _ExtractionResults = new List<DataExtractionResult>();
    /// <summary>
    /// Captured once at construction and reused as the process date for split runs and storage
    /// configs, so every output derived from this preview shares one timestamp.
    /// </summary>
    private readonly DateTime _ProcessDate = DateTime.Now;
    private string _GroupFailureReason = string.Empty;
    private List<string> _PrimaryFiles = new List<string>();
    private List<SecondaryGroupState> _SecondaryGroups = new List<SecondaryGroupState>();
    private List<SubgroupInfo> _SubgroupInfos = new List<SubgroupInfo>();
    /// <summary>
    /// May contain this instance itself when the source file is one of the primary group files.
    /// </summary>
    private readonly List<ProcessPdfFileResult> _ChildPreviews = new List<ProcessPdfFileResult>();
    /// <summary>
    /// Caches one outcome per split settings object, including error and oversized outcomes, so a
    /// split is attempted at most once per key.
    /// </summary>
    private readonly Dictionary<TaskSettingsSplit, SplitOutcome> _SplitOutcomes = new Dictionary<TaskSettingsSplit, SplitOutcome>();
    private readonly List<FileCheck> _FileChecks = new List<FileCheck>();
    private List<Profile> _MatchingProfiles = new List<Profile>();
    /// <summary>
    /// Filled only by ScanMatchingProfiles, in the name order of the scanned profiles.
    /// </summary>
    private readonly List<ProfileExecutionPlan> _ProfileCandidates = new List<ProfileExecutionPlan>();

    private ProcessPdfFileResult() { }

    /// <summary>
    /// Static, so the limit is shared by every instance and a change through SetMaxSplitFiles
    /// affects all later split requests.
    /// </summary>
    private static int _MaxSplitFiles = 300;

    public string GetSourcePath() => _SourcePath;

    private void SetSourcePath(string value) => _SourcePath = value;

    public bool GetIsActive() => _IsActive;

    private void SetIsActive(bool value) => _IsActive = value;

    public string GetErrorMessage() => _ErrorMessage;

    private void SetErrorMessage(string value) => _ErrorMessage = value;

    public PDFInfo GetPdfInfo() => _PdfInfo;

    private void SetPdfInfo(PDFInfo value) => _PdfInfo = value;

    public int GetPageCount() => _PageCount;

    private void SetPageCount(int value) => _PageCount = value;

    public long GetFileSize() => _FileSize;

    private void SetFileSize(long value) => _FileSize = value;

    public bool? GetHasTextLayer()
    {
        // True only for the Usable state, false for any other known state, and null when the state
        // could not be read.
        if (GetTextLayerState().HasValue) return GetTextLayerState().GetValueOrDefault() == OcrRecommendationHelper.TextLayerStates.Usable;
        return null;
    }

    public OcrRecommendationHelper.TextLayerStates? GetTextLayerState() => _TextLayerState;

    private void SetTextLayerState(OcrRecommendationHelper.TextLayerStates? value) => _TextLayerState = value;

    public string GetFilterResultText() => _FilterResultText;

    private void SetFilterResultText(string value) => _FilterResultText = value;

    public bool GetIsFilterMatch() => _IsFilterMatch;

    private void SetIsFilterMatch(bool value) => _IsFilterMatch = value;

    public List<DataExtractionResult> GetExtractionResults() => _ExtractionResults;

    private void SetExtractionResults(List<DataExtractionResult> value) => _ExtractionResults = value;

    public string GetDataReadError() => _DataReadError;

    private void SetDataReadError(string value) => _DataReadError = value;

    public DateTime GetProcessDate() => _ProcessDate;

    public bool GetIsGroupPreviewed() => _IsGroupPreviewed;

    private void SetIsGroupPreviewed(bool value) => _IsGroupPreviewed = value;

    public bool GetIsGroupFailed() => _IsGroupFailed;

    private void SetIsGroupFailed(bool value) => _IsGroupFailed = value;

    public string GetGroupError() => _GroupError;

    private void SetGroupError(string value) => _GroupError = value;

    public bool GetIsGroupComplete() => _IsGroupComplete;

    private void SetIsGroupComplete(bool value) => _IsGroupComplete = value;

    public string GetGroupFailureReason() => _GroupFailureReason;

    private void SetGroupFailureReason(string value) => _GroupFailureReason = value;

    public List<string> GetPrimaryFiles() => _PrimaryFiles;

    private void SetPrimaryFiles(List<string> value) => _PrimaryFiles = value;

    public List<SecondaryGroupState> GetSecondaryGroups() => _SecondaryGroups;

    private void SetSecondaryGroups(List<SecondaryGroupState> value) => _SecondaryGroups = value;

    public List<SubgroupInfo> GetSubgroupInfos() => _SubgroupInfos;

    private void SetSubgroupInfos(List<SubgroupInfo> value) => _SubgroupInfos = value;

    public List<ProcessPdfFileResult> GetChildPreviews() => _ChildPreviews;

    /// <summary>
    /// GetSplitOutcome refuses to run unless this holds, since it needs a successfully read PDF.
    /// </summary>
    public bool IsReadable()
        => GetIsActive() && GetErrorMessage() == null && GetPdfInfo() != null;

    public bool CanPreviewGroup()
        => GetIsGroupPreviewed() && !GetIsGroupFailed() && GetGroupError() == null;

    /// <summary>
    /// The public entry always includes details: group preview, example-file checks and, when
    /// allProfiles is given, the scan of other profiles.
    /// </summary>
    public static ProcessPdfFileResult Create(Profile profile, string path, TempOCRProvider tempOCRProvider, Func<string, string> contentPathResolver, IEnumerable<Profile> allProfiles)
    {
        return Create(profile, path, tempOCRProvider, contentPathResolver, true, allProfiles);
    }

    /// <summary>
    /// With includeDetails false only the file's own data, filter and extraction are read. Nested
    /// previews for subgroup files and child files use this mode, so they never start their own
    /// group preview or scans.
    /// </summary>
    private static ProcessPdfFileResult Create(Profile profile, string path, TempOCRProvider tempOCRProvider, Func<string, string> contentPathResolver, bool includeDetails, IEnumerable<Profile> allProfiles)
    {
        ProcessPdfFileResult result = new ProcessPdfFileResult();
        result.SetSourcePath(path ?? string.Empty);
        result._TempOcrProvider = tempOCRProvider;

        // The path is stored before this check, so even an inactive result reports which file was
        // asked for.
        if (profile == null || string.IsNullOrWhiteSpace(path) || !File.Exists(path)) return result;

        result.SetIsActive(true);

        PDFInfo pdfInfo = new PDFInfo(path, -1, out string pdfInfoError, true);
        if (!pdfInfo.HasSuccessfullyRead)
        {
            // The reader's own error wins, and a blank one is replaced by the shared fallback
            // message.
            result.SetErrorMessage(string.IsNullOrWhiteSpace(pdfInfoError) ? SharedGlobalStrings.VorschauNichtMöglich : pdfInfoError);
            return result;
        }

        result.SetPdfInfo(pdfInfo);
        result.SetPageCount(pdfInfo.Metadata?.PageCount ?? -1);
        try
        {
            // Prefers the size reported by PDFInfo and falls back to the file system length. Any
            // exception, such as the file vanishing, leaves the size at -1.
            result.SetFileSize(pdfInfo.FileSize >= 0 ? pdfInfo.FileSize : new FileInfo(path).Length);
        }
        catch
        {
            result.SetFileSize(-1);
        }
        result.SetTextLayerState(ReadTextLayerState(path));

        try
        {
            // The filter runs on a one-file list and only the first result counts. A missing
            // result means no match, and an exception puts its message into the filter text and
            // also counts as no match.
            FilterResult filterResult = FilterResultProvider.GetFilterResults(new List<string> { path }, profile, profile.Filter ?? new Filter(), tempOCRProvider).FirstOrDefault();
            result.SetFilterResultText(filterResult?.Result ?? string.Empty);
            result.SetIsFilterMatch(filterResult?.GetIsValid() ?? false);
        }
        catch (Exception ex)
        {
            result.SetFilterResultText((ex.InnerException ?? ex).Message);
            result.SetIsFilterMatch(false);
        }

        try
        {
            // Extraction runs in preview mode, reads only the first file of a group and keeps
            // failed extractions, so partial results can still be shown.
            bool success = DataReader.TryGetDocumentData(new DataReaderConfig
            {
                Rules = profile.ExtractionRules ?? new DataExtractionRules(),
                Path = path,
                ContentPath = GetContentPath(profile, path, tempOCRProvider, contentPathResolver),
                ProfileId = profile.General?.Id ?? -1,
                ReadFirstOfGroupOnly = true,
                AllowFailedExtractions = true,
                IsPreview = true
            }, out List<DataExtractionResult> extractionResults, out string readError);
            result.SetExtractionResults(extractionResults ?? new List<DataExtractionResult>());
            // A failed read with a blank error leaves DataReadError null, so only extraction
            // failures that carry a message show up.
            if (!success && !string.IsNullOrWhiteSpace(readError)) result.SetDataReadError(readError);
        }
        catch (Exception ex)
        {
            result.SetDataReadError((ex.InnerException ?? ex).Message);
        }

        // The group preview runs only when the profile's file group has subgroups.
        if (includeDetails && profile.FileGroup != null && profile.FileGroup.GetHasSubgroups())
        {
            result.PreviewFileGroup(profile, tempOCRProvider, contentPathResolver);
        }

        if (includeDetails)
        {
            result.CheckExampleFiles(profile, tempOCRProvider);
        }

        if (includeDetails && allProfiles != null)
        {
            // Every non-null profile is stored here. The filter matches themselves are collected
            // separately as candidates by ScanMatchingProfiles.
            result.SetMatchingProfiles(allProfiles.Where(p => p != null).ToList());
            result.ScanMatchingProfiles(profile, allProfiles, tempOCRProvider);
        }

        return result;
    }

    public static int GetMaxSplitFiles() => _MaxSplitFiles;

    public static void SetMaxSplitFiles(int value) => _MaxSplitFiles = value;

    /// <summary>
    /// Returns null for a missing split or profile and for unreadable files. Otherwise it returns
    /// the cached outcome or builds one and caches it.
    /// </summary>
    public SplitOutcome GetSplitOutcome(TaskSettingsSplit split, Profile profile)
    {
        Exception deleteError = null;
        if (split == null || profile == null || !IsReadable()) return null;

        if (_SplitOutcomes.TryGetValue(split, out SplitOutcome existing)) return existing;

        SplitOutcome outcome = new SplitOutcome();
        // Stored before the work starts, so an oversized, failed or thrown outcome is also cached
        // and later calls get it back without retrying.
        _SplitOutcomes[split] = outcome;

        // With the default limit of 300, a 301-page file is marked oversized and never split,
        // while a 300-page file proceeds. An unknown page count of -1 is never oversized.
        if (GetPageCount() > GetMaxSplitFiles())
        {
            outcome.SetIsOversized(true);
            return outcome;
        }

        List<SplitPart> parts = null;
        try
        {
            // A new PDFInfo is read for the split rather than using the one stored by Create.
            PDFInfo pdfInfo = new PDFInfo(GetSourcePath(), -1, out string pdfInfoError, true);
            if (!pdfInfo.HasSuccessfullyRead)
            {
                outcome.SetError(string.IsNullOrWhiteSpace(pdfInfoError) ? SharedGlobalStrings.VorschauNichtMöglich : pdfInfoError);
                return outcome;
            }

            TaskObjects taskObjects = new TaskObjects
            {
                Profile = profile,
                Task = split,
                PDFInfo = pdfInfo,
                ProcessDate = GetProcessDate(),
                FolderPath = Path.GetDirectoryName(GetSourcePath()),
                ExtractionResults = GetExtractionResults(),
                SubgroupInfos = GetSubgroupInfos(),
                ProcessType = ProcessedItem.ItemProcessType.Regular,
                TempOCRProvider = _TempOcrProvider,
                DataExtractionManager = new DataExtractionManager { TempOCRProvider = _TempOcrProvider }
            };

            parts = new DocumentSplitter((ProcessData)null).GetBatches(taskObjects, out string splitError);
            // A split error takes precedence, and parts returned together with an error are not
            // added to the outcome.
            if (!string.IsNullOrEmpty(splitError))
            {
                outcome.SetError(splitError);
            }
            else if (parts != null)
            {
                outcome.GetSplitParts().AddRange(parts);
            }
        }
        catch (Exception ex)
        {
            outcome.SetError((ex.InnerException ?? ex).Message);
        }
        finally
        {
            // Runs even after an exception. It deletes every part's temporary content file and
            // clears its path, so the parts kept in the outcome no longer point at temp files.
            if (parts != null)
            {
                foreach (SplitPart part in parts)
                {
                    if (!string.IsNullOrEmpty(part.ContentTempPath))
                    {
                        FileHelper.TryDeleteFile(part.ContentTempPath, out deleteError);
                        part.ContentTempPath = null;
                    }
                }
            }
        }

        return outcome;
    }

    public bool GetExamplesProcessed() => _ExamplesProcessed;

    private void SetExamplesProcessed(bool value) => _ExamplesProcessed = value;

    public List<FileCheck> GetFileChecks() => _FileChecks;

    public int GetSkippedFileCount() => _SkippedFileCount;

    private void SetSkippedFileCount(int value) => _SkippedFileCount = value;

    public List<Profile> GetMatchingProfiles() => _MatchingProfiles;

    private void SetMatchingProfiles(List<Profile> value) => _MatchingProfiles = value;

    /// <summary>
    /// Records a FileCheck for each example file that is missing, checked or failed, and counts
    /// files it skips. It stops once five seconds have passed.
    /// </summary>
    private void CheckExampleFiles(Profile profile, TempOCRProvider tempOCRProvider)
    {
        SetExamplesProcessed(true);

        // Blank entries and the previewed file itself are dropped, and duplicates are removed
        // ignoring case.
        List<string> exampleFiles = (profile.ExampleFiles ?? new List<string>())
            .Where(file => !string.IsNullOrWhiteSpace(file) && !IsSamePath(file, GetSourcePath()))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
        if (exampleFiles.Count == 0) return;

        Filter filter = profile.Filter ?? new Filter();
        // OCR matters only when the filter reads text or extraction data. Otherwise files are
        // checked without regard to recognition.
        bool hasRelevantData = filter.GetUsesTextData() || filter.GetUsesExtractionData();
        Stopwatch stopwatch = Stopwatch.StartNew();

        for (int i = 0; i < exampleFiles.Count; i++)
        {
            // The time budget is checked before each file. For example, with 8 files and the
            // budget exceeded at i = 5, the last 3 files are added to the skipped count.
            if (stopwatch.ElapsedMilliseconds > 5000)
            {
                SetSkippedFileCount(GetSkippedFileCount() + (exampleFiles.Count - i));
                return;
            }

            string file = exampleFiles[i];
            if (!File.Exists(file))
            {
                FileCheck missing = new FileCheck();
                missing.SetPath(file);
                missing.SetIsValid(false);
                missing.SetError(SharedGlobalStrings.DateiExistiertNichtMehr);
                GetFileChecks().Add(missing);
                continue;
            }

            // Files that would need fresh recognition are skipped and counted rather than run
            // through OCR here. A cached OCR result for the profile's settings avoids the skip.
            if (hasRelevantData && (profile.OcrSupport?.Active ?? false) &&
                (tempOCRProvider == null || !tempOCRProvider.GetHasCachedResult(file, profile.OcrSupport)) &&
                TempOCRProvider.GetRequiresRecognition(file, profile.OcrSupport))
            {
                int skipped = GetSkippedFileCount();
                SetSkippedFileCount(skipped + 1);
                continue;
            }

            try
            {
                FilterResult filterResult = FilterResultProvider.GetFilterResults(new List<string> { file }, profile, filter, tempOCRProvider).FirstOrDefault();
                bool isValid = filterResult?.GetIsValid() ?? false;
                FileCheck check = new FileCheck();
                check.SetPath(file);
                check.SetIsValid(isValid);
                // The filter's result text is kept as the error only for invalid files, and valid
                // files get an empty error.
                check.SetError(!isValid ? filterResult?.Result ?? string.Empty : string.Empty);
                GetFileChecks().Add(check);
            }
            catch (Exception ex)
            {
                FileCheck failed = new FileCheck();
                failed.SetPath(file);
                failed.SetIsValid(false);
                failed.SetError((ex.InnerException ?? ex).Message);
                GetFileChecks().Add(failed);
            }
        }
    }

    /// <summary>
    /// Returns null both when TryGetTextLayerState reports failure and when it throws, so callers
    /// see a single unknown state.
    /// </summary>
    private static OcrRecommendationHelper.TextLayerStates? ReadTextLayerState(string path)
    {
        OcrRecommendationHelper.TextLayerStates state = default;
        string error = null;
        try
        {
            if (!OcrRecommendationHelper.TryGetTextLayerState(path, out state, out error)) return null;
            return state;
        }
        catch
        {
            return null;
        }
    }

    public bool GetIsBulkMode() => _IsBulkMode;

    private void SetIsBulkMode(bool value) => _IsBulkMode = value;

    public int GetProfileCount() => _ProfileCount;

    private void SetProfileCount(int value) => _ProfileCount = value;

    public List<ProfileExecutionPlan> GetProfileCandidates() => _ProfileCandidates;

    /// <summary>
    /// Returns each candidate's GetName value in candidate order.
    /// </summary>
    public List<string> GetCandidatePaths()
        => GetProfileCandidates().Select(candidate => candidate.GetName()).ToList();

    public int GetSkippedProfileCount() => _SkippedProfileCount;

    private void SetSkippedProfileCount(int value) => _SkippedProfileCount = value;

    /// <summary>
    /// Candidates keep the scan's name order, so this returns the first by name that sorts before
    /// and stops processing, or null.
    /// </summary>
    public string GetFirstValidPath()
        => GetProfileCandidates().FirstOrDefault(candidate => candidate.GetSortsBefore() && candidate.GetStopProcessing())?.GetName();

    /// <summary>
    /// Same order as GetFirstValidPath, but picks the first candidate that sorts before and has
    /// delete tasks.
    /// </summary>
    public string GetFirstUnprocessedPath()
        => GetProfileCandidates().FirstOrDefault(candidate => candidate.GetSortsBefore() && candidate.GetHasDeleteTasks())?.GetName();

    /// <summary>
    /// Keeps candidates that sort before and have move or rename tasks but no delete tasks.
    /// </summary>
    public List<string> GetEligibleCandidatePaths()
        => GetProfileCandidates()
            .Where(candidate => candidate.GetSortsBefore() && candidate.GetHasMoveOrRenameTasks() && !candidate.GetHasDeleteTasks())
            .Select(candidate => candidate.GetName())
            .ToList();

    /// <summary>
    /// Runs the source file through the filter of every other active profile whose monitored
    /// folders overlap this profile's. Each match becomes an execution plan candidate. It expects
    /// profile.General to be set, as its Id is read for each comparison.
    /// </summary>
    private void ScanMatchingProfiles(Profile profile, IEnumerable<Profile> allProfiles, TempOCRProvider tempOCRProvider)
    {
        SetIsBulkMode(true);

        List<Profile> otherProfiles = allProfiles
            .Where(p => p?.General != null && p.General.Active && p.General.Id != profile.General.Id && FilterUniquenessVerifier.GetHasOverlappingMonitoredFolders(profile.MonitoredFolders, p.MonitoredFolders))
            .OrderBy(p => p.General.Name)
            .ToList();

        // The count covers all overlapping profiles, including those later skipped for OCR or
        // time.
        SetProfileCount(otherProfiles.Count);

        if (!otherProfiles.Any()) return;

        Stopwatch stopwatch = Stopwatch.StartNew();

        for (int i = 0; i < otherProfiles.Count; i++)
        {
            // Uses the same five-second budget as the example check. All profiles not yet reached
            // are added to the skipped count at once.
            if (stopwatch.ElapsedMilliseconds > 5000)
            {
                SetSkippedProfileCount(GetSkippedProfileCount() + (otherProfiles.Count - i));
                return;
            }

            Profile other = otherProfiles[i];
            Filter filter = other.Filter ?? new Filter();

            // Recognition is needed only when the other profile has OCR active, its filter uses
            // text or extraction data, no cached result exists for its OCR settings, and the file
            // actually requires recognition.
            bool needsRecognition = (other.OcrSupport?.Active ?? false) &&
                                    (filter.GetUsesTextData() || filter.GetUsesExtractionData()) &&
                                    (tempOCRProvider == null || !tempOCRProvider.GetHasCachedResult(GetSourcePath(), other.OcrSupport)) &&
                                    TempOCRProvider.GetRequiresRecognition(GetSourcePath(), other.OcrSupport);
            if (needsRecognition)
            {
                int skipped = GetSkippedProfileCount();
                SetSkippedProfileCount(skipped + 1);
                continue;
            }

            bool isMatch;
            try
            {
                List<string> paths = new List<string>();
                paths.Add(GetSourcePath());
                isMatch = FilterResultProvider.GetFilterResults(paths, other, filter, tempOCRProvider).FirstOrDefault()?.GetIsValid() ?? false;
            }
            catch
            {
                // A filter that throws counts as no match, so one broken profile cannot stop the
                // scan.
                isMatch = false;
            }

            if (isMatch) GetProfileCandidates().Add(ProfileExecutionPlan.Create(other, profile, false));
        }
    }

    /// <summary>
    /// Works on a copy, so the stored candidate list is not changed. The previewed profile itself
    /// is added, with the true flag, only when its own filter matched, and the list is then sorted
    /// by name with the current culture.
    /// </summary>
    public List<ProfileExecutionPlan> GetOrderedCandidates(Profile profile)
    {
        List<ProfileExecutionPlan> candidates = new List<ProfileExecutionPlan>(GetProfileCandidates());
        if (GetIsFilterMatch() && profile != null)
        {
            candidates.Add(ProfileExecutionPlan.Create(profile, profile, true));
        }
        return candidates.OrderBy(candidate => candidate.GetName(), StringComparer.CurrentCulture).ToList();
    }

    /// <summary>
    /// The resolver result is used first when it is non-empty. Otherwise a searchable OCR path is
    /// used when OCR is active and that path differs from the original. Exceptions from the OCR
    /// lookup are swallowed, giving null.
    /// </summary>
    private static string GetContentPath(Profile profile, string path, TempOCRProvider tempOCRProvider, Func<string, string> contentPathResolver)
    {
        string resolved = contentPathResolver != null ? contentPathResolver(path) : null;
        if (!string.IsNullOrEmpty(resolved)) return resolved;

        try
        {
            if (tempOCRProvider != null &&
                (profile.OcrSupport?.Active ?? false) &&
                tempOCRProvider.TryGetSearchableReadPath(path, profile.OcrSupport, out string searchablePath, out string _) &&
                !string.Equals(searchablePath, path, StringComparison.OrdinalIgnoreCase))
            {
                return searchablePath;
            }
        }
        catch
        {
        }

        return null;
    }

    /// <summary>
    /// Fills the group state: primary files, one state per secondary subgroup, subgroup infos when
    /// the group is complete, and child previews. Errors are stored in GroupError rather than
    /// thrown.
    /// </summary>
    private void PreviewFileGroup(Profile profile, TempOCRProvider tempOCRProvider, Func<string, string> contentPathResolver)
    {
        // Marked previewed first, so a failed or erroring preview is still recorded as attempted.
        SetIsGroupPreviewed(true);
        // A file that fails its own filter cannot start a group, so the group is failed without
        // building a preview.
        if (!GetIsFilterMatch())
        {
            SetIsGroupFailed(true);
            return;
        }

        try
        {
            PDFInfo pdfInfo = new PDFInfo(GetSourcePath(), -1, out string _, true);
            if (!new PreviewFileGroupManager(profile, pdfInfo, tempOCRProvider, true).TryGetGroupPreview(
                    out List<string> primaryFiles,
                    out Dictionary<SecondarySubgroup, (SecondarySubgroup.Results, HashSet<string>)> subgroupResults,
                    out bool isComplete,
                    out string groupError))
            {
                SetGroupError(string.IsNullOrWhiteSpace(groupError) ? SharedGlobalStrings.VorschauNichtMöglich : groupError);
                return;
            }

            SetIsGroupComplete(isComplete);
            SetPrimaryFiles(primaryFiles ?? new List<string>());

            if (!isComplete)
            {
                SetGroupFailureReason(FileGroupManager.GetReasonForFailedGroupCompletion(profile.General.Name, subgroupResults) ?? string.Empty);
            }

            // Secondary subgroups are ordered by their position in the profile's subgroup list,
            // not by dictionary order.
            foreach (SecondarySubgroup subgroup in subgroupResults.Keys.OrderBy(s => profile.FileGroup.SecondarySubgroups.IndexOf(s)))
            {
                SecondaryGroupState state = new SecondaryGroupState();
                state.SetSecondarySubgroup(subgroup);
                state.SetResults(subgroupResults[subgroup].Item1);
                state.SetNames(Sorting.GetFileListSorted(subgroupResults[subgroup].Item2));

                if (state.GetResults() == SecondarySubgroup.Results.MatchingFile && state.GetNames().Any())
                {
                    // Nested previews are built only for matching subgroups whose profile has an
                    // active task, for at most the first 10 sorted file names, and without
                    // details.
                    if (subgroup.Profile?.Tasks?.GetHasActiveTask() ?? false)
                    {
                        foreach (string file in state.GetNames().Take(10))
                        {
                            state.GetItems().Add(Create(subgroup.Profile, file, tempOCRProvider, contentPathResolver, false, null));
                        }
                    }
                }

                GetSecondaryGroups().Add(state);
            }

            // Subgroup infos exist only for complete groups. The primary entry comes first, then
            // one secondary entry per subgroup in the order above.
            if (isComplete)
            {
                GetSubgroupInfos().Add(new SubgroupInfo(SubgroupInfo.Ordinalities.Primary, profile, GetPrimaryFiles()));
                foreach (SecondaryGroupState state in GetSecondaryGroups())
                {
                    GetSubgroupInfos().Add(new SubgroupInfo(SubgroupInfo.Ordinalities.Secondary, state.GetSecondarySubgroup().Profile, state.GetNames()));
                }
            }

            // Child previews are built only when the complete group's primary subgroup holds more
            // than one file and files are processed individually.
            if (isComplete && profile.FileGroup.PrimarySubgroupCanContainMultipleFiles && profile.FileGroup.ProcessFilesIndividually && GetPrimaryFiles().Count > 1)
            {
                if (profile.Tasks?.GetHasActiveTask() ?? false)
                {
                    foreach (string file in GetPrimaryFiles().Take(10))
                    {
                        if (IsSamePath(file, GetSourcePath()))
                        {
                            GetChildPreviews().Add(this);
                        }
                        else
                        {
                            ProcessPdfFileResult child = Create(profile, file, tempOCRProvider, contentPathResolver, false, null);
                            // Each child shares this result's subgroup info list object, so split
                            // runs on children see the whole group.
                            child.SetSubgroupInfos(GetSubgroupInfos());
                            GetChildPreviews().Add(child);
                        }
                    }
                }
            }
        }
        catch (FileGroupException ex)
        {
            // FileGroupException messages are shown as they are. Any other exception is also
            // written to the error log.
            SetGroupError(ex.Message);
        }
        catch (Exception ex)
        {
            SetGroupError((ex.InnerException ?? ex).Message);
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Compares full paths ignoring case, so relative and absolute forms of one file match. If
    /// GetFullPath throws, the raw strings are compared instead.
    /// </summary>
    private static bool IsSamePath(string first, string second)
    {
        try
        {
            return string.Equals(Path.GetFullPath(first), Path.GetFullPath(second), StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// PdfInfo may be null when the file was not readable, and a null attachment name becomes
    /// empty.
    /// </summary>
    public StorageManagerConfig CreateStorageConfig(string attachmentName, ExtractManager.FileFormats extractFileFormat) => new StorageManagerConfig
    {
        PDFInfo = GetPdfInfo(),
        DataExtractionResults = GetExtractionResults(),
        ProcessedDate = GetProcessDate(),
        AttachmentName = attachmentName ?? string.Empty,
        ExtractFileFormat = extractFileFormat
    };

    /// <summary>
    /// Changes the stored PDFInfo's current path in place. The folder is updated only when the new
    /// path has a directory part, so a bare file name like report.pdf changes only the file name.
    /// </summary>
    public void UpdateCurrentPath(string fullPath)
    {
        if (GetPdfInfo() == null || string.IsNullOrWhiteSpace(fullPath)) return;
        string dir = Path.GetDirectoryName(fullPath);
        if (!string.IsNullOrEmpty(dir)) GetPdfInfo().CurrentPath.FolderPath = dir;
        GetPdfInfo().CurrentPath.FileName = Path.GetFileName(fullPath);
    }

    /// <summary>
    /// A negative size gives a fixed text and under 1024 bytes shows the raw count. Under 1024 *
    /// 1024 divides by 1024, and larger sizes divide by 1024 * 1024, formatted in
    /// AppData.OriginalCulture. For example, 1536 bytes takes the second branch with the value 1.5.
    /// </summary>
    public string GetFileSizeDisplay()
    {
        if (GetFileSize() < 0) return EncryptedStrings.Get(25302848);
        if (GetFileSize() < 1024) return $"{GetFileSize()}{EncryptedStrings.Get(25299128)}";
        if (GetFileSize() < 1024 * 1024) return (GetFileSize() / 1024.0).ToString(EncryptedStrings.Get(25299119), AppData.OriginalCulture) + EncryptedStrings.Get(25299109);
        return (GetFileSize() / (1024.0 * 1024.0)).ToString(EncryptedStrings.Get(25299119), AppData.OriginalCulture) + EncryptedStrings.Get(25299099);
    }

    /// <summary>
    /// Holds one of three results: an error, an oversized flag with no parts, or the split parts
    /// with their temp content paths already cleared.
    /// </summary>
    public sealed class SplitOutcome
    {
        private string _Error;
        private bool _IsOversized;
        private readonly List<SplitPart> _SplitParts = new List<SplitPart>();

        public string GetError() => _Error;

        public void SetError(string value) => _Error = value;

        public List<SplitPart> GetSplitParts() => _SplitParts;

        public bool GetIsOversized() => _IsOversized;

        public void SetIsOversized(bool value) => _IsOversized = value;
    }

    /// <summary>
    /// One example file's verdict. Error stays empty for valid files and carries the filter text or
    /// exception message otherwise.
    /// </summary>
    public sealed class FileCheck
    {
        private bool _IsValid;
        private string _Path = string.Empty;
        private string _Error = string.Empty;

        public string GetPath() => _Path;

        public void SetPath(string value) => _Path = value;

        public bool GetIsValid2() => _IsValid;

        public void SetIsValid(bool value) => _IsValid = value;

        public string GetError() => _Error;

        public void SetError(string value) => _Error = value;
    }
}
