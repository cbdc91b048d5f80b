using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using PDFShared.Classes;

/// <summary>
/// PDF-info history, backed by a SQLite database (<c>pdfinfos.sqlite</c>).
///
/// <para>The in-memory <see cref="_pdfInfos_"/> dictionary is the working set; SQLite is the
/// source of truth across restarts.</para>
///
/// <para>At startup the latest N entries (<c>MaxNumberOfLogEntriesDisplayed</c>) are loaded into
/// the working set, and rows that lack a stored processed range get it written in the background.</para>
/// </summary>
public sealed partial class ProcessingHistoryStore : IProcessingHistory
{
    /// <summary>True once the history has been loaded; reset by <see cref="Close"/>.</summary>
    public bool IsLoaded;

    #region fields/properties
    private readonly object _lock_ = new object();
    private Dictionary<int, PDFInfo> _pdfInfos_ = new Dictionary<int, PDFInfo>();
    private PDFInfosDatabase _database_;
    private int _maxId_;
    private Task _writeQueue_ = Task.CompletedTask;
    private EventHandler<IReadOnlyCollection<Guid>> _itemsDeleted_;
    private bool _hasMoreTransfers_;
    private DateTime _lastCleanupTime_ = DateTime.MinValue;

    public static readonly ProcessingHistoryStore Instance = new ProcessingHistoryStore();
    public static readonly TimeSpan PruneInterval = TimeSpan.FromHours(24);
    #endregion

    #region events
    /// <summary>Raised on a background thread after records are deleted by the retention policy.</summary>
    public void AddRecordsPrunedHandler(EventHandler<IReadOnlyCollection<Guid>> value)
    {
        // Lock-free add: the combined delegate is retried until no other thread has replaced the
        // field in between, so concurrent subscriptions are not lost.
        var current = _itemsDeleted_;
        EventHandler<IReadOnlyCollection<Guid>> combined;
        do
        {
            combined = current;
            var next = (EventHandler<IReadOnlyCollection<Guid>>)Delegate.Combine(combined, value);
            current = System.Threading.Interlocked.CompareExchange(ref _itemsDeleted_, next, combined);
        } while (current != combined);
    }
    public void RemoveRecordsPrunedHandler(EventHandler<IReadOnlyCollection<Guid>> value)
    {
        // Same compare-and-swap loop as the add, using Delegate.Remove.
        var current = _itemsDeleted_;
        EventHandler<IReadOnlyCollection<Guid>> combined;
        do
        {
            combined = current;
            var next = (EventHandler<IReadOnlyCollection<Guid>>)Delegate.Remove(combined, value);
            current = System.Threading.Interlocked.CompareExchange(ref _itemsDeleted_, next, combined);
        } while (current != combined);
    }
    #endregion

    #region WriteQueue
    /// <summary>
    /// The background task that currently writes to the database (range backfill and retention).
    /// </summary>
    public Task GetWriteQueue() => _writeQueue_;

    private void SetWriteQueue(Task value) => _writeQueue_ = value;
    #endregion

