/*
 * Supervises a separately running worker process from two 100 ms System.Timers timers that hand
 * control back and forth. The tracking tick throttles a registry shutdown-flag check and a worker
 * restart check, then refreshes the pause countdown. If the process is elevated and the monitor is
 * not busy, it arms the control tick; otherwise it re-arms itself. The control tick runs the same
 * checks, handles one queued command or picks the next shared execution state, writes a status
 * text and re-arms tracking. InitializeTimers must run before StartCheckTimer or EnqueueCommand,
 * since both use the timer fields it creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using Timer = System.Timers.Timer;
using Microsoft.Win32;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;

public sealed partial class ProcessingService
{
    private bool _paused;
    /// <summary>
    /// Armed only by Tracking while CanProcess holds, and disabled again at the start of
    /// ControlProcess.
    /// </summary>
    private Timer _cpTimer;
    private Timer _trackingTimer;
    /// <summary>
    /// Read through GetStatusMessage and rewritten on each control tick, and on tracking ticks
    /// while an e-mail pause is running.
    /// </summary>
    private string _status = ResourceStrings.StrINITIALSTATUS();
    /// <summary>
    /// Guards the command queue and the state decision; Monitor locks are reentrant, so
    /// GetCommandControllerStatus can take it again while CheckForAdmins holds it.
    /// </summary>
    private readonly object _lockThread = new object();
    private readonly Queue<ProcessCommand> _commandQueue = new Queue<ProcessCommand>();
    private readonly HashSet<int> _ignorePIDs = new HashSet<int>();
    /// <summary>
    /// MinValue lets the first worker check run on the first tick instead of waiting 5 seconds.
    /// </summary>
    private DateTime _lastRegFileCheck = DateTime.MinValue;
    private DateTime _lastShutDownCheck = DateTime.MinValue;

    /// <summary>
    /// Compared with IPCData.LastNewFilesFound; unless that value equals the construction time, the
    /// first finished check can take the new-files branch.
    /// </summary>
    private DateTime _lastNewFilesCheck = DateTime.UtcNow;

    public static readonly ProcessingService Instance = new ProcessingService();

    public ProcessingService()
    {
    }

    public string GetStatusMessage()
    {
        return _status;
    }

    private void SetStatus(string state)
    {
        _status = state;
    }

    public bool IsPaused()
    {
        return _paused;
    }

    public void SetPaused(bool state)
    {
        _paused = state;
    }

    public void InitializeTimers()
    {
        IPCData.ShutDownProcesses = false;

        IPCData.LastProcessing = DateTime.UtcNow;
        IPCData.LastCheck = DateTime.UtcNow;

        // AutoReset keeps its default, so each Elapsed handler disables its own timer first to
        // stop repeat ticks while it runs.
        _cpTimer = new Timer
        {
            Interval = 100,
            Enabled = false
        };
        _cpTimer.Elapsed += ControlProcess;

        _trackingTimer = new Timer
        {
            Interval = 100,
            Enabled = false
        };
        _trackingTimer.Elapsed += Tracking;
    }

    public void StopCheckTimer()
    {
        _trackingTimer.Enabled = false;
    }

    public void StartCheckTimer()
    {
        _trackingTimer.Enabled = true;
    }

    public void EnqueueCommand(ProcessCommand command)
    {
        lock (_lockThread)
        {
            _commandQueue.Enqueue(command);

            // Resets both intervals to 100 ms under the same lock that guards the queue, so the
            // command is picked up on a near tick.
            _trackingTimer.Interval = 100;
            _cpTimer.Interval = 100;
        }
    }

    public bool CanProcess()
    {
        // Both conditions gate the hand-off from Tracking to ControlProcess and the work in
        // CheckForAdmins.
        return (GetIsElevated() && !ProcessingMonitor.Instance.GetBusy());
    }

    /// <summary>
    /// Falls back to the current shared status when no branch changes it. The new-files branch
    /// fires once per new LastNewFilesFound value, because _lastNewFilesCheck is set to that value
    /// afterwards. Example: CheckInterval 30 with LastCheck 31 s ago gives StartCheck; at 29 s the
    /// state is left unchanged. A request the processor has not finished is never replaced. While
    /// the processing window is closed, the profiles with their own schedule (the processor's
    /// CheckingProfilesWithOwnScheduleOnly) are still checked and processed.
    /// </summary>
    private IPCData.ExecutionStates GetCommandControllerStatus()
    {
        // Starts from the current shared state, so a branch that sets nothing returns it
        // unchanged.
        var state = IPCData.ExecutionStatus;
        lock (_lockThread)
        {
            if ((EnvironmentValidator.GetCanRun(IPCData.ExecutionStates.StartProcessor) || IPCData.CheckingProfilesWithOwnScheduleOnly) && IPCData.ExecutionStatus == IPCData.ExecutionStates.CheckFinished && _lastNewFilesCheck != IPCData.LastNewFilesFound)
            {
                // With a centrally managed profile file that may be edited and regular processing
                // suppressed in admin mode, new files only return the state to Idle.
                if (!string.IsNullOrWhiteSpace(Options.Instance.General.CentrallyManagedProfileFile) && Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile && Options.Instance.General.SuppressRegularProcessingInAdminMode)
                {
                    state = IPCData.ExecutionStates.Idle;
                }
                else
                {
                    state = IPCData.ExecutionStates.StartProcessor;
                }
                // Recorded in both sub-branches, so suppressed new files are not reconsidered
                // either.
                _lastNewFilesCheck = IPCData.LastNewFilesFound;
            }
            else if ((EnvironmentValidator.GetCanRun(IPCData.ExecutionStates.StartCheck) || IPCData.CheckingProfilesWithOwnScheduleOnly) && IPCData.GetIsExecutionIdle())
            {
                if (DateTime.UtcNow > IPCData.LastCheck.AddSeconds(Options.Instance.Processing.CheckInterval))
                {
                    state = IPCData.ExecutionStates.StartCheck;
                }
            }
            else if (IPCData.GetIsExecutionIdle())
            {
                state = IPCData.ExecutionStates.Idle;
            }
        }
        return state;
    }

    private void SetupZalvoNixStatus()
    {
        switch (IPCData.ExecutionStatus)
        {
            case IPCData.ExecutionStates.StartProcessor:
                SetStatus(ResourceStrings.StrAPPFORCEDWORKINGATTHEMOMENTPLEASEWAIT());
                break;
            case IPCData.ExecutionStates.CheckingNow:
                SetStatus(ResourceStrings.StrAPPSTATUSWAITING() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.StartCheck:
                SetStatus(ResourceStrings.StrCHECKINGFORNEWFILESATTHEMOMENT() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.StartReportGenerator:
                SetStatus(ResourceStrings.StrGENERATINGRESULTATTHEMOMENTPLEASEWAIT() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.PDFPreviewGeneration:
                SetStatus(ResourceStrings.StrGENERATINGPDFPREVIEWATTHEMOMENTPLEASEWAIT() ?? string.Empty);
                break;
            default:
                if (EnvironmentValidator.GetCanRun(IPCData.ExecutionStates.CheckingNow))
                {
                    var now = DateTime.UtcNow;
                    // Seconds until the next check, rounded up: CheckInterval 30 with LastCheck
                    // 12.4 s ago gives 17.6, shown as 18; an overdue check gives a negative value,
                    // clamped to 0.
                    var interval = (int) Math.Ceiling((IPCData.LastCheck.AddSeconds(Options.Instance.Processing.CheckInterval) - now).TotalSeconds);
                    interval = Math.Max(0, interval);

                    SetStatus(string.Format(AppData.Localized("Str_APP_STATUS_RUNNING_DETAIL"), ResourceStrings.StrAPPSTATUSRUNNING(), interval, ResourceStrings.StrSECONDS()));
                }
                else
                {
                    SetStatus(ResourceStrings.StrAPPLICATIONSTATUSSTOPPED() ?? string.Empty);
                }
                break;
        }
    }

    public static int GetRemainingPauseSeconds()
    {
        // The cast truncates toward zero: PauseDuration 60 with 45.7 s elapsed gives 60 - 45 = 15;
        // with 75 s elapsed, -15 is clamped to 0.
        var timeElapsed = (int)(DateTime.UtcNow - IPCData.PauseAfterSendingEmailStarted).TotalSeconds;
        var result = IPCData.PauseDuration - timeElapsed;
        if (result < 0)
        {
            result = 0;
        }
        return result;
    }

    private void SetupZalvoNixExtraTimerTicksStatus()
    {
        var time = GetRemainingPauseSeconds();
        if (time > 0)
        {
            SetStatus(string.Format(AppData.Localized("Str_APP_STATUS_PAUSING_DETAIL"), ResourceStrings.StrAPPSTATUSPAUSING(), time, ResourceStrings.StrSECONDS()));
        }
    }

    private void CheckForAdmins()
    {
        try
        {
            if (!CanProcess())
            {
                return;
            }

            // A queued command is handled before the state decision, and only one per tick, so a
            // tick that handles a command skips the state decision.
            if (_commandQueue.Count > 0)
            {
                ProcessCommands();
                return;
            }

            if (CanProcess())
            {
                lock (_lockThread)
                {
                    IPCData.ExecutionStatus = GetCommandControllerStatus();
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged so the timer chain continues and ControlProcess still re-arms
            // tracking.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void ControlProcess(object sender, EventArgs e)
    {
        _cpTimer.Enabled = false;

        // Both checks are throttled internally, so calling them on every 100 ms tick costs little.
        KillWhenEnvironmentIsInvalid();
        CheckRegistry();

        CheckForAdmins();

        SetupZalvoNixStatus();

        // Hands back to the tracking timer, so only one of the two timers is armed when this
        // handler ends.
        _trackingTimer.Enabled = true;
    }

    private void Tracking(object sender, ElapsedEventArgs e)
    {
        _trackingTimer.Enabled = false;

        KillWhenEnvironmentIsInvalid();
        CheckRegistry();
        SetupZalvoNixExtraTimerTicksStatus();

        // Control passes to ControlProcess only when processing is possible; otherwise tracking
        // keeps polling on its own.
        if (CanProcess())
        {
            _cpTimer.Interval = 100;
            _cpTimer.Enabled = true;
        }
        else
        {
            _trackingTimer.Enabled = true;
        }
    }

    private void ProcessCommands()
    {
        lock (_lockThread)
        {
            // Each call removes exactly one command; CheckForAdmins calls this only when the queue
            // is not empty.
            var nextCommand = _commandQueue.Dequeue(); //Gets Queue next key
            switch (nextCommand)
            {
                case ProcessCommand.CheckNow:
                    IPCData.ExecutionStatus = IPCData.ExecutionStates.StartCheck;
                    break;

                case ProcessCommand.PostProcessing:
                    IPCData.ExecutionStatus = IPCData.ExecutionStates.StartPostProcessor;
                    break;

                case ProcessCommand.ForceNextWork:
                    IPCData.ExecutionStatus = IPCData.ExecutionStates.PDFPreviewGeneration;
                    break;

                case ProcessCommand.ForceWork:
                    IPCData.ExecutionStatus = IPCData.ExecutionStates.GeneratingResult;
                    break;

                case ProcessCommand.CreateBackup:
                    if (!AutoBackupScheduler.Instance.CreateBackup())
                    {
                        // A failed backup is put at the back of the queue and tried again on a
                        // later tick, after commands queued before it.
                        _commandQueue.Enqueue(ProcessCommand.CreateBackup);
                    }
                    break;

                case ProcessCommand.RemovePDFs:
                    RemovePDFs();
                    break;

                case ProcessCommand.ResetRemovedPDFs:
                    ResetRemovedPDFs();
                    break;

                case ProcessCommand.Pause:
                    // The processor holds back while the pause lasts (at most the IPC limit).
                    SetPaused(true);
                    IPCData.ProcessingPausedUntilUtc = DateTime.UtcNow.AddMinutes(IPCData.cMaxProcessingPauseMinutes);
                    break;

                case ProcessCommand.Resume:
                    SetPaused(false);
                    // The cap from the Pause case is dropped, so the processor can continue before
                    // the limit is reached.
                    IPCData.ClearProcessingPause();
                    break;
            }
        }
    }

    private void RemovePDFs()
    {
        var removeIDs = new List<Guid>();
        foreach (var pdfInfo in PdfInfoCache.Instance.EnumerateInfos())
        {
            // Collects the Ids of processed items that pass the current profile's log filter
            // across every cached PDF info, and adds them to the store in one call.
            removeIDs.AddRange(pdfInfo.ProcessedItems.Where(xyz => AppSettingsHost.ProfileStore.GetOptions().LogFilter.GetIsValid(xyz)).Select(xyz => xyz.Id));
        }
        RegistryIdStore.Instance.AddIds(removeIDs);
        // Updates LastProcessing, as ResetRemovedPDFs does.
        IPCData.LastProcessing = DateTime.UtcNow;
    }

    private void ResetRemovedPDFs()
    {
        RegistryIdStore.Instance.ResetIds();
        IPCData.LastProcessing = DateTime.UtcNow;
    }

    private void CheckRegistry()
    {
        // Uses local time; the 5 second throttle keeps process enumeration off most 100 ms ticks.
        if ((DateTime.Now - _lastRegFileCheck).TotalSeconds < 5) //Checks only every 5 Seconds
        {
            return;
        }

        // Returning before the timestamp update means the worker check runs on the first tick
        // after a resume.
        if (IsPaused())
        {
            return;
        }

        try
        {
            // Starts a new worker only when no process is counted under this name; the shared
            // state is set to Idle first.
            if (AppData.GetProcessCount(Resources.MSG_EXENAME.TrimEnd('x')) == 0) // Restarts the worker process if it is not running
            {
                IPCData.ExecutionStatus = IPCData.ExecutionStates.Idle; // After restarting, the Status will change to Idle
                IPCData.LastProcessing = DateTime.UtcNow;

                var exeName = Resources.MSG_EXENAME;
                var startInfo = new ProcessStartInfo
                {
                    CreateNoWindow = false,
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = exeName
                };
                Process.Start(startInfo);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        // Also updated after a failed start, so the next attempt comes no sooner than 5 seconds
        // later.
        _lastRegFileCheck = DateTime.Now; 
    }

    private void KillWhenEnvironmentIsInvalid()
    {
        // Throttled to once per 500 ms of local time.
        if ((DateTime.Now - _lastShutDownCheck).TotalMilliseconds < 500) //Checks for Registry changes (only every 500 ms)
        {
            return;
        }

        // Checks the current-user and local-machine hives in both 32- and 64-bit views; the first
        // view with the flag set stops the search.
        if (RegistryFlagIsSet(RegistryHive.CurrentUser, RegistryView.Registry32) || RegistryFlagIsSet(RegistryHive.CurrentUser, RegistryView.Registry64) ||
            RegistryFlagIsSet(RegistryHive.LocalMachine, RegistryView.Registry32) || RegistryFlagIsSet(RegistryHive.LocalMachine, RegistryView.Registry64))
        {
            ShutdownWatcher.Instance.SignalShutDownToCurrentProcess();
        }

        // Updated whether or not a shutdown was signalled.
        _lastShutDownCheck = DateTime.Now;
    }

    internal static bool RegistryFlagIsSet(RegistryHive hive, RegistryView view)
    {
        using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
        {
            if (baseKey != null)
            {
                // A missing base key, subkey or value gives false; a missing value falls back to
                // the text of false.
                using (var key = baseKey.OpenSubKey(Resources.MSG_KEYFOLDERLOCATION + AppData.AppNamePlusVersion))
                {
                    if (key != null)
                    {
                        // bool.TryParse accepts True or False in any letter case; any other text
                        // also gives false.
                        return (bool.TryParse((string)key.GetValue(Resources.MSG_VALDISABLEAPF, false.ToString()), out var tmpResult) && tmpResult);
                    }
                }
            }
        }
        return false;
    }

    public void ShutDownAndWait()
    {
        // Sets the shared shutdown flag, then polls every 100 ms and returns only once the process
        // count under the worker name reaches zero.
        IPCData.ShutDownProcesses = true;
        while (AppData.GetProcessCount(Resources.MSG_EXENAME.TrimEnd('x')) > 0)
        {
            System.Threading.Thread.Sleep(100);
        }
    }
}
