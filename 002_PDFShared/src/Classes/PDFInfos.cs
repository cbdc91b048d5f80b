/*
 * Keeps each PDF's processing history as a JSON row in one database file under the app data
 * folder, with the row's earliest and latest processed ticks stored beside it for date-range
 * queries. Initialize opens the database, runs the migrations, seeds the id counter and purges
 * expired rows; AddOrUpdate then stores entries and writes transfer files, while the enumerators
 * stream deserialized entries and backfill missing tick ranges. The statistics methods at the end
 * tally over the date-range enumerator. One lock object wraps the database calls after setup,
 * CancelReading is polled between rows, and most methods log failures to ErrorLog instead of
 * throwing.
 */
using Newtonsoft.Json;

namespace PDFShared.Classes;

public class PDFInfos : IProcessingHistory
{
    /// <summary>
    /// Held around each database call made after Initialize, so reads, writes, batch updates and
    /// the reopen in ReloadFromDisk do not interleave; Initialize runs its setup steps without it.
    /// </summary>
    private readonly object DatabaseLock = new object();
    /// <summary>
    /// Null until Initialize reaches the constructor; only AddOrUpdate and GetNewId call Initialize
    /// on null, so the readers hit a NullReferenceException there, which their catch blocks log.
    /// </summary>
    private PDFInfosDatabase _database;
    /// <summary>
    /// Cooperative stop flag behind CancelReading; nothing here resets it, so once set, enumeration
    /// and cleanup keep stopping early until a caller clears it.
    /// </summary>
    private bool _Cancel;
    /// <summary>
    /// Highest id handed out so far; seeded from the database maximum and only moved up by
    /// GetNewId.
    /// </summary>
    private int _Id;

    /// <summary>
    /// Private so that Instance is the only object of this class.
    /// </summary>
    private PDFInfos()
    {
    }

    public const string cFolderName = "PDFInfos_P";
    public static readonly PDFInfos Instance = new PDFInfos();

    public bool CancelReading
    {
        get => _Cancel;
        set => _Cancel = value;
    }

