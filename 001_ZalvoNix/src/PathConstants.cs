/// <summary>
/// Builds the program's folder and file paths once, on first use, by appending resource-supplied
/// names to one base folder; ConfigPath and ExportPath use the returned value alone, without the
/// base.
/// </summary>
public sealed class PathConstants
{
    /// <summary>
    /// Static initializers run in declaration order, so BasePath must stay above the fields that
    /// read it.
    /// </summary>
    private static string BasePath = ResourceStrings.BaseFolder();
    public static string PrimaryPath = BasePath;
    public static string LogPath = BasePath + ResourceStrings.LogFolder();
    public static string SecondaryPath = BasePath + ResourceStrings.SecondaryFolder();
    public static string CachePath = BasePath + ResourceStrings.CacheFolder();
    public static string TempPath = BasePath + ResourceStrings2.Lookup(-734791623);
    public static string ManualPath = BasePath + ResourceStrings.ManualFile();
    public static string ConfigPath = ResourceStrings.ConfigFile();
    public static string ExportPath = ResourceStrings.ExportFolder();
}
