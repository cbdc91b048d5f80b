public sealed partial class LanguagePackInstallService
{
    /// <summary>
    /// Where the OCR language packs the profiles need stand; a new status is Installed (nothing
    /// left to install) until work is queued.
    /// </summary>
    public enum InstallState
    {
        Installed,
        Queued,
        Installing,
        Failed
    }
}