    /// <summary>
    /// Each step needs the one before it: the folder must exist before the database file is
    /// created, and the id counter is read only after both migrations so that imported rows are
    /// counted. An exception stops the remaining steps and is only logged; if it comes after the
    /// database is constructed, _database stays set and later calls do not retry Initialize.
    /// </summary>
    public void Initialize()
    {
        try
        {
            string path = AppData.GetAppDataPath(cFolderName);
            Directory.CreateDirectory(path);
            string dbPath = Path.Combine(path, "PDFInfos_P.db");
            _database = new PDFInfosDatabase(dbPath);
            PDFInfosMigration.MigrateFromDatFiles(_database);
            PDFInfosSchemaMigration.RunIfNeeded(_database);
            _Id = _database.GetMaxId();
            // Runs with the retention period from the options, so expired rows are purged on every
            // start.
            CleanupOldEntries();
            PDFInfosTransferWriter.Instance.Initialize();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Reopens the same file without running migrations or cleanup; the old instance is disposed
    /// inside the lock, so no other call can still be using it while it is swapped.
    /// </summary>
    public void ReloadFromDisk()
    {
        lock (DatabaseLock)
        {
            try
            {
                // Null-conditional because ReloadFromDisk may run before Initialize has created a
                // database.
                _database?.Dispose();
                string path = AppData.GetAppDataPath(cFolderName);
                string dbPath = Path.Combine(path, "PDFInfos_P.db");
                _database = new PDFInfosDatabase(dbPath);
                // Re-reads the maximum because rows may have been added to the file since the old
                // connection was opened.
                _Id = _database.GetMaxId();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }

    /// <summary>
    /// Entries without processed items are not stored at all. The JSON and the tick range are
    /// computed before taking the lock to keep the locked section short.
    /// </summary>
    public void AddOrUpdate(PDFInfo pdfInfo, bool flush)
    {
        if (pdfInfo == null || !pdfInfo.ProcessedItems.Any())
        {
            return;
        }

        bool succeeded = false;
        try
        {
            if (_database == null)
            {
                Initialize();
            }

            string json = JsonConvert.SerializeObject(pdfInfo, Formatting.None);
            (long minTicks, long maxTicks) = PDFInfosDatabase.GetProcessedRange(pdfInfo);
            // Only the write itself is locked; Initialize above runs unlocked.
            lock (DatabaseLock)
            {
                _database.AddOrUpdate(pdfInfo.Id, json, minTicks, maxTicks);
            }

            succeeded = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // The transfer file is written only after the row was stored, so a failed write leaves no
        // transfer file behind.
        if (succeeded && pdfInfo.ProcessedItems.Any())
        {
            PDFInfosTransferWriter.Instance.WriteTransferFile(pdfInfo);
        }
    }

    // The processor's export after a run: AddOrUpdate has already written every new or changed entry and its transfer file, so none waits here.
    public void ExportChangedOrNewItems() { }

    /// <summary>
    /// Returns false when the id has no row, the query throws or the JSON does not deserialize;
    /// pdfInfo is null in each of those cases.
    /// </summary>
    public bool TryGetPDFInfo(int pdfInfoId, out PDFInfo pdfInfo)
    {
        pdfInfo = null;
        try
        {
            string json;
            lock (DatabaseLock)
            {
                json = _database.TryGetJson(pdfInfoId);
            }

            if (json != null)
            {
                pdfInfo = JsonConvert.DeserializeObject<PDFInfo>(json);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        return pdfInfo != null;
    }

    /// <summary>
    /// Takes the larger of the counter and the stored maximum before incrementing, which keeps ids
    /// above rows written through another connection. Example: _Id 10 and a database maximum of 12
    /// give _Id 12 and return 13; an immediate second call returns 14, because the id is not in the
    /// table until AddOrUpdate stores it.
    /// </summary>
    public int GetNewId()
    {
        if (_database == null)
        {
            Initialize();
        }

        lock (DatabaseLock)
        {
            int maxId = _database.GetMaxId();
            if (maxId > _Id)
            {
                _Id = maxId;
            }
        }

        return Interlocked.Increment(ref _Id);
    }

    /// <summary>
    /// Overwrites the Id on the passed object and returns that same object.
    /// </summary>
    public PDFInfo GetPDFInfoWithNewId(PDFInfo pdfInfo)
    {
        pdfInfo.Id = GetNewId();
        return pdfInfo;
    }

    /// <summary>
    /// Lazy iterator: nothing runs until enumeration starts. C# forbids yield return inside a try
    /// block with a catch clause, so all rows are copied into a list under the lock first, and
    /// deserialization then happens outside the lock while the caller consumes items.
    /// </summary>
    public IEnumerable<PDFInfo> GetPDFInfosEnumerated()
    {
        List<(int id, string json)> all;
        try
        {
            lock (DatabaseLock)
            {
                all = _database.GetAll().ToList();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            yield break;
        }

        foreach ((int _, string json) in all)
        {
            // Checked before each row, so a cancel takes effect after at most one more item.
            if (CancelReading)
            {
                yield break;
            }

            // Rows whose JSON fails to deserialize are skipped, so one bad row does not end the
            // sequence.
            PDFInfo item = DeserializeOrNull(json);
            if (item != null)
            {
                yield return item;
            }
        }
    }

    /// <summary>
    /// Items are re-checked in memory against the inclusive window, so only entries with at least
    /// one processed date between startDate and endDate are yielded. Rows flagged as having no
    /// stored range get their range computed here and saved in one batch after the loop.
    /// </summary>
    public IEnumerable<PDFInfo> GetPDFInfosEnumerated(DateTime startDate, DateTime endDate)
    {
        List<(int id, string json, bool hasRange)> inRange;
        try
        {
            lock (DatabaseLock)
            {
                inRange = _database.GetInRange(startDate.Ticks, endDate.Ticks);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            yield break;
        }

        List<(int id, long minTicks, long maxTicks)> toMigrate = [];
        foreach ((int id, string json, bool hasRange) in inRange)
        {
            if (CancelReading)
            {
                yield break;
            }

            PDFInfo item = DeserializeOrNull(json);
            if (item == null)
            {
                continue;
            }

            // Collects the missing range so later range queries can rely on the stored ticks for
            // this row.
            if (!hasRange)
            {
                (long minTicks, long maxTicks) = PDFInfosDatabase.GetProcessedRange(item);
                toMigrate.Add((id, minTicks, maxTicks));
            }

            if (item.ProcessedItems.Any(x => x.ProcessedDate >= startDate && x.ProcessedDate <= endDate))
            {
                yield return item;
            }
        }

        // Reached only when enumeration runs to the end; a cancel or a caller that stops iterating
        // early skips the backfill, and those rows are picked up again on a later pass.
        FlushRangeBatch(toMigrate);
    }

    /// <summary>
    /// Logs and returns null instead of throwing, which lets the enumerators and cleanup skip a
    /// corrupt row and continue.
    /// </summary>
    private static PDFInfo DeserializeOrNull(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<PDFInfo>(json);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            return null;
        }
    }

    /// <summary>
    /// A null or empty list is a no-op; otherwise all updates go in one locked call. A failure is
    /// only logged, leaving those rows without ranges to be recomputed on a later read.
    /// </summary>
    private void FlushRangeBatch(List<(int id, long minTicks, long maxTicks)> updates)
    {
        if (updates == null || updates.Count == 0)
        {
            return;
        }

        try
        {
            lock (DatabaseLock)
            {
                _database.SetProcessedRangeBatch(updates);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// The query bound is one day after the real cutoff, and each candidate is then checked exactly
    /// with GetIsExpired. Example: with 30 days retention the bound is 29 days ago and the cutoff
    /// 30 days ago, so a row last processed 29.5 days ago is read but kept.
    /// </summary>
    public void CleanupOldEntries(int? retentionDays = null)
    {
        if (CancelReading)
        {
            return;
        }

        int days = retentionDays ?? _Options.Options.Instance.Log.RetentionPeriod;
        DateTime cutoffUtc = DateTime.UtcNow.AddDays(-days);
        DateTime cutoffUpperBound = cutoffUtc.AddDays(1);
        long cutoffTicks = cutoffUpperBound.Ticks;
        bool deletedAny = false;
        try
        {
            // Keyset paging: each page of up to 500 rows starts after the last id of the previous
            // page, and the lock is released between pages so other callers are not blocked for
            // the whole purge.
            int lastKeyset = 0;
            while (!CancelReading)
            {
                List<(int id, string json, bool hasRange)> keysetPage;
                lock (DatabaseLock)
                {
                    keysetPage = _database.GetOlderThanPage(cutoffTicks, lastKeyset, 500);
                }

                if (keysetPage.Count == 0)
                {
                    break;
                }

                lastKeyset = keysetPage[^1].id;
                List<int> ids = [];
                List<(int id, long minTicks, long maxTicks)> rangeUpdates = [];
                foreach ((int id, string json, bool hasRange) in keysetPage)
                {
                    PDFInfo p = DeserializeOrNull(json);
                    if (p == null)
                    {
                        continue;
                    }

                    // Rows that are kept but have no stored range get it backfilled in the same
                    // pass.
                    if (GetIsExpired(p, cutoffUtc))
                    {
                        ids.Add(id);
                    }
                    else if (!hasRange)
                    {
                        (long minTicks, long maxTicks) = PDFInfosDatabase.GetProcessedRange(p);
                        rangeUpdates.Add((id, minTicks, maxTicks));
                    }
                }

                if (ids.Count > 0)
                {
                    lock (DatabaseLock)
                    {
                        // Passes the same tick bound again, so the delete is limited by the same
                        // value as the read.
                        if (_database.DeleteIfStillOlderThan(ids, cutoffTicks).Count > 0)
                        {
                            deletedAny = true;
                        }
                    }
                }

                FlushRangeBatch(rangeUpdates);
            }

            // The checkpoint runs only when at least one row was removed.
            if (deletedAny)
            {
                lock (DatabaseLock)
                {
                    _database.Checkpoint();
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Uses the latest non-null processed item's date, falling back to DateModifiedUTC when there
    /// is none. DateTime.MinValue counts as no date and is never expired, and a null entry is never
    /// expired either. Example: last processed 40 days ago against a 30-day cutoff is expired; no
    /// items and no modified date is not.
    /// </summary>
    public static bool GetIsExpired(PDFInfo pdfInfo, DateTime cutoffDate)
    {
        if (pdfInfo == null)
        {
            return false;
        }

        ProcessedItem last = pdfInfo.ProcessedItems?.Where(x => x != null).OrderByDescending(x => x.ProcessedDate).FirstOrDefault();
        DateTime lastDate = last?.ProcessedDate ?? pdfInfo.DateModifiedUTC;
        return lastDate != DateTime.MinValue && lastDate < cutoffDate;
    }

    /// <summary>
    /// Counts documents, not items. For each document only the latest item per profile is kept,
    /// then the first matching branch of the chain decides the category: no text, no match, aborted
    /// retry, final retry error, other error, not overwritten, success. No-text and no-match
    /// documents whose latest item per profile shows an error are also counted as not changed, so
    /// one document can land in two totals; a document matching no branch is not counted.
    /// </summary>
    public (int totalProcessedCount, int totalNotChangedCount, int totalNotOverwrittenCount, int totalMatchNoResult, int totalNoTextCount, int totalAbortedCount) GetProcessStatusTotalValues(DateTime startDate, DateTime endDate)
    {
        int totalProcessedCount = 0;
        int totalNotChangedCount = 0;
        int totalNotOverwrittenCount = 0;
        int totalNoTextCount = 0;
        int totalMatchNoResult = 0;
        int totalAbortedCount = 0;
        foreach (PDFInfo pdfInfo in GetPDFInfosEnumerated(startDate, endDate))
        {
            List<ProcessedItem> list = pdfInfo.ProcessedItems;
            Dictionary<int, ProcessedItem> dictionary = new();
            foreach (ProcessedItem item in list)
            {
                if (!dictionary.ContainsKey(item.ProfileId))
                {
                    dictionary.Add(item.ProfileId, item);
                    continue;
                }

                // Keeps the newest item per profile. Example: profile 3 with Error at an earlier
                // time and Success later leaves only the Success item.
                if (item.ProcessedDate > dictionary[item.ProfileId].ProcessedDate)
                {
                    dictionary[item.ProfileId] = item;
                }
            }

            if (!list.Any(x => x.ProcessedDate >= startDate && x.ProcessedDate <= endDate))
            {
                continue;
            }

            if (list.All(x => x.HasNoText))
            {
                totalNoTextCount++;
                if (dictionary.Any(x => x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.Error))
                {
                    totalNotChangedCount++;
                }
            }
            else if (list.All(x => x.GetIsNoMatch()))
            {
                totalMatchNoResult++;
                if (dictionary.Any(x => x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.Error))
                {
                    totalNotChangedCount++;
                }
            }
            else if (dictionary.Any(x => x.Value.ProcessType == ProcessedItem.ItemProcessType.Retry && !x.Value.IsLastRetry && x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.Error))
            {
                totalAbortedCount++;
            }
            else if (dictionary.Any(x => x.Value.ProcessType == ProcessedItem.ItemProcessType.Retry && x.Value.IsLastRetry && x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.Error))
            {
                totalNotChangedCount++;
            }
            else if (dictionary.Any(x => x.Value.ProcessType != ProcessedItem.ItemProcessType.Retry && x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.Error))
            {
                totalNotChangedCount++;
            }
            else if (dictionary.Any(x => x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.NotOverwritten))
            {
                totalNotOverwrittenCount++;
            }
            else if (dictionary.Any(x => x.Value.GetProcessStatus() == TaskData.TaskProcessStatus.Success))
            {
                totalProcessedCount++;
            }
        }

        return (totalProcessedCount, totalNotChangedCount, totalNotOverwrittenCount, totalMatchNoResult, totalNoTextCount, totalAbortedCount);
    }

    /// <summary>
    /// Adds one per document to each task counter when any latest-per-profile item has a successful
    /// entry in that task's list, so one document can raise several counters. Documents with no
    /// processed date in the window leave the dictionary empty and add nothing.
    /// </summary>
    public (int totalMergeCount, int totalSplitCount, int totalSaveAttachmentCount, int totalExtractCount, int totalMoveCount, int totalCopyCount, int totalOCRCount, int totalRenameCount, int totalPrintCount, int totalSendEmailCount, int totalDeleteCount, int totalAddPasswordCount, int totalUseTemplateCount, int totalConvertToPDFACount, int totalEmbedAttachementsCount) GetTaskSpecificTotalValues(DateTime startDate, DateTime endDate)
    {
        int totalMergeCount = 0;
        int totalSplitCount = 0;
        int totalSaveAttachmentCount = 0;
        int totalExtractCount = 0;
        int totalMoveCount = 0;
        int totalCopyCount = 0;
        int totalOCRCount = 0;
        int totalSendEmailCount = 0;
        int totalDeleteCount = 0;
        int totalRenameCount = 0;
        int totalPrintCount = 0;
        int totalAddPasswordCount = 0;
        int totalUseTemplateCount = 0;
        int totalConvertToPDFACount = 0;
        int totalEmbedAttachementsCount = 0;
        foreach (PDFInfo pdfInfo in GetPDFInfosEnumerated(startDate, endDate))
        {
            List<ProcessedItem> list = pdfInfo.ProcessedItems;
            Dictionary<int, ProcessedItem> dictionary = new();

            if (list.Any(x => x.ProcessedDate >= startDate && x.ProcessedDate <= endDate))
            {
                foreach (ProcessedItem item in list)
                {
                    if (!dictionary.ContainsKey(item.ProfileId))
                    {
                        dictionary.Add(item.ProfileId, item);
                        continue;
                    }

                    if (item.ProcessedDate > dictionary[item.ProfileId].ProcessedDate)
                    {
                        dictionary[item.ProfileId] = item;
                    }
                }
            }

            if (dictionary.Any(x => x.Value.DataListMerge.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalMergeCount++;
            }

            if (dictionary.Any(x => x.Value.DataListSplit.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalSplitCount++;
            }

            if (dictionary.Any(x => x.Value.DataListSaveAttachments.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalSaveAttachmentCount++;
            }

            if (dictionary.Any(x => x.Value.DataListSaveExtract.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalExtractCount++;
            }

            if (dictionary.Any(x => x.Value.DataListMove.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalMoveCount++;
            }

            if (dictionary.Any(x => x.Value.DataListCopy.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalCopyCount++;
            }

            if (dictionary.Any(x => x.Value.DataListOCR.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalOCRCount++;
            }

            if (dictionary.Any(x => x.Value.DataListSendEmail.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalSendEmailCount++;
            }

            if (dictionary.Any(x => x.Value.DataListDelete.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalDeleteCount++;
            }

            if (dictionary.Any(x => x.Value.DataListRename.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalRenameCount++;
            }

            if (dictionary.Any(x => x.Value.DataListPrint.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalPrintCount++;
            }

            if (dictionary.Any(x => x.Value.DataListChangeFileProtection.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalAddPasswordCount++;
            }

            if (dictionary.Any(x => x.Value.DataListUseTemplate.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalUseTemplateCount++;
            }

            if (dictionary.Any(x => x.Value.DataListConvertToPdfA.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalConvertToPDFACount++;
            }

            if (dictionary.Any(x => x.Value.DataListEmbedAttachments.Any(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success)))
            {
                totalEmbedAttachementsCount++;
            }
        }

        // The order follows the signature, not the order in which the locals are declared, so
        // callers reading by position must use the signature's order.
        return (totalMergeCount, totalSplitCount, totalSaveAttachmentCount, totalExtractCount, totalMoveCount, totalCopyCount, totalOCRCount, totalRenameCount, totalPrintCount, totalSendEmailCount, totalDeleteCount, totalAddPasswordCount, totalUseTemplateCount, totalConvertToPDFACount, totalEmbedAttachementsCount);
    }

    /// <summary>
    /// Narrows the requested window to the earliest and latest processed dates that actually fall
    /// inside it, returning the inputs unchanged when nothing does. Example: a window of days 1 to
    /// 31 with items only on days 5 and 20 returns days 5 and 20.
    /// </summary>
    public (DateTime realStartDate, DateTime realEndDate) GetRealStartAndEndDate(DateTime startDate, DateTime endDate)
    {
        List<DateTime> allProcessDates = [];
        foreach (PDFInfo pdfInfo in GetPDFInfosEnumerated(startDate, endDate))
        {
            allProcessDates.AddRange(pdfInfo.ProcessedItems.Where(item => item.ProcessedDate >= startDate && item.ProcessedDate <= endDate).Select(x => x.ProcessedDate));
        }

        DateTime realStartDate = allProcessDates.Any() ? allProcessDates.Min() : startDate;
        DateTime realEndDate = allProcessDates.Any() ? allProcessDates.Max() : endDate;
        return (realStartDate, realEndDate);
    }
}
