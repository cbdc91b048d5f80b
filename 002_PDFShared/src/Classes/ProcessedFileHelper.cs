namespace PDFShared.Classes
{
    /// <summary>
    /// Stamps processing metadata into a file a task wrote, where its profile asks for it. Profiles
    /// of this version hold no such setting, so the file is left as written.
    /// </summary>
    public static class ProcessedFileHelper
    {
        public static void UpdateMetadataAndCreationDateProcessed(string path, Profile profile)
        {
        }
    }
}
