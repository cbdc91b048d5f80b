using PDFShared.Classes;

public sealed partial class ProcessingMonitor2
{
    /// <summary>
    /// Runs the processor is asked to start from the main program.
    /// </summary>
    public enum BackendProcess
    {
        ProcessCatchUpFiles
    }

    /// <summary>
    /// Asks the processor over IPC to process the catch-up files queued by the catch-up dialog
    /// (its post-processing run; IPCData.CancelPostProcessing stops it).
    /// </summary>
    public void HandleCommand(BackendProcess process)
    {
        lock (commandLock)
        {
            IPCData.PendingUserAction = IPCData.UserActions.RequestPostProcessor;
        }
    }

    /// <summary>
    /// The history can be read at once while the processor is idle; during a run the monitor
    /// waits for its own interval instead.
    /// </summary>
    public bool StartUpdateWaitForForegroundAccess()
    {
        return IPCData.GetIsExecutionIdle();
    }
}
