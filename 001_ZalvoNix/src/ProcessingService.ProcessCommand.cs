public sealed partial class ProcessingService
{
    /// <summary>
    /// Commands queued to the service (EnqueueCommand) and handled one a tick (ProcessCommands).
    /// </summary>
    public enum ProcessCommand
    {
        CheckNow,
        ForceNextWork,
        ForceWork,
        CreateBackup,
        RemovePDFs,
        ResetRemovedPDFs,
        Pause,
        Resume,
        PostProcessing
    }

    /// <summary>
    /// The history is read again after a processing run unless the service is paused.
    /// </summary>
    public bool CanRefresh()
    {
        return !IsPaused();
    }
}
