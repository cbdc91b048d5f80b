namespace PDFShared.Classes
{
    /// <summary>
    /// Attaches the profile's document script to a file a task wrote. Profiles of this version hold
    /// no document script, so nothing is attached.
    /// </summary>
    public static class ProfileScriptHelper
    {
        public static void AttachScriptIfProfileWasModified(string path, Profile profile)
        {
        }
    }
}
