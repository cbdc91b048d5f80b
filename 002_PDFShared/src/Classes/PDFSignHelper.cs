namespace PDFShared.Classes
{
    /// <summary>
    /// Signs a file a task wrote, where its profile asks for a signature. Profiles of this version
    /// hold no signing settings, so nothing is signed.
    /// </summary>
    public static class PDFSignHelper
    {
        public static void SignIfConfigured(string path, Profile profile)
        {
        }
    }
}
