public sealed partial class ProcessingMonitor2
{
    /// <summary>
    /// What HandleCommand is asked to do; the commands it has no case for are taken and dropped.
    /// </summary>
    public enum Command
    {
        HideNotification,
        ShowNotification,
        ViewActivityTracker,
        ViewHelp,
        CancelBackup,
        ClearFilteredLog,
        ClearLog,
        ReloadProfiles,
        Start,
        // Another version's main window (frmZalvoNix) sends these; HandleCommand has no case for them.
        Disable,
        MakeSelected,
        // HandleCommand's CancelBackup case marks a backup as due (backupThrottle.Block, which
        // CheckAutoBackup then runs); that is what the profile save asks for under this name.
        CreateBackup = CancelBackup
    }
}
