/*
 * Finds entries whose file is missing, but only where the file's folder or its drive root can be
 * reached, so files on detached drives or unreachable shares are not reported. The first overload
 * checks the real file system; the second takes the existence checks as delegates. Folder and root
 * results are cached case-insensitively for one call, so many entries in one folder cost a single
 * check.
 */
namespace PDFShared.Classes
{
    public static class MissingFileCheck
    {
        public static List<T> GetEntriesWithMissingFile<T>(IEnumerable<T> entries, Func<T, string> getFilePath)
        {
            return GetEntriesWithMissingFile(entries, getFilePath, Directory.Exists, File.Exists);
        }

        public static List<T> GetEntriesWithMissingFile<T>(IEnumerable<T> entries, Func<T, string> getFilePath, Func<string, bool> directoryExists, Func<string, bool> fileExists)
        {
            var result = new List<T>();
            var dirExistsCache = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            var drivePresenceCache = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

            foreach (var entry in entries)
            {
                string filePath;
                string directory;
                string driveRoot;
                try
                {
                    filePath = getFilePath(entry);
                    // Entries without a path are skipped, not reported.
                    if (string.IsNullOrEmpty(filePath))
                        continue;
                    directory = Path.GetDirectoryName(filePath) ?? string.Empty;
                    driveRoot = Path.GetPathRoot(filePath) ?? string.Empty;
                }
                catch
                {
                    // A path that makes GetDirectoryName or GetPathRoot throw is skipped rather
                    // than reported.
                    continue;
                }

                // A bare name such as "a.pdf" has no directory and is skipped.
                if (directory.Length == 0)
                    continue;

                if (!dirExistsCache.TryGetValue(directory, out var dirPresent))
                {
                    // For "D:\Scans\x.pdf", D:\Scans is checked first and D:\ only if that fails;
                    // both share one cache, so the root is checked once per call.
                    dirPresent = IsDrivePresent(directory, drivePresenceCache, directoryExists) || (driveRoot.Length > 0 && IsDrivePresent(driveRoot, drivePresenceCache, directoryExists));
                    dirExistsCache[directory] = dirPresent;
                }
                if (!dirPresent)
                    continue;

                // Passing true means a throwing file check counts as present, so errors never add
                // an entry.
                if (!IsFilePresent(fileExists, filePath, true))
                    result.Add(entry);
            }

            return result;
        }

        /// <summary>
        /// Returns errorResult instead of letting the check's exception escape.
        /// </summary>
        private static bool IsFilePresent(Func<string, bool> fileExists, string filePath, bool errorResult)
        {
            try
            {
                return fileExists(filePath);
            }
            catch
            {
                return errorResult;
            }
        }

        #region utility functions

        /// <summary>
        /// A throwing directory check is cached as absent for the rest of the call.
        /// </summary>
        private static bool IsDrivePresent(string aPath, Dictionary<string, bool> driveExistsCache, Func<string, bool> directoryExists)
        {
            if (!driveExistsCache.TryGetValue(aPath, out var result))
                driveExistsCache[aPath] = result = IsFilePresent(directoryExists, aPath, false);

            return result;
        }

        #endregion
    }
}
