using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IronOcr;
using PDFShared;
using PDFShared.Classes;

/// <summary>
/// Installs the OCR language data packs that the configured profiles use. The installs run on a
/// single background worker; progress and the outcome are published through <see cref="GetStatus"/>
/// and the status-changed handlers. The status, the pending request and the worker flag are only
/// read or updated under the lock, since the worker and the timers run on background threads.
/// </summary>
public sealed partial class LanguagePackInstallService
{
    /// <summary>
    /// Shared instance used by the application. The public constructors still allow separate
    /// instances.
    /// </summary>
    public static readonly LanguagePackInstallService Instance = new LanguagePackInstallService();

    private readonly Func<OcrLanguage, bool> getIsInstalled;
    private readonly TryEnsureInstalledDelegate tryEnsureInstalled;

    /// <summary>
    /// Uses the live pack installer. The discarded out value is not needed here.
    /// </summary>
    public LanguagePackInstallService()
        : this(
            OcrLanguagePackInstaller.GetIsInstalled,
            (OcrLanguage language, bool insistOnPackageDownload, Action<long, long?>? onProgress, out string error) =>
                OcrLanguagePackInstaller.TryEnsureInstalled(language, out _, out error, insistOnPackageDownload, onProgress))
    {
    }

    // The dependencies are injected so the class can be driven without a live pack installer.
    public LanguagePackInstallService(
        Func<OcrLanguage, bool> getIsInstalled,
        TryEnsureInstalledDelegate tryEnsureInstalled)
    {
        this.getIsInstalled = getIsInstalled;
        this.tryEnsureInstalled = tryEnsureInstalled;
    }

    public delegate bool TryEnsureInstalledDelegate(
        OcrLanguage language, bool insistOnPackageDownload, Action<long, long?>? onProgress,
        out string error);

    private readonly object @lock = new object();
    private InstallStatus status = new InstallStatus();

    // The languages of the last request, kept so a retry can run them again.
    private List<OcrLanguageUsage> lastUsages = new List<OcrLanguageUsage>();

    // The request waiting for the worker; null once the worker has claimed it.
    private List<OcrLanguageUsage>? pendingUsages;
    private bool pendingInteractive;
    private bool workerActive;

    // How long a completed install stays on show before the status is cleared.
    private TimeSpan checkDelay = TimeSpan.FromSeconds(20);

    // How long to wait before trying the failed languages again.
    private TimeSpan failureRetryDelay = OcrLanguagePackInstaller.RetryInterval + TimeSpan.FromMinutes(1);

    private System.Threading.Timer? retryTimer;

    // Distinguishes a timer scheduled later from the ones scheduled before it, so a stale
    // timer cannot act on a newer status:
    private int generation;

    private event EventHandler? statusChanged;

    public void AddStatusChanged(EventHandler handler)
    {
        this.statusChanged += handler;
    }

    public void RemoveStatusChanged(EventHandler handler)
    {
        this.statusChanged -= handler;
    }

    public TimeSpan GetCheckDelay()
    {
        return this.checkDelay;
    }

    /// <summary>
    /// Applies to timers scheduled after the change. A timer already running keeps its original
    /// delay.
    /// </summary>
    public void SetCheckDelay(TimeSpan value)
    {
        this.checkDelay = value;
    }

    public TimeSpan GetFailureRetryDelay()
    {
        return this.failureRetryDelay;
    }

    public void SetFailureRetryDelay(TimeSpan value)
    {
        this.failureRetryDelay = value;
    }

    public InstallStatus GetStatus()
    {
        lock (this.@lock)
        {
            return this.status;
        }
    }

    public bool IsWorkerActive()
    {
        lock (this.@lock)
        {
            return this.workerActive;
        }
    }

    /// <summary>
    /// Works out which OCR languages the profiles use and makes sure their packs are installed.
    /// </summary>
    public void UpdateFromProfiles(IEnumerable<Profile>? profiles, bool interactive)
    {
        List<OcrLanguageUsage> languageUsages;
        try
        {
            // If the profiles cannot be read, the error is logged and the current request and
            // status stay as they were.
            languageUsages = OcrLanguagePackInstaller.GetLanguagesUsedByProfiles(profiles?.ToList());
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            return;
        }

        this.Update(languageUsages, interactive);
    }

    /// <summary>
    /// Runs the last request again without re-reading the profiles.
    /// </summary>
    public void RecheckLastUsages(bool interactive)
    {
        List<OcrLanguageUsage> languageUsages;
        lock (this.@lock)
        {
            // The same list instance is reused, so a recheck runs exactly the last requested
            // languages.
            languageUsages = this.lastUsages;
        }

        this.Update(languageUsages, interactive);
    }

