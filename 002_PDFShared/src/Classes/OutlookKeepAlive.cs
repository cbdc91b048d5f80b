/*
 * Keeps a late-bound Outlook COM object held while recent use falls inside an idle window, and
 * hands it off for release once that window passes. NoteUse records local use and can publish a
 * shared timestamp through IPCData. NoteWorkerSignal reads that shared timestamp instead. Both end
 * in EnsureHeld, which schedules a throttled background Acquire and drops a held object whose
 * recorded Outlook processes have all exited. ReleaseIfIdle clears the state under the lock and
 * releases the object on a background thread. Mutable fields are guarded by _sync, and all clock,
 * process, COM, IPC, threading and logging work goes through the injected environment.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace PDFShared.Classes
{
    /// <summary>
    /// Singleton that keeps a late-bound Outlook application object alive while Outlook is in use
    /// and releases it after a period of idleness.
    /// </summary>
    public sealed partial class OutlookKeepAlive
    {
        /// <summary>
        /// Delegate bundle through which every side effect and clock read is made.
        /// </summary>
        private readonly OutlookKeepAliveEnvironment _environment;
        private object _application;
        /// <summary>
        /// True from the moment EnsureHeld schedules a background Acquire until that Acquire
        /// finishes storing or discarding its result, so a second acquisition is not started
        /// meanwhile.
        /// </summary>
        private bool _acquiring;
        /// <summary>
        /// Set by any recorded use and cleared only by ReleaseIfIdle. Acquire stores a new object
        /// only while this is true, so a release that happens during creation prevails.
        /// </summary>
        private bool _inUse;
        private readonly object _sync = new object();
        /// <summary>
        /// Outlook process IDs read right after the held object was created. When empty, EnsureHeld
        /// never treats the held object as stale.
        /// </summary>
        private int[] _heldProcessIds = Array.Empty<int>();
        private DateTime _lastUseUtc = DateTime.MinValue;
        /// <summary>
        /// Throttles writes of the shared timestamp in NoteUse. DateTime.MinValue here and in the
        /// next fields means "never", which IntervalElapsed treats as elapsed.
        /// </summary>
        private DateTime _lastSignalUtc = DateTime.MinValue;
        /// <summary>
        /// Newest shared timestamp already consumed, so the same worker signal is counted only
        /// once.
        /// </summary>
        private DateTime _lastWorkerSignalUtc = DateTime.MinValue;
        /// <summary>
        /// Time of the last EnsureHeld pass that got past its throttle.
        /// </summary>
        private DateTime _lastAcquireAttemptUtc = DateTime.MinValue;
        private TimeSpan _idleTime = DefaultIdleTime;

        public static readonly TimeSpan DefaultIdleTime = TimeSpan.FromMinutes(15);
        internal static readonly TimeSpan SignalInterval = TimeSpan.FromSeconds(5);
        internal static readonly TimeSpan AcquireRetryInterval = TimeSpan.FromSeconds(10);
        /// <summary>
        /// How long after a recorded release WaitForReleasedOutlookToExit keeps polling.
        /// </summary>
        internal static readonly TimeSpan ReleaseExitTimeout = TimeSpan.FromSeconds(60);

        internal OutlookKeepAlive(OutlookKeepAliveEnvironment environment)
        {
            _environment = environment;
        }

        /// <summary>
        /// Built with the real environment during type initialisation.
        /// </summary>
        private static readonly OutlookKeepAlive _instance = new OutlookKeepAlive(CreateDefaultEnvironment());

        public static OutlookKeepAlive Instance => _instance;

        internal TimeSpan GetIdleTime() => _idleTime;

        internal void SetIdleTime(TimeSpan value) => _idleTime = value;

        public bool IsHolding
        {
            get
            {
                lock (_sync)
                {
                    return _application != null;
                }
            }
        }

        /// <summary>
        /// Exceptions are logged and never thrown. With signalOtherProcesses set, the shared
        /// timestamp is written at most once per SignalInterval: calls at 0 s, 3 s and 6 s write at
        /// 0 s and 6 s only.
        /// </summary>
        public void NoteUse(bool signalOtherProcesses)
        {
            try
            {
                DateTime now = _environment.UtcNow();
                bool signal = false;
                lock (_sync)
                {
                    _lastUseUtc = now;
                    _inUse = true;
                    if (signalOtherProcesses && IntervalElapsed(now, _lastSignalUtc, SignalInterval))
                    {
                        _lastSignalUtc = now;
                        signal = true;
                    }
                }

                // The shared write happens outside the lock. If it fails, the failure is logged
                // and EnsureHeld still runs.
                if (signal)
                {
                    try
                    {
                        _environment.WriteSharedLastUseUtc(now);
                    }
                    catch (Exception ex)
                    {
                        Log(Strings.OutlookLogUseTimestampFailed + ex.Message);
                    }
                }

                EnsureHeld(now);
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
        }

        /// <summary>
        /// Consumes a use timestamp that another process wrote to IPCData, marking this instance in
        /// use when that timestamp is new and recent.
        /// </summary>
        public void NoteWorkerSignal()
        {
            try
            {
                DateTime sharedLastUse = _environment.ReadSharedLastUseUtc();
                DateTime now = _environment.UtcNow();

                lock (_sync)
                {
                    if (sharedLastUse > _lastWorkerSignalUtc)
                    {
                        _lastWorkerSignalUtc = sharedLastUse;
                        // The timestamp counts only if it is at most one minute ahead of the local
                        // clock and younger than the idle time. With a 15-minute idle time, a
                        // 20-minute-old timestamp is marked consumed but does not set _inUse.
                        if (sharedLastUse <= now.AddMinutes(1) &&
                            now - sharedLastUse < GetIdleTime())
                        {
                            // Only moves _lastUseUtc forward, so an older worker signal cannot
                            // shorten local use.
                            if (sharedLastUse > _lastUseUtc)
                            {
                                _lastUseUtc = sharedLastUse;
                            }
                            _inUse = true;
                        }
                    }

                    // Without current use, from this or an earlier signal, no acquisition is
                    // scheduled.
                    if (!_inUse)
                    {
                        return;
                    }
                }

                EnsureHeld(now);
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when a held object was handed off for release. With a last use at
        /// 10:00 and a 15-minute idle time, the release happens on the first call at or after
        /// 10:15.
        /// </summary>
        public bool ReleaseIfIdle()
        {
            try
            {
                DateTime now = _environment.UtcNow();
                object application;

                lock (_sync)
                {
                    if (!_inUse)
                    {
                        return false;
                    }

                    // The clock moved backwards, so the idle window restarts from now.
                    if (now < _lastUseUtc)
                    {
                        _lastUseUtc = now;
                    }

                    if (now - _lastUseUtc < GetIdleTime())
                    {
                        return false;
                    }

                    // In-use state ends even when nothing is held, so a later Acquire will not
                    // store its result.
                    _inUse = false;
                    application = _application;
                    _application = null;
                    _heldProcessIds = Array.Empty<int>();
                }

                if (application == null)
                {
                    return false;
                }

                ReleaseInBackground(application);
                Log(Strings.OutlookLogReleasedAfterIdle + $" ({GetIdleTime().TotalMinutes:F0} min)");
                return true;
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Blocks, polling every 250 ms, until the Outlook process recorded at the last release is
        /// gone, the release is ReleaseExitTimeout old, or the release time lies in the future. A
        /// MinValue release time means no release was recorded.
        /// </summary>
        public void WaitForReleasedOutlookToExit()
        {
            try
            {
                var lastRelease = _environment.ReadLastRelease();
                DateTime releasedUtc = lastRelease.Item1;
                int releasedProcessId = lastRelease.Item2;
                if (releasedUtc == DateTime.MinValue)
                {
                    return;
                }

                while (true)
                {
                    TimeSpan elapsed = _environment.UtcNow() - releasedUtc;
                    if (elapsed < TimeSpan.Zero || elapsed >= ReleaseExitTimeout)
                    {
                        return;
                    }

                    // With the default environment, a process ID of 0 means any windowless Outlook
                    // in the session still counts as running.
                    if (!_environment.IsReleasedOutlookRunning(releasedProcessId))
                    {
                        return;
                    }

                    _environment.Sleep(250);
                }
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
        }

        /// <summary>
        /// Runs at most once per AcquireRetryInterval. For example, calls at 0 s and 4 s mean the
        /// second returns at once.
        /// </summary>
        private void EnsureHeld(DateTime now)
        {
            object staleApplication = null;
            lock (_sync)
            {
                if (_acquiring || !IntervalElapsed(now, _lastAcquireAttemptUtc, AcquireRetryInterval))
                {
                    return;
                }

                // Recorded before the held-object check, so even a healthy held object is
                // rechecked at most every 10 seconds.
                _lastAcquireAttemptUtc = now;
                if (_application != null)
                {
                    var runningProcessIds = _environment.GetOutlookProcessIds();
                    // Keeps the held object if its process IDs are unknown or any of them is still
                    // running.
                    if (_heldProcessIds.Length == 0 ||
                        _heldProcessIds.Intersect(runningProcessIds).Any())
                    {
                        return;
                    }

                    // The stale object is detached under the lock and released on the background
                    // thread before a fresh Acquire.
                    staleApplication = _application;
                    _application = null;
                    _heldProcessIds = Array.Empty<int>();
                }

                // Set before leaving the lock so concurrent callers return early.
                _acquiring = true;
            }

            try
            {
                _environment.RunInBackground(() =>
                {
                    if (staleApplication != null)
                    {
                        Release(staleApplication);
                    }

                    Acquire();
                });
            }
            catch (Exception ex)
            {
                lock (_sync)
                {
                    // Cleared when the thread could not be started, so a later call can try again.
                    _acquiring = false;
                }
                Log(Strings.OutlookLogReacquireFailed + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a background thread. It creates an object only when an Outlook process is
        /// already running in this session; otherwise it stores nothing and a later EnsureHeld
        /// retries.
        /// </summary>
        private void Acquire()
        {
            object application = null;
            int[] processIds = Array.Empty<int>();

            try
            {
                if (_environment.GetOutlookProcessIds().Length != 0)
                {
                    application = _environment.CreateApplication();
                    // Read after creation and kept as the held process set for EnsureHeld's
                    // staleness check.
                    processIds = _environment.GetOutlookProcessIds();
                }
            }
            catch (Exception ex)
            {
                Log(Strings.OutlookLogAcquireFailed + ex.Message);
            }

            bool stored = false;
            lock (_sync)
            {
                _acquiring = false;
                // Stores the object only if use is still current and nothing is held. Otherwise,
                // for instance after ReleaseIfIdle ran during creation, the object is released
                // below.
                if (application != null && _inUse && _application == null)
                {
                    _application = application;
                    _heldProcessIds = processIds;
                    stored = true;
                }
            }

            if (stored)
            {
                Log($"{Strings.OutlookLogReacquired} PIDs: {string.Join(", ", processIds)}.");
                return;
            }

            if (application != null)
            {
                Release(application);
            }
        }

        private void ReleaseInBackground(object application)
        {
            try
            {
                // If the thread cannot start, the error is logged and the object is not released.
                _environment.RunInBackground(() => Release(application));
            }
            catch (Exception ex)
            {
                Log(Strings.OutlookLogReleaseFailed + ex.Message);
            }
        }

        private void Release(object application)
        {
            try
            {
                // COM release errors are logged, not thrown.
                _environment.ReleaseApplication(application);
            }
            catch (Exception ex)
            {
                Log(Strings.OutlookLogReleaseComFailed + ex.Message);
            }
        }

        /// <summary>
        /// True when there is no previous time, the clock went backwards, or the interval has
        /// passed. With a last time of 12:00:00 and a 5-second interval, 12:00:04 gives false and
        /// 12:00:05 gives true.
        /// </summary>
        private static bool IntervalElapsed(DateTime now, DateTime last, TimeSpan interval)
        {
            return last == DateTime.MinValue ||
                   now < last ||
                   now - last >= interval;
        }

        private void Log(string message)
        {
            try
            {
                // Failures of the log sink are swallowed so logging cannot break callers.
                _environment.Log?.Invoke(Strings.OutlookLogPrefix + message);
            }
            catch { }
        }

        internal static OutlookKeepAliveEnvironment CreateDefaultEnvironment()
        {
            return new OutlookKeepAliveEnvironment
            {
                UtcNow = () => DateTime.UtcNow,
                CreateApplication = () => OutlookLateBinding.CreateApplication(),
                ReleaseApplication = ReleaseComObject,
                GetOutlookProcessIds = () => GetOutlookProcessIds(false),
                IsReleasedOutlookRunning = processId =>
                {
                    // Counts only Outlook processes in this session that have no main window.
                    int[] processIds = GetOutlookProcessIds(true);
                    return processId == 0 ? processIds.Length != 0 : processIds.Contains(processId);
                },
                ReadSharedLastUseUtc = () => IPCData.LastOutlookUseUtc,
                WriteSharedLastUseUtc = value => IPCData.LastOutlookUseUtc = value,
                ReadLastRelease = () => (IPCData.LastOutlookReleaseUtc, IPCData.LastOutlookReleaseProcessId),
                RunInBackground = RunOnBackgroundThread,
                Sleep = milliseconds => Thread.Sleep(milliseconds),
                Log = DiagnosticLogger.Log
            };
        }

        private static void RunOnBackgroundThread(Action action)
        {
            // Exceptions from the action are swallowed so they cannot escape the thread.
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch
                {
                }
            });

            // A background thread does not keep the process alive; the thread uses an MTA
            // apartment.
            thread.IsBackground = true;
            thread.Name = Strings.OutlookReleaseThreadName;
            thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();
        }

        private static void ReleaseComObject(object application)
        {
            // Non-COM objects and null are ignored.
            if (application != null && System.Runtime.InteropServices.Marshal.IsComObject(application))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(application);
            }
        }

        private static int[] GetOutlookProcessIds(bool windowlessOnly)
        {
            var processIds = new System.Collections.Generic.List<int>();
            // Every returned Process is disposed in the finally block, including ones that were
            // skipped.
            var processes = Process.GetProcessesByName(Strings.OutlookProcessName);
            try
            {
                using (var currentProcess = Process.GetCurrentProcess())
                {
                    foreach (var process in processes)
                    {
                        try
                        {
                            // Only processes in the caller's session count. A process whose
                            // properties throw, such as one that has already exited, is skipped.
                            if (process.SessionId == currentProcess.SessionId &&
                                (!windowlessOnly || process.MainWindowHandle == IntPtr.Zero))
                            {
                                processIds.Add(process.Id);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            finally
            {
                foreach (var process in processes)
                {
                    process.Dispose();
                }
            }

            return processIds.ToArray();
        }

        /// <summary>
        /// Seam holding the delegates the class calls for every external effect;
        /// CreateDefaultEnvironment fills it with the real implementations.
        /// </summary>
        internal sealed class OutlookKeepAliveEnvironment
        {
            public Func<DateTime> UtcNow;
            public Func<object> CreateApplication;
            public Action<object> ReleaseApplication;
            public Func<int[]> GetOutlookProcessIds;
            public Func<int, bool> IsReleasedOutlookRunning;
            public Func<DateTime> ReadSharedLastUseUtc;
            public Action<DateTime> WriteSharedLastUseUtc;
            public Func<(DateTime, int)> ReadLastRelease;
            public Action<Action> RunInBackground;
            public Action<int> Sleep;
            public Action<string> Log;
        }
    }
}
