namespace PDFShared.Classes.TaskProcessing
{
    /// <summary>
    /// Applies the profile's PDF marks to a file a task wrote. Profiles of this version hold no
    /// marks, so the file is left as written.
    /// </summary>
    public static class UnifiedTaskProcessing
    {
        public static void ApplyPdfMarksIfNeeded(string path, Profile profile)
        {
        }
    }
}