    private void Update(List<OcrLanguageUsage> languageUsages, bool interactive)
    {
        lock (this.@lock)
        {
            this.lastUsages = languageUsages;
            this.pendingUsages = languageUsages;
            // The flag is OR-ed in, so an interactive request merged into a pending
            // non-interactive one keeps asking for package downloads. It is cleared only when the
            // worker claims the request.
            this.pendingInteractive |= interactive;

            if (this.workerActive)
            {
                return; // the running worker picks up the new request on its next pass
            }

            this.workerActive = true;
        }

        // The worker is started outside the lock. Only the caller that flipped workerActive from
        // false starts it, so at most one worker runs.
        Task.Run(this.RunWorker);
    }

    /// <summary>
    /// Loops until no request is pending, taking the latest one on each pass - so a change
    /// requested while a pass was running is picked up rather than forgotten.
    /// </summary>
    private void RunWorker()
    {
        while (true)
        {
            List<OcrLanguageUsage>? languages;
            bool interactive;
            lock (this.@lock)
            {
                languages = this.pendingUsages;
                interactive = this.pendingInteractive;
                // Once claimed, a request arriving from here on sets pendingUsages again and the
                // loop runs another pass after this one.
                this.pendingUsages = null; // claimed - a request arriving from here on starts a new pass
                this.pendingInteractive = false;
                if (languages == null)
                {
                    // The flag is cleared under the same lock as the empty check, so an Update
                    // arriving right after sees the worker as stopped and starts a new one rather
                    // than leaving its request unclaimed.
                    this.workerActive = false;
                    return;
                }
            }

            try
            {
                // A failure in one pass is logged and the loop goes on, so workerActive is still
                // cleared when no request remains.
                this.InstallMissing(languages, interactive);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }

    /// <summary>
    /// Installs every pack that is not on this computer yet and publishes the outcome.
    /// </summary>
    private void InstallMissing(List<OcrLanguageUsage> allLanguages, bool interactive)
    {
        // Packs already present are skipped, so a retry only attempts the languages still missing.
        List<OcrLanguageUsage> languages = allLanguages
            .Where(this.IsMissingPackage).ToList();

        // When nothing is missing, the status is cleared only if it currently shows Failed. A
        // progress or completed notice is left in place.
        if (languages.Count == 0)
        {
            // Nothing is missing any more, so an earlier failure no longer applies.
            this.TrySetStatus(InstallState.Failed, new InstallStatus());
            return;
        }

        List<string> installedNow = new List<string>();
        List<FailedLanguage> failures = new List<FailedLanguage>();
        foreach (OcrLanguageUsage usage in languages)
        {
            string languageName = usage.DisplayName;

            InstallStatus installing = new InstallStatus();
            installing.SetState(InstallState.Installing);
            installing.SetLanguageNames(new List<string> { languageName });
            this.SetStatus(installing);

            // Reset for each language, so its first progress report is always published.
            int lastPercent = -1;
            string error;
            bool installed = this.tryEnsureInstalled(
                usage.Language,
                interactive,
                (bytesCopied, packageBytes) =>
                {
                    // With an unknown or non-positive package size, no percentage can be worked
                    // out, so no progress status is published.
                    if (!packageBytes.HasValue || packageBytes.Value <= 0)
                    {
                        return;
                    }

                    // Integer division truncates. For example, 750 of 1000 bytes gives 75. Min
                    // caps the value at 100 if the copied count passes the reported size.
                    int percent = (int)Math.Min(100L, bytesCopied * 100L / packageBytes.Value);
                    // Only changes of whole percent are published, so the handlers are notified at
                    // most about 101 times per language.
                    if (percent == lastPercent)
                    {
                        return;
                    }

                    lastPercent = percent;
                    InstallStatus progress = new InstallStatus();
                    progress.SetState(InstallState.Installing);
                    progress.SetLanguageNames(new List<string> { languageName });
                    progress.SetPercent(percent);
                    this.SetStatus(progress);
                },
                out error);

            if (installed)
            {
                installedNow.Add(languageName);
            }
            else
            {
                FailedLanguage failure = new FailedLanguage();
                failure.SetLanguageName(languageName);
                // The profile names are copied into a new list, so the failure record does not
                // share the usage's collection.
                failure.SetProfileNames(usage.ProfileNames.ToList());
                failure.SetErrorMessage(error);
                failures.Add(failure);
            }
        }

        if (failures.Count > 0)
        {
            InstallStatus failed = new InstallStatus();
            failed.SetState(InstallState.Failed);
            failed.SetFailures(failures);
            this.SetStatus(failed);
            // The retry runs non-interactively and re-reads lastUsages, so a newer request made
            // meanwhile is what gets retried. Any status change before the delay cancels it.
            this.ScheduleRetry(this.GetFailureRetryDelay(), () => this.RecheckLastUsages(false));
            return;
        }

        InstallStatus completed = new InstallStatus();
        completed.SetState(InstallState.Installed);
        completed.SetLanguageNames(installedNow);
        this.SetStatus(completed);
        // The completed notice is cleared only if the status still shows Installed when the timer
        // fires.
        this.ScheduleRetry(this.GetCheckDelay(), () => this.TrySetStatus(InstallState.Installed, new InstallStatus()));
    }

    private void SetStatus(InstallStatus newStatus)
    {
        this.TrySetStatus(null, newStatus);
    }

    /// <summary>
    /// Replaces the status - only if it is still in <paramref name="expectedState"/>, when one is
    /// given - cancels any scheduled timer and notifies the handlers.
    /// </summary>
    private bool TrySetStatus(InstallState? expectedState, InstallStatus newStatus)
    {
        lock (this.@lock)
        {
            // With no expected state given, the replacement is unconditional.
            if (expectedState.HasValue && this.status.GetState() != expectedState.Value)
            {
                return false;
            }

            this.status = newStatus;
            // Bumping the generation invalidates every timer scheduled before this change, even
            // one whose callback is already queued and so unaffected by the Dispose below.
            this.generation++;
            this.retryTimer?.Dispose();
            this.retryTimer = null;
        }

        try
        {
            // Handlers are invoked outside the lock, so a handler may call GetStatus without
            // deadlocking. A throwing handler is logged, so the worker carries on.
            this.statusChanged?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return true;
    }

    /// <summary>
    /// Runs <paramref name="callback"/> once after <paramref name="delay"/>, unless the status
    /// changes before then.
    /// </summary>
    private void ScheduleRetry(TimeSpan delay, Action callback)
    {
        lock (this.@lock)
        {
            // Captured under the lock, so the timer compares against the generation in force when
            // it was scheduled.
            int scheduledGeneration = this.generation;
            this.retryTimer?.Dispose();
            this.retryTimer = new System.Threading.Timer(
                _ =>
                {
                    lock (this.@lock)
                    {
                        // Disposing a timer does not stop a callback already under way, so the
                        // generation check is what keeps a stale timer from acting on a newer
                        // status.
                        if (scheduledGeneration != this.generation)
                        {
                            return;
                        }
                    }

                    try
                    {
                        callback();
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                },
                null,
                delay,
                System.Threading.Timeout.InfiniteTimeSpan);
        }
    }

    private bool IsMissingPackage(OcrLanguageUsage usage)
    {
        return !this.getIsInstalled(usage.Language);
    }

    /// <summary>
    /// One language whose install failed, with the profiles that use it and the installer's error
    /// text.
    /// </summary>
    public sealed class FailedLanguage
    {
        private string languageName;
        private string errorMessage;
        private List<string> profileNames = new List<string>();

        public string GetLanguageName()
        {
            return this.languageName;
        }

        public void SetLanguageName(string value)
        {
            this.languageName = value;
        }

        public List<string> GetProfileNames()
        {
            return this.profileNames;
        }

        public void SetProfileNames(List<string> value)
        {
            this.profileNames = value;
        }

        public string GetErrorMessage()
        {
            return this.errorMessage;
        }

        public void SetErrorMessage(string value)
        {
            this.errorMessage = value;
        }
    }

    /// <summary>
    /// A snapshot published to listeners. A new instance is built for each change rather than
    /// mutating the current one.
    /// </summary>
    public sealed class InstallStatus
    {
        private InstallState state;
        private int? percent;
        private List<string> languageNames = new List<string>();
        private List<FailedLanguage> failures = new List<FailedLanguage>();

        public InstallState GetState()
        {
            return this.state;
        }

        public void SetState(InstallState value)
        {
            this.state = value;
        }

        public List<string> GetLanguageNames()
        {
            return this.languageNames;
        }

        public void SetLanguageNames(List<string> value)
        {
            this.languageNames = value;
        }

        public int? GetPercent()
        {
            return this.percent;
        }

        public void SetPercent(int? value)
        {
            this.percent = value;
        }

        public List<FailedLanguage> GetFailures()
        {
            return this.failures;
        }

        public void SetFailures(List<FailedLanguage> value)
        {
            this.failures = value;
        }
    }
}