    #region Reopen
    public void Reopen()
    {
        lock (_lock_)
        {
            try
            {
                _database_?.Dispose();
                _database_ = null;

                // The database is replaced while holding the lock, and _maxId_ is taken from the
                // new file. Background tasks bound to the old instance stop at their next
                // IsCurrentDatabase check.
                var pdfInfosFile = Path.Combine(AppData.GetAppDataPath("ZalvoNix_" + 25301456), "pdfinfos.sqlite");

                _database_ = new PDFInfosDatabase(pdfInfosFile);
                _maxId_ = _database_.GetMaxId();
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
    #endregion

    #region Initialize
    /// <summary>
    /// Opens the database, migrates old data, loads the latest entries into memory, starts the
    /// background maintenance and imports pending transfer files.
    /// </summary>
    public void Initialize()
    {
        lock (_lock_)
        {
            InitioalLoadInternal();
        }
    }
    #endregion

    #region InitialLoad — called once at startup
    private void InitioalLoadInternal()
    {
        try
        {
            var appDataPath = AppData.GetAppDataPath("ZalvoNix_" + 25301456);
            Directory.CreateDirectory(appDataPath);
            var dbPath = Path.Combine(appDataPath, "pdfinfos.sqlite");

            // If the same instance is returned, it must not be disposed. Only a different, older
            // instance is released.
            var oldDatabase = _database_;
            _database_ = OpenOrRecoverDatabase(dbPath, out var recoveryWarning);
            if (oldDatabase != null && !ReferenceEquals(oldDatabase, _database_))
            {
                DisposeDatabase(oldDatabase);
            }
            if (recoveryWarning != null)
                UINotificationItems.Instance.Add(recoveryWarning);

            // move the history out of the old files if needed
            if (PDFInfosMigration.IsMigrationNeeded(_database_))
            {
                // The modal-looking window is shown only for the migration that moves old files.
                // MigrateFromDatFiles still runs in the else branch, presumably as a quick check.
                using (Form form = new Form
                {
                    Text = AppData.AppNamePlusVersion,
                    StartPosition = FormStartPosition.CenterScreen,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    ControlBox = false,
                    ShowInTaskbar = false,
                    Size = new System.Drawing.Size(600, 250),
                })
                {
                    Label label = new Label
                    {
                        Text = LocalizedStrings.MovingThePDFInfos(),
                        Dock = DockStyle.Fill,
                        TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                    };

                    form.Controls.Add(label);
                    form.Show();
                    form.Refresh();
                    PDFInfosMigration.MigrateFromDatFiles(_database_);
                    form.Close();
                }
            }
            else
            {
                PDFInfosMigration.MigrateFromDatFiles(_database_);
            }

            _maxId_ = _database_.GetMaxId();
            _pdfInfos_.Clear();

            var rowsMissingRange = LoadLastIntoMemory();
            // IsLoaded must be set before ImportTransfers, which returns immediately while it is
            // false.
            IsLoaded = true;
            // This starts the background write queue, and it also resets the prune timer, so
            // TryStartPrune waits a full PruneInterval after startup.
            BackfillMissingRanges(_database_, rowsMissingRange);
            ImportTransfers();
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Loads the most recent rows into memory and collects the processed ranges of the rows
    /// that have no stored range yet.
    /// </summary>
    private List<(int Id, long Min, long Max)> LoadLastIntoMemory()
    {
        var rowsMissingRange = new List<(int Id, long Min, long Max)>();
        var max = PDFShared.Classes._Options.Options.Instance.Log.MaxNumberOfLogEntriesDisplayed;
        // The working set may grow past max by max/4, with a floor of 1000 entries, before
        // trimming. This avoids sorting the whole set on every row. For example, max = 2000 gives
        // a threshold of 2000 + 1000 = 3000.
        var threshold = max + Math.Max(1000, max / 4);
        try
        {
            // Rows without a stored range are read first so that all of them get a range collected
            // for the backfill. They also pass through the working set, but TrimMemory keeps only
            // the newest.
            _database_.ReadRowsWithoutProcessedRange((id, json) =>
            {
                var info = DeserializePdfInfo(json);
                // A row whose JSON cannot be read still gets a (0, 0) range. That way it is
                // written as processed and is not collected again on the next start.
                var (rangeMin, rangeMax) = info is not null
                    ? PDFInfosDatabase.GetProcessedRange(info)
                    : (0L, 0L);
                rowsMissingRange.Add((id, rangeMin, rangeMax));
                AddInfoRangeToMemory(info, threshold);
            });
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
        // This runs outside the try block above. A failure while reading the newest rows reaches
        // Initialize's catch, and IsLoaded stays false.
        _database_.ReadNewest(max, (id, json) => AddInfoRangeToMemory(DeserializePdfInfo(json), threshold));
        TrimMemory();
        return rowsMissingRange;
    }

    private void AddInfoRangeToMemory(PDFInfo info, int threshold)
    {
        // Entries without processed items or with ID -1 are skipped, because they are never shown.
        if (info?.ProcessedItems == null || !info.ProcessedItems.Any() || info.Id == -1)
            return;
        _pdfInfos_[info.Id] = info;
        if (_pdfInfos_.Count > threshold)
            TrimMemory();
    }

    private static PDFInfo DeserializePdfInfo(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<PDFInfo>(json);
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
            return null;
        }
    }

    private static void DisposeDatabase(PDFInfosDatabase db)
    {
        try { db.Dispose(); }
        catch (Exception ex) { PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, "dispose old pdfinfos.sqlite")); }
    }

    /// <summary>
    /// Opens the history database, retrying a few times. A corrupted file is removed and replaced
    /// by the processing side's copy if one can be taken over, otherwise it is rebuilt empty.
    ///
    /// <para>Any other failure is rethrown to the caller and the file is left untouched.</para>
    /// </summary>
    private PDFInfosDatabase OpenOrRecoverDatabase(string dbPath, out string recoveryWarning)
    {
        recoveryWarning = null;
        Exception lastException = null;
        for (int attempt = 1; attempt <= 3; attempt++)
        {
            try
            {
                return OpenAndVerify(dbPath);
            }
            catch (Exception ex)
            {
                lastException = ex;
                if (attempt < 3)
                    System.Threading.Thread.Sleep(500);
            }
        }
        PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(lastException, "open pdfinfos.sqlite"));
        // Only errors treated as corruption lead to deleting the file. Any other failure, for
        // example a lock held by another process, is rethrown so the history is not lost.
        if (!IsCorruptionException(lastException))
            throw lastException;

        // The -wal and -shm side files are removed with the main file. Stale side files next to a
        // new or copied database would otherwise be applied to it.
        RemoveDatabaseFiles(dbPath);

        // The processing side keeps its own copy of the history; take it over if possible.
        if (TryRestoreProcessorCopy(dbPath))
        {
            try
            {
                var recovered = OpenAndVerify(dbPath);
                HealthLogger.Warn("The copy of the history contained the data and is now active again — the damaged file was removed.");
                recoveryWarning = LocalizedStrings.Database_RestoredFromBackup();
                return recovered;
            }
            catch (Exception backupEx)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(backupEx, "open backup copy"));
                // A copied file that cannot be opened is removed as well, so the rebuild below
                // starts from an empty file.
                RemoveDatabaseFiles(dbPath);
            }
        }

        // If this last open fails, the exception propagates to InitioalLoadInternal and is logged
        // there.
        var fresh = OpenAndVerify(dbPath);
        HealthLogger.Warn("pdfinfos.sqlite was damaged and has been rebuilt automatically.");
        recoveryWarning = LocalizedStrings.Database_RebuildWarning();
        return fresh;
    }

