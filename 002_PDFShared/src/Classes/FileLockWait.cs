using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    /// <summary>
    /// Exception thrown when a file is locked by another process and the wait timeout has been exceeded.
    /// Contains information about the locking process(es) for error reporting.
    /// </summary>
    public class FileLockedException : IOException
    {
        public string FilePath { get; }
        public IReadOnlyList<string> LockingProcesses { get; }
        public Exception LockError { get; }

        public FileLockedException(string filePath, int waitSeconds, IReadOnlyList<string> lockingProcesses, Exception lockError)
            : base(FormatMessage(filePath, waitSeconds, lockingProcesses))
        {
            FilePath = filePath;
            LockingProcesses = lockingProcesses ?? new List<string>();
            LockError = lockError;
            // Keeps the HResult of the underlying error so callers that test the Win32 code still
            // see a sharing or lock code. Without an inner error the base value stays.
            HResult = lockError?.HResult ?? HResult;
        }

        private static string FormatMessage(string filePath, int waitSeconds, IReadOnlyList<string> lockingProcesses)
        {
            // The locking names are given only when at least one was found; otherwise the message
            // gives just the path and the wait time.
            if (lockingProcesses != null && lockingProcesses.Count > 0)
                return string.Format(SharedGlobalStrings.DateiGesperrtVonProgramm, filePath, string.Join(", ", lockingProcesses), waitSeconds);
            return string.Format(SharedGlobalStrings.DateiGesperrtNachWartezeit, filePath, waitSeconds);
        }
    }

    /// <summary>
    /// Shared helper: when a file is locked (e.g. by printer, or still being accessed on shared drive),
    /// keep retrying for the wait in seconds from Options; if still locked, fail with a clear error
    /// including the name(s) of the process(es) holding the lock.
    /// </summary>
    public static class FileLockWait
    {
        public const int cMaxWaitSeconds = 300;
        /// <summary>Test hook: when set, used instead of Options for max wait seconds.</summary>
        internal static Func<int> MaxWaitSecondsOverride = null;
        private static readonly object _statsLock = new object();
        private static long _totalRunningTicks;
        private static long _runningSegmentStartTicks;
        private static int _runningCount;

        /// <summary>Poll interval when waiting for a locked file (ms).</summary>
        internal static TimeSpan PollInterval = TimeSpan.FromMilliseconds(250);

        /// <summary>Returns the configured wait in seconds (0 = no wait once, fail on first locked attempt). Capped at <see cref="cMaxWaitSeconds"/>.</summary>
        public static int GetWaitSeconds()
        {
            int raw = MaxWaitSecondsOverride != null ? MaxWaitSecondsOverride() : Options.Instance.Processing.FileAvailabilityTimeoutSeconds;
            // Clamped to the range 0 to 300. A negative setting means no wait.
            int capped = Math.Max(0, Math.Min(raw, cMaxWaitSeconds));
            return capped;
        }

        /// <summary>
        /// Gets the cumulative real-time duration (summed across overlapping wait calls) spent waiting
        /// for file locks since process start. Useful for per-job diagnostics and threshold logging.
        /// </summary>
        public static TimeSpan GetTimeSpentWaiting()
        {
            lock (_statsLock)
            {
                long ticks = _totalRunningTicks;
                // Adds the open segment so the total keeps growing while a wait is still running,
                // not only after it ends.
                if (_runningCount > 0)
                    ticks += Stopwatch.GetTimestamp() - _runningSegmentStartTicks;
                return TimeSpan.FromSeconds((double)ticks / Stopwatch.Frequency);
            }
        }

        internal static void EnterRunning()
        {
            lock (_statsLock)
            {
                // The counter handles overlapping waits on several threads. Only the first entry
                // starts a segment and only the last exit adds it to the total, so two concurrent
                // 5-second waits count as 5 seconds, not 10.
                if (_runningCount++ == 0)
                    _runningSegmentStartTicks = Stopwatch.GetTimestamp();
            }
        }

        internal static void LeaveRunning()
        {
            lock (_statsLock)
            {
                if (--_runningCount == 0)
                    _totalRunningTicks += Stopwatch.GetTimestamp() - _runningSegmentStartTicks;
            }
        }

        /// <summary>
        /// Tries the action; if it fails with a "file locked" style IOException, retries until it succeeds or the configured timeout elapses;
        /// if still locked, throws <see cref="FileLockedException"/> with locking process name(s).
        /// </summary>
        /// <param name="action">The file operation to run.</param>
        /// <param name="paths">Paths involved (used to find locking process(es) on timeout).</param>
        public static void Run(Action action, params string[] paths)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            Stopwatch totalStopwatch = null;
            try
            {
                while (true)
                {
                    try
                    {
                        action();
                        return;
                    }
                    catch (Exception ex)
                    {
                        int waitSec = GetWaitSeconds();
                        string pathForRetry = GetPathFromException(ex, paths);
                        // Without a path that is really locked, only access-denied errors are
                        // retried, and only within the first min(2, waitSec) seconds: a wait of
                        // 300 allows 2 seconds, a wait of 0 allows none. Every other error is
                        // rethrown at once.
                        if (pathForRetry == null && !(IsFileLockOrAccessException(ex) && (totalStopwatch?.Elapsed ?? TimeSpan.Zero) < TimeSpan.FromSeconds(Math.Min(2, waitSec))))
                            throw;

                        // The stopwatch and the running count start on the first retried failure,
                        // not on entry, so calls that succeed at once add nothing to the wait
                        // statistics.
                        if (totalStopwatch == null)
                        {
                            totalStopwatch = Stopwatch.StartNew();
                            EnterRunning();
                        }

                        if (pathForRetry == null)
                        {
                            ProcessingHeartbeat.Tick();
                            Thread.Sleep(PollInterval);
                            continue;
                        }

                        // This check comes after at least one sleep-free first pass. With a wait
                        // of 0 the first locked attempt throws at once, and the exception carries
                        // the original error as LockError.
                        if (totalStopwatch.Elapsed.TotalSeconds >= waitSec)
                        {
                            var procs = GetLockingProcessNames(pathForRetry);
                            DiagnosticLogger.Log($"FileLockWait: Timeout ({waitSec}s) reached for {pathForRetry}. Throwing FileLockedException." + (procs.Count > 0 ? " Locking: " + string.Join(", ", procs) : ""));
                            throw new FileLockedException(pathForRetry, waitSec, procs, ex);
                        }

                        ProcessingHeartbeat.Tick();
                        Thread.Sleep(PollInterval);
                    }
                }
            }
            finally
            {
                // Pairs with EnterRunning only when it was called, so the count is balanced on
                // success, on rethrow and on timeout.
                if (totalStopwatch != null)
                    LeaveRunning();
            }
        }

        /// <summary>
        /// Waits until the specified file can be opened (e.g. after print job finishes and unlocks it),
        /// using the configured wait time from Options. Does not perform a file operation itself.
        /// </summary>
        /// <param name="path">Full path to the file to wait for.</param>
        /// <exception cref="FileLockedException">File is still locked after the wait time has elapsed.</exception>
        public static void WaitUntilWritable(string path)
        {
            Stopwatch totalStopwatch = null;
            try
            {
                while (TryCheckLocked(path, out Exception lastError))
                {
                    // Read on every pass, so a changed option or test override takes effect during
                    // a wait.
                    int waitSec = GetWaitSeconds();
                    if (totalStopwatch == null)
                    {
                        totalStopwatch = Stopwatch.StartNew();
                        EnterRunning();
                    }
                    if (totalStopwatch.Elapsed.TotalSeconds >= waitSec)
                    {
                        var procs = GetLockingProcessNames(path);
                        DiagnosticLogger.Log($"FileLockWait: Timeout ({waitSec}s) reached waiting for {path}. Throwing FileLockedException." + (procs.Count > 0 ? " Locking: " + string.Join(", ", procs) : ""));
                        throw new FileLockedException(path, waitSec, procs, lastError);
                    }
                    ProcessingHeartbeat.Tick();
                    Thread.Sleep(PollInterval);
                }
            }
            finally
            {
                if (totalStopwatch != null)
                    LeaveRunning();
            }
        }

        private static bool TryCheckLocked(string path, out Exception lastError)
        {
            lastError = null;
            // A missing file or an empty path counts as not locked, so WaitUntilWritable returns
            // at once rather than waiting on a file that does not exist.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;
            try
            {
                // Sharing read, write and delete lets this probe succeed beside ordinary readers
                // and writers. It fails only on a real sharing or lock conflict, not just because
                // another handle exists.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    // Successfully opened – not locked for writing right now
                }
                return false;
            }
            catch (IOException ex)
            {
                int lockCode = ex.HResult & 0xFFFF;
                lastError = ex;
                return lockCode == 32 || lockCode == 33; // ERROR_SHARING_VIOLATION or ERROR_LOCK_VIOLATION
            }
            catch
            {
                return false;
            }
        }

        private static bool IsFileLockOrAccessException(Exception ex)
        {
            // A timeout thrown by a nested call must not be retried again by an outer Run.
            if (ex is FileLockedException)
                return false;
            return ex is UnauthorizedAccessException || (ex is IOException && ex.HResult == unchecked((int)0x80070005));
        }

        internal static string GetPathFromException(Exception ex, string[] paths)
        {
            if (!(ex is IOException || ex is UnauthorizedAccessException) || ex is FileLockedException)
                return null;
            var validPaths = (paths ?? Array.Empty<string>()).Where(p => !string.IsNullOrEmpty(p)).ToList();
            int lockCode = ex.HResult & 0xFFFF;
            // The facility and severity bits must match the Win32 HRESULT form 0x8007xxxx, so a
            // low word of 32 or 33 from some other facility is not taken for a sharing or lock
            // violation.
            bool isSharingOrLock = (ex.HResult & unchecked((int)0xFFFF0000)) == unchecked((int)0x80070000) && (lockCode == 32 || lockCode == 33);
            if (isSharingOrLock)
            {
                var lockedPath = validPaths.FirstOrDefault(p => File.Exists(p) && IsFileActuallyLocked(p));
                // For a sharing or lock error, the first non-empty path is used even when no path
                // can be proved locked, so the retry still happens and the timeout message still
                // names a file.
                return lockedPath ?? validPaths.FirstOrDefault();
            }
            return validPaths.FirstOrDefault(p => File.Exists(p) && IsFileActuallyLocked(p));
        }

        /// <summary>Returns true if the file is currently locked by another process or an exclusive open fails.</summary>
        internal static bool IsFileActuallyLocked(string path)
        {
            var pids = RestartManagerHelper.GetLockingProcessIds(path, out bool restartSucceeded);
            if (restartSucceeded)
                return pids.Any(pid => pid != Environment.ProcessId) || (pids.Count > 0 && TryDirectExclusiveOpenIsLocked(path));
            return TryDirectExclusiveOpenIsLocked(path);
        }

        private static bool TryDirectExclusiveOpenIsLocked(string path)
        {
            try
            {
                // FileShare.None fails if any other handle is open, this process's included, which
                // is the stricter test used when the Restart Manager gives nothing usable.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException ex)
            {
                int lockCode = ex.HResult & 0xFFFF;
                return lockCode == 32 || lockCode == 33;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the names of processes that have the given file open or locked (best-effort).
        /// Uses Restart Manager API (rstrtmgr.dll). Returns up to 3 process names, e.g. "notepad.exe".
        /// </summary>
        public static List<string> GetLockingProcessNames(string path)
        {
            var names = new List<string>();
            // The success flag is ignored here, because naming the processes is best-effort and an
            // empty list just gives the message without names.
            var pids = RestartManagerHelper.GetLockingProcessIds(path, out bool _);
            foreach (int pid in pids)
            {
                string name = null;
                try
                {
                    var p = Process.GetProcessById(pid);
                    // ProcessName has no extension, so ".exe" is added to match the format in the
                    // message.
                    name = p.ProcessName + ".exe";
                }
                catch
                {
                    // Process may have exited
                }
                if (string.IsNullOrEmpty(name))
                    name = "PID " + pid;
                // Several instances of one program give a single entry, and the list stops at
                // three names to keep the message short.
                if (!names.Contains(name, StringComparer.OrdinalIgnoreCase))
                    names.Add(name);
                if (names.Count >= 3)
                    break;
            }
            return names;
        }

        private static class RestartManagerHelper
        {
            [DllImport("rstrtmgr.dll", CharSet = CharSet.Unicode)]
            private static extern int RmStartSession(out uint pSessionHandle, int dwSessionFlags, StringBuilder strSessionKey);

            [DllImport("rstrtmgr.dll")]
            private static extern int RmEndSession(uint pSessionHandle);

            [DllImport("rstrtmgr.dll", CharSet = CharSet.Unicode)]
            private static extern int RmRegisterResources(uint pSessionHandle,
                uint nFiles, string[] rgsFilenames,
                uint nProcesses, [In] RM_UNIQUE_PROCESS[] rgsProcesses,
                uint nServices, string[] rgsServiceNames);

            [DllImport("rstrtmgr.dll")]
            private static extern int RmGetList(uint dwSessionHandle,
                out uint pnProcInfoNeeded, ref uint pnProcInfo,
                [In, Out] RM_PROCESS_INFO[] rgAffectedApps, ref uint lpdwRebootReasons);

            public static List<int> GetLockingProcessIds(string path, out bool restartSucceeded)
            {
                restartSucceeded = false;
                var result = new List<int>();
                if (string.IsNullOrEmpty(path))
                    return result;
                uint handle;
                int sessionResult;
                try
                {
                    // The session key buffer needs room for the key the API writes back.
                    sessionResult = RmStartSession(out handle, 0, new StringBuilder(64));
                    if (sessionResult != 0)
                        return result;
                }
                catch
                {
                    return result;
                }
                try
                {
                    int reg = RmRegisterResources(handle, 1, new[] { path }, 0, null, 0, null);
                    if (reg != 0)
                        return result;
                    uint needed;
                    uint count = 0;
                    RM_PROCESS_INFO[] infos = null;
                    uint rebootReasons = 0;
                    int getListResult = RmGetList(handle, out needed, ref count, null, ref rebootReasons);
                    // The first call passes a zero-length buffer just to learn the size needed.
                    // Processes are read only when the list does not fit, that is when at least
                    // one exists.
                    if (getListResult == 234 && needed > 0) // ERROR_MORE_DATA
                    {
                        infos = new RM_PROCESS_INFO[needed];
                        count = needed;
                        getListResult = RmGetList(handle, out needed, ref count, infos, ref rebootReasons);
                        if (getListResult == 0)
                        {
                            for (int i = 0; i < (int)count; i++)
                                result.Add((int)infos[i].Process.ProcessId);
                        }
                    }
                    // A first call that returns 0 means no locking processes. restartSucceeded is
                    // then true with an empty list, which IsFileActuallyLocked reads as not
                    // locked.
                    restartSucceeded = getListResult == 0;
                    return result;
                }
                catch
                {
                    return result;
                }
                finally
                {
                    // Once the session has started it is always ended, whatever the register or
                    // list calls return.
                    try { RmEndSession(handle); } catch { }
                }
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            private struct RM_PROCESS_INFO
            {
                public RM_UNIQUE_PROCESS Process;
                /// <summary>
                /// Field sizes and order must match the native struct layout, or the array returned
                /// by RmGetList is read wrongly.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
                public string strAppName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
                public string strServiceShortName;
                public int ApplicationType;
                public uint AppStatus;
                public uint TSSessionId;
                [MarshalAs(UnmanagedType.Bool)]
                public bool bRestartable;
            }

            private struct RM_UNIQUE_PROCESS
            {
                public int ProcessId;
                public System.Runtime.InteropServices.ComTypes.FILETIME ProcessStartTime;
            }
        }
    }
}
