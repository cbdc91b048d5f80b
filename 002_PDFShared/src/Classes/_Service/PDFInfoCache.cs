namespace PDFShared.Classes._Service
{
    /// <summary>
    /// The data read from PDF files that stays in memory between tasks.
    /// </summary>
    public static class PDFInfoCache
    {
        /// <summary>
        /// Forgets what was read from the file, so the next task reads the new content a task
        /// just wrote there.
        /// </summary>
        public static void RemovePathFromStorage(string path, Profile profile)
        {
            PDFDataProvider.Instance.ClearCacheForPath(path);
        }
    }
}
