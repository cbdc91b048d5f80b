namespace PDFShared.Classes._Service;

/// <summary>
/// Persists and drains the Catch Up processing queue. Each <see cref="CatchUpQueueItem"/> is
/// materialised as its own small JSON file inside a dedicated queue directory. Lowest filename
/// processes first; the queue is empty when the directory has no queue files. Files are named with a
/// zero-padded sequence of at least 4 digits; the width grows when the sequence exceeds 9999, so
/// sorting by name length, then alphabetically, gives processing order.
/// <see cref="RemoveFirstEntry"/> deletes the lowest file; <see cref="MoveFirstToEnd"/> renames it
/// past the highest file; <see cref="RemoveFromQueue"/> removes a specific item by <c>FilePath</c>.
/// <see cref="ClearQueue"/> deletes the queue files and removes the directory when it is then empty.
/// This manager works with <see cref="CatchUpQueueItem"/> (<c>FilePath</c> only) and is used by the
/// Catch Up worker.
/// </summary>
public class CatchUpQueueManager
{
    private readonly string _queueDirectory;

    // Per-file path view of the directory, built when GetPendingFiles walks it so the remove path
    // can drop files by filename with no per-file re-read. Null when no snapshot is in effect.
    private Dictionary<string, List<string>> _entriesByPath;

    public CatchUpQueueManager() : this(AppData.GetCatchUpQueueDirectory()) { }

    public CatchUpQueueManager(string queueDirectory)
    {
        _queueDirectory = queueDirectory;
    }

