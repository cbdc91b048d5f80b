using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

#pragma warning disable CS1591

namespace PDFShared.Classes; //PDFP-7049

// Tracks how often a source file previously crashed the process. Without
// this, an auto-start crash batch re-schedules the identical file on every drain
// pass, so a file that always kills the process gets processed, dies, restarts, repeats
// forever. Persisted as one JSON record per file under the app data folder.
public class CrashRetryTracker
{
    public const string cFolderName = "CrashRetries";
    public const double DefaultCrashWindowHours = 1; //persisted crash records expire after this idle period

    /// <summary>
    /// Serialized to JSON via its public properties; the private fields only back them.
    /// </summary>
    private sealed class CrashRecord
    {
        private int m_CrashCount;
        private DateTime m_FirstCrashUtc;
        private DateTime m_LastCrashUtc;
        private string m_Hash = string.Empty;
        private string m_Path = string.Empty;
        public string Hash { get => m_Hash; set => m_Hash = value; }
        public string Path { get => m_Path; set => m_Path = value; }
        public int CrashCount { get => m_CrashCount; set => m_CrashCount = value; }
        public DateTime FirstCrashUtc { get => m_FirstCrashUtc; set => m_FirstCrashUtc = value; }
        public DateTime LastCrashUtc { get => m_LastCrashUtc; set => m_LastCrashUtc = value; }
    }

    public static readonly CrashRetryTracker Instance = new CrashRetryTracker();

    private readonly Func<string> m_FolderPathProvider;

    private readonly object m_SyncRoot = new();

    // Production singleton uses a folder below the app data directory; tests inject a temp folder.
    private CrashRetryTracker() : this(static () => System.IO.Path.Combine(AppData.GetAppDataDirectory(), PDFUnlockerConstants.GetString(-839587298))) { }

    public CrashRetryTracker(Func<string> folderPathProvider)
    {
        this.m_FolderPathProvider = folderPathProvider;
    }

    // Records a crash for the file's hash; returns false while the count is still below maxRetries,
    // true once the budget is exhausted and the record has been removed.
    public bool RecordCrashAndDecide(string filePath, long fileSize, DateTime dateModifiedUtc, int maxRetries, out int crashCount)
    {
        // Uses the current UTC time and the one-hour default window.
        return this.RecordCrashAndDecide(filePath, fileSize, dateModifiedUtc, maxRetries, DateTime.UtcNow, DefaultCrashWindowHours, out crashCount);
    }

    // Internal seam for deterministic tests: injectable "now" + window.
    public bool RecordCrashAndDecide(string filePath, long fileSize, DateTime dateModifiedUtc, int maxRetries, DateTime nowUtc, double windowHours, out int crashCount)
    {
        crashCount = 0;

        string hash;
        try
        {
            hash = FileHashes.GetHash(filePath, fileSize, dateModifiedUtc);
        }
        catch
        {
            // An unfingerprintable file is given up on immediately, since its crashes could not be
            // counted across restarts.
            return true; // can't fingerprint the file
        }

        if (string.IsNullOrEmpty(hash))
        {
            return true; // can't fingerprint the file
        }

        lock (this.m_SyncRoot)
        {
            var record = LoadRecord(hash);

            // New record if none exists or the prior one aged past the window.
            if (record == null || (nowUtc - record.LastCrashUtc).TotalHours >= windowHours)
            {
                record = new CrashRecord { Hash = hash, CrashCount = 0, FirstCrashUtc = nowUtc };
            }

            // The path is refreshed on every crash, so the record shows the most recent location
            // of this fingerprint.
            record.Path = filePath;
            record.CrashCount++;
            record.LastCrashUtc = nowUtc;
            crashCount = record.CrashCount;

            // With maxRetries 3, crashes one and two return false and the third returns true. A
            // maxRetries of 1 or less gives up on the first crash.
            if (record.CrashCount >= maxRetries)
            {
                // Budget exhausted - expire the file so the next drain pass skips it.
                DeleteRecord(hash);
                return true;
            }

            // A failed write is only logged, so the next crash would count again from 1.
            SaveRecord(record);
            return false;
        }
    }

