/*
 * Keeps JSON text keyed by integer id in a SQLite file, optionally alongside two tick columns that
 * hold the first and last processed time for each row. The constructor opens the connection, runs
 * three setup commands, then probes and migrates the tick columns. The _hasProcessedRangeColumns
 * flag it sets decides, in most read and write methods, which of two command texts runs and which
 * parameters are bound. After construction, every member that touches the connection does so
 * inside a lock on _syncRoot, so one connection is used by one thread at a time. Batch writes and
 * deletes reuse one command inside one transaction and rebind its parameter values for each entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

namespace PDFShared.Classes
{
    public class PDFInfosDatabase : IDisposable
    {
        /// <summary>
        /// The single connection shared by every method; set to null when construction fails or
        /// after Dispose, so other members must not be called after Dispose.
        /// </summary>
        private SqliteConnection _connection;
        private readonly string _dbFilePath;
        /// <summary>
        /// Set only by EnsureProcessedRangeColumns during construction and read afterwards; when
        /// false, range-aware methods fall back to command texts that bind no tick parameters.
        /// </summary>
        private bool _hasProcessedRangeColumns;
        /// <summary>
        /// Guards every use of _connection after construction so that commands, readers and
        /// transactions from different threads never overlap on the one connection.
        /// </summary>
        private readonly object _syncRoot = new object();

        /// <summary>
        /// Construction either leaves an open connection with setup done, or throws with the
        /// connection closed, its pool cleared and the field nulled.
        /// </summary>
        public PDFInfosDatabase(string dbFilePath)
        {
            _dbFilePath = dbFilePath;

            // Ensure directory exists
            Directory.CreateDirectory(Path.GetDirectoryName(dbFilePath));

            // The path is concatenated straight into the connection string, so it is used exactly
            // as given.
            _connection = new SqliteConnection("Data Source=" + dbFilePath);

            try
            {
                _connection.Open();

                // The three setup commands run in this order, each as a separate non-query, before
                // the column probe, which reads from what they set up.
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839610506);
                    cmd.ExecuteNonQuery();
                }

                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839610601);
                    cmd.ExecuteNonQuery();
                }

                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839610569);
                    cmd.ExecuteNonQuery();
                }

                // Add processed-range columns if they don't exist (migration for existing databases)
                EnsureProcessedRangeColumns();
            }
            catch
            {
                // Best-effort cleanup: close and clear pool so the file won't be left locked
                try
                {
                    // Clearing the pool matters because Close alone can leave the underlying
                    // handle pooled and keep the file open.
                    _connection.Close();
                    SqliteConnection.ClearPool(_connection);
                    _connection.Dispose();
                }
                catch
                {
                    // ignore cleanup errors
                }

                // Nulling the field means the failed instance holds no reference to a disposed
                // connection.
                _connection = null;
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Passing null for both ticks means that, once the columns exist, this row's range values
        /// are written as DBNull.
        /// </summary>
        public void AddOrUpdate(int id, string json)
        {
            AddOrUpdate(id, json, null, null);
        }

        /// <summary>
        /// When the tick columns are absent, the two tick arguments are ignored and only id and
        /// json are bound.
        /// </summary>
        public void AddOrUpdate(int id, string json, long? firstProcessedTicks, long? lastProcessedTicks)
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    // Both branches bind id and json below; only the range branch adds the two
                    // tick parameters, and a null tick becomes DBNull rather than being skipped.
                    if (_hasProcessedRangeColumns)
                    {
                        cmd.CommandText = StringTable.Get(-839610465);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839611381), (object)firstProcessedTicks ?? DBNull.Value);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839611362), (object)lastProcessedTicks ?? DBNull.Value);
                    }
                    else
                    {
                        cmd.CommandText = StringTable.Get(-839611374);
                    }
                    cmd.Parameters.AddWithValue(StringTable.Get(-839611156), id);
                    cmd.Parameters.AddWithValue(StringTable.Get(-839611166), json);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Writes every entry in one transaction; if any row throws, the transaction is disposed
        /// without Commit, so none of the batch is kept.
        /// </summary>
        public void AddOrUpdateBatch(IEnumerable<(int Id, string Json)> entries)
        {
            lock (_syncRoot)
            {
                using (SqliteTransaction transaction = _connection.BeginTransaction())
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // This is the same command text as the no-range path of AddOrUpdate, used
                    // whatever the flag says, so this overload binds no tick values.
                    cmd.CommandText = StringTable.Get(-839611374);
                    SqliteParameter pId = cmd.Parameters.Add(StringTable.Get(-839611156), SqliteType.Integer);
                    SqliteParameter pJson = cmd.Parameters.Add(StringTable.Get(-839611166), SqliteType.Text);

                    // Parameters are created once with fixed types and only their values change
                    // per entry, so the command is built once for the whole batch.
                    foreach ((int id, string json) in entries)
                    {
                        pId.Value = id;
                        pJson.Value = json;
                        cmd.ExecuteNonQuery();
                    }

                    // An empty sequence still opens and commits a transaction and writes nothing.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Same transactional batch as the overload above, but it writes tick values when the
        /// columns exist.
        /// </summary>
        public void AddOrUpdateBatch(IEnumerable<(int Id, string Json, long? FirstProcessedTicks, long? LastProcessedTicks)> entries)
        {
            lock (_syncRoot)
            {
                using (SqliteTransaction transaction = _connection.BeginTransaction())
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Parameters can be added before CommandText is set because binding only
                    // happens at execution.
                    SqliteParameter pId = cmd.Parameters.Add(StringTable.Get(-839611156), SqliteType.Integer);
                    SqliteParameter pJson = cmd.Parameters.Add(StringTable.Get(-839611166), SqliteType.Text);
                    SqliteParameter pFirstTicks = null;
                    SqliteParameter pLastTicks = null;

                    // The choice of command text and the extra tick parameters is made once per
                    // batch from the flag, not per entry.
                    if (_hasProcessedRangeColumns)
                    {
                        cmd.CommandText = StringTable.Get(-839610465);
                        pFirstTicks = cmd.Parameters.Add(StringTable.Get(-839611381), SqliteType.Integer);
                        pLastTicks = cmd.Parameters.Add(StringTable.Get(-839611362), SqliteType.Integer);
                    }
                    else
                    {
                        cmd.CommandText = StringTable.Get(-839611374);
                    }

                    foreach ((int id, string json, long? firstTicks, long? lastTicks) in entries)
                    {
                        pId.Value = id;
                        pJson.Value = json;
                        // pFirstTicks being non-null stands in for the flag inside the loop; both
                        // tick parameters are created together, so pLastTicks is non-null here
                        // too.
                        if (pFirstTicks != null)
                        {
                            pFirstTicks.Value = (object)firstTicks ?? DBNull.Value;
                            pLastTicks.Value = (object)lastTicks ?? DBNull.Value;
                        }
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// ExecuteScalar returns null when no row matches, and the as cast also yields null for a
        /// non-string value, so callers get null in either case.
        /// </summary>
        public string TryGetJson(int id)
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839611146);
                    cmd.Parameters.AddWithValue(StringTable.Get(-839611156), id);
                    return cmd.ExecuteScalar() as string;
                }
            }
        }

        public IEnumerable<(int Id, string Json)> GetAll()
        {
            // Rows are copied into a list while the lock is held and returned after it is
            // released, so the caller enumerates without holding the lock or an open reader.
            List<(int, string)> results = new List<(int, string)>();
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839611226);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            results.Add((reader.GetInt32(0), reader.GetString(1)));
                        }
                    }
                }
            }

            // Column 0 is read as Int32 and column 1 as string; a row whose second column is NULL
            // makes GetString throw.
            return results;
        }

        /// <summary>
        /// Called only from the constructor, before any other thread can see the instance, so it
        /// takes no lock.
        /// </summary>
        private void EnsureProcessedRangeColumns()
        {
            try
            {
                // Column names are compared case-insensitively, so a name that differs from the
                // expected one only by case counts as already present and is not added again.
                HashSet<string> existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839611051);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only the value at index 1 of each row of the probe result is kept,
                            // as the column name.
                            existing.Add(reader.GetString(1));
                        }
                    }
                }

                // Each expected name is checked on its own, so a database that already has one of
                // the two gets only the other added.
                string[] columns = new[] { StringTable.Get(-839611022), StringTable.Get(-839611107) };
                foreach (string col in columns)
                {
                    if (!existing.Contains(col))
                    {
                        using (SqliteCommand cmd = _connection.CreateCommand())
                        {
                            // The column name is spliced between two fixed pieces rather than
                            // bound, since it comes from the string table and not from callers.
                            cmd.CommandText = StringTable.Get(-839611095) + col + StringTable.Get(-839610942);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // This third command runs on every open, whether or not any column was added.
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839610899);
                    cmd.ExecuteNonQuery();
                }

                // The flag becomes true only after the probe, any additions and the final command
                // all succeed.
                _hasProcessedRangeColumns = true;
            }
            catch (Exception ex)
            {
                // If migration fails, continue without processed range columns
                _hasProcessedRangeColumns = false;
                // Any failure is logged and swallowed, so the constructor still succeeds and all
                // range-aware methods use their fallback texts; a column added before the failure
                // stays, and the next open probes again.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>True when the database has the processed range columns (after migration).</summary>
        public bool HasProcessedRangeColumns => _hasProcessedRangeColumns;

        /// <summary>Gets the time range (first and last processed) from a PDFInfo. Returns (0, 0) if none.</summary>
        public static (long firstTicks, long lastTicks) GetProcessedRange(PDFInfo pdfInfo)
        {
            // A null PDFInfo, a null list or an empty list all give (0, 0).
            if (pdfInfo?.ProcessedItems == null || pdfInfo.ProcessedItems.Count == 0)
            {
                return (0, 0);
            }

            // min starts at long.MaxValue so the first non-null item always replaces it; max
            // starting at 0 works because DateTime ticks are never negative.
            long min = long.MaxValue;
            long max = 0;
            foreach (ProcessedItem item in pdfInfo.ProcessedItems)
            {
                if (item != null)
                {
                    long t = item.ProcessedDate.Ticks;
                    if (t < min) min = t;
                    if (t > max) max = t;
                }
            }

            // Example: ticks 500, 200 and 900 give (200, 900); one item with 700 gives (700, 700);
            // a list holding only nulls leaves min unchanged and gives (0, 0).
            return min != long.MaxValue ? (min, max) : (0, 0);
        }

        /// <summary>Gets the rows for the processed time range [fromTicks, toTicks]. Uses the processed range columns when available.</summary>
        public List<(int Id, string Json, bool IsImageTooSmall)> GetInRange(long fromTicks, long toTicks)
        {
            // Each row maps column 0 to Id, column 1 to Json, and any nonzero Int64 in column 2 to
            // IsImageTooSmall true.
            List<(int, string, bool)> results = new List<(int, string, bool)>();
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    if (_hasProcessedRangeColumns)
                    {
                        cmd.CommandText = StringTable.Get(-839610954);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839609619), fromTicks);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839609631), toTicks);
                    }
                    else
                    {
                        // The fallback text binds neither tick value, so fromTicks and toTicks
                        // have no effect on which rows this branch returns.
                        cmd.CommandText = StringTable.Get(-839609609);
                    }

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            results.Add((reader.GetInt32(0), reader.GetString(1), reader.GetInt64(2) != 0));
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>Gets the rows older than the cutoff. Uses the processed range columns when available.</summary>
        public List<(int Id, string Json, bool IsImageTooSmall)> GetOlderThan(long cutoffTicks)
        {
            // Results are built under the lock and returned as a fresh list the caller owns.
            List<(int, string, bool)> results = new List<(int, string, bool)>();
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    if (_hasProcessedRangeColumns)
                    {
                        cmd.CommandText = StringTable.Get(-839609693);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839609568), cutoffTicks);
                    }
                    else
                    {
                        // Same fallback text as GetInRange; cutoffTicks is not bound here, so it
                        // does not affect the rows returned.
                        cmd.CommandText = StringTable.Get(-839609609);
                    }

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            results.Add((reader.GetInt32(0), reader.GetString(1), reader.GetInt64(2) != 0));
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>Gets a keyset page of rows older than the cutoff, after the given id. Uses the processed range columns when available.</summary>
        public List<(int Id, string Json, bool IsImageTooSmall)> GetOlderThanPage(long cutoffTicks, int afterId, int pageSize)
        {
            // A page is fetched with one command: the cutoff is bound only in the range branch,
            // while afterId and the page size are bound in both.
            List<(int, string, bool)> results = new List<(int, string, bool)>();
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    if (_hasProcessedRangeColumns)
                    {
                        cmd.CommandText = StringTable.Get(-839609550);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839609568), cutoffTicks);
                    }
                    else
                    {
                        // The fallback uses its own text, which still takes the afterId and
                        // page-size parameters bound below.
                        cmd.CommandText = StringTable.Get(-839610287);
                    }

                    cmd.Parameters.AddWithValue(StringTable.Get(-839610305), afterId);
                    // The page size is clamped to at least 1, so 0 or -5 become 1 and a page is
                    // never requested with a zero or negative size.
                    cmd.Parameters.AddWithValue(StringTable.Get(-839610318), Math.Max(1, pageSize));

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            results.Add((reader.GetInt32(0), reader.GetString(1), reader.GetInt64(2) != 0));
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>Deletes the given IDs in one transaction and returns those that were deleted.</summary>
        public List<int> DeleteIfStillOlderThan(IEnumerable<int> ids, long cutoffTicks)
        {
            // Gathers only the ids whose delete changed at least one row, so the result can be
            // smaller than the input.
            List<int> deletedIds = new List<int>();
            lock (_syncRoot)
            {
                using (SqliteTransaction transaction = _connection.BeginTransaction())
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Without the tick columns this is the same delete text used by Delete and
                    // DeleteWhere, and cutoffTicks is not bound, so the cutoff plays no part.
                    cmd.CommandText = _hasProcessedRangeColumns
                        ? StringTable.Get(-839610117)
                        : StringTable.Get(-839610170);
                    SqliteParameter idParam = cmd.Parameters.Add(StringTable.Get(-839611156), SqliteType.Integer);
                    if (_hasProcessedRangeColumns)
                    {
                        // The cutoff value is bound once and stays fixed while only the id
                        // parameter changes per entry.
                        cmd.Parameters.AddWithValue(StringTable.Get(-839609568), cutoffTicks);
                    }

                    foreach (int id in ids)
                    {
                        idParam.Value = id;
                        // A duplicate id is reported once at most, because its second delete
                        // affects no rows and is not added.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            deletedIds.Add(id);
                        }
                    }

                    // If a delete throws partway, the transaction is disposed without Commit and
                    // no id from this call stays deleted, even though deletedIds was partly
                    // filled.
                    transaction.Commit();
                }
            }

            return deletedIds;
        }

        /// <summary>
        /// Hands each row to handleRow while the reader is open and the lock is held, so every
        /// other call on this instance waits until the callback returns; the return value is the
        /// number of rows handed over.
        /// </summary>
        public int ReadNewest(int limit, Action<int, string> handleRow)
        {
            // A limit of zero or less returns 0 without running any query.
            if (limit <= 0) return 0;
            int read = 0;
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    if (_hasProcessedRangeColumns)
                    {
                        cmd.CommandText = StringTable.Get(-839610023);
                        cmd.Parameters.AddWithValue(StringTable.Get(-839609910), limit);
                    }
                    else
                    {
                        // This is the same text GetAll uses, with no limit bound, so limit does
                        // not restrict the rows read in this branch.
                        cmd.CommandText = StringTable.Get(-839611226);
                    }
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            string json = reader.GetString(1);
                            // If handleRow throws, the loop stops, the reader and command are
                            // disposed and the exception reaches the caller; rows already handled
                            // stay handled.
                            handleRow(id, json);
                            read++;
                        }
                    }
                }
            }
            return read;
        }

        /// <summary>
        /// Streams rows to handleRow under the lock in the same way as ReadNewest and returns how
        /// many were handed over.
        /// </summary>
        public int ReadRowsWithoutProcessedRange(Action<int, string> handleRow)
        {
            // The flag is checked before taking the lock; without the tick columns there is
            // nothing to read and 0 is returned without a query.
            if (!_hasProcessedRangeColumns) return 0;
            int read = 0;
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839609891);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);
                            string json = reader.GetString(1);
                            handleRow(id, json);
                            read++;
                        }
                    }
                }
            }
            return read;
        }

        /// <summary>Sets the first and last processed ticks for given rows. No-op if columns are not available.</summary>
        public void SetProcessedRangeBatch(IEnumerable<(int Id, long FirstTicks, long LastTicks)> ranges)
        {
            // Without the tick columns the whole batch is skipped silently, and the sequence is
            // not enumerated.
            if (!_hasProcessedRangeColumns) return;
            lock (_syncRoot)
            {
                using (SqliteTransaction transaction = _connection.BeginTransaction())
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    cmd.CommandText = StringTable.Get(-839609968);
                    SqliteParameter pId = cmd.Parameters.Add(StringTable.Get(-839611156), SqliteType.Integer);
                    SqliteParameter pFirst = cmd.Parameters.Add(StringTable.Get(-839611381), SqliteType.Integer);
                    SqliteParameter pLast = cmd.Parameters.Add(StringTable.Get(-839611362), SqliteType.Integer);
                    // Unlike the batch AddOrUpdate, these ticks are non-nullable, so a value is
                    // always written and never DBNull.
                    foreach ((int id, long firstTicks, long lastTicks) in ranges)
                    {
                        pId.Value = id;
                        pFirst.Value = firstTicks;
                        pLast.Value = lastTicks;
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>Gets the first and last processed ticks for a row. Returns (null, null) if not found or columns not available.</summary>
        public (long? FirstTicks, long? LastTicks) TryGetProcessedRange(int id)
        {
            // Returns (null, null) straight away when the columns are absent, before any query or
            // lock.
            if (!_hasProcessedRangeColumns) return (null, null);
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608803);
                    cmd.Parameters.AddWithValue(StringTable.Get(-839611156), id);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        // A missing row gives (null, null), and each column that is NULL in a
                        // present row gives null on its own, so (value, null) is possible.
                        if (!reader.Read()) return (null, null);
                        long? first = reader.IsDBNull(0) ? (long?)null : reader.GetInt64(0);
                        long? last = reader.IsDBNull(1) ? (long?)null : reader.GetInt64(1);
                        return (first, last);
                    }
                }
            }
        }

        /// <summary>
        /// A null or DBNull scalar maps to 0; any other value goes through Convert.ToInt32.
        /// </summary>
        public int GetMaxId()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608620);
                    object scalar = cmd.ExecuteScalar();
                    return scalar is DBNull || scalar == null ? 0 : Convert.ToInt32(scalar);
                }
            }
        }

        /// <summary>
        /// Uses the same delete text and id parameter as DeleteWhere and the no-range path of
        /// DeleteIfStillOlderThan, and does not report whether a row was removed.
        /// </summary>
        public void Delete(int id)
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839610170);
                    cmd.Parameters.AddWithValue(StringTable.Get(-839611156), id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes each id in one transaction without checking affected counts; ids with no row are
        /// passed over without error.
        /// </summary>
        public void DeleteWhere(IEnumerable<int> ids)
        {
            lock (_syncRoot)
            {
                using (SqliteTransaction transaction = _connection.BeginTransaction())
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    cmd.CommandText = StringTable.Get(-839610170);
                    SqliteParameter pId = cmd.Parameters.Add(StringTable.Get(-839611156), SqliteType.Integer);

                    // The sequence is enumerated inside the lock and the transaction, so a lazily
                    // built sequence runs its code while both are held.
                    foreach (int id in ids)
                    {
                        pId.Value = id;
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Runs a single command under the lock; the command must not run inside an open
        /// transaction, and the lock keeps the batch methods' transactions from overlapping it on
        /// this connection.
        /// </summary>
        public void Vacuum()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608592);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A null or DBNull scalar maps to 0L.
        /// </summary>
        public long GetPageCount()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608702);
                    object scalar = cmd.ExecuteScalar();
                    return scalar is DBNull || scalar == null ? 0L : Convert.ToInt64(scalar);
                }
            }
        }

        /// <summary>
        /// A null or DBNull scalar maps to 0, so a result with no value reads as version 0.
        /// </summary>
        public int GetSchemaVersion()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608663);
                    object scalar = cmd.ExecuteScalar();
                    return scalar is DBNull || scalar == null ? 0 : Convert.ToInt32(scalar);
                }
            }
        }

        public void SetSchemaVersion(int version)
        {
            lock (_syncRoot)
            {
                using SqliteCommand cmd = _connection.CreateCommand();
                // The version number is formatted into the command text between two fixed pieces
                // rather than bound as a parameter.
                cmd.CommandText = $"{StringTable.Get(-839608498)}{version}{StringTable.Get(-839585919)}";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The return value is the affected-row count ExecuteNonQuery reports for the single
        /// command.
        /// </summary>
        public int DeleteRowsWithEmptyProcessedItems()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608495);
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs the same command text that Dispose runs just before it closes the connection.
        /// </summary>
        public void Checkpoint()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608536);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// There is no null mapping here: Convert.ToInt32 turns a null scalar into 0 but throws on
        /// DBNull.
        /// </summary>
        public int GetCount()
        {
            lock (_syncRoot)
            {
                using (SqliteCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = StringTable.Get(-839608383);
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Safe to call more than once: the null check makes later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            lock (_syncRoot)
            {
                if (_connection != null)
                {
                    // Errors from the final command are swallowed so that closing, clearing the
                    // pool and disposing always go ahead.
                    try
                    {
                        using (SqliteCommand cmd = _connection.CreateCommand())
                        {
                            cmd.CommandText = StringTable.Get(-839608536);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch { }
                    // Clearing the pool after Close means no pooled handle keeps the database file
                    // open once this instance is gone.
                    _connection.Close();
                    SqliteConnection.ClearPool(_connection);
                    _connection.Dispose();
                    _connection = null;
                }
            }
        }
    }
}
