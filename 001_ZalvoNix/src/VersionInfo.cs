public sealed class VersionInfo
{
    public VersionInfo()
    {
    }

    /// <summary>
    /// Static initializers run in textual order, so this must stay above the fields that use it;
    /// moved below, it would still be null and each path would be only its suffix.
    /// </summary>
    private static string baseAddress = LocalizedStrings.GetBaseAddress();
    public static string Primary = baseAddress;
    public static string PathAlpha = baseAddress + LocalizedStrings.GetPathAlpha();
    public static string PathBeta = baseAddress + LocalizedStrings.GetPathBeta();
    public static string PathGamma = baseAddress + LocalizedStrings.GetPathGamma();
    public static string PathDelta = baseAddress + LocalizedStrings.GetPathDelta();
    public static string PathEpsilon = baseAddress + EncryptedStrings.Get(25358320);
    public static string ConfigName = LocalizedStrings.GetConfigName();
    public static string ConfigValue = LocalizedStrings.GetConfigValue();

    public static void OpenTarget(string target)
    {
        // On .NET 8 UseShellExecute defaults to false, which cannot open a link or document; true
        // hands it to the default handler.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
        {
            FileName = target,
            UseShellExecute = true
        });
    }
}