    // Deletes record files untouched for maxAgeHours (startup housekeeping + implicit reset).
    public void CleanupStale(double maxAgeHours = DefaultCrashWindowHours)
    {
        var folderPath = this.m_FolderPathProvider();
        if (!Directory.Exists(folderPath))
        {
            return;
        }

        // The cutoff is taken before the lock, so a record written while waiting for the lock may
        // be judged against a slightly older cutoff.
        DateTime cutoffUtc = DateTime.UtcNow.AddHours(-maxAgeHours);
        lock (this.m_SyncRoot)
        {
            foreach (var recordFile in EnumerateRecordFiles(folderPath))
            {
                try
                {
                    var record = ReadRecord(recordFile);
                    // Unreadable JSON makes ReadRecord return null, so such files are deleted as
                    // well.
                    if (record == null || record.LastCrashUtc < cutoffUtc)
                    {
                        TryDeleteFile(recordFile);
                    }
                }
                catch
                {
                    TryDeleteFile(recordFile); // corrupt record - just drop it
                }
            }
        }
    }

    /// <summary>
    /// Counts record files on disk, including stale or corrupt ones not yet cleaned up.
    /// </summary>
    public int GetEntryCountForTests()
    {
        var folderPath = this.m_FolderPathProvider();
        if (!Directory.Exists(folderPath))
        {
            return 0;
        }

        lock (this.m_SyncRoot)
        {
            return EnumerateRecordFiles(folderPath).Count();
        }
    }

    public void ClearAllForTests()
    {
        lock (this.m_SyncRoot)
        {
            var folderPath = this.m_FolderPathProvider();
            if (!Directory.Exists(folderPath))
            {
                return;
            }

            foreach (var recordFile in EnumerateRecordFiles(folderPath))
            {
                TryDeleteFile(recordFile);
            }
        }
    }

    /// <summary>
    /// The record's file name comes from the fingerprint, so the same file version always maps to
    /// the same record.
    /// </summary>
    private string GetRecordPath(string hash)
    {
        var folderPath = m_FolderPathProvider();
        var fileName = GetSafeFileName(hash);
        return System.IO.Path.Combine(folderPath, fileName + PDFUnlockerConstants.GetString(-839587285));
    }

    // 43-char URL-safe SHA256 of the hash - safe file name.
    private static string GetSafeFileName(string value)
    {
        using var sha256 = SHA256.Create();
        return Convert.ToBase64String(sha256
            .ComputeHash(Encoding.UTF8.GetBytes(value)))
            .Replace('/', '_')
            .Replace('+', '-')
            .TrimEnd('=');
    }

    private CrashRecord LoadRecord(string hash)
    {
        var recordPath = this.GetRecordPath(hash);
        return !File.Exists(recordPath) ? null : ReadRecord(recordPath);
    }

    private static CrashRecord ReadRecord(string recordPath)
    {
        try
        {
            return JsonConvert.DeserializeObject<CrashRecord>(File.ReadAllText(recordPath));
        }
        catch
        {
            return null;
        }
    }

    private void SaveRecord(CrashRecord record)
    {
        // Creates the folder on each save, so a deleted folder is recreated, and this runs outside
        // the try, so failures here reach the caller.
        Directory.CreateDirectory(this.m_FolderPathProvider());
        try
        {
            File.WriteAllText(this.GetRecordPath(record.Hash), JsonConvert.SerializeObject(record, Formatting.Indented));
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void DeleteRecord(string hash)
    {
        TryDeleteFile(this.GetRecordPath(hash));
    }

    /// <summary>
    /// Delete failures are swallowed, so callers cannot tell whether a record is still present.
    /// </summary>
    private static void TryDeleteFile(string recordPath)
    {
        try
        {
            if (File.Exists(recordPath))
            {
                File.Delete(recordPath);
            }
        }
        catch
        {
            // best-effort cleanup
        }
    }

    /// <summary>
    /// Only the top level of the folder is searched, matching where SaveRecord writes.
    /// </summary>
    private static IEnumerable<string> EnumerateRecordFiles(string folderPath)
    {
        return Directory.EnumerateFiles(folderPath, "*", SearchOption.TopDirectoryOnly);
    }
}
