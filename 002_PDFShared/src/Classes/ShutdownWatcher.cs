using System;

using Microsoft.Win32;

namespace PDFShared.Classes
{
    /// <summary>
    /// Detects when Windows is shutting down, e.g.
    /// after an update that triggers a reboot or force-restart.
    /// When the signal is set, the main app should:
    ///  - not start new file processing
    ///  - stop after the current file(s)
    ///  - commit any in-flight SQLite database transaction
    ///
    /// Redirector already suppresses background jobs on the same kind
    /// of signal independently.
    /// </summary>
    public class ShutdownWatcher
    {
        private bool _IsShuttingDown;

        public ShutdownWatcher()
        {
            // Static SystemEvents holds a reference to this instance through these handlers, so
            // the finalizer below cannot run while they stay subscribed.
            SystemEvents.SessionEnding += SystemEvents_SessionEnding;
            SystemEvents.SessionEnded += SystemEvents_SessionEnded;
        }

        /// <summary>
        /// One shared instance keeps the flag consistent for the whole process.
        /// </summary>
        public static readonly ShutdownWatcher Instance = new ShutdownWatcher();

        public bool IsShuttingDown
        {
            get
            {
                return this._IsShuttingDown;
            }
        }
        private void SetIsShuttingDown(bool value)
        {
            this._IsShuttingDown = value;
        }

        private EventHandler? _OnShuttingDown;

        public EventHandler? OnShuttingDown
        {
            get
            {
                return this._OnShuttingDown;
            }
            set
            {
                this._OnShuttingDown = value;
            }
        }

        ~ShutdownWatcher()
        {
            SystemEvents.SessionEnding -= SystemEvents_SessionEnding;
            SystemEvents.SessionEnded -= SystemEvents_SessionEnded;
        }


        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            this.HandleShutdownSignal(sender, e);
        }


        private void SystemEvents_SessionEnded(object sender, SessionEndedEventArgs e)
        {
            this.HandleShutdownSignal(sender, e);
        }


        private void HandleShutdownSignal(object sender, EventArgs e)
        {
            // SessionEnding and SessionEnded can both fire for one shutdown; this guard makes the
            // flush and the callback run at most once.
            if (this.IsShuttingDown)
            {
                return;
            }
            // The flag is set before the save and the callback, so anything that checks
            // IsShuttingDown during them already sees true.
            this.SetIsShuttingDown(true);
            // Flush dirty hash state now if we got here before AppEnv's own
            // save-on-shutdown runs (best-effort; SessionEnding is not a guaranteed signal).
            FileHashes.SaveAllIfDirty();
            // This is raised on the SystemEvents notification thread, not on the caller's thread.
            this._OnShuttingDown?.Invoke(sender, e);
        }


        /// <summary>
        /// Called from the Redirector (shutdown values flow helper -> main app).
        /// Writes the shutdown signal to the registry for all related processes.
        /// </summary>
        public static void SignalShutDownToAllProcesses()
        {
            // ForAll is the marker every related process treats as a shutdown signal, whatever
            // session it runs in.
            WriteSignalValue(LegacyShutdownSignalMonitor.ForAll);
        }


        /// <summary>
        /// Called from the Redirector when WM_QUERYENDSESSION / shutdown is detected.
        /// Writes only this session's value. Older main apps read the legacy value and must not see
        /// an interactive logoff; session 0 still reaches the legacy reader.
        /// </summary>
        public static void SignalSessionEnding()
        {
            int sessionId = LegacyShutdownSignalMonitor.GetCurrentSessionId();
            // A negative session id means the current session could not be determined, so this
            // falls back to the signal for all processes rather than writing nothing.
            WriteSignalValue(sessionId >= 0 ? LegacyShutdownSignalMonitor.ForSession(sessionId) : LegacyShutdownSignalMonitor.ForAll);
        }


        /// <summary>
        /// Called from the Redirector when the Redirector starts
        /// (new file recognition reset; false values flow helper -> main app).
        /// </summary>
        public static void RemoveShutDownSignal()
        {
            // The literal text of false clears the signal; the value is overwritten rather than
            // deleted, so readers always find a string.
            WriteSignalValue(false.ToString());
        }


