/*
 * Keeps a shared snapshot of processing-history rows, split into success, error, NoMatch, NoText,
 * retry and locked-file lists, with matched, today, total and visible counts for each list.
 * ApplySearch only stores a parsed query and bumps a generation number. RefreshResults then builds
 * every list outside the lock and swaps all lists and counts in at once under logLock. The static
 * BuildSearchResults does the classifying and counting from the filters and record factory it is
 * given, so it needs no instance state. Readers fetch rows by index through the TryGetSnapshotItem
 * overloads, which take the same lock.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using System.Runtime.CompilerServices;

using PDFShared;

using PDFShared.Classes;

using PDFShared.Classes._Retry;

using static PDFShared.Classes.TaskData;



/// <summary>
/// Counts are plain fields behind get/set pairs. RefreshResults and RefreshLockedFiles overwrite
/// them in bulk, so a value set through a public setter lasts only until the next refresh.
/// </summary>
public sealed class ProcessedLogCache

{

    /// <summary>Which of the log's lists a view shows.</summary>

    public enum ItemScope

    {

        Both,

        Regular,

        Retry,

        Subsequent

    }



    /// <summary>Which list a row belongs to.</summary>

    public enum CellType

    {

        /// <summary>
        /// No TryGetSnapshotItem overload selects a list for None, so every lookup with it returns
        /// false.
        /// </summary>
        None,

        Success,

        Error,

        NoMatch,

        NoText,

        LockedFiles,

        Retry,

        /// <summary>
        /// TryGetSnapshotItem reads NotOverwritten rows from the same success list as Success.
        /// </summary>
        NotOverwritten

    }



    /// <summary>
    /// Set by RefreshResults to the matched counts of success, error and NoMatch added together;
    /// NoText matches are left out.
    /// </summary>
    private int totalCount;

    /// <summary>
    /// Success items accepted by the log filter; the matching Today field counts the subset whose
    /// processed date is the current local date.
    /// </summary>
    private int successMatched;

    private int successMatchedToday;

    private int errorMatched;

    private int errorMatchedToday;

    private int noMatchMatched;

    private int noMatchMatchedToday;

    private int noTextMatched;

    private int noTextMatchedToday;

    /// <summary>
    /// Refreshes store the unfiltered locked-file count here, the same value as
    /// lockedFileTotalCount.
    /// </summary>
    private int lockedFilesShown;

    /// <summary>
    /// Refreshes store the same value here as retryFoundCount.
    /// </summary>
    private int retryMatchedCount;

    private int retryTodayCount;

    /// <summary>
    /// Items from all four processed lists that the log filter rejected.
    /// </summary>
    private int unmatchedCount;

    /// <summary>
    /// Items that passed the log-filter step and were then tested against the search. With no
    /// search active this equals the matched count.
    /// </summary>
    private int successTotalCount;

    private int errorTotalCount;

    private int noMatchTotalCount;

    private int noTextTotalCount;

    private int retryFoundCount;

    private int lockedFileTotalCount;

    /// <summary>
    /// Rows actually kept in a visible list after the search; these bound the valid indexes for
    /// TryGetSnapshotItem.
    /// </summary>
    private int successListCount;

    private int errorListCount;

    private int noMatchListCount;

    private int noTextListCount;

    private int retryListCount;

    private int lockedFileListCount;

    /// <summary>
    /// Incremented by every ApplySearch. appliedGeneration holds the value a refresh captured when
    /// it started, so the two differ while a newer search still waits for a refresh.
    /// </summary>
    private int generation;

    private int appliedGeneration;



    protected TaskProcessStatus ProcessStatus;



    /// <summary>Search requested by the last <see cref="ApplySearch"/>.</summary>

    private LogSearchQuery searchQuery = LogSearchQuery.Empty;



    /// <summary>
    /// Read by the next refresh; when false and a search is active, items rejected by the log
    /// filter are still searched and listed.
    /// </summary>
    private bool includePdfInfoColumns = true;



    /// <summary>Search that the current snapshot was built with.</summary>

    private LogSearchQuery appliedSearchQuery = LogSearchQuery.Empty;



    /// <summary>Per <see cref="ProcessedItem"/> cached search records.</summary>

    private readonly System.Runtime.CompilerServices.ConditionalWeakTable<ProcessedItem, ProcessedItemSearchRecord> wholeSearchRecordCache =

        new System.Runtime.CompilerServices.ConditionalWeakTable<ProcessedItem, ProcessedItemSearchRecord>();



    /// <summary>
    /// Holds records built with the Subsequent process type for retry rows, so one item can keep a
    /// record of each kind, one in each table.
    /// </summary>
    private readonly System.Runtime.CompilerServices.ConditionalWeakTable<ProcessedItem, ProcessedItemSearchRecord> subsequentSuccessSearchRecordCache =

        new System.Runtime.CompilerServices.ConditionalWeakTable<ProcessedItem, ProcessedItemSearchRecord>();



    /// <summary>Shared retry summary cache so repeated refreshes do not recompute it for every retry item.</summary>

    private readonly RetryInfoFileCache retryInfoCache = new RetryInfoFileCache();



    /// <summary>Successfully processed rows.</summary>

    private List<ProcessedItem> completedItems = new List<ProcessedItem>();



    /// <summary>Rows whose processing ended with an error.</summary>

    private List<ProcessedItem> errorItems = new List<ProcessedItem>();



    /// <summary>Rows classified NoMatch.</summary>

    private List<ProcessedItem> noMatchItems = new List<ProcessedItem>();



    /// <summary>Rows that completed with no text (NoText).</summary>

    private List<ProcessedItem> blankTextItems = new List<ProcessedItem>();



    /// <summary>Locked source files after the search filter.</summary>

    private List<LockedFileInfo> lockedFiles = new List<LockedFileInfo>();



    /// <summary>Retry sub-list.</summary>

    private List<(RetryInfo retryInfo, ProcessedItem relatedProcessedItem)> retrySortedRetryItems = new List<(RetryInfo retryInfo, ProcessedItem relatedProcessedItem)>();



    /// <summary>Guards the snapshot lists and counts.</summary>

    private readonly object logLock = new object();



    public int GetTotalCount()

    {

        return this.totalCount;

    }



    public void SetTotalCount(int value)

    {

        this.totalCount = value;

    }



    public int GetSuccessMatched()

    {

        return this.successMatched;

    }



    public void SetSuccessMatched(int value)

    {

        this.successMatched = value;

    }



    public int GetSuccessMatchedToday()

    {

        return this.successMatchedToday;

    }



    public void SetSuccessMatchedToday(int value)

    {

        this.successMatchedToday = value;

    }



    public int GetErrorMatched()

    {

        return this.errorMatched;

    }



    public void SetErrorMatched(int value)

    {

        this.errorMatched = value;

    }



    public int GetErrorMatchedToday()

    {

        return this.errorMatchedToday;

    }



    public void SetErrorMatchedToday(int value)

    {

        this.errorMatchedToday = value;

    }



    public int GetNoMatchMatched()

    {

        return this.noMatchMatched;

    }



    public void SetNoMatchMatched(int value)

    {

        this.noMatchMatched = value;

    }



    public int GetNoMatchMatchedToday()

    {

        return this.noMatchMatchedToday;

    }



    public void SetNoMatchMatchedToday(int value)

    {

        this.noMatchMatchedToday = value;

    }



    public int GetNoTextMatched()

    {

        return this.noTextMatched;

    }



    public void SetNoTextMatched(int value)

    {

        this.noTextMatched = value;

    }



    public int GetNoTextMatchedToday()

    {

        return this.noTextMatchedToday;

    }



    public void SetNoTextMatchedToday(int value)

    {

        this.noTextMatchedToday = value;

    }



    public int GetLockedFilesShown()

    {

        return this.lockedFilesShown;

    }



    public void SetLockedFilesShown(int value)

    {

        this.lockedFilesShown = value;

    }



    public int GetRetryMatchedCount()

    {

        return this.retryMatchedCount;

    }



    public void SetRetryMatchedCount(int value)

    {

        this.retryMatchedCount = value;

    }



    public int GetRetryTodayCount()

    {

        return this.retryTodayCount;

    }



    public void SetRetryTodayCount(int value)

    {

        this.retryTodayCount = value;

    }



    public int GetUnmatchedCount()

    {

        return this.unmatchedCount;

    }



    public void SetUnmatchedCount(int value)

    {

        this.unmatchedCount = value;

    }



    public int GetSuccessTotalCount()

    {

        return this.successTotalCount;

    }



    public void SetSuccessTotalCount(int value)

    {

        this.successTotalCount = value;

    }



    public int GetErrorTotalCount()

    {

        return this.errorTotalCount;

    }



    public void SetErrorTotalCount(int value)

    {

        this.errorTotalCount = value;

    }



    public int GetNoMatchTotalCount()

    {

        return this.noMatchTotalCount;

    }



    public void SetNoMatchTotalCount(int value)

    {

        this.noMatchTotalCount = value;

    }



    public int GetNoTextTotalCount()

    {

        return this.noTextTotalCount;

    }



    public void SetNoTextTotalCount(int value)

    {

        this.noTextTotalCount = value;

    }



    public int GetRetryFoundCount()

    {

        return this.retryFoundCount;

    }



    public void SetRetryFoundCount(int value)

    {

        this.retryFoundCount = value;

    }



    public int GetLockedFileTotalCount()

    {

        return this.lockedFileTotalCount;

    }



    public void SetLockedFileTotalCount(int value)

    {

        this.lockedFileTotalCount = value;

    }



    public int GetSuccessListCount()

    {

        return this.successListCount;

    }



    public void SetSuccessListCount(int value)

    {

        this.successListCount = value;

    }



    public int GetErrorListCount()

    {

        return this.errorListCount;

    }



    public void SetErrorListCount(int value)

    {

        this.errorListCount = value;

    }



    public int GetNoMatchListCount()

    {

        return this.noMatchListCount;

    }



    public void SetNoMatchListCount(int value)

    {

        this.noMatchListCount = value;

    }



    public int GetNoTextListCount()

    {

        return this.noTextListCount;

    }



    public void SetNoTextListCount(int value)

    {

        this.noTextListCount = value;

    }



    public int GetRetryListCount()

    {

        return this.retryListCount;

    }



    public void SetRetryListCount(int value)

    {

        this.retryListCount = value;

    }



    public int GetLockedFileListCount()

    {

        return this.lockedFileListCount;

    }



    public void SetLockedFileListCount(int value)

    {

        this.lockedFileListCount = value;

    }



    /// <summary>True when the current snapshot was built with a non-empty search.</summary>

    public bool HasQuery()

    {

        // Reflects the snapshot, not a search that was set but not yet refreshed.
        return !this.appliedSearchQuery.IsEmpty;

    }



    public string GetQueryError()

    {

        // Regex error of the search the current snapshot was built with.
        return this.appliedSearchQuery.RegexError;

    }



    /// <summary>Sum of the visible rows of all lists.</summary>

    public int GetCombinedCount()

    {

        // Retry and locked-file rows are included, so this can exceed GetTotalCount.
        return this.GetSuccessListCount() + this.GetErrorListCount() + this.GetNoMatchListCount() + this.GetNoTextListCount() + this.GetRetryListCount() + this.GetLockedFileListCount();

    }



    public int GetGeneration()

    {

        return this.generation;

    }



    private void SetGeneration(int value)

    {

        this.generation = value;

    }



    public int GetAppliedGeneration()

    {

        return this.appliedGeneration;

    }



    private void SetAppliedGeneration(int value)

    {

        this.appliedGeneration = value;

    }



    public static DateTime TrimMilliseconds(DateTime value)

    {

        // Drops the sub-second part and keeps Kind, e.g. 10:15:30.750 becomes 10:15:30.000, so
        // items stamped within the same second sort as equal and keep their prior order under the
        // stable LINQ sort.
        return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, 0, value.Kind);

    }



    /// <summary>

    /// Sets the text filter used by the next <see cref="RefreshResults"/>.

    /// </summary>

    public LogSearchQuery ApplySearch(string searchText, bool matchCase, bool includePdfInfoColumns)

    {

        // The parsed query may carry a RegexError, which the caller receives through the return
        // value.
        this.searchQuery = LogSearchQuery.Parse(searchText, matchCase);

        this.includePdfInfoColumns = includePdfInfoColumns;

        // Marks the snapshot as out of date until a refresh captures this generation.
        this.SetGeneration(this.GetGeneration() + 1);

        // With no search, cached records are no longer needed for matching, so both weak tables
        // are emptied.
        if (this.searchQuery.IsEmpty)

        {

            this.wholeSearchRecordCache.Clear();

            this.subsequentSuccessSearchRecordCache.Clear();

        }



        return this.searchQuery;

    }



    /// <summary>

    /// Rebuilds every list and count from the processing history.

    /// </summary>

    /// <returns>Whether the refresh succeeded.</returns>

    public bool RefreshResults(bool importTransfers)

    {

        bool refreshed = false;

        try

        {

            if (importTransfers)

            {

                // Runs before the history is enumerated so that imported entries appear in this
                // snapshot.
                ProcessingHistoryStore.Instance.ImportTransfers();

            }



            // Query, column flag and generation are captured once, so the applied values stored at
            // the end describe exactly what this build used, even if ApplySearch runs meanwhile.
            LogSearchQuery query = this.searchQuery;

            bool includeColumns = this.includePdfInfoColumns;

            int generation = this.GetGeneration();

            bool hasQuery = !query.IsEmpty;

            // The hidden-id set is looked up for each item. ProjectStatus supplies cached Regular
            // search records.
            SearchResults results = BuildSearchResults(

                ProcessingHistoryStore.Instance.EnumerateInfos(),

                item => HiddenItemStore.Instance.GetHiddenIds().Contains(item.Id),

                item => ProfileStore.Instance.GetSettings().LogFilter.GetIsValid(item),

                query,

                includeColumns,

                this.ProjectStatus,

                DateTime.Today);



            List<(RetryInfo retryInfo, ProcessedItem relatedProcessedItem)> retried = new List<(RetryInfo retryInfo, ProcessedItem relatedProcessedItem)>();

            int retryFound = 0;

            int retryToday = 0;

            // Only active retry infos are listed. The shared retryInfoCache lets the manager reuse
            // its work across refreshes.
            foreach (RetryInfo retryInfo in new RetryManager(ProfileStore.Instance.UserProfiles.List, this.retryInfoCache).GetActiveRetryInfos())

            {

                // A retry is tied to the history through the PDFInfo id of its last error.
                int pdfInfoId = retryInfo.GetLastErrorInfo().PDFInfoId;

                if (!ProcessingHistoryStore.Instance.TryGetInfo(pdfInfoId, out PDFInfo info))

                {

                    // Retries whose PDFInfo is not in the history are neither counted nor listed.
                    continue;

                }



                // Null when the PDFInfo has no processed items; such a retry is still counted as
                // found.
                ProcessedItem lastItem = info.ProcessedItems.LastOrDefault();

                retryFound++;

                if (lastItem is not null && lastItem.ProcessedDate.Date == DateTime.Today)

                {

                    retryToday++;

                }



                // With no search, every found retry is listed, even one without an item. With a
                // search, a null item never matches, and items are matched through their
                // Subsequent record.
                if (!hasQuery || (lastItem is not null && query.Matches(this.GetOrCreateWholeSearchRecord(lastItem, info, ProcessedItem.ItemProcessType.Subsequent))))

                {

                    retried.Add((retryInfo, lastItem));

                }

            }



            // Rows whose item exists and is not the last retry come first, because true sorts
            // before false when descending. Newer items come next, and rows without an item sort
            // last through DateTime.MinValue.
            retried = retried

                .OrderByDescending(entry => entry.relatedProcessedItem is not null && !entry.relatedProcessedItem.IsLastRetry)

                .ThenByDescending(entry => TrimMilliseconds(entry.relatedProcessedItem?.ProcessedDate ?? DateTime.MinValue))

                .ToList();



            List<LockedFileInfo> allLockedFiles = BuildLockedFilesItems();

            // With an empty query the same list instance is returned, so the filtered and
            // unfiltered lists are then one object.
            List<LockedFileInfo> filteredLockedFiles = ApplyLockedFilesSnapshotFilter(allLockedFiles, query);



            // All heavy work is done; the lock covers only the swap, so a reader sees either the
            // old snapshot or the new one in full.
            lock (this.logLock)

            {

                this.completedItems = results.GetSuccessItems();

                this.errorItems = results.GetErrorItems();

                this.noMatchItems = results.GetNoMatchItems();

                this.blankTextItems = results.GetNoTextItems();

                this.lockedFiles = filteredLockedFiles;

                this.retrySortedRetryItems = retried;



                this.SetSuccessMatched(results.GetSuccessCounts().GetMatchedCount());

                this.SetSuccessMatchedToday(results.GetSuccessCounts().GetMatchedTodayCount());

                this.SetSuccessTotalCount(results.GetSuccessCounts().GetTotalCount());

                this.SetSuccessListCount(results.GetSuccessItems().Count);



                this.SetErrorMatched(results.GetErrorCounts().GetMatchedCount());

                this.SetErrorMatchedToday(results.GetErrorCounts().GetMatchedTodayCount());

                this.SetErrorTotalCount(results.GetErrorCounts().GetTotalCount());

                this.SetErrorListCount(results.GetErrorItems().Count);



                this.SetNoMatchMatched(results.GetNoMatchCounts().GetMatchedCount());

                this.SetNoMatchMatchedToday(results.GetNoMatchCounts().GetMatchedTodayCount());

                this.SetNoMatchTotalCount(results.GetNoMatchCounts().GetTotalCount());

                this.SetNoMatchListCount(results.GetNoMatchItems().Count);



                this.SetNoTextMatched(results.GetNoTextCounts().GetMatchedCount());

                this.SetNoTextMatchedToday(results.GetNoTextCounts().GetMatchedTodayCount());

                this.SetNoTextTotalCount(results.GetNoTextCounts().GetTotalCount());

                this.SetNoTextListCount(results.GetNoTextItems().Count);



                this.SetRetryFoundCount(retryFound);

                this.SetRetryMatchedCount(retryFound);

                this.SetRetryTodayCount(retryToday);

                this.SetRetryListCount(retried.Count);



                this.SetLockedFileTotalCount(allLockedFiles.Count);

                this.SetLockedFilesShown(allLockedFiles.Count);

                this.SetLockedFileListCount(filteredLockedFiles.Count);



                // Built from the matched counts just stored, so it must stay after the setters
                // above.
                this.SetTotalCount(this.GetSuccessMatched() + this.GetErrorMatched() + this.GetNoMatchMatched());

                this.SetUnmatchedCount(results.GetUnmatchedCount());

                this.appliedSearchQuery = query;

                // From here GetAppliedGeneration equals the generation captured at the start,
                // which may already be lower than the current one.
                this.SetAppliedGeneration(generation);

            }



            refreshed = true;

        }

        catch (Exception ex)

        {

            // An exception thrown before the lock block leaves the previous lists and counts
            // unchanged, and the method returns false.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

        }



        return refreshed;

    }



    /// <summary>

    /// Sorts the processed items of the given PDFInfo records into success, error, NoMatch and NoText lists.

    /// </summary>

    /// <param name="pdfInfos">PDFInfo records to read.</param>

    /// <param name="itemFilter">Items for which this returns true are skipped.</param>

    /// <param name="matchFilter">Log filter deciding whether an item counts as matched.</param>

    /// <param name="query">Text/date search.</param>

    /// <param name="includePdfInfoColumns">When false and a search is active, items rejected by <paramref name="matchFilter"/> are still searched.</param>

    /// <param name="recordFactory">Creates the searchable record of an item.</param>

    /// <param name="todayLocal">Current local date for the "today" counts.</param>

    public static SearchResults BuildSearchResults(IEnumerable<PDFInfo> pdfInfos, Func<ProcessedItem, bool> itemFilter, Func<ProcessedItem, bool> matchFilter, LogSearchQuery query, bool includePdfInfoColumns, Func<ProcessedItem, PDFInfo, ILogSearchRecord> recordFactory, DateTime todayLocal)

    {

        SearchResults results = new SearchResults();

        // A null query is treated the same as an empty one.
        if (query is null)

        {

            query = LogSearchQuery.Empty;

        }



        bool hasQuery = !query.IsEmpty;

        // True only when a search is active and includePdfInfoColumns is false; it lets log-filter
        // rejects go on to the search step.
        bool excludeRetries = hasQuery && !includePdfInfoColumns;

        // The time part is dropped, so items compare by calendar day against the local date passed
        // in.
        DateTime today = todayLocal.Date;



        // Counts an item and lists it if it passes. With no search, a rejected item only raises
        // unmatched, and an accepted one raises matched, total and the list. With a search and
        // excludeRetries false, an accepted item raises matched and total but is listed only if
        // its record matches. With excludeRetries true, a rejected item also raises total and can
        // be listed.
        void AddItem(List<ProcessedItem> list, SearchCounters counters, ProcessedItem item, PDFInfo info)

        {

            bool matches = matchFilter(item);

            if (matches)

            {

                counters.SetMatchedCount(counters.GetMatchedCount() + 1);

                if (item.ProcessedDate.Date == today)

                {

                    counters.SetMatchedTodayCount(counters.GetMatchedTodayCount() + 1);

                }

            }

            else

            {

                results.SetUnmatchedCount(results.GetUnmatchedCount() + 1);

            }



            // Rejected items stop here unless excludeRetries lets them through to be searched.
            if (!matches && !excludeRetries)

            {

                return;

            }



            // Total counts every item tested against the search, whether or not the search keeps
            // it.
            counters.SetTotalCount(counters.GetTotalCount() + 1);

            // The record factory is called only when a search is active, so no records are built
            // without one.
            if (hasQuery && !query.Matches(recordFactory(item, info)))

            {

                return;

            }



            list.Add(item);

        }



        foreach (PDFInfo info in pdfInfos)

        {

            // itemFilter returning true hides the item from every count and list.
            foreach (ProcessedItem item in info.ProcessedItems.Where(item => !itemFilter(item)))

            {

                // Items with PDFInfoId -1 and items marked as the last retry never reach any list
                // or count.
                if (item.PDFInfoId == -1 || item.IsLastRetry)

                {

                    continue;

                }



                // Order decides the bucket: NoText wins over NoMatch, NoMatch over Error, and only
                // the rest count as success.
                if (item.HasNoText)

                {

                    AddItem(results.GetNoTextItems(), results.GetNoTextCounts(), item, info);

                }

                else if (item.GetIsNoMatch())

                {

                    AddItem(results.GetNoMatchItems(), results.GetNoMatchCounts(), item, info);

                }

                else if (item.GetProcessStatus() == TaskProcessStatus.Error)

                {

                    // Subsequent items with an error status are dropped entirely. They are not
                    // counted as unmatched and do not fall through to success.
                    if (item.ProcessType != ProcessedItem.ItemProcessType.Subsequent)

                    {

                        AddItem(results.GetErrorItems(), results.GetErrorCounts(), item, info);

                    }

                }

                else

                {

                    AddItem(results.GetSuccessItems(), results.GetSuccessCounts(), item, info);

                }

            }

        }



        // Each list is ordered newest first, to the second.
        SortByProcessedDate(results.GetSuccessItems());

        SortByProcessedDate(results.GetErrorItems());

        SortByProcessedDate(results.GetNoMatchItems());

        SortByProcessedDate(results.GetNoTextItems());

        return results;

    }



    /// <summary>
    /// Reorders in place, because SearchResults exposes readonly lists and callers hold these same
    /// instances.
    /// </summary>
    private static void SortByProcessedDate(List<ProcessedItem> items)

    {

        // LINQ ordering is stable, so items within the same second keep their enumeration order;
        // that would not hold for List.Sort.
        List<ProcessedItem> sorted = items.OrderByDescending(item => TrimMilliseconds(item.ProcessedDate)).ToList();

        items.Clear();

        items.AddRange(sorted);

    }



    private ProcessedItemSearchRecord GetOrCreateWholeSearchRecord(ProcessedItem item, PDFInfo info, ProcessedItem.ItemProcessType processType)

    {

        // Subsequent records go to their own table, and Regular ones to the whole-record table.
        ConditionalWeakTable<ProcessedItem, ProcessedItemSearchRecord> cache = processType == ProcessedItem.ItemProcessType.Subsequent

            ? this.subsequentSuccessSearchRecordCache

            : this.wholeSearchRecordCache;

        // A cached record is reused only if it was built for this PDFInfo and process type.
        // Otherwise a new one replaces it.
        if (cache.TryGetValue(item, out ProcessedItemSearchRecord record) && record.IsFor(info, processType))

        {

            return record;

        }



        record = new ProcessedItemSearchRecord(item, info, AppData.OriginalCulture, processType);

        // The table holds its item weakly, so a record lives only as long as the item it belongs
        // to.
        cache.AddOrUpdate(item, record);

        return record;

    }



    private static List<LockedFileInfo> ApplyLockedFilesSnapshotFilter(List<LockedFileInfo> items, LogSearchQuery query)

    {

        // Returns the input list itself rather than a copy.
        if (query is null || query.IsEmpty)

        {

            return items;

        }



        // Locked-file records use the current culture, while processed-item records use
        // AppData.OriginalCulture.
        var culture = System.Globalization.CultureInfo.CurrentCulture;

        return items.Where(item => query.Matches(new LockedFileSearchRecord(item, culture))).ToList();

    }



    /// <summary>

    /// Returns a processed row of the success, error, NoMatch or NoText list by index.

    /// </summary>

    public bool TryGetSnapshotItem(CellType type, int index, out ProcessedItem processedItem)

    {

        processedItem = null;

        lock (this.logLock)

        {

            // Each branch checks bounds, so a stale index from an older snapshot yields false
            // instead of throwing.
            if ((type == CellType.Success || type == CellType.NotOverwritten) && index >= 0 && index < this.completedItems.Count)

            {

                processedItem = this.completedItems[index];

            }

            else if (type == CellType.Error && index >= 0 && index < this.errorItems.Count)

            {

                processedItem = this.errorItems[index];

            }

            else if (type == CellType.NoMatch && index >= 0 && index < this.noMatchItems.Count)

            {

                processedItem = this.noMatchItems[index];

            }

            else if (type == CellType.NoText && index >= 0 && index < this.blankTextItems.Count)

            {

                processedItem = this.blankTextItems[index];

            }

        }



        return processedItem is not null;

    }



    /// <summary>

    /// Returns a retry snapshot row by index.

    /// </summary>

    public bool TryGetSnapshotItem(CellType type, int index, out (RetryInfo retryInfo, ProcessedItem relatedProcessedItem) relatedRetryInfo)

    {

        relatedRetryInfo = (null, null);

        lock (this.logLock)

        {

            if (type == CellType.Retry && index >= 0 && index < this.retrySortedRetryItems.Count)

            {

                relatedRetryInfo = this.retrySortedRetryItems[index];

            }

        }



        // A retry row without a related item gives false even when the index is in range, though
        // its retryInfo is still returned. Such rows occur only when no search was applied.
        return relatedRetryInfo.relatedProcessedItem is not null;

    }



    public bool TryGetSnapshotItem(CellType type, int index, out LockedFileInfo lockedFile)

    {

        lockedFile = null;

        lock (this.logLock)

        {

            if (type == CellType.LockedFiles && index >= 0 && index < this.lockedFiles.Count)

            {

                lockedFile = this.lockedFiles[index];

            }

        }



        return lockedFile is not null;

    }



    /// <summary>Rebuilds only the locked-file list and its counts.</summary>

    public void RefreshLockedFiles()

    {

        List<LockedFileInfo> lockedItems = BuildLockedFilesItems();

        lock (this.logLock)

        {

            // Uses the applied search rather than a pending one, so this list stays consistent
            // with the rest of the snapshot.
            this.lockedFiles = ApplyLockedFilesSnapshotFilter(lockedItems, this.appliedSearchQuery);

            this.SetLockedFileTotalCount(lockedItems.Count);

            this.SetLockedFilesShown(lockedItems.Count);

            this.SetLockedFileListCount(this.lockedFiles.Count);

        }

    }



    private static List<LockedFileInfo> BuildLockedFilesItems()

    {

        var lockedItems = new List<LockedFileInfo>();

        foreach (LockedFileInfo item in LockedFilesManager.Instance.Items)

        {

            lockedItems.Add(new LockedFileInfo

            {

                Path = item.Path,

                LockedSince = item.LockedSince,

                Reason = LocalizedStrings.LockedFileReason()

            });

        }



        // Transient entries are added after the locked files, so a path already present from the
        // locked-file manager keeps that entry and its reason.
        foreach (var item in TransientFailureTracker.Instance.GetActiveEntries())

        {

            // Paths compare case-insensitively, which also drops a later transient entry whose
            // path repeats an earlier one.
            bool alreadyExists = lockedItems.Any(existing =>

                string.Equals(existing.Path, item.Path, StringComparison.OrdinalIgnoreCase));

            if (alreadyExists)

            {

                continue;

            }



            // FirstSeenUtc is converted to local time so it sorts on the same scale as
            // LockedSince.
            lockedItems.Add(new LockedFileInfo

            {

                Path = item.Path,

                LockedSince = item.FirstSeenUtc.ToLocalTime(),

                Reason = string.Format(LocalizedStrings.LocalizedText57(), item.Reason)

            });

        }



        // Newest lock first.
        return lockedItems

            .OrderByDescending(x => x.LockedSince)

            .ToList();

    }



    private ILogSearchRecord ProjectStatus(ProcessedItem item, PDFInfo info)

    {

        // Used as the record factory for the four processed lists; it caches Regular records in
        // the whole-record table.
        return this.GetOrCreateWholeSearchRecord(item, info, ProcessedItem.ItemProcessType.Regular);

    }



    /// <summary>Lists and counts produced by <see cref="BuildSearchResults"/>.</summary>

    public sealed class SearchResults

    {

        /// <summary>
        /// Items from all four lists that the log filter rejected.
        /// </summary>
        private int unmatchedCount;



        private readonly List<ProcessedItem> successItems = new List<ProcessedItem>();



        private readonly List<ProcessedItem> errorItems = new List<ProcessedItem>();



        private readonly List<ProcessedItem> noMatchItems = new List<ProcessedItem>();



        private readonly List<ProcessedItem> noTextItems = new List<ProcessedItem>();



        private readonly SearchCounters successCounts = new SearchCounters();



        private readonly SearchCounters errorCounts = new SearchCounters();



        private readonly SearchCounters noMatchCounts = new SearchCounters();



        private readonly SearchCounters noTextCounts = new SearchCounters();



        public List<ProcessedItem> GetSuccessItems()

        {

            return this.successItems;

        }



        public List<ProcessedItem> GetErrorItems()

        {

            return this.errorItems;

        }



        public List<ProcessedItem> GetNoMatchItems()

        {

            return this.noMatchItems;

        }



        public List<ProcessedItem> GetNoTextItems()

        {

            return this.noTextItems;

        }



        public SearchCounters GetSuccessCounts()

        {

            return this.successCounts;

        }



        public SearchCounters GetErrorCounts()

        {

            return this.errorCounts;

        }



        public SearchCounters GetNoMatchCounts()

        {

            return this.noMatchCounts;

        }



        public SearchCounters GetNoTextCounts()

        {

            return this.noTextCounts;

        }



        public int GetUnmatchedCount()

        {

            return this.unmatchedCount;

        }



        internal void SetUnmatchedCount(int value)

        {

            this.unmatchedCount = value;

        }

    }



    /// <summary>Matched, matched-today and total counts of one list.</summary>

    public sealed class SearchCounters

    {

        /// <summary>
        /// Items accepted by the log filter; totalCount can be higher when a search lets rejected
        /// items through.
        /// </summary>
        private int matchedCount;



        private int matchedTodayCount;



        private int totalCount;



        public int GetMatchedCount()

        {

            return this.matchedCount;

        }



        internal void SetMatchedCount(int value)

        {

            this.matchedCount = value;

        }



        public int GetMatchedTodayCount()

        {

            return this.matchedTodayCount;

        }



        internal void SetMatchedTodayCount(int value)

        {

            this.matchedTodayCount = value;

        }



        public int GetTotalCount()

        {

            return this.totalCount;

        }



        internal void SetTotalCount(int value)

        {

            this.totalCount = value;

        }

    }

}
