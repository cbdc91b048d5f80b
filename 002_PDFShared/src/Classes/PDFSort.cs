namespace PDFShared.Classes
{
    /// <summary>
    /// Sorts a file a task wrote into a folder by its profile's sorting rules. Profiles of this
    /// version hold no such rules, so the file stays where the task put it.
    /// </summary>
    public static class PDFSort
    {
        public static void SortFile(string path, Profile profile)
        {
        }
    }
}