    private static PDFInfosDatabase OpenAndVerify(string dbPath)
    {
        var database = new PDFInfosDatabase(dbPath);
        try
        {
            // GetMaxId is a cheap query that forces the file to be read, so corruption surfaces
            // here instead of later. The instance is disposed if this fails.
            database.GetMaxId();
            return database;
        }
        catch
        {
            database.Dispose();
            throw;
        }
    }

    private static bool IsCorruptionException(Exception ex)
    {
        return ex is Microsoft.Data.Sqlite.SqliteException sqlEx
            && (sqlEx.SqliteErrorCode == 11 || sqlEx.SqliteErrorCode == 26);
    }

    private static void RemoveDatabaseFiles(string dbPath)
    {
        foreach (var file in new[] { dbPath, dbPath + "-wal", dbPath + "-shm" })
        {
            try
            {
                if (File.Exists(file))
                    File.Delete(file);
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, "delete pdfinfos.sqlite"));
            }
        }
    }

    /// <summary>
    /// Copies the processing side's database files over <paramref name="targetPath"/>. While
    /// processing runs elsewhere, its writes are paused first; if that fails, nothing is copied.
    /// Returns <c>false</c> when there is no copy or it could not be taken over.
    /// </summary>
    private static bool TryRestoreProcessorCopy(string targetPath)
    {
        var writePause = new PDFShared.ProcessorWritePause();
        try
        {
            var isProcessingElsewhere = PDFShared.ProcessingSingleInstanceLock.GetIsProcessingElsewhere(out var processingElsewhere, null);
            // Writes on the processing side are paused only when it may be running. A failed pause
            // aborts the copy, since copying a database while it is being written can produce an
            // inconsistent file.
            if ((isProcessingElsewhere || processingElsewhere || AppData.GetProcessCount("ZalvoNix_" + 25304457) > 0)
                && !writePause.TryAcquire(out var pauseError))
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(new InvalidOperationException(pauseError), "restore pdfinfos.sqlite copy"));
                return false;
            }

            var sourcePath = Path.Combine(AppData.GetAppDataPath("ZalvoNix_" + 25301804), "pdfinfos.sqlite");
            if (!File.Exists(sourcePath))
                return false;

            // All three files are copied so that changes still held in the -wal file are included.
            foreach (var suffix in new[] { string.Empty, "-wal", "-shm" })
            {
                if (File.Exists(sourcePath + suffix))
                    File.Copy(sourcePath + suffix, targetPath + suffix, true);
            }
            return true;
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, "restore pdfinfos.sqlite copy"));
            return false;
        }
        finally
        {
            // Release runs on every path, including the early returns above.
            writePause.Release();
        }
    }

    /// <summary>
    /// Writes the collected processed ranges and then applies the retention policy, both on a
    /// background task that becomes the new write queue.
    /// </summary>
    private void BackfillMissingRanges(PDFInfosDatabase db, List<(int Id, long Min, long Max)> rowsMissingRange)
    {
        _lastCleanupTime_ = DateTime.UtcNow;
        SetWriteQueue(Task.Run(() =>
        {
            ExecuteWriteBehind(db, rowsMissingRange);
            ApplyRetentionPolicy(db);
        }));
    }
    #endregion

    #region RemoveExcessFromMemory
    private void TrimMemory()
    {
        var maxEntriesInMemory = PDFShared.Classes._Options.Options.Instance.Log.MaxNumberOfLogEntriesDisplayed;

        // Only entries with processed items are ranked. The ones with the oldest latest processed
        // date are evicted until the count reaches max, and empty entries are always evicted as
        // well.
        if (_pdfInfos_.Count > maxEntriesInMemory)
        {
            // Evict the entries whose latest processed date is the oldest.
            var keysToEvict = new HashSet<int>(_pdfInfos_.Values
                    .Where(info => info.ProcessedItems.Any())
                    .OrderBy(info => info.ProcessedItems.Max(x => x.ProcessedDate))
                    .Select(info => info.Id)
                    .Take(_pdfInfos_.Count - maxEntriesInMemory)
                );

            // Also evict records with no processed items.
            keysToEvict.UnionWith(_pdfInfos_.Values
                    .Where(info => !info.ProcessedItems.Any())
                    .Select(info => info.Id)
                );

            foreach (var key in keysToEvict)
            {
                _pdfInfos_.Remove(key);
            }
        }
    }
    #endregion

    #region ImportTransfers
    public bool GetHasMoreTransfers() => _hasMoreTransfers_;

    private void SetHasMoreTransfers(bool value) => _hasMoreTransfers_ = value;

    /// <summary>
    /// Imports pending transfer files (results shared by the processing side) into the database
    /// and the working set. Does nothing before the history has been loaded.
    /// </summary>
    public void ImportTransfers()
    {
        if (!IsLoaded)
            return;

        var retry = 0;
        var imported = false;
        bool hasMoreTransfers = false;
        // The import is tried up to 5 times, with a 200 ms pause after each failure. After the
        // fifth failure it gives up silently, apart from the logged errors.
        do
        {
            try
            {
                lock (_lock_)
                {
                    TrimMemory();
                    // Transfer files are read in batches of 50. hasMoreTransfers reports whether
                    // files remain after this call, and callers can read it through
                    // GetHasMoreTransfers.
                    PDFInfosTransferReader.Instance.ImportTransferFiles(
                        ImportTransferFileBatch,
                        50,
                        out hasMoreTransfers);
                    SetHasMoreTransfers(hasMoreTransfers);
                    TrimMemory();

                    imported = true;
                }
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
                retry++;
                System.Threading.Thread.Sleep(200);
            }
        } while (!imported && retry < 5);
    }

    private bool ImportTransferFileBatch(IReadOnlyList<PDFInfo> batch)
    {
        var rows = new List<(int, string, long?, long?)>(batch.Count);
        foreach (var pdfInfo in batch)
        {
            var json = JsonConvert.SerializeObject(pdfInfo, Formatting.None);
            var (min, max) = PDFInfosDatabase.GetProcessedRange(pdfInfo);
            rows.Add((pdfInfo.Id, json, min, max));
        }
        // Rows are written to the database before the working set is updated, so a failing batch
        // leaves memory unchanged.
        _database_.AddOrUpdateBatch(rows);
        foreach (var pdfInfo in batch)
        {
            // _maxId_ follows imported IDs so that GetNextId never hands out an ID already used by
            // the processing side.
            if (pdfInfo.Id > _maxId_)
                _maxId_ = pdfInfo.Id;
            _pdfInfos_[pdfInfo.Id] = pdfInfo;
        }
        return true;
    }
    #endregion

    #region SaveInfo
    public void SaveInfo(PDFInfo pdfInfo)
    {
        // Records with ID -1 or without processed items are never stored. This matches the filter
        // used when loading into memory.
        if (pdfInfo == null || pdfInfo.Id == -1 || !pdfInfo.ProcessedItems.Any())
        {
            // reject addition
            return;
        }

        lock (_lock_)
        {
            var (min, max) = PDFInfosDatabase.GetProcessedRange(pdfInfo);
            var json = JsonConvert.SerializeObject(pdfInfo, Formatting.None);
            // When the store is closed, the record is kept only in memory.
            _database_?.AddOrUpdate(pdfInfo.Id, json, min, max);
            if (pdfInfo.Id > _maxId_)
                _maxId_ = pdfInfo.Id;
            _pdfInfos_[pdfInfo.Id] = pdfInfo;
        }
    }
    #endregion

    #region TryGetInfo
    public bool TryGetInfo(int id, out PDFInfo pdfInfo)
    {
        pdfInfo = null;
        lock (_lock_)
        {
            try
            {
                if (_pdfInfos_.ContainsKey(id))
                {
                    pdfInfo = _pdfInfos_[id];
                }
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
        return pdfInfo != null;
    }
    #endregion

    #region EnumerateInfos
    /// <summary>
    /// Lazily enumerates the in-memory entries. The lock is held for the whole enumeration.
    /// </summary>
    public IEnumerable<PDFInfo> EnumerateInfos()
    {
        lock (_lock_)
        {
            foreach (var item in _pdfInfos_.Values)
            {
                if (item.Id == -1)
                    continue;
                yield return item;
            }
        }
    }
    #endregion

    #region GetPDFInfosEnumerated
    /// <summary>
    /// Reads the records within the given period from the database.
    /// </summary>
    public IEnumerable<PDFInfo> GetPDFInfosEnumerated(DateTime from, DateTime to)
    {
        PDFInfosDatabase db;
        lock (_lock_)
        {
            db = _database_;
        }

        if (db is null)
            return Enumerable.Empty<PDFInfo>();

        List<(int Id, string Json, bool Inaccessible)> rows;
        try
        {
            // Rows are read under the captured instance without holding the lock, so a concurrent
            // Close may cause this read to fail. In that case an empty result is returned.
            rows = db.GetInRange(from.Ticks, to.Ticks);
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
            return Enumerable.Empty<PDFInfo>();
        }

        return rows
            .Select(static row => DeserializePdfInfo(row.Json))
            .Where(static info => info is not null);
    }
    #endregion

    #region NextId
    /// <summary>
    /// Reserves the next unique record ID, taking the database's highest ID into account.
    /// </summary>
    public int GetNextId()
    {
        lock (_lock_)
        {
            if (_database_ is not null)
            {
                // The database maximum is re-read because other writers may have added higher IDs.
                // The increment itself also happens under the lock.
                var maxId = _database_.GetMaxId();
                if (maxId > _maxId_) _maxId_ = maxId;
            }
            return System.Threading.Interlocked.Increment(ref _maxId_);
        }
    }
    #endregion

    #region TryStartPrune
    /// <summary>
    /// Starts the retention policy on the write queue when it is due (once per
    /// <see cref="PruneInterval"/>), the queue is idle and processing isn't paused.
    /// </summary>
    public bool TryStartPrune(DateTime now)
    {
        lock (_lock_)
        {
            var database = _database_;
            // Pruning is not started while a previous write task is still running, so at most one
            // background writer uses the database at a time.
            if (database is null
                || !IsLoaded
                || !GetWriteQueue().IsCompleted
                || IPCData.GetIsProcessingPaused())
                return false;

            // the clock was set back
            if (now < _lastCleanupTime_)
                _lastCleanupTime_ = now;

            if (now - _lastCleanupTime_ < PruneInterval)
                return false;

            _lastCleanupTime_ = now;
            SetWriteQueue(Task.Run(() => ApplyRetentionPolicy(database)));
            return true;
        }
    }
    #endregion

    #region Close
    public void Close()
    {
        lock (_lock_)
        {
            // Setting the field to null makes running background tasks see IsCurrentDatabase as
            // false and stop.
            _database_?.Dispose();
            _database_ = null;
            _pdfInfos_.Clear();
            _maxId_ = 0;
            IsLoaded = false;
        }
    }
    #endregion

    #region ExecuteWriteBehind
    private bool IsCurrentDatabase(PDFInfosDatabase db)
    {
        return Volatile.Read(ref _database_) == db;
    }

    /// <summary>
    /// Writes the given processed ranges in batches. Stops as soon as the database has been
    /// closed or replaced.
    /// </summary>
    private void ExecuteWriteBehind(PDFInfosDatabase pdfInfosDatabase, List<(int Id, long Min, long Max)> ranges)
    {
        try
        {
            const int batchSize = 1000;
            // Each batch re-checks that this database is still current. After Close or Reopen
            // disposes it, the loop stops instead of writing to a disposed or replaced instance.
            for (int i = 0; i < ranges.Count && IsCurrentDatabase(pdfInfosDatabase); i += batchSize)
            {
                pdfInfosDatabase.SetProcessedRangeBatch(ranges.GetRange(i, Math.Min(batchSize, ranges.Count - i)));
            }
            if (ranges.Count > 0 && IsCurrentDatabase(pdfInfosDatabase))
            {
                pdfInfosDatabase.Checkpoint();
            }
        }
        catch (Exception ex)
        {
            // Errors from a database that has been closed or replaced in the meantime are
            // expected, so they are not logged.
            if (IsCurrentDatabase(pdfInfosDatabase))
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }
    #endregion

    #region ApplyRetentionPolicy
    /// <summary>
    /// Deletes the database rows (and their in-memory entries) that have expired past the
    /// retention period, writes missing processed ranges of the rows it reads, and then raises
    /// the records-pruned event with the IDs of the deleted processed items.
    /// </summary>
    private void ApplyRetentionPolicy(PDFInfosDatabase pdfInfosDatabase)
    {
        var deletedIds = new List<Guid>();
        try
        {
            var retentionStart = DateTime.UtcNow.AddDays(-PDFShared.Classes._Options.Options.Instance.Log.RetentionPeriod);
            // The boundary is one day later than the retention start, so the database query
            // returns rows that might be expired. GetIsExpired then decides per record, and
            // DeleteIfStillOlderThan checks the boundary again before anything is removed.
            var boundaryTicks = retentionStart.AddDays(1).Ticks;
            var skipId = 0;
            const int pageSize = 500;
            var anyDeleted = false;

            while (IsCurrentDatabase(pdfInfosDatabase))
            {
                var rows = pdfInfosDatabase.GetOlderThanPage(boundaryTicks, skipId, pageSize);
                if (rows.Count == 0)
                    break;

                // Paging is keyed on the last ID of the page rather than an offset, so rows
                // deleted from earlier pages do not shift later pages. The next page starts after
                // this ID.
                skipId = rows[rows.Count - 1].Item1;

                var rangeUpdates = new List<(int id, long min, long max)>();
                var candidatesById = new List<(int id, List<Guid> itemIds)>();
                foreach (var (id, json, hasRange) in rows)
                {
                    try
                    {
                        var info = JsonConvert.DeserializeObject<PDFInfo>(json);
                        if (info is null) continue;

                        if (PDFInfos.GetIsExpired(info, retentionStart))
                        {
                            candidatesById.Add((id, info.ProcessedItems?.Where(x => x is not null).Select(x => x.Id).ToList() ?? new List<Guid>()));
                        }
                        else if (!hasRange)
                        {
                            var (min, max) = PDFInfosDatabase.GetProcessedRange(info);
                            rangeUpdates.Add((id, min, max));
                        }
                    }
                    catch
                    {
                    }
                }

                if (rangeUpdates.Count > 0)
                {
                    pdfInfosDatabase.SetProcessedRangeBatch(rangeUpdates);
                }

                // A page with nothing to delete still moves skipId forward, so the loop continues
                // with the next page instead of stopping.
                if (candidatesById.Count == 0)
                    continue;

                // Deletion and removal from the working set happen under the lock, so a concurrent
                // SaveInfo or import cannot re-add an entry between the database delete and the
                // in-memory removal.
                lock (_lock_)
                {
                    // the database has been closed or replaced
                    if (!IsCurrentDatabase(pdfInfosDatabase))
                        break;

                    var existingIds = candidatesById.ToDictionary(
                        x => x.id,
                        x => x.itemIds);
                    // Only the IDs the database actually deleted are dropped from memory and
                    // reported. A row that was updated since it was read may no longer be old
                    // enough and is kept.
                    foreach (var id in pdfInfosDatabase.DeleteIfStillOlderThan(existingIds.Keys, boundaryTicks))
                    {
                        _pdfInfos_.Remove(id);
                        deletedIds.AddRange(existingIds[id]);
                        anyDeleted = true;
                    }
                }
            }

            if (anyDeleted && IsCurrentDatabase(pdfInfosDatabase))
            {
                pdfInfosDatabase.Checkpoint();
            }
        }
        catch (Exception ex)
        {
            if (IsCurrentDatabase(pdfInfosDatabase))
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // The event is raised outside the lock and after the loop. Handlers therefore run on the
        // background task and cannot deadlock against the store's lock. A handler exception is
        // only logged.
        if (deletedIds.Count > 0)
        {
            try
            {
                _itemsDeleted_?.Invoke(this, deletedIds);
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
    #endregion
}
