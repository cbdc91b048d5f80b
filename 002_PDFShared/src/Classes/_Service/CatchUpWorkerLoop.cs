namespace PDFShared.Classes._Service;

/// <summary>
/// Restart-on-timeout loop for the Catch Up (archive) worker. Runs one worker pass at a time and
/// reacts to its exit code: 10 (timeout) skips the offending file via the queue and starts a
/// fresh pass; any other code ends the loop. Timeout restarts are capped at
/// <paramref name="maxTimeoutRestarts"/>, so a pathological file can't loop forever.
/// The first pass is run with <see langword="false"/>, every later pass with <see langword="true"/>.
/// </summary>
public static class CatchUpWorkerLoop
{
    /// <param name="queue">The queue the worker drains and the loop trims on timeout.</param>
    /// <param name="maxTimeoutRestarts">Maximum timeout-restarts permitted; 0 disables restarting.</param>
    /// <param name="runWorker">
    /// Runs one pass with the requested flag. Must start the worker and block until it exits, returning
    /// its exit code and the <c>FilePath</c> of the file it was processing when it exited (<see langword="null"/>
    /// if unknown).
    /// </param>
    /// <param name="onTimeoutSkipped">Optional callback fired after each timeout skip, before the next pass runs (path removed from queue, restart count). Use it for logging.</param>
    /// <param name="onCapReached">Optional callback fired when the loop exits because the timeout-restart cap was hit. Use it for notification.</param>
    public static void Run(CatchUpQueueManager queue, int maxTimeoutRestarts, Func<bool, (int, string)> runWorker, Action<string, int> onTimeoutSkipped = null, Action<int> onCapReached = null)
    {
        if (queue == null)
        {
            throw new ArgumentNullException(nameof(queue));
        }

        if (runWorker == null)
        {
            throw new ArgumentNullException(nameof(runWorker));
        }

        int consecutiveTimeouts = 0;
        // Starting true makes the first pass receive false and every pass after a timeout receive
        // true.
        bool processFullQueue = true;

        while (true)
        {
            (int exitCode, string exitedFile) = runWorker(!processFullQueue);

            // Any exit code other than 10, including success and other failures, ends the loop
            // without touching the queue.
            if (exitCode != 10)
            {
                break;
            }

            // Remove the offending file so it can't immediately re-time-out, then notify the initiator
            // that a file was skipped. exitedFile may be null; RemoveFromQueue ignores that.
            queue.RemoveFromQueue(exitedFile);
            // The count passed is this timeout's ordinal, 1-based, before the cap check.
            onTimeoutSkipped?.Invoke(exitedFile, consecutiveTimeouts + 1);

            // Stop once the number of timeout restarts exceeds the cap.
            if (++consecutiveTimeouts > maxTimeoutRestarts)
            {
                onCapReached?.Invoke(maxTimeoutRestarts);
                break;
            }

            processFullQueue = false;
        }
    }
}
