/*
 * Acts as a singleton supervisor that runs a 100 ms timer loop for a separate processor process
 * and works out the status text shown to the user. Start resets the shared IPCData timestamps and
 * builds the timer disabled, so ticks begin only after Restart. Each tick runs throttled steps in
 * a fixed order: shutdown signals, processor lifecycle (kill when silent, relaunch after a license
 * check), heartbeat, automatic backup, one queued log command, status text, pause text and drive
 * mappings. HandleCommand runs on the caller's thread and passes work to the timer thread through
 * pendingCommands under commandLock. busyFlag keeps ticks from overlapping.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

public sealed partial class ProcessingMonitor2
{

    /// <summary>
    /// When true, ManageProcessorLifecycle still kills a silent processor but returns before it
    /// would launch a new one.
    /// </summary>
    private bool isSuppressed;
    /// <summary>
    /// Replaced as a whole by CreateTimer. OnTimerElapsed reads it to detect a tick that arrives
    /// around teardown.
    /// </summary>
    private Timer timer;

    /// <summary>
    /// Changed only through Interlocked. A tick that finds it at 1 returns at once instead of
    /// waiting. Stop and Restart force it back to 0.
    /// </summary>
    private int busyFlag; // 0 idle, 1 busy (re-entrancy guard)

    /// <summary>
    /// Shown until the first UpdateStatus runs. After that, every tick overwrites it, and
    /// GetStatusMessage returns whatever the last writer set.
    /// </summary>
    private string statusMessage = LocalizedStrings.GetResourceString25376600();

    /// <summary>
    /// Guards pendingCommands, which HandleCommand fills on the caller's thread and
    /// ProcessPendingCommand drains on the timer thread.
    /// </summary>
    private object commandLock = new object();

    // Processor management state (only valid in normal mode)
    private volatile bool isDegraded;
    /// <summary>
    /// Only ClearLog and ClearFilteredLog are queued here. The timer drains at most one per tick,
    /// and only while CanHandleCommands is true.
    /// </summary>
    private Queue<Command> pendingCommands = new Queue<Command>();
    /// <summary>
    /// Tracks automatic backup attempts for CheckAutoBackup. Command.CancelBackup calls Block on
    /// it.
    /// </summary>
    private readonly AttemptThrottle backupThrottle = new AttemptThrottle();

    // Throttling for expensive logic
    private DateTime lastShutdownCheck = DateTime.MinValue; // shutdown watcher throttle
    /// <summary>
    /// Starting at DateTime.MinValue makes the elapsed span huge, so the first tick passes this
    /// throttle and the ones next to it.
    /// </summary>
    private DateTime lastLifecycleCheck = DateTime.MinValue; // processor lifecycle throttle
    private DateTime lastHeartbeat = DateTime.MinValue; // heartbeat throttle
    private DateTime lastDriveMappingRefresh = DateTime.MinValue; // drive mapping refresh throttle

    // How long to wait before checking the license again after it was rejected
    private static readonly TimeSpan LicenseRetryDelay = TimeSpan.FromSeconds(60);

    /// <summary>
    /// UTC time of the last rejected license check. ManageProcessorLifecycle compares it with
    /// LicenseRetryDelay before checking again. It is set back to MinValue after a passing check
    /// and by ClearLicenseCheck.
    /// </summary>
    private DateTime lastLicenseFailure = DateTime.MinValue;


    // HIGH-LEVEL PROCESSOR CONTROL STATE
    private bool isProcessingElsewhere;
    /// <summary>
    /// Never null, because SetLicenseSuppression replaces a null reason with an empty string. In
    /// normal mode UpdateStatus shows it in place of the status whenever isDegraded is set.
    /// </summary>
    private volatile string suppressionReason = string.Empty;

    // Cached answer (null = unknown). Avoids repeated SCM calls.
    private static bool? isDelayedAutoStartCache = null;

    // Singleton instance
    public static readonly ProcessingMonitor2 Instance = new ProcessingMonitor2();

    // Public accessor for status/banner text
    public string GetStatusMessage()
    {
        return statusMessage;
    }


    private void SetStatusMessage(string value)
    {
        statusMessage = value;
    }
    public bool IsSuppressed()
    {
        return isSuppressed;
    }

    public void SetSuppressed(bool value)
    {
        isSuppressed = value;
    }

    // MAIN ENTRY POINT
    public void Start()
    {
        // Reset IPC state (safe in all modes)
        if (!Options.Instance.Processing.ExternalProcessorMode)
        {
            IPCData.ShutDownProcesses = false; // only legacy path toggles it
        }

        IPCData.ResetShutDownProcessesForUpdateAtStartup();
        IPCData.LastProcessing = DateTime.UtcNow;
        // LastCheck starts at now, so the next-check countdown in the status text begins from a
        // full CheckInterval.
        IPCData.LastCheck = DateTime.UtcNow;

        ActivityTracker.OnApplicationStart();

        // Create the repeating timer, still disabled
        CreateTimer(false);
    }

    /// <summary>
    /// Tears down any previous timer first. Detaching OnTimerElapsed before Dispose stops the old
    /// instance from firing into the loop. The empty catch means a failing teardown still ends with
    /// a fresh timer. Enabled is assigned last, so the handler is attached before the first tick
    /// can fire.
    /// </summary>
    private void CreateTimer(bool enabled)
    {
        try
        {
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Elapsed -= OnTimerElapsed;
                timer.Dispose();
            }
        }
        catch { }

        timer = new Timer();
        // Fires every 100 ms. Each step in OnTimerElapsed has its own longer throttle, so most
        // ticks do very little.
        timer.Interval = 100;
        timer.Enabled = false;
        timer.Elapsed += OnTimerElapsed;
        timer.Enabled = enabled;
    }


    // Call this to immediately stop the timer loop from waking up again.
    public void Stop()
    {
        // timer is null if Start was never called. The try swallows the resulting exception.
        try { timer.Enabled = false; } catch { }
        // Clears the re-entrancy guard so a later Restart begins with no tick marked busy.
        Interlocked.Exchange(ref busyFlag, 0);
    }

    // Call this when you want to re-enable the loop.
    public void Restart()
    {
        // Reset before the new timer exists, so its first tick cannot be dropped as overlapping.
        Interlocked.Exchange(ref busyFlag, 0);
        CreateTimer(true);   // recreate timer, enabled
    }

    /// <summary>
    /// Commands the UI acts on are published through IPCData.PendingUserAction. Log clearing is
    /// queued for the timer thread. Commands not listed fall through the switch and are ignored.
    /// </summary>
    public void HandleCommand(Command command)
    {
        lock (commandLock)
        {
            switch (command)
            {
                case Command.HideNotification:
                    IPCData.PendingUserAction = IPCData.UserActions.HideProcessingNotification;
                    break;
                case Command.ShowNotification:
                    IPCData.PendingUserAction = IPCData.UserActions.ShowProcessingNotification;
                    break;
                case Command.ViewActivityTracker:
                    IPCData.PendingUserAction = IPCData.UserActions.ViewActivityTracker;
                    break;
                case Command.ViewHelp:
                    IPCData.PendingUserAction = IPCData.UserActions.ViewHelp;
                    break;
                case Command.Start:
                    // The report settings dialog asks for its report now (IPCData.ReportSettings).
                    IPCData.PendingUserAction = IPCData.UserActions.RequestReport;
                    break;
                case Command.CancelBackup:
                    // The throttle state is what CheckAutoBackup consults on every tick.
                    backupThrottle.Block();
                    break;
                case Command.ClearFilteredLog:
                case Command.ClearLog:
                    // Not run here. Deletion waits for the timer thread, which runs it only when
                    // CanHandleCommands holds.
                    pendingCommands.Enqueue(command);
                    break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanHandleCommands()
    {
        // Gates both the pending log commands and the automatic backup. It is true only for an
        // elevated instance while BackgroundMonitor reports no processing.
        return IsElevated() && !BackgroundMonitor.Instance.GetIsProcessing();
    }



    public bool IsProcessingElsewhere() { return isProcessingElsewhere; }

    /// <summary>
    /// Logs only when the value changes, so the lifecycle check repeating every 5 seconds does not
    /// fill the health log.
    /// </summary>
    private void SetProcessingElsewhere(bool value)
    {
        if (value == isProcessingElsewhere) return;
        isProcessingElsewhere = value;

        if (value)
            HealthLogger.Info("Elevated processor running; UI actions are enabled-by-indirection.");
        else
            HealthLogger.Info("Processor not running as elevated instance.");
    }



    public bool IsDegraded() { return isDegraded; }

    public void ClearLicenseCheck() { lastLicenseFailure = DateTime.MinValue; }



    // HIGH-LEVEL: reflect processor state, but never throw
    private void SetLicenseSuppression(bool suppressed, string reason)
    {
        // The reason is stored even when the suppressed state does not change, so the shown text
        // follows the most recent rejection.
        suppressionReason = reason ?? string.Empty;

        // The degraded flag changes, and a log line is written, only on a transition.
        if (suppressed == isDegraded) return;

        isDegraded = suppressed;

        if (suppressed)
            HealthLogger.Warn("Processing suppressed: " + reason);
        else
            HealthLogger.Info("Processing allowed again.");
    }

    /// <summary>
    /// Reads the license files from the app data directory. Any exception counts as an invalid
    /// license, with the exception message as the reason. Every path ends in SetLicenseSuppression,
    /// so isDegraded always reflects the latest result.
    /// </summary>
    private bool CheckLicense()
    {
        bool valid;
        string reason = string.Empty;

        try
        {
            PDFLManager manager = new PDFLManager();
            manager.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
            valid = manager.GetIsValidOrInTrialPeriod();

            if (!valid)
            {
                reason = LicenseMessages.BuildRejectNotice(manager.LastRejectReason, manager.LastRejectDate);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            valid = false;
            reason = ex.Message;
        }

        SetLicenseSuppression(!valid, reason);
        return valid;
    }

    /// <summary>
    /// Order matters in normal mode. The base status is computed first. If another instance is
    /// processing, its line is put in front. Otherwise a degraded state replaces the whole text
    /// with suppressionReason. In external mode neither override applies.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateStatus()
    {
        // ExternalProcessorMode: never compute banner from service state or processor process
        if (Options.Instance.Processing.ExternalProcessorMode)
        {
            UpdateExternalStatus();
            return;
        }

        UpdateNormalStatus();
        if (isProcessingElsewhere)
        {
            // Keeps the base status as the second line, for example the processing-elsewhere text
            // followed by the next-check countdown.
            SetStatusMessage(LocalizedStrings.GetProcessingElsewhereText() + "\r\n" + GetStatusMessage());
            return;
        }
        if (isDegraded) SetStatusMessage(suppressionReason);
    }

    // NORMAL MODE
    private void UpdateNormalStatus()
    {

        // If BackgroundProcessor says we're in the custom process, show that status
        switch (IPCData.ExecutionStatus)
        {
            // A custom processing stage takes priority over suppression and over the countdown,
            // because each case returns at once.
            case IPCData.ExecutionStates.PreCustomProcessing:
                SetStatusMessage(LocalizedStrings.GetPreCustomProcessingText() ?? string.Empty);
                return;

            case IPCData.ExecutionStates.PreCustomDataProcessing:
                SetStatusMessage(LocalizedStrings.GetPreCustomDataProcessingText());
                return;

            case IPCData.ExecutionStates.CleanUpCustomProcessing:
                SetStatusMessage(LocalizedStrings.GetCleanUpCustomProcessingText() ?? string.Empty);
                return;

            case IPCData.ExecutionStates.PostCustomProcessing:
                SetStatusMessage(LocalizedStrings.GetPostCustomProcessingText() ?? string.Empty);
                return;

            case IPCData.ExecutionStates.DoingAI:
                SetStatusMessage(LocalizedStrings.GetDoingAIText() ?? string.Empty);
                return;
        }

        // Check if automatic processing is generally suppressed
        if (EnvironmentValidator.GetIsAutomaticProcessingSuppressed())
        {
            SetStatusMessage(LocalizedStrings.GetProcessingSuppressedText());
            return;
        }

        if (EnvironmentValidator.GetCanRun(IPCData.ExecutionStates.Preparing) || IPCData.CheckingProfilesWithOwnScheduleOnly)
        {
            DateTime utcNow = DateTime.UtcNow;
            // Seconds until the next check, rounded up. Example: LastCheck 12:00:00, CheckInterval
            // 30, now 12:00:12.4 gives 17.6, then 18. An overdue check gives a negative number,
            // which the next line clamps to 0.
            int num = (int)Math.Ceiling((IPCData.LastCheck.AddSeconds((double)Options.Instance.Processing.CheckInterval) - utcNow).TotalSeconds);
            num = Math.Max(0, num);
            SetStatusMessage($"{LocalizedStrings.GetNextCheckText()} {num} {LocalizedStrings.GetSecondsText()}");
        }
        else
        {
            // Reached when the environment cannot run and no own-schedule profile check is active.
            SetStatusMessage(LocalizedStrings.GetCannotRunText() ?? string.Empty);
        }
    }

    // EXTERNAL MODE: side-effect-free; relies on the processor's published state only
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateExternalStatus()
    {

        // If BackgroundProcessor says we're in the custom process, show that status
        IPCData.ExecutionStates executionState = IPCData.ExecutionStatus;

        // Same stages as normal mode, each with the external processor label as the first line.
        switch (executionState)
        {
            case IPCData.ExecutionStates.PreCustomProcessing:
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetPreCustomProcessingText());
                return;

            case IPCData.ExecutionStates.PreCustomDataProcessing:
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetPreCustomDataProcessingText());
                return;

            case IPCData.ExecutionStates.CleanUpCustomProcessing:
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetCleanUpCustomProcessingText());
                return;

            case IPCData.ExecutionStates.PostCustomProcessing:
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetPostCustomProcessingText());
                return;

            case IPCData.ExecutionStates.DoingAI:
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetDoingAIText());
                return;
        }

        // Default status: use LastAlive instead of probing the processor process
        if (IPCData.LastAlive != DateTime.MinValue && (DateTime.UtcNow - IPCData.LastAlive).TotalSeconds < 300.0)
        {
            // Check if automatic processing is generally suppressed
            if (EnvironmentValidator.GetIsAutomaticProcessingSuppressed())
            {
                // Reached only when LastAlive was published less than 300 seconds ago. A MinValue
                // LastAlive, which ManageProcessorLifecycle sets before each launch, goes to the
                // else branch.
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetProcessingSuppressedText());
                return;
            }

            if (EnvironmentValidator.GetCanRun(IPCData.ExecutionStates.Preparing) || IPCData.CheckingProfilesWithOwnScheduleOnly)
            {
                DateTime utcNow = DateTime.UtcNow;
                int num = (int)Math.Ceiling((IPCData.LastCheck.AddSeconds((double)Options.Instance.Processing.CheckInterval) - utcNow).TotalSeconds);
                num = Math.Max(0, num);

                // Applies only when the check is more than 10 seconds overdue. Example: the check
                // was due at 12:00:00 and now is 12:00:11, which is 11 seconds over, so
                // delayed-start text may replace the countdown.
                if ((utcNow - IPCData.LastCheck.AddSeconds((double)Options.Instance.Processing.CheckInterval)).TotalSeconds > 10
                    && TryGetDelayedStartStatus(out String pauseStatus))
                {
                    SetStatusMessage(pauseStatus);
                    return;
                }

                SetStatusMessage($"{LocalizedStrings.GetExternalProcessorText()}\r\n{LocalizedStrings.GetNextCheckText()} {num} {LocalizedStrings.GetSecondsText()}");

            }
            else
            {
                SetStatusMessage(LocalizedStrings.GetExternalProcessorText() + "\r\n" + LocalizedStrings.GetCannotRunText());
            }
        }
        else
        {
            // Without a recent LastAlive, the delayed-start countdown is preferred over the
            // unavailable text.
            if (TryGetDelayedStartStatus(out String pauseStatus))
            {
                SetStatusMessage(pauseStatus);
                return;
            }

            // Fallback without touching any external process
            SetStatusMessage(LocalizedStrings.GetProcessorUnavailableText());
        }
    }

    /// <summary>
    /// Environment.TickCount64 is milliseconds since system start, so the window is the first
    /// 300000 ms after boot. Example: uptime 200500 ms leaves 99500, which rounds up to 100
    /// seconds. Because &amp;&amp; short-circuits, the service lookup happens only inside that
    /// window.
    /// </summary>
    private static bool TryGetDelayedStartStatus(out String status)
    {
        status = null;

        long uptimeMilliseconds = Environment.TickCount64;
        double remainingMilliseconds = 300000 - uptimeMilliseconds;
        int remainingSeconds = (int)Math.Ceiling(remainingMilliseconds / 1000);
        if (remainingSeconds > 0 && IsDelayedAutoStartService())
        {
            status = String.Format(LocalizedStrings.GetDelayedStartFormat(), remainingSeconds);
            return true;
        }
        return false;

    }

    /// <summary>
    /// The static cache is null until the first query. An exception caches false, so a failed
    /// lookup is not retried during this run.
    /// </summary>
    private static bool IsDelayedAutoStartService()
    {
        // Cache the answer once per app run to avoid repeated SCM calls.
        if (isDelayedAutoStartCache.HasValue)
            return isDelayedAutoStartCache.Value;

        try
        {
            var serviceInfo = ProcessorServiceLocator.Find(ExternalProcessorGuard.GetProcessorPath());
            // All four conditions must hold. A missing service, a bad configuration or a
            // non-automatic start mode each yields false.
            isDelayedAutoStartCache = (serviceInfo != null)
                && serviceInfo.ConfigState == ProcessorServiceConfigState.Ok
                && serviceInfo.StartMode == ProcessorServiceStartMode.Automatic
                && serviceInfo.IsDelayedAutoStart;
        }
        catch
        {
            isDelayedAutoStartCache = false;
        }

        return isDelayedAutoStartCache.Value;
    }

    /// <summary>
    /// Elapsed time is truncated to whole seconds. Example: PauseDuration 60 with the pause started
    /// 45.8 seconds ago gives 45 elapsed and 15 remaining. Once the pause is over, the result is
    /// clamped to 0.
    /// </summary>
    public static int GetPauseRemainingSeconds()
    {
        DateTime utcNow = DateTime.UtcNow;
        int elapsedSeconds = (int)(utcNow - IPCData.PauseAfterSendingEmailStarted).TotalSeconds;
        int remainingSeconds = IPCData.PauseDuration - elapsedSeconds;

        if (remainingSeconds < 0)
            remainingSeconds = 0;

        return remainingSeconds;
    }

    /// <summary>
    /// Runs after UpdateStatus, so an active pause replaces any other status. At 0 remaining
    /// seconds it leaves the status alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePauseStatus()
    {
        int remainingSeconds = GetPauseRemainingSeconds();

        if (remainingSeconds > 0)
        {
            SetStatusMessage($"{LocalizedStrings.GetPauseAfterEmailText()} {remainingSeconds} {LocalizedStrings.GetSecondsText()}...");
        }
    }

    // MAIN LOOP: costly host-only work is throttled, lightweight maintenance still runs
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTimerElapsed(object sender, ElapsedEventArgs e)
    {
        // The outer try also catches failures of the inner error logging, so no exception leaves
        // the timer thread.
        try
        {
            // drop overlapping ticks (non-blocking)
            if (Interlocked.CompareExchange(ref busyFlag, 1, 0) != 0)
                return;

            try
            {
                if (timer == null) // may have been disposed while we were entering
                    return;

                // Holds the name of the current stage, so the logged exception says where the tick
                // failed. An exception skips every later stage for that tick.
                string step = string.Empty;
                try
                {
                    // Shutdown signals
                    step = "CheckShutdownSignals";
                    CheckShutdownSignals();

                    // Processor lifecycle
                    step = "ManageProcessorLifecycle";
                    ManageProcessorLifecycle();

                    // ActivityTracker heartbeat — throttled
                    step = "PublishHeartbeat";
                    PublishHeartbeat();

                    // Automatic backup
                    step = "CheckAutoBackup";
                    CheckAutoBackup();

                    // Pending user commands
                    step = "CanHandleCommands";
                    // The count is read without the lock. ProcessPendingCommand checks it again
                    // under commandLock before dequeuing.
                    if (CanHandleCommands() && pendingCommands.Count > 0)
                    {
                        step = "ProcessPendingCommand";
                        ProcessPendingCommand();
                    }

                    // Update status
                    step = "UpdateStatus";
                    UpdateStatus();

                    step = "UpdatePauseStatus";
                    UpdatePauseStatus();

                    step = "RefreshDriveMappings";

                    // Refreshes drive mappings at most once a minute, measured in UTC.
                    if ((DateTime.UtcNow - lastDriveMappingRefresh).TotalSeconds >= 60)
                    {
                        DriveMappingResolver.Instance.RefreshFromSystemAndPersist();
                        lastDriveMappingRefresh = DateTime.UtcNow;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception("OnTimerElapsed_ex. " + step + ": " + ex.Message, ex), string.Empty));
                }
            }
            finally
            {
                // Runs even after an exception. If the flag stayed at 1, every later tick would
                // return at the guard and the loop would do nothing.
                Interlocked.Exchange(ref busyFlag, 0);
            }
        }
        catch (Exception ex)
        {
            // If logging itself fails, the empty catch drops the error.
            try
            {
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception("OnTimerElapsed: " + ex.Message, ex), string.Empty));
            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// Handles one command per tick. The command is dequeued under the lock but run outside it, so
    /// HandleCommand is not blocked while log items are deleted.
    /// </summary>
    private void ProcessPendingCommand()
    {
        Command command;
        lock (commandLock)
        {
            if (pendingCommands.Count == 0) return;
            command = pendingCommands.Dequeue();
        }

        switch (command)
        {
            case Command.ClearFilteredLog:
                ClearFilteredItems();
                break;

            case Command.ClearLog:
                ClearAllItems();
                break;
        }
    }

    /// <summary>
    /// Proceeds only while backupThrottle.IsStillBlocked returns true for the current time,
    /// CanHandleCommands holds and no operation is active. It then asks the scheduler for a backup
    /// and reports failures through the throttle.
    /// </summary>
    private void CheckAutoBackup()
    {
        if (!backupThrottle.IsStillBlocked(DateTime.UtcNow)) return;
        if (!CanHandleCommands()) return;

        // don't fight the UI prompt
        if (ActiveOperationCounter.IsActive()) return;

        // started tells whether a backup began, and pending is set by the scheduler. When both are
        // false, the throttle is reset and no attempt is counted.
        bool started = AutoBackupScheduler.Instance.RunBackup(out bool pending);
        if (!started && !pending)
        {
            // nothing to do — reset the throttle
            backupThrottle.Reset();
            return;
        }

        AttemptThrottle.AttemptResult result =
            backupThrottle.RegisterAttempt(started, DateTime.UtcNow);

        switch (result)
        {
            case AttemptThrottle.AttemptResult.Failed:
                // log only on the first attempt
                if (backupThrottle.GetAttemptCount() == 1)
                {
                    HealthLogger.Info("Automatic backup postponed. " + "Next attempt within " + 60 + " seconds.");
                }
                break;

            case AttemptThrottle.AttemptResult.LimitReached:
                // On reaching the limit, the failure goes both to the health log and to the error
                // log with a localized text.
                HealthLogger.Warn("Automatic backup could not be completed after repeated attempts.");
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(LocalizedStrings.GetBackupFailedText()), string.Empty));
                break;
        }
    }

    /// <summary>
    /// Collects the IDs of the processed items that the current log filter accepts, across all
    /// stored infos, and deletes them in one call. The filter settings are fetched again for each
    /// item inside the lambda.
    /// </summary>
    private void ClearFilteredItems()
    {
        List<Guid> itemIds = new List<Guid>();
        foreach (PDFInfo c in ProcessingHistoryStore.Instance.EnumerateInfos())
        {
            itemIds.AddRange(
                c.ProcessedItems
                 .Where(i => ProfileStore.Instance.GetSettings().LogFilter.GetIsValid(i))
                 .Select(i => i.Id));
        }

        ProcessingLogCleaner.Instance.DeleteItems(itemIds);
        IPCData.LastProcessing = DateTime.UtcNow;
    }

    private void ClearAllItems()
    {
        ProcessingLogCleaner.Instance.DeleteAll();
        IPCData.LastProcessing = DateTime.UtcNow;
    }

    /// <summary>
    /// Does nothing in external mode and runs at most every 5 seconds. First it kills a processor
    /// that has gone silent, whether busy or idle. Then, unless suppressed, it launches a new one
    /// when none is running, no other instance holds the lock and the license passes.
    /// </summary>
    private void ManageProcessorLifecycle()
    {
        if (Options.Instance.Processing.ExternalProcessorMode)
        {
            return;
        }

        // Throttle to once every 5 seconds
        if ((DateTime.Now - lastLifecycleCheck).TotalSeconds < 5) return;

        // A MinValue LastHeartbeat means the current processor has not reported yet, so a
        // just-launched process is not killed. Example: a heartbeat 150 seconds old while
        // processing is over 120, so the process is killed.
        if (AppData.GetProcessCount(StringTable.Get(25304457)) > 0 && IPCData.IsProcessing && IPCData.LastHeartbeat != DateTime.MinValue)
        {
            var silence = DateTime.UtcNow - IPCData.LastHeartbeat;
            if (silence.TotalSeconds > 120)
            {
                var silenceSeconds = (int)silence.TotalSeconds;
                AppData.KillProcess(StringTable.Get(25304457));
                IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
                IPCData.IsProcessing = false;
                IPCData.LastProcessing = DateTime.UtcNow;
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception("Processor stopped: no heartbeat for " + silenceSeconds + " seconds while processing."), string.Empty));
            }
        }

        // The idle rule allows 300 seconds of silence on LastAlive. IsProcessing is already false
        // here, so only the status and timestamp are reset.
        if (AppData.GetProcessCount(StringTable.Get(25304457)) > 0 && !IPCData.IsProcessing && IPCData.LastAlive != DateTime.MinValue)
        {
            var silence = DateTime.UtcNow - IPCData.LastAlive;
            if (silence.TotalSeconds > 300)
            {
                var silenceSeconds = (int)silence.TotalSeconds;
                AppData.KillProcess(StringTable.Get(25304457));
                IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
                IPCData.LastProcessing = DateTime.UtcNow;
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception("Processor stopped: no sign of life for " + silenceSeconds + " seconds while idle. It will be started again."), string.Empty));
            }
        }

        // The kill rules above still apply while suppressed. Only the relaunch is skipped.
        if (IsSuppressed())
        {
            return;
        }

        try
        {
            int processCount = AppData.GetProcessCount(StringTable.Get(25304457));
            if (processCount == 0)
            {
                // OS-wide presence probe
                bool isOwnInstance;
                // Another instance holding the OS-wide lock blocks the launch, and UpdateStatus
                // then puts the processing-elsewhere line in front.
                if (ProcessingSingleInstanceLock.GetIsProcessingElsewhere(out isOwnInstance, null) && !isOwnInstance)
                {
                    SetProcessingElsewhere(true);
                    lastLifecycleCheck = DateTime.Now;
                    return;
                }
                SetProcessingElsewhere(false);

                // Within LicenseRetryDelay after a rejection, the license is not read again and no
                // launch happens.
                if (TimeWindowHelper.IsWithinWindow(lastLicenseFailure, DateTime.UtcNow, LicenseRetryDelay))
                {
                    lastLifecycleCheck = DateTime.Now;
                    return;
                }

                if (!CheckLicense())
                {
                    lastLicenseFailure = DateTime.UtcNow;
                    lastLifecycleCheck = DateTime.Now;
                    return;
                }

                lastLicenseFailure = DateTime.MinValue;

                // Resets the shared state before launch. Setting LastHeartbeat and LastAlive to
                // MinValue turns off both silence checks until the new process reports.
                IPCData.ExecutionStatus = IPCData.ExecutionStates.None;
                IPCData.LastProcessing = DateTime.UtcNow;
                IPCData.LastHeartbeat = DateTime.MinValue;
                IPCData.LastAlive = DateTime.MinValue;

                String processorPath = StringTable.Get(25304392);
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo()
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                    FileName = processorPath,
                    WorkingDirectory = Path.GetDirectoryName(processorPath),
                };
                // The using only releases the Process handle. The launched process keeps running,
                // and nothing waits for it.
                using (System.Diagnostics.Process.Start(startInfo))
                {
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // Also reached after a caught exception, so a failing launch is retried after 5 seconds
        // rather than on every tick.
        lastLifecycleCheck = DateTime.Now;
    }

    // Ask the running processor to exit and wait until it does.
    public void ShutDownProcesses()
    {
        ShutDownProcesses(true, null);
    }

    /// <summary>
    /// Polls every 100 ms for at most 10000 ms, then kills the process if allowed. Returns true
    /// when no process remains afterwards, and also returns true at once in external mode without
    /// touching anything. The parameterless overload kills when needed.
    /// </summary>
    public bool ShutDownProcesses(bool killIfStillRunning, string reasonHint)
    {
        // External processor mode must never shut down the independent processor
        if (Options.Instance.Processing.ExternalProcessorMode)
        {
            return true;
        }

        if (!string.IsNullOrEmpty(reasonHint))
        {
            IPCData.ShutdownReasonHint = reasonHint;
        }

        IPCData.ShutDownProcesses = true;

        int waitedMilliseconds = 0;
        while (AppData.GetProcessCount(StringTable.Get(25304457)) > 0 && waitedMilliseconds < 10000)
        {
            Thread.Sleep(100);
            waitedMilliseconds += 100;

            // Rewrites the flag at 2000, 4000, 6000, 8000 and 10000 ms while the process is still
            // present.
            if (waitedMilliseconds % 2000 == 0)
            {
                IPCData.ShutDownProcesses = true;
            }
        }

        if (AppData.GetProcessCount(StringTable.Get(25304457)) > 0)
        {
            if (!killIfStillRunning)
            {
                return false;
            }

            AppData.KillProcess(StringTable.Get(25304457));
        }

        // Counted again after the kill, so false means the process survived even that.
        return AppData.GetProcessCount(StringTable.Get(25304457)) == 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckShutdownSignals()
    {
        // Runs at most every 500 ms. The registry is checked in both hives and both views, and ||
        // stops at the first flag that is set.
        const int ShutdownCheckIntervalMilliseconds = 500;
        if ((DateTime.Now - lastShutdownCheck).TotalMilliseconds < ShutdownCheckIntervalMilliseconds)
            return;

        bool shutdownRequested = ReadRegistryFlag(Microsoft.Win32.RegistryHive.CurrentUser , Microsoft.Win32.RegistryView.Registry32)
                        || ReadRegistryFlag(Microsoft.Win32.RegistryHive.CurrentUser , Microsoft.Win32.RegistryView.Registry64)
                        || ReadRegistryFlag(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32)
                        || ReadRegistryFlag(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

        // Registry notification -> signal local watcher
        if (shutdownRequested)
        {
            ShutdownWatcher.Instance.SignalShutDownToCurrentProcess();
        }

        // Update flag -> also drive local shutdown
        if (!ShutdownWatcher.Instance.IsShuttingDown && IPCData.ShutDownProcessesForUpdate)
        {
            HealthLogger.Info("Shutdown Notification via ShutDownProcessesForUpdate");
            ShutdownWatcher.Instance.SignalShutDownToCurrentProcess();
        }

        lastShutdownCheck = DateTime.Now;
    }

    // Publish this instance's heartbeat (throttled to about every 30s)
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PublishHeartbeat()
    {
        // Throttle to about once every 30s
        if ((DateTime.Now - lastHeartbeat).TotalSeconds < 30) return;

        // Throttled to about every 30 seconds by lastHeartbeat, which is measured with
        // DateTime.Now.
        ActivityTracker.UpdateHeartbeat();
        lastHeartbeat = DateTime.Now;
    }


    /// <summary>
    /// Opens a subkey whose path is built from a table string plus AppNamePlusVersion. A missing
    /// key returns false, and a missing value defaults to "False". Only a value that parses to true
    /// counts: "True" or "true" gives true, while "1" fails to parse and gives false.
    /// </summary>
    internal static bool ReadRegistryFlag(Microsoft.Win32.RegistryHive hive, Microsoft.Win32.RegistryView view)
    {
        using Microsoft.Win32.RegistryKey baseKey =
            Microsoft.Win32.RegistryKey.OpenBaseKey(hive, view);
        using Microsoft.Win32.RegistryKey subKey =
            baseKey?.OpenSubKey(StringTable.Get(25304811) + PDFShared.Classes.AppData.AppNamePlusVersion);
        if (subKey == null) return false;

        bool flag;
        return bool.TryParse(
            (string)subKey.GetValue(
                StringTable.Get(25304774),
                Boolean.FalseString),
            out flag) && flag;
    }
}
