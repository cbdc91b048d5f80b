namespace PDFShared.Classes
{
    /// <summary>
    /// Moves a file a task wrote on where its profile asks for it. Profiles of this version hold no
    /// such setting, so the file stays where the task wrote it.
    /// </summary>
    public static class PDFFile
    {
        public static void HandleFileMove(string path, Profile profile)
        {
        }
    }
}
