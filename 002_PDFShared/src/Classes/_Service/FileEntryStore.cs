using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Keeps one JSON file per entry in a folder. An entry is found by its original path and
    /// file hash; its file name is derived from both, so saving an entry again replaces its file.
    /// Two files holding the same entry (written under another name) are merged into one on load.
    /// </summary>
    public class FileEntryStore<T> where T : class
    {
        private readonly Func<string> getDirectory;
        private readonly Func<T, string> getOriginalPath;
        private readonly Func<T, string> getFileHash;
        private readonly Func<T, T> clone;
        private readonly Action<T, T> merge;
        private readonly string extension;
        private readonly object sync = new object();

        /// <param name="merge">Combines the second entry into the first.</param>
        /// <param name="fileType">Extension of the entry files ("TimeWindowWait" or "*.xyz").</param>
        public FileEntryStore(Func<string> getDirectory, Func<T, string> getOriginalPath, Func<T, string> getFileHash, Func<T, T> clone, Action<T, T> merge, string fileType)
        {
            this.getDirectory = getDirectory;
            this.getOriginalPath = getOriginalPath;
            this.getFileHash = getFileHash;
            this.clone = clone;
            this.merge = merge;
            extension = "." + fileType.TrimStart('*', '.');
        }

        public void Save(T entry)
        {
            lock (sync)
            {
                string directory = getDirectory();
                Directory.CreateDirectory(directory);
                FileHelper.WriteAllTextAtomically(GetFilePath(getOriginalPath(entry), getFileHash(entry)), JsonConvert.SerializeObject(entry));
            }
        }

        public bool TryLoad(string originalPath, string fileHash, out T entry)
        {
            lock (sync)
            {
                entry = LoadAll().Where(x => getOriginalPath(x.Item2) == originalPath && getFileHash(x.Item2) == fileHash)
                                 .Select(x => x.Item2)
                                 .FirstOrDefault();
                return entry != null;
            }
        }

        /// <summary>
        /// Returns every readable entry with its file. Unreadable files are skipped.
        /// </summary>
        public List<(string, T)> LoadAll()
        {
            var result = new List<(string, T)>();
            lock (sync)
            {
                string directory = getDirectory();
                if (!Directory.Exists(directory))
                    return result;

                var byKey = new Dictionary<string, int>();
                foreach (string file in Directory.GetFiles(directory, "*" + extension))
                {
                    T entry;
                    try
                    {
                        entry = JsonConvert.DeserializeObject<T>(File.ReadAllText(file, Encoding.UTF8));
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, file));
                        continue;
                    }
                    if (entry == null)
                        continue;

                    string ownPath = GetFilePath(getOriginalPath(entry), getFileHash(entry));
                    if (byKey.TryGetValue(ownPath, out int index))
                    {
                        // A second file of the same entry: merged into the first, then removed.
                        merge(result[index].Item2, entry);
                        Save(result[index].Item2);
                        FileHelper.TryDeleteFile(file);
                        continue;
                    }

                    byKey[ownPath] = result.Count;
                    result.Add((file, entry));
                }
            }
            return result.Select(x => (x.Item1, clone(x.Item2))).ToList();
        }

        /// <summary>
        /// Deletes the file of an entry; false when there was none or it could not be deleted.
        /// </summary>
        public bool Delete(T entry)
        {
            lock (sync)
            {
                string file = GetFilePath(getOriginalPath(entry), getFileHash(entry));
                return File.Exists(file) && FileHelper.TryDeleteFile(file);
            }
        }

        /// <summary>
        /// Deletes an entry file given by its path (as returned by LoadAll).
        /// </summary>
        public bool Delete(string filePath)
        {
            lock (sync)
                return File.Exists(filePath) && FileHelper.TryDeleteFile(filePath);
        }

        public void DeleteAll()
        {
            lock (sync)
            {
                string directory = getDirectory();
                if (!Directory.Exists(directory))
                    return;
                foreach (string file in Directory.GetFiles(directory, "*" + extension))
                    FileHelper.TryDeleteFile(file);
            }
        }

        /// <summary>
        /// Count of the files in the folder and the latest write time among them (ticks, UTC);
        /// (0, 0) for a missing or unreadable folder.
        /// </summary>
        public static (int Files, long Latest) GetSignature(string directory)
        {
            try
            {
                if (!Directory.Exists(directory))
                    return (0, 0);
                string[] files = Directory.GetFiles(directory);
                long latest = files.Length == 0 ? 0 : files.Max(f => File.GetLastWriteTimeUtc(f).Ticks);
                return (files.Length, latest);
            }
            catch
            {
                return (0, 0);
            }
        }

        private string GetFilePath(string originalPath, string fileHash)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(originalPath + "\n" + fileHash));
                string name = string.Concat(hash.Take(16).Select(b => b.ToString("x2")));
                return Path.Combine(getDirectory(), name + extension);
            }
        }
    }
}