    /// <summary>Writes one queue file per path. Width grows if the sequence exceeds 9999.</summary>
    public void CreateQueue(List<string> filePaths)
    {
        // Any snapshot no longer matches the files about to be written.
        _entriesByPath = null;
        try
        {
            Directory.CreateDirectory(_queueDirectory);

            // Width covers the largest sequence, never below 4 digits, so every name in one batch
            // has equal length and ordinal sort matches numeric order; e.g. 12345 paths give width
            // 5, "00001" through "12345".
            int sequenceWidth = Math.Max(4, filePaths.Count.ToString().Length);
            for (int i = 0; i < filePaths.Count; i++)
            {
                // Existing files in the directory are not removed here, so a caller rebuilding the
                // queue must clear it first or same-named files are overwritten and higher ones
                // kept.
                string sequence = (i + 1).ToString().PadLeft(sequenceWidth, '0'); // 1-based per queue
                string fileName = sequence + Constants.DEFAULT_ITEM_FILE_EXT;
                string path = Path.Combine(_queueDirectory, fileName);

                CatchUpQueueItem item = new CatchUpQueueItem { FilePath = filePaths[i] };
                string jsonString = Serializer.GetAsJSON(item);
                File.WriteAllText(path, jsonString);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Appends unique paths to the tail of the existing queue, preserving the current ordering
    /// (head-first). Reads the live queue, drops the incoming paths it already holds, then rebuilds
    /// via <see cref="ClearQueue"/> + <see cref="CreateQueue"/> — every file renders with the
    /// current zero-padded width, so old and new entries sort together in one pass. Duplicates
    /// within the incoming batch are collapsed too.
    /// </summary>
    public void MergeIntoQueue(List<string> filePaths)
    {
        _entriesByPath = null;
        try
        {
            if (filePaths == null || filePaths.Count == 0)
            {
                return;
            }

            // Also deletes unreadable and stale entries, so those never reach the merged list.
            List<string> existing = GetPendingFiles();
            // Seeded with the live queue so held.Add rejects paths already queued and repeats
            // within the incoming batch alike, ignoring case.
            HashSet<string> held = new HashSet<string>(existing, StringComparer.OrdinalIgnoreCase);
            List<string> fresh = filePaths
                .Where(p => !string.IsNullOrEmpty(p) && held.Add(p))
                .ToList();

            if (fresh.Count == 0)
            {
                // Every incoming path is already queued — the rebuild would produce an identical
                // queue, so skip the clear/recreate churn.
                return;
            }

            // Existing entries stay ahead of new ones, so the current head keeps its place after
            // the rebuild.
            List<string> merged = existing.Concat(fresh).ToList();
            // Clearing first drops the old names, whose width may differ from the width
            // CreateQueue picks for the larger merged count.
            ClearQueue();
            CreateQueue(merged);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>True when the queue directory has at least one file left for the worker to drain.</summary>
    public bool HasPendingQueue()
    {
        try
        {
            return Directory.Exists(_queueDirectory)
                && Directory.GetFiles(_queueDirectory, Constants.AVAILABLE_ITEM_FILES).Length > 0;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            return false;
        }
    }

    /// <summary>
    /// Returns the queued file paths in processing order (head-first). Deserializes each queue
    /// file and pulls <c>FilePath</c>; unreadable, unparseable, or stale (source file no longer
    /// exists) entries are deleted rather than handed back as pending work.
    /// </summary>
    public List<string> GetPendingFiles()
    {
        List<string> paths = new List<string>();
        Dictionary<string, List<string>> byPath = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        // Cleared up front so a failure partway leaves no half-built snapshot for RemoveFromQueue
        // to trust.
        _entriesByPath = null;
        try
        {
            if (!Directory.Exists(_queueDirectory))
            {
                return paths;
            }

            List<string> damaged = new List<string>();
            foreach (string filePath in GetSortedQueueFiles())
            {
                Serializer serializer = new Serializer(filePath);
                if (!serializer.Load(out CatchUpQueueItem item) || item == null)
                {
                    damaged.Add(filePath);
                    continue;
                }

                // Only the source file's existence is checked; the same path may still appear in
                // several queue files and is returned once per file.
                if (!File.Exists(item.FilePath))
                {
                    // Stale entry: the source file vanished between runs, so it can't be processed.
                    damaged.Add(filePath);
                    continue;
                }

                paths.Add(item.FilePath);
                if (!byPath.TryGetValue(item.FilePath, out List<string> filesForPath))
                {
                    byPath[item.FilePath] = filesForPath = new List<string>();
                }
                filesForPath.Add(filePath);
            }

            // Deleted after the walk rather than inside it, since the file list is already fixed.
            foreach (string filePath in damaged)
            {
                FileHelper.TryDeleteFile(filePath);
            }

            // Set only after a full walk, so RemoveFromQueue's fast path sees every queue file
            // that names a path.
            _entriesByPath = byPath;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        return paths;
    }

    /// <summary>Count of queue files in the queue directory.</summary>
    public int GetPendingFileCount()
    {
        try
        {
            if (!Directory.Exists(_queueDirectory))
            {
                return 0;
            }
            return Directory.EnumerateFiles(_queueDirectory, Constants.AVAILABLE_ITEM_FILES).Count();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            return 0;
        }
    }

    /// <summary>
    /// Drops the remaining work when the user was NOT offered a resume choice — silently resuming
    /// a queue the user never saw would be confusing. Returns the number of unprocessed files
    /// discarded (0 when there is nothing to discard). Callers pass
    /// <c>offerUnprocessedFiles: true</c> when the resume prompt was shown.
    /// </summary>
    public int DiscardIfNotOffered(bool offerUnprocessedFiles)
    {
        if (offerUnprocessedFiles)
        {
            return 0;
        }

        // Counts files without reading them, so damaged or stale entries count toward the
        // discarded total.
        int count = GetPendingFileCount();
        if (count == 0)
        {
            return 0;
        }

        ClearQueue();
        HealthLogger.Info($"Catch Up resume: {count} unprocessed files discarded (offer disabled) and no longer saved.");
        return count;
    }

    /// <summary>Removes the queue file for the file currently at the head of the queue.</summary>
    public void RemoveFirstEntry()
    {
        _entriesByPath = null;
        try
        {
            string[] sortedFiles = GetSortedQueueFiles();
            if (sortedFiles.Length == 0)
            {
                return;
            }
            FileHelper.TryDeleteFile(sortedFiles[0]);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Removes queue file(s) whose <c>FilePath</c> matches the given full path
    /// (case-insensitive, Windows path semantics). Drops every matching file in case the same path
    /// was queued multiple times — keeps the invariant that no duplicate survives.
    /// </summary>
    public void RemoveFromQueue(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }
        try
        {
            // The snapshot holds only paths seen by the last GetPendingFiles; any mutating method
            // nulls it, so a miss falls through to the disk scan below.
            if (_entriesByPath != null && _entriesByPath.TryGetValue(filePath, out List<string> files))
            {
                // Snapshot path: every match came from GetPendingFiles, which already deleted the
                // damaged entries — no disk scan needed.
                foreach (string queueFile in files)
                {
                    FileHelper.TryDeleteFile(queueFile);
                }
                // The entry is dropped so a second call for the same path rescans instead of
                // retrying deleted files.
                _entriesByPath.Remove(filePath);
                return;
            }

            // No snapshot entry: re-derive matches by scanning the directory.
            foreach (string queueFile in GetSortedQueueFiles())
            {
                Serializer serializer = new Serializer(queueFile);
                if (serializer.Load(out CatchUpQueueItem item)
                    && item != null
                    && string.Equals(item.FilePath, filePath, StringComparison.OrdinalIgnoreCase))
                {
                    FileHelper.TryDeleteFile(queueFile);
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Moves the file at the head of the queue to the end. Renaming the head file with a higher
    /// sequence than the current maximum rotates it to the back in one operation — no rewriting
    /// of the entire queue. Uses the existing max so the sequence keeps ascending across calls.
    /// </summary>
    public void MoveFirstToEnd()
    {
        // The rename changes the head file's name, so any snapshot would point at a file that no
        // longer exists.
        _entriesByPath = null;
        try
        {
            string[] sortedFiles = GetSortedQueueFiles();
            // With zero or one file there is nothing to rotate past.
            if (sortedFiles.Length <= 1)
            {
                return;
            }

            string headFile = sortedFiles[0];
            string maxFile = sortedFiles[^1]; // Sorted ascending; last is max.
            // Reads the last name in sort order, e.g. "0042.ext" gives 43; a non-numeric name
            // counts as 0, giving 1.
            int nextSequence = GetNumberFromFileName(maxFile) + 1;
            // Width grows only once the number needs it, e.g. 10000 gets 5 digits.
            int sequenceWidth = Math.Max(4, nextSequence.ToString().Length);
            string newFileName = nextSequence.ToString().PadLeft(sequenceWidth, '0') + Constants.DEFAULT_ITEM_FILE_EXT;
            string newPath = Path.Combine(_queueDirectory, newFileName);

            File.Move(headFile, newPath);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Wipes every queue file and removes the queue directory if nothing else lives in it.
    /// Idempotent — safe to call when the directory doesn't exist or is already empty.
    /// </summary>
    public void ClearQueue()
    {
        // Deleted files would leave snapshot entries pointing at nothing.
        _entriesByPath = null;
        try
        {
            if (!Directory.Exists(_queueDirectory))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(_queueDirectory, Constants.AVAILABLE_ITEM_FILES))
            {
                FileHelper.TryDeleteFile(file);
            }

            // Remove the directory only if it's now empty — never delete non-queue content.
            if (!Directory.EnumerateFileSystemEntries(_queueDirectory).Any())
            {
                Directory.Delete(_queueDirectory);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>Returns every queue file path, shorter names first, then sorted ordinally ignoring case (oldest first).</summary>
    private string[] GetSortedQueueFiles()
    {
        if (!Directory.Exists(_queueDirectory))
        {
            return [];
        }
        string[] files = Directory.GetFiles(_queueDirectory, Constants.AVAILABLE_ITEM_FILES);
        // Shorter names sort first, so a wider sequence (e.g. 10000) follows every 4-digit name;
        // names of equal width sort by string, which matches numeric order.
        Array.Sort(files, (a, b) =>
        {
            int byLength = a.Length.CompareTo(b.Length);
            return byLength != 0 ? byLength : StringComparer.OrdinalIgnoreCase.Compare(a, b);
        });
        return files;
    }

    /// <summary>
    /// Parses the integer file name (without extension) of a queue file.
    /// Returns <c>0</c> for non-numeric names.
    /// </summary>
    private int GetNumberFromFileName(string filePath)
    {
        // int.TryParse also fails on names beyond int range, which then count as 0.
        return int.TryParse(Path.GetFileNameWithoutExtension(filePath), out int number) ? number : 0;
    }
}
