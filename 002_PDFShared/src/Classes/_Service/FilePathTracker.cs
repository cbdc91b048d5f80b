using System;
using System.Collections.Concurrent;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Where each file being processed is now, by the path it was found at.
    /// </summary>
    public sealed class FilePathTracker
    {
        private readonly ConcurrentDictionary<string, string> currentPaths = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static FilePathTracker Instance { get; } = new FilePathTracker();

        private FilePathTracker()
        {
        }

        public void SetCurrentPath(string originalPath, string currentPath)
        {
            currentPaths[originalPath] = currentPath;
        }
    }
}
