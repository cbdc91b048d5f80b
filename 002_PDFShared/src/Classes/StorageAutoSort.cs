namespace PDFShared.Classes
{
    /// <summary>
    /// Sorts a stored file by its profile's automatic sorting. Profiles of this version hold no
    /// such setting, so the file stays where the task stored it.
    /// </summary>
    public static class StorageAutoSort
    {
        public static void ProcessSorting(string path, Profile profile)
        {
        }
    }
}
