using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    public class FileHashes
    {
        // Class is a singleton, no outside calls to constructor allowed
        private FileHashes()
        {
            Initialize();
        }

        /// <summary>
        /// The constructor runs on first access to Instance and loads the file from disk there.
        /// </summary>
        public static readonly FileHashes Instance = new FileHashes();

        // ──────────────────────────────────────────────────────
        // In-memory models
        // ──────────────────────────────────────────────────────

        public class FileHashEntry
        {
            public DateTime AddedDate { get; set; }
            public HashSet<int> ProfileIds { get; set; } = new HashSet<int>();
            public bool WasMoved { get; set; }
        }

        // Key: full path + size + dateModifiedUTC, Value: metadata
        private Dictionary<string, FileHashEntry> hashes = new Dictionary<string, FileHashEntry>();

        // Dirty flag — content changes (new entries, new profile IDs, WasMoved)
        private bool contentDirty = false;
        // Dirty flag — timestamp-only updates (lookup hits)
        private bool timestampDirty = false;

        // Tracking timestamp file for periodic flush
        private DateTime lastSaveTime = DateTime.MinValue;
        /// <summary>
        /// Lookup hits only refresh AddedDate for retention, so they are flushed rarely to avoid a
        /// full rewrite per scanned file.
        /// </summary>
        public static readonly TimeSpan TimestampFlushInterval = TimeSpan.FromHours(6);

        public void ClearInMemory()
        {
            lock (hashes)
            {
                hashes.Clear();
                // Clearing drops the pending flags too, so an empty dictionary is not written over
                // the file unless it changes later.
                contentDirty = false;
                timestampDirty = false;
            }
        }

        public void ReloadFromDisk()
        {
            lock (hashes)
            {
                hashes.Clear();
                contentDirty = false;
                timestampDirty = false;
            }

            // Initialize runs after the lock is released; loading takes the lock per entry when
            // filling the cleared dictionary.
            Initialize();
        }

        // ──────────────────────────────────────────────────────
        // Public methods
        // ──────────────────────────────────────────────────────

        public void AddHash(PDFInfo pdfInfo, int profileId)
        {
            AddHash(pdfInfo.GetHash(), profileId);
        }

        public void AddHash(PDFInfo pdfInfo)
        {
            AddHash(pdfInfo.GetHash());
        }

        public void AddHash(string hash)
        {
            if (string.IsNullOrEmpty(hash))
            {
                return;
            }

            lock (hashes)
            {
                if (hashes.ContainsKey(hash))
                {
                    return; // Already known — nothing to change
                }

                FileHashEntry entry = new FileHashEntry { AddedDate = DateTime.UtcNow };
                // A new entry is appended to disk immediately, so no dirty flag is set; the line
                // is written before the entry is added in memory.
                Write(hash, entry);
                hashes[hash] = entry;
            }
        }

        public void AddHash(string hash, int profileId)
        {
            if (string.IsNullOrEmpty(hash))
            {
                return;
            }

            lock (hashes)
            {
                if (hashes.TryGetValue(hash, out FileHashEntry existing))
                {
                    // Already known — only count it as a content change
                    // when we actually add a new profile ID.
                    if (existing.ProfileIds.Add(profileId))
                    {
                        // A new profile refreshes the date, restarting the retention period. The
                        // entry is rewritten on the next save, not appended, so there is no
                        // duplicate line.
                        existing.AddedDate = DateTime.UtcNow;
                        contentDirty = true;
                    }

                    return;
                }

                FileHashEntry entry = new FileHashEntry
                {
                    AddedDate = DateTime.UtcNow,
                    ProfileIds = new HashSet<int> { profileId }
                };
                Write(hash, entry);
                hashes[hash] = entry;
            }
        }

        /// <summary>
        /// Registers a file as globally known (without profile IDs).
        /// </summary>
        public void RegisterFileAsGloballyKnown(string filePath)
        {
            // With tracking disabled, registration does nothing and nothing reaches disk.
            if (!Options.Instance.Processing.EnableFileHashTracking)
            {
                return;
            }

            try
            {
                // A missing or empty path is skipped silently instead of being logged as an error.
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                {
                    return;
                }

                FileInfo fi = new FileInfo(filePath);
                // The key is built from the file's current size and last write time, so lookups
                // must pass the same values to match.
                string hash = GetHash(filePath, fi.Length, fi.LastWriteTimeUtc);
                AddHash(hash);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, filePath));
            }
        }

        public void RegisterFileAsKnownForProfile(string filePath, int profileId)
        {
            if (!Options.Instance.Processing.EnableFileHashTracking)
            {
                return;
            }

            try
            {
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                {
                    return;
                }

                FileInfo fi = new FileInfo(filePath);
                string hash = GetHash(filePath, fi.Length, fi.LastWriteTimeUtc);
                AddHash(hash, profileId);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, filePath));
            }
        }

        /// <summary>
        /// Marks a hash as moved/deleted by the user.
        /// </summary>
        public void MarkAsMoved(string hash)
        {
            if (string.IsNullOrEmpty(hash))
            {
                return;
            }

            lock (hashes)
            {
                if (hashes.TryGetValue(hash, out FileHashEntry entry))
                {
                    if (!entry.WasMoved)
                    {
                        entry.WasMoved = true;
                        contentDirty = true;
                    }
                }
                else
                {
                    // Unknown hashes still get an entry flagged as moved, so later lookups see the
                    // file as moved rather than unknown.
                    entry = new FileHashEntry
                    {
                        AddedDate = DateTime.UtcNow,
                        WasMoved = true
                    };
                    hashes[hash] = entry;
                    contentDirty = true;
                }
            }
        }

        /// <summary>
        /// Reconciles recorded hashes against the current disk state: any known hash
        /// whose file lies directly in one of the fully listed folders but is no longer
        /// present on disk is marked as moved.
        ///
        /// PARAMETERS:
        ///   fullyListedFolderPaths — folders whose file list was completely gathered.
        ///   existingFilePaths      — every full path that currently exists on disk, gathered
        ///                            during that same listing pass.
        /// </summary>
        /// <returns>Number of hashes newly marked as moved by this call.</returns>
        public int MarkVanishedFilesAsMoved(IEnumerable<string> fullyListedFolderPaths, IEnumerable<string> existingFilePaths)
        {
            HashSet<string> folders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string folder in fullyListedFolderPaths ?? Enumerable.Empty<string>())
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    folders.Add(NormalizeFolderPath(folder));
                }
            }

            if (folders.Count == 0)
            {
                // With no fully listed folder, a missing path cannot be told apart from a folder
                // that was never scanned, so nothing is marked.
                return 0; // No anchor folders recorded — nothing safe to infer
            }

            // Existing paths are matched case-insensitively, consistent with the folder set.
            HashSet<string> existingSet = new HashSet<string>(existingFilePaths ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);

            int newlyMarked = 0;

            lock (hashes)
            {
                foreach (KeyValuePair<string, FileHashEntry> kvp in hashes)
                {
                    if (kvp.Value.WasMoved)
                    {
                        continue; // Already marked — idempotent, nothing to do
                    }

                    // Hash keys are "{fullPath}|{size}|{dateModifiedUTC}" (see GetHash)
                    int firstPipe = kvp.Key.IndexOf('|');
                    // Everything before the first pipe is the full path. A pipe at position 0 or
                    // no pipe at all means no path can be taken from the key.
                    if (firstPipe <= 0)
                    {
                        continue; // Malformed key — can't recover the full path safely
                    }

                    string fullPath = kvp.Key.Substring(0, firstPipe);

                    string fileFolder;
                    try
                    {
                        fileFolder = Path.GetDirectoryName(fullPath);
                    }
                    catch
                    {
                        continue; // Unusable path — skip rather than guess
                    }

                    if (string.IsNullOrEmpty(fileFolder))
                    {
                        continue;
                    }

                    // Both sides are trimmed of trailing separators and compared
                    // case-insensitively, so "C:\In\" and "C:\in" count as the same folder.
                    if (!folders.Contains(NormalizeFolderPath(fileFolder)))
                    {
                        continue; // Folder wasn't fully listed this run — never guess about it
                    }

                    if (existingSet.Contains(fullPath))
                    {
                        continue; // Still on disk
                    }

                    // Flagging the entry in place needs no dictionary change, so modifying it
                    // during the foreach is allowed.
                    kvp.Value.WasMoved = true;
                    contentDirty = true;
                    newlyMarked++;
                }
            }

            return newlyMarked;
        }

        private static string NormalizeFolderPath(string folderPath)
        {
            // Only trailing separators are removed, so a folder given with or without a final
            // slash normalizes to the same string.
            return folderPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public bool IsMovedFile(string fullPath, long fileSize, DateTime dateModifiedUTC)
        {
            string key = GetHash(fullPath, fileSize, dateModifiedUTC);

            bool isMoved;
            lock (hashes)
            {
                isMoved = hashes.TryGetValue(key, out FileHashEntry entry) && entry.WasMoved;
            }

            return isMoved;
        }

        public bool GetContainsKey(string fullPath, long fileSize, DateTime dateModifiedUTC)
        {
            string key = GetHash(fullPath, fileSize, dateModifiedUTC);
            lock (hashes)
            {
                if (hashes.TryGetValue(key, out FileHashEntry entry))
                {
                    // A hit refreshes AddedDate so files that are still seen keep surviving
                    // retention pruning.
                    entry.AddedDate = DateTime.UtcNow;
                    timestampDirty = true;
                    return true;
                }

                return false;
            }
        }

        public bool IsKnownForAllProfiles(string fullPath, long fileSize, DateTime dateModifiedUTC, HashSet<int> relevantProfileIds)
        {
            string key = GetHash(fullPath, fileSize, dateModifiedUTC);

            lock (hashes)
            {
                if (!hashes.TryGetValue(key, out FileHashEntry entry))
                {
                    return false; // Hash not in our list
                }

                if (entry.WasMoved)
                {
                    return false; // Moved → allow reprocessing
                }

                // The refresh happens only for entries not marked as moved, so moved entries age
                // out normally.
                entry.AddedDate = DateTime.UtcNow;
                timestampDirty = true;

                // An entry with no profile IDs was registered globally and counts as known for
                // every profile.
                if (entry.ProfileIds.Count == 0) // Globally known
                {
                    return true;
                }

                if (relevantProfileIds == null || relevantProfileIds.Count == 0) // No active profile — assume known
                {
                    return true;
                }

                // Return true only if processed by ALL relevant profiles
                return relevantProfileIds.IsSubsetOf(entry.ProfileIds);
            }
        }

        public HashSet<int> GetProcessedProfileIds(string fullPath, long fileSize, DateTime dateModifiedUTC)
        {
            string key = GetHash(fullPath, fileSize, dateModifiedUTC);

            lock (hashes)
            {
                // Returns a copy so callers cannot change the stored set outside the lock.
                return hashes.TryGetValue(key, out FileHashEntry entry) ? new HashSet<int>(entry.ProfileIds) : new HashSet<int>();
            }
        }

        public bool ContainsHash(string hash)
        {
            lock (hashes)
            {
                return hashes.ContainsKey(hash);
            }
        }

        /// <summary>
        /// Builds the hash key from file properties for quick lookup.
        /// </summary>
        public static string GetHash(string fullPath, long fileSize, DateTime dateModifiedUTC)
        {
            // Uses invariant culture and milliseconds, so a key looks like
            // "C:\In\a.pdf|1024|2024-01-02 03:04:05.678". Any change to size or modified time
            // produces a different key, so the file counts as new.
            return $"{fullPath}|{fileSize}|{dateModifiedUTC.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)}";
        }

        /// <summary>
        /// Removes entries that are older than the specified number of days.
        /// </summary>
        public void RemoveEntriesOlderThan(int days)
        {
            // Zero or negative retention disables pruning rather than deleting everything.
            if (days <= 0)
            {
                return;
            }

            lock (hashes)
            {
                DateTime cutoffDate = DateTime.UtcNow.AddDays(-days);
                List<string> keysToRemove = hashes.Where(kvp => kvp.Value.AddedDate < cutoffDate).Select(kvp => kvp.Key).ToList();

                if (keysToRemove.Count == 0)
                {
                    return;
                }

                foreach (string key in keysToRemove)
                {
                    hashes.Remove(key);
                }

                // Save takes the same lock again; Monitor locks are reentrant, so this does not
                // deadlock.
                Save();
            }
        }

        /// <summary>
        /// Deletes the AppData FileHashes.txt, its .bak backup and all
        /// FileHashes_*.tmp orphans from crashed writes — e.g. when file hash
        /// tracking is disabled and leftovers sitting in AppData are stale.
        /// </summary>
        public static void DeleteFile()
        {
            try
            {
                string mainPath = FileHashesFilePath;
                if (File.Exists(mainPath))
                {
                    File.Delete(mainPath);
                }

                string bakPath = FileHashesBakFilePath;
                if (File.Exists(bakPath))
                {
                    File.Delete(bakPath);
                }

                string directory = Path.GetDirectoryName(mainPath);
                if (Directory.Exists(directory))
                {
                    foreach (string orphan in Directory.EnumerateFiles(directory, "FileHashes_*.tmp"))
                    {
                        try
                        {
                            File.Delete(orphan);
                        }
                        catch
                        {
                            // Best-effort — a locked orphan will be picked up by the next
                            // startup cleanup pass.
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Startup cleanup: folds leftover moved-file markers into the in-memory
        /// hashes BEFORE the age-based pruning runs, then prunes entries older than
        /// the configured retention period.
        /// </summary>
        public static void PerformStartupCleanup()
        {
            // Disabled tracker means cleanup also disabled — wipe stale AppData
            // leftovers instead of inheriting them, and discard the orphaned
            // moved-file markers.
            if (!Options.Instance.Processing.EnableFileHashTracking)
            {
                DeleteFile();
                FileHashesOfMovedFiles.DeleteFile();
                return;
            }

            // Moved markers are merged first and get AddedDate = now, so the pruning that follows
            // does not remove them straight away.
            PreloadAndDeleteMovedFiles();
            Instance.RemoveEntriesOlderThan(Options.Instance.Processing.FileHashRetentionDays);
        }

        /// <summary>
        /// Reads any FileHashesOfMovedFiles.txt left over from a previous process,
        /// replays each marker into memory as WasMoved, then deletes the file.
        /// Called before RemoveEntriesOlderThan so newly added moved markers
        /// aren't immediately pruned.
        /// </summary>
        private static void PreloadAndDeleteMovedFiles()
        {
            try
            {
                string movedPath = AppData.GetAppDataPath("FileHashesOfMovedFiles.txt");

                if (!File.Exists(movedPath))
                {
                    return;
                }

                List<string> movedHashes = new List<string>();

                string line;

                using (FileStream fs = new FileStream(movedPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.StartsWith("hash: ") && line.EndsWith(" - Hash: "))
                        {
                            // "hash: " is 6 characters and " - Hash: " is 9, so this keeps only
                            // the text between the two markers. For example, a 40-character line
                            // yields its middle 25 characters.
                            string hash = line.Substring(6, line.Length - 6 - 9);

                            int dashIndex = hash.LastIndexOf(" - ");
                            // Cuts at the last " - " so only the part before it is passed to
                            // MarkAsMoved as the key. If there is no " - ", or it sits at position
                            // 0, the whole text is kept.
                            string hashWithoutProfile = dashIndex > 0 ? hash.Substring(0, dashIndex) : hash;

                            movedHashes.Add(hashWithoutProfile);
                        }
                    }
                }

                foreach (string hash in movedHashes)
                {
                    Instance.MarkAsMoved(hash);
                }

                // Markers are persisted into the main file before the marker file is deleted, so
                // they are not lost if the process stops in between.
                if (movedHashes.Any())
                {
                    Instance.Save();
                }

                // The file is deleted only if reading and merging succeeded; an exception skips
                // this line and keeps the file for the next startup.
                File.Delete(movedPath);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Persists any pending in-memory changes (content changes or AddedDate
        /// refreshes from lookup hits) to AppData — no-op when nothing changed.
        /// </summary>
        public static void SaveAllIfDirty()
        {
            Instance.SaveIfDirty();
        }

        // ──────────────────────────────────────────────────────
        // Private methods
        // ──────────────────────────────────────────────────────

        private void Initialize()
        {
            // Clean up orphaned temp files from crashed writes
            CleanupTempFiles();

            // needsCleanup comes back true only when the main file was missing. A read error
            // leaves it false, which picks the message wording below.
            if (TryLoadFile(FileHashesFilePath, out bool needsCleanup))
            {
                return;
            }

            // Main file missing or corrupted — attempt recovery from .bak
            string bakPath = FileHashesBakFilePath;
            if (!File.Exists(bakPath))
            {
                return;
            }

            // Backup entries are merged into the same dictionary the failed primary read may have
            // partly filled.
            if (TryLoadFile(bakPath, out bool bakCorrupted))
            {
                string reason = $"{(needsCleanup ? "Recovered FileHashes from backup (primary was missing)" : "Recovered FileHashes from backup (primary was unreadable)")}: FileHashes.txt.bak";
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(reason), string.Empty));
            }
        }

        /// <summary>
        /// Removes temp files (*.tmp) that are definitely orphaned,
        /// i.e. last written more than 24 hours ago.
        /// </summary>
        private static void CleanupTempFiles()
        {
            try
            {
                string directory = Path.GetDirectoryName(FileHashesFilePath);
                if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                {
                    return;
                }

                // Only temp files older than 24 hours are removed, so a save still in progress in
                // another process keeps its temp file.
                DateTime cutoff = DateTime.UtcNow.AddHours(-24);
                foreach (string tmpFile in Directory.EnumerateFiles(directory, "FileHashes_*.tmp"))
                {
                    if (File.GetLastWriteTimeUtc(tmpFile) < cutoff)
                    {
                        try 
                        {
                            File.Delete(tmpFile); 
                        }
                        catch
                        { 
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attempts to load hash entries from the specified file.
        /// Returns true if the file exists and was read successfully (even if empty).
        /// Returns false if the file doesn't exist or is corrupted.
        /// </summary>
        private bool TryLoadFile(string filePath, out bool corrupted)
        {
            corrupted = false;

            try
            {
                if (!File.Exists(filePath))
                {
                    // A missing file reports corrupted = true, which Initialize reads as "primary
                    // was missing".
                    corrupted = true; // Treat missing as "not loaded"
                    return false;
                }

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs))
                {
                    string line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.StartsWith("hash: ") && line.EndsWith(" - Hash: "))
                        {
                            // Same marker stripping as the moved-files reader: drop 6 leading and
                            // 9 trailing characters, then AddToList parses what is left.
                            string hash = line.Substring(6, line.Length - 6 - 9);
                            AddToList(hash);
                        }
                    }
                }

                return true;
            }
            catch (FileNotFoundException)
            {
                corrupted = true;
                return false;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }
        }

        private void AddToList(string content)
        {
            FileHashEntry entry = new FileHashEntry();

            // The key and its details are split at the last " - ". A line without one is kept
            // whole as a key with AddedDate MinValue, so the next RemoveEntriesOlderThan prunes
            // it.
            int hashEnd = content.LastIndexOf(" - ");
            if (hashEnd <= 0)
            {
                lock (hashes)
                {
                    hashes[content] = new FileHashEntry
                    {
                        AddedDate = DateTime.MinValue
                    };
                }
                return;
            }

            string details = content.Substring(hashEnd + 3);
            // Details look like "{date}|Profiles: 1, 2|FileMoved/Deleted: False", so the first
            // pipe ends the date text.
            int separatorIndex = details.IndexOf("|");

            string profilesText;

            string hash = content.Substring(0, hashEnd);

            if (separatorIndex > 0)
            {
                string dateText = details.Substring(0, separatorIndex);
                string fieldsText = details.Substring(separatorIndex + 1);

                // If parsing fails, AddedDate stays at default(DateTime), which equals MinValue,
                // so the entry falls out at the next pruning.
                if (DateTime.TryParse(dateText, null, DateTimeStyles.RoundtripKind, out var addedDate))
                {
                    entry.AddedDate = addedDate;
                }

                string[] fields = fieldsText.Split(new[] { "|" }, StringSplitOptions.None);
                foreach (string field in fields)
                {
                    if (field.StartsWith("Profiles: "))
                    {
                        profilesText = field.Substring(10);

                        if (!string.IsNullOrEmpty(profilesText))
                        {
                            // Parts carry a leading space from the ", " join (e.g. " 2").
                            // int.TryParse accepts surrounding whitespace, so they still parse,
                            // and non-numeric parts are skipped.
                            string[] profileParts = profilesText.Split(',');
                            foreach (string profilePart in profileParts)
                            {
                                if (int.TryParse(profilePart, out int profileId))
                                {
                                    entry.ProfileIds.Add(profileId);
                                }
                            }
                        }

                        continue;
                    }

                    if (field.StartsWith("FileMoved/Deleted: "))
                    {
                        // Any value other than "True" (case-insensitive) leaves the entry unmoved.
                        entry.WasMoved = field.Equals("FileMoved/Deleted: True", StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            else
            {
                // Details without a pipe carry only a date. Unparsable text gets MinValue so it is
                // pruned first.
                if (DateTime.TryParse(details, null, DateTimeStyles.RoundtripKind, out var onlyDate))
                {
                    entry.AddedDate = onlyDate;
                }
                else
                {
                    entry.AddedDate = DateTime.MinValue;
                }
            }

            lock (hashes)
            {
                hashes[hash] = entry;
            }
        }

        private void Write(string hash, FileHashEntry entry)
        {
            try
            {
                using (FileStream stream = new FileStream(FileHashesFilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    sw.WriteLine(FormatHashLine(hash, entry));
                    sw.Flush();
                    // Forces the appended line to the physical disk, not just the OS cache, so it
                    // survives a crash right after.
                    stream.Flush(flushToDisk: true);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Formats one hash log line (hash, added date, profiles, moved flag) — shared
        /// between the incremental Write() append path and the atomic full-rewrite
        /// Save() path, so the on-disk format stays identical in both.
        /// </summary>
        private string FormatHashLine(string hash, FileHashEntry entry)
        {
            // Profile IDs are sorted so the same set always produces the same line text, and an
            // empty set writes "Profiles: " with nothing after it, which AddToList reads back as
            // no profiles.
            string profiles = entry.ProfileIds.Any() ? string.Join(", ", entry.ProfileIds.OrderBy(x => x)) : string.Empty;

            string moved = entry.WasMoved ? "True" : "False";

            // This layout must match what TryLoadFile and AddToList parse: the "hash: " prefix,
            // the " - " before the date, pipe-separated fields, and the " - Hash: " suffix.
            return $"hash: {hash} - {entry.AddedDate.ToString("yyyy-MM-dd HH:mm:ss.fff")}|Profiles: {profiles}|FileMoved/Deleted: {moved} - Hash: ";
        }

        /// <summary>
        /// Saves if anything changed — content changes (new hashes, new profile IDs,
        /// WasMoved flag) or timestamp refreshes from lookup hits.
        /// </summary>
        public void SaveIfDirty()
        {
            lock (hashes)
            {
                if (contentDirty || timestampDirty)
                {
                    Save(); // Any pending change (content or timestamp refresh from lookup hits)
                }
            }
        }

        /// <summary>
        /// Saves content changes once the minimum interval since the last save has
        /// elapsed, and timestamp-only updates once TimestampFlushInterval has elapsed,
        /// instead of writing on every single file.
        /// </summary>
        public void SaveIfDirtyThrottled(int minIntervalSeconds)
        {
            lock (hashes)
            {
                TimeSpan sinceLastSave = DateTime.UtcNow - lastSaveTime;
                // Content changes wait minIntervalSeconds; with 30, a save happens once 30 s have
                // passed since the last one. Timestamp-only refreshes wait the full 6 hours.
                bool shouldSave = (contentDirty && sinceLastSave.TotalSeconds >= minIntervalSeconds) || (timestampDirty && sinceLastSave >= TimestampFlushInterval);

                if (shouldSave)
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Throttled save of the singleton instance — see SaveIfDirtyThrottled.
        /// </summary>
        public static void SaveAllIfDirtyThrottled(int minIntervalSeconds)
        {
            Instance.SaveIfDirtyThrottled(minIntervalSeconds);
        }

        /// <summary>
        /// Writes the full in-memory state to the AppData file using an atomic
        /// temp-write + rename strategy: writes to a process-specific temp file,
        /// flushes fully to disk, then atomically replaces the target, keeping
        /// a .bak backup. Takes the 'hashes' lock itself.
        /// </summary>
        private void Save()
        {
            try
            {
                lock (hashes)
                {
                    string targetPath = FileHashesFilePath;

                    // The process ID in the temp name keeps two processes saving at once from
                    // writing into the same temp file.
                    string tempPath = $"{targetPath}.{Environment.ProcessId}.tmp";

                    // Write snapshot to temp file
                    using (FileStream fs = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        // The snapshot is written under the lock, so no entry changes while the
                        // file is being built.
                        foreach (KeyValuePair<string, FileHashEntry> kvp in hashes)
                        {
                            sw.WriteLine(FormatHashLine(kvp.Key, kvp.Value));
                        }

                        sw.Flush();
                        fs.Flush(flushToDisk: true);
                    }

                    // Atomic replace with .bak backup (with internal fallback)
                    FileHelper.ReplaceFileAtomically(tempPath, targetPath, FileHashesBakFilePath);

                    // Reset dirty flag and tracking timestamp
                    contentDirty = false;
                    // Flags are cleared only after the replace succeeds. If it throws, the catch
                    // keeps them set and a later save retries.
                    timestampDirty = false;
                    lastSaveTime = DateTime.UtcNow;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private static string FileHashesFilePath => AppData.GetAppDataPath("FileHashes.txt");

        private static string FileHashesBakFilePath => AppData.GetAppDataPath("FileHashes.txt.bak");
    }
}
