/*
 * Keeps a shared map from a PDF's original file path to the path where that file can be found now.
 * The map is filled lazily on the first lookup, from the PDF infos known at that point. Rename
 * keeps individual entries up to date afterwards.
 */
using System.Collections.Generic;
using System.IO;

namespace PDFShared.Classes._Service
{
    internal sealed class ProcessSplittingSender
    {
        private bool _isLookupCompleted = false;
        private Dictionary<string, string> _originalPathToCurrentPath = new Dictionary<string, string>();
        public ProcessSplittingSender() { }

        public static readonly ProcessSplittingSender Instance = new();

        private void InitializeOriginalPathDictionary()
        {
            var allPDFInfosEnumerated = PDFInfos.Instance.GetPDFInfosEnumerated();
            foreach (var pdfInfo in allPDFInfosEnumerated)
            {
                // PDF infos whose original path lacks a folder or a file name are skipped.
                if (string.IsNullOrEmpty(pdfInfo.OriginalPath?.FolderPath)) continue;
                if (string.IsNullOrEmpty(pdfInfo.OriginalPath?.FileName)) continue;

                var originalPath = pdfInfo.OriginalPath.GetFullPath();
                // If the current path is incomplete, the original path is used in its place.
                var currentPath = string.IsNullOrEmpty(pdfInfo.CurrentPath?.FolderPath) ||
                                    string.IsNullOrEmpty(pdfInfo.CurrentPath?.FileName)
                                    ? originalPath
                                    : pdfInfo.CurrentPath.GetFullPath();

                // When several infos share an original path, the first one wins. Entries that
                // Rename added earlier are also kept.
                if (_originalPathToCurrentPath.ContainsKey(originalPath)) continue;
                // Where the file still exists at its original path, that path takes precedence. If
                // neither path exists on disk, no entry is made.
                if (System.IO.File.Exists(originalPath))
                {
                    _originalPathToCurrentPath.Add(originalPath, originalPath);
                }
                else if (System.IO.File.Exists(currentPath))
                {
                    _originalPathToCurrentPath.Add(originalPath, currentPath);
                }
            }
            _isLookupCompleted = true;
        }

        /// <summary>
        /// Replaces any entry for originalPath. If the file exists at neither location, the entry
        /// is just removed. This call does not trigger the lazy initialization.
        /// </summary>
        public void Rename(string originalPath, string newPath)
        {
            if (_originalPathToCurrentPath.ContainsKey(originalPath))
            {
                _originalPathToCurrentPath.Remove(originalPath);
            }
            if (File.Exists(originalPath))
            {
                _originalPathToCurrentPath.Add(originalPath, originalPath);
            }
            else if (File.Exists(newPath))
            {
                _originalPathToCurrentPath.Add(originalPath, newPath);
            }
        }

        public bool TryGetCurrentFilePath(string originalFilePath, out string currentPath)
        {
            if(!_isLookupCompleted)
            {
                InitializeOriginalPathDictionary();
            }
            // Unknown paths fall back to themselves. The result reports only whether a file exists
            // at the resolved path.
            currentPath = originalFilePath;
            if (_originalPathToCurrentPath.ContainsKey(originalFilePath))
            {
                currentPath = _originalPathToCurrentPath[originalFilePath];
            }
            return File.Exists(currentPath);
        }
    }
}
