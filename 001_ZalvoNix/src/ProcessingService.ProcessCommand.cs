public sealed partial class ProcessingService
{
    /// <summary>
    /// The commands queued to the processing service: those its queue handles, and those the main
    /// window and the progress dialog queue (post-processing, pause, resume).
    /// </summary>
    public enum ProcessCommand
    {
        CheckNow,
        ForceNextWork,
        ForceWork,
        CreateBackup,
        RemovePDFs,
        ResetRemovedPDFs,
        PostProcessing,
        Pause,
        Resume
    }
}
