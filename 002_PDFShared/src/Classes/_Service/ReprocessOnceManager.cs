/*
 * Keeps a per-PDF count of remaining exemptions, stored as one JSON file per entry in a folder,
 * and identifies each PDF by its full path, file size and modification time. RegisterExemption
 * creates an entry unless an active one exists. IsExempt answers from an in-memory set of active
 * hashes, which is built lazily from the files. ConsumeExemption counts an entry down on disk and
 * removes it at zero, and CleanupStale deletes old or unreadable files. The cache and the entry
 * files are read and changed under a single lock object, and operations that delete files discard
 * the cache so it is rebuilt from disk.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PDFShared.Classes._Service {
    public class ReprocessOnceManager {
        /// <summary>
        /// Subfolder name that the private constructor appends to the application data directory.
        /// </summary>
        public const string cFolderName = "ReprocessOnce";

        /// <summary>
        /// Shared instance rooted in the application data folder; the public constructor lets
        /// callers supply any other folder instead.
        /// </summary>
        public static readonly ReprocessOnceManager Instance = new ReprocessOnceManager();

        /// <summary>
        /// Invoked on every use rather than once, so each read, write and enumeration asks the
        /// provider again.
        /// </summary>
        private readonly Func<string> resolveFolderPath;

        private readonly object lockObject = new object();

        /// <summary>
        /// Hashes of entry files that still have remaining iterations; null means the set must be
        /// rebuilt from disk by EnsureActiveHashes, and CleanupStale and ClearAllForTests reset it
        /// to null.
        /// </summary>
        private HashSet<string> activeHashes;

        private ReprocessOnceManager() : this(() => Path.Combine(AppData.GetAppDataDirectory(), cFolderName)) { }

        public ReprocessOnceManager(Func<string> folderPathProvider) {
            resolveFolderPath = folderPathProvider;
        }

        /// <summary>
        /// A null info or a null OriginalPath is never exempt; the first call after a reset reads
        /// every entry file to fill the cache.
        /// </summary>
        public bool IsExempt(PDFInfo pdfInfo) {
            if (pdfInfo?.OriginalPath == null) {
                return false;
            }

            string hash = GetExemptionHash(pdfInfo);
            lock (lockObject) {
                return EnsureActiveHashes().Contains(hash);
            }
        }

        /// <summary>
        /// Ignores null input and counts below 1, and leaves an already active entry untouched, so
        /// registering 3 and then 5 keeps the existing entry at 3.
        /// </summary>
        public void RegisterExemption(PDFInfo pdfInfo, int iterationCount) {
            if (pdfInfo?.OriginalPath == null) {
                return;
            }

            if (iterationCount < 1) {
                return;
            }

            string hash = GetExemptionHash(pdfInfo);
            lock (lockObject) {
                if (EnsureActiveHashes().Contains(hash)) {
                    return;
                }

                ReprocessOnceEntry entry = new ReprocessOnceEntry {
                    Hash = hash,
                    RemainingIterations = iterationCount,
                    TotalIterations = iterationCount,
                    CreatedUtc = DateTime.UtcNow
                };
                WriteEntry(entry);
                // EnsureActiveHashes above has already made the cache non-null, so the new hash is
                // added to the live set.
                activeHashes?.Add(hash);
            }
        }

        /// <summary>
        /// Reads the entry file directly rather than the cache and returns how many uses have been
        /// consumed out of the total, or (0, 0) when no entry exists. With a total of 3 the calls
        /// return (1, 3), (2, 3) and then (3, 3), and the third call deletes the file.
        /// </summary>
        public (int current, int total) ConsumeExemption(PDFInfo pdfInfo) {
            if (pdfInfo?.OriginalPath == null) {
                return (0, 0);
            }

            string hash = GetExemptionHash(pdfInfo);
            ReprocessOnceEntry entry;
            lock (lockObject) {
                entry = ReadEntryByHash(hash);
                if (entry == null) {
                    return (0, 0);
                }

                // An entry whose TotalIterations is 0, as when the field is absent from the JSON,
                // uses the remaining count from before the decrement as its total.
                int total = entry.TotalIterations > 0 ? entry.TotalIterations : entry.RemainingIterations;
                entry.RemainingIterations--;
                int current = total - entry.RemainingIterations;
                if (entry.RemainingIterations <= 0) {
                    DeleteEntry(hash);
                    activeHashes?.Remove(hash);
                }
                else {
                    WriteEntry(entry);
                }

                return (current, total);
            }
        }

        /// <summary>
        /// Deletes entries older than maxAgeDays by CreatedUtc, with a default of 7, and also
        /// deletes files that deserialize to null; zero or negative ages do nothing.
        /// </summary>
        public void CleanupStale(int maxAgeDays = 7) {
            if (maxAgeDays <= 0) {
                return;
            }

            string folder = resolveFolderPath();
            if (!Directory.Exists(folder)) {
                return;
            }

            DateTime threshold = DateTime.UtcNow.AddDays(-maxAgeDays);
            lock (lockObject) {
                foreach (string file in EnumerateEntries(folder)) {
                    try {
                        ReprocessOnceEntry entry = ReadEntry(file);
                        if (entry == null || entry.CreatedUtc < threshold) {
                            DeleteFile(file);
                        }
                    }
                    catch {
                        DeleteFile(file);
                    }
                }

                // Files were deleted, so the cache is dropped and the next check rebuilds it from
                // whatever is left.
                activeHashes = null;
            }
        }

        public int GetEntryCountForTests() {
            string folder = resolveFolderPath();
            if (!Directory.Exists(folder)) {
                return 0;
            }

            lock (lockObject) {
                return EnumerateEntries(folder).Count();
            }
        }

        /// <summary>
        /// Drops the cache before deleting, so the next check rebuilds from the emptied folder.
        /// </summary>
        public void ClearAllForTests() {
            lock (lockObject) {
                activeHashes = null;
                string folder = resolveFolderPath();
                if (!Directory.Exists(folder)) {
                    return;
                }

                foreach (string file in EnumerateEntries(folder)) {
                    DeleteFile(file);
                }
            }
        }

        /// <summary>
        /// Callers hold the lock. Unreadable files, entries with no hash and entries with zero or
        /// fewer remaining iterations are left out of the set.
        /// </summary>
        private HashSet<string> EnsureActiveHashes() {
            if (activeHashes != null) {
                return activeHashes;
            }

            HashSet<string> hashes = new HashSet<string>();
            string folder = resolveFolderPath();
            if (Directory.Exists(folder)) {
                foreach (string file in EnumerateEntries(folder)) {
                    ReprocessOnceEntry entry = ReadEntry(file);
                    if (entry != null && entry.RemainingIterations > 0 && !string.IsNullOrEmpty(entry.Hash)) {
                        hashes.Add(entry.Hash);
                    }
                }
            }

            activeHashes = hashes;
            return activeHashes;
        }

        private static string GetExemptionHash(PDFInfo pdfInfo) {
            return FileHashes.GetHash(pdfInfo.OriginalPath.GetFullPath(), pdfInfo.FileSize, pdfInfo.DateModifiedUTC);
        }

        private string GetEntryPath(string hash) {
            string fileName = GetHashFileName(hash) + ".json";
            return Path.Combine(resolveFolderPath(), fileName);
        }

        /// <summary>
        /// The hash string is run through SHA-256 and Base64 encoded with '/' and '+' replaced and
        /// '=' padding removed, so it can serve as a file name. The 32 bytes become 44 characters,
        /// which trim to 43.
        /// </summary>
        private static string GetHashFileName(string hash) {
            using SHA256 sha256 = SHA256.Create();
            byte[] bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(hash));
            return Convert.ToBase64String(bytes).Replace('/', '_').Replace('+', '-').TrimEnd('=');
        }

        private ReprocessOnceEntry ReadEntryByHash(string hash) {
            string filePath = GetEntryPath(hash);
            if (!File.Exists(filePath)) {
                return null;
            }

            return ReadEntry(filePath);
        }

        /// <summary>
        /// Any read or parse failure returns null, so callers treat a corrupt file like a missing
        /// one.
        /// </summary>
        private static ReprocessOnceEntry ReadEntry(string filePath) {
            try {
                string json = File.ReadAllText(filePath);
                return JsonConvert.DeserializeObject<ReprocessOnceEntry>(json);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Creates the folder first so the first write succeeds. Write failures are logged and not
        /// thrown.
        /// </summary>
        private void WriteEntry(ReprocessOnceEntry entry) {
            Directory.CreateDirectory(resolveFolderPath());
            string filePath = GetEntryPath(entry.Hash);
            try {
                File.WriteAllText(filePath, JsonConvert.SerializeObject(entry, Formatting.Indented));
            }
            catch (Exception ex) {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private void DeleteEntry(string hash) {
            DeleteFile(GetEntryPath(hash));
        }

        /// <summary>
        /// A missing file or a failed delete is silently ignored.
        /// </summary>
        private static void DeleteFile(string filePath) {
            try {
                if (File.Exists(filePath)) {
                    File.Delete(filePath);
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Only top-level files with the .json extension count as entries.
        /// </summary>
        private static IEnumerable<string> EnumerateEntries(string folder) {
            return Directory.EnumerateFiles(folder, "*.json", SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// The entry also stores the hash itself, because the file name is a one-way digest of that
        /// hash and the cache is rebuilt from file contents.
        /// </summary>
        private sealed class ReprocessOnceEntry {
            public string Hash { get; set; } = string.Empty;
            public int RemainingIterations { get; set; }

            public int TotalIterations { get; set; }

            public DateTime CreatedUtc { get; set; }
        }
    }
}