        private static void WriteSignalValue(string value)
        {
            try
            {
#pragma warning disable CA1416
                // Every signal shares this one registry value, so the most recent writer wins;
                // concurrent writers are not coordinated.
                Registry.SetValue(AppData.RegistryKeyName, StringTable.Get(-839596383), value, RegistryValueKind.String);
#pragma warning restore CA1416
            }
            catch (Exception ex)
            {
                // A registry failure is logged and swallowed, so signalling never throws into the
                // caller's shutdown path.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }


        /// <summary>
        /// Called internally (e.g. from tests).
        /// Sets the shutdown signal for the current process only.
        /// </summary>
        public void SignalShutDownToCurrentProcess()
        {
            // Unlike HandleShutdownSignal this has no repeat guard, so each call saves and invokes
            // the callback again.
            this.SetIsShuttingDown(true);
            // See HandleShutdownSignal.
            FileHashes.SaveAllIfDirty();
            this._OnShuttingDown?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Main app's side of the per-application-account single-instance contract.
    /// The Stop Watcher and deployment path follows the same account-scoped contract.
    /// The constant name is retained for log/test continuity; it is NOT machine-wide.
    /// </summary>
    public sealed class SingleInstanceGuard : IDisposable
    {
        private System.Threading.Mutex? _Mutex;
        private System.Threading.Mutex? _LegacyMutex;
        private SingleInstanceResult _Result;
        private bool _HeldWithOtherRights;
        private string _Unavailable = string.Empty;

        private SingleInstanceGuard()
        {
        }

        public SingleInstanceResult Result
        {
            get
            {
                return this._Result;
            }
        }
        private void SetResult(SingleInstanceResult value)
        {
            this._Result = value;
        }

        /// <summary>
        /// The same account already holds the mutex under different credentials or rights.
        /// This blocks startup rather than proceeding without protection.
        /// </summary>
        public bool HeldWithOtherRights
        {
            get
            {
                return this._HeldWithOtherRights;
            }
        }
        private void SetHeldWithOtherRights(bool value)
        {
            this._HeldWithOtherRights = value;
        }

        public string UnavailableReason
        {
            get
            {
                return this._Unavailable;
            }
        }
        private void SetUnavailableReason(string value)
        {
            this._Unavailable = value;
        }

        /// <summary>
        /// True while an older (e.g. 1.9.35) main app still holds the machine-wide rendezvous
        /// mutex. This guard does not close that out-of-scope hole.
        /// </summary>
        public bool HoldsLegacyMutex
        {
            get
            {
                return this._LegacyMutex != null;
            }
        }


        public string GetDiagnosticLine()
        {
            if (this.HeldWithOtherRights)
            {
                return StringTable.Get(-839638607);
            }
            else
            {
                if (this.Result == SingleInstanceResult.Unavailable)
                {
                    return StringTable.Get(-839637300) + this.UnavailableReason;
                }
                else
                {
                    // Null means the acquire result needs no diagnostic line.
                    return null;
                }
            }
        }

        /// <summary>Windows account-scoped name. Kept separate from the stable legacy name for tests.</summary>
        public static string GetAccountMutexName(string legacyName, string accountKey)
        {
            return legacyName + StringTable.Get(-839587192) + accountKey;
        }

        public static string GetCurrentAccountKey()
        {
            string sid;
            string fallback;
            try
            {
                // User can be null, and GetCurrent can throw; both cases fall through to the
                // name-based fallback.
                sid = System.Security.Principal.WindowsIdentity.GetCurrent().User?.Value;
                if (!string.IsNullOrEmpty(sid))
                {
                    return sid;
                }
            }
            catch
            {
            }
            // SAFETY: No usable SID. DOMAIN_USER is filesystem-safe; a literal backslash would
            // create an unintended kernel namespace subdirectory.
            fallback = (Environment.UserDomainName + StringTable.Get(-839587192) + Environment.UserName).Replace('\\', '_').Replace('/', '_');
            if (!string.IsNullOrEmpty(fallback))
            {
                return fallback;
            }
            // Reached only when both domain and user name are empty, so every such account shares
            // one key.
            return StringTable.Get(-839637367);
        }


        public static SingleInstanceGuard TryAcquire(string legacyName = "Local\\IxvidexSoftware.ZalvoNix.exe", string accountKey = null)
        {
            SingleInstanceGuard guard = new SingleInstanceGuard();
            // An explicit accountKey skips identity lookup, which allows a fixed name to be used.
            string mutexName = GetAccountMutexName(legacyName, accountKey ?? GetCurrentAccountKey());
            try
            {
                bool createdNew;
                // SECURITY: default Global\ mutexes let any logged-on account deny this account its
                // DalraNex Processor instance and rely storage; include the account in the name.
                System.Threading.Mutex mutex = new System.Threading.Mutex(true, mutexName, out createdNew);
                // Another holder of this account's name means another instance is running; our
                // handle is released at once so we keep no reference to its mutex.
                if (!createdNew)
                {
                    mutex.Dispose();
                    guard.SetResult(SingleInstanceResult.AlreadyRunning);
                    return guard;
                }
                guard._Mutex = mutex;
                guard.SetResult(SingleInstanceResult.Acquired);
            }
            catch (UnauthorizedAccessException)
            {
                // The name exists but this process may not open it, so it is treated as running
                // under other rights rather than as free.
                guard.SetHeldWithOtherRights(true);
                guard.SetResult(SingleInstanceResult.AlreadyRunning);
                return guard;
            }
            catch (Exception ex)
            {
                guard.SetUnavailableReason(ex.GetType().Name + StringTable.Get(-839589672) + ex.Message);
                // Unavailable continues without account protection; the legacy mutex below is
                // still attempted.
                guard.SetResult(SingleInstanceResult.Unavailable);
            }
            try
            {
                bool created;
                // Opened without ownership, only so older main apps can see a related process
                // through the legacy name; failure is ignored.
                guard._LegacyMutex = new System.Threading.Mutex(false, legacyName, out created);
            }
            catch
            {
            }
            return guard;
        }


        public void Dispose()
        {
            try
            {
                // Dispose tolerates being called more than once because both fields are nulled
                // afterwards.
                this._Mutex?.Dispose();
            }
            catch
            {
            }
            try
            {
                this._LegacyMutex?.Dispose();
            }
            catch
            {
            }
            this._Mutex = null;
            this._LegacyMutex = null;
        }
    }

    /// <summary>
    /// Classifying a per-event file handle / shell operation that took at
    /// least <see cref="cThresholdMilliseconds"/> (Trend Micro / Windows Defender scanning
    /// the newly created PDF). Pure detection + threshold classification lives here so the
    /// redirector's hot paths only record a raw duration and the retained classification
    /// and threshold classification stay testable in this project.
    /// </summary>
    public static class SlowFileAccessReporter
    {
        /// <summary>2000 ms reported.</summary>
        public const int cThresholdMilliseconds = 2000;

        /// <summary>
        /// Aggregates a slow access into healthlog-*.log. <para/>
        /// Returns true when the duration crossed the threshold (and was therefore
        /// aggregated), false when it was fast enough to ignore.
        /// </summary>
        public static bool Report(string operation, string path, long elapsedMilliseconds)
        {
            // The threshold is inclusive: 2000 ms is reported and 1999 ms is not.
            if (elapsedMilliseconds < cThresholdMilliseconds)
            {
                return false;
            }
            // Throttling is keyed by operation and path, so repeats on one file are aggregated
            // while other files still report.
            string key = StringTable.Get(-839637351) + operation + StringTable.Get(-839584763) + path;
            // Milliseconds are turned into seconds for the message, e.g. 2500 becomes 2.5.
            HealthLogger.WarnThrottled(key, StringTable.Get(-839637333) + operation + StringTable.Get(-839637172) + (elapsedMilliseconds / 1000.0).ToString(StringTable.Get(-839637156)) + StringTable.Get(-839637166) + path);
            return true;
        }
    }
}
