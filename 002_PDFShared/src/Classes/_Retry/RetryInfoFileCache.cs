using System.IO;

namespace PDFShared.Classes._Retry;

/// <summary>
/// Keeps the retry info files of a folder in memory and reads a file again only when its write
/// time or size has changed. A file that cannot be read is moved to the quarantine folder, so it
/// is not read again on every pass.
/// </summary>
public class RetryInfoFileCache
{
    private const string QuarantineFolderName = "Quarantine";

    /// <summary>
    /// Quarantined files are kept this long before CleanupQuarantine deletes them.
    /// </summary>
    private static readonly TimeSpan QuarantineRetention = TimeSpan.FromDays(30);

    private readonly Dictionary<string, (DateTime writeTime, long length, RetryInfo retryInfo)> entries =
        new Dictionary<string, (DateTime, long, RetryInfo)>(StringComparer.OrdinalIgnoreCase);

    private readonly object sync = new object();

    /// <summary>
    /// Returns every readable retry info file of the folder with its content.
    /// </summary>
    public List<(string filePath, RetryInfo retryInfo)> GetRetryInfos(string directory)
    {
        var result = new List<(string filePath, RetryInfo retryInfo)>();

        lock (sync)
        {
            if (!Directory.Exists(directory))
            {
                entries.Clear();
                return result;
            }

            string[] files = Directory.GetFiles(directory, "*.json");

            // Entries of files that no longer exist are dropped.
            var existing = new HashSet<string>(files, StringComparer.OrdinalIgnoreCase);
            foreach (string key in entries.Keys.Where(k => !existing.Contains(k)).ToList())
                entries.Remove(key);

            foreach (string file in files)
            {
                var fileInfo = new FileInfo(file);
                if (!fileInfo.Exists)
                    continue;

                if (entries.TryGetValue(file, out var entry) &&
                    entry.writeTime == fileInfo.LastWriteTimeUtc &&
                    entry.length == fileInfo.Length)
                {
                    result.Add((file, entry.retryInfo));
                    continue;
                }

                if (new Serializer(file).Load(out RetryInfo retryInfo))
                {
                    entries[file] = (fileInfo.LastWriteTimeUtc, fileInfo.Length, retryInfo);
                    result.Add((file, retryInfo));
                }
                else
                {
                    entries.Remove(file);
                    MoveToQuarantine(directory, file);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Deletes quarantined retry info files whose retention has ended.
    /// </summary>
    public static void CleanupQuarantine(DateTime utcNow)
    {
        string folder = Path.Combine(AppData.GetRetryInfoDirectory(), QuarantineFolderName);
        if (!Directory.Exists(folder))
            return;

        foreach (string file in Directory.GetFiles(folder))
        {
            if (File.GetLastWriteTimeUtc(file) + QuarantineRetention < utcNow)
                FileHelper.TryDeleteFile(file);
        }
    }

    private static void MoveToQuarantine(string directory, string file)
    {
        try
        {
            string folder = Path.Combine(directory, QuarantineFolderName);
            Directory.CreateDirectory(folder);

            string target = Path.Combine(folder, Path.GetFileName(file));
            if (File.Exists(target))
                target = FileHelper.GetFilenameWithNumber(target);

            File.Move(file, target);
            // The move keeps the write time; the retention counts from the quarantine.
            File.SetLastWriteTimeUtc(target, DateTime.UtcNow);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }
}
