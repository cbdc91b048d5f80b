/*
 * Holds the application's shared state (settings, PDF manager, readiness flag and user profiles)
 * behind one static instance. Construction subscribes to the processing history store's pruning
 * event so that pruned records invalidate cached profile status, then publishes that store as the
 * current history. Initialize sets JSON defaults and starts the processing monitor. LoadProfiles
 * replaces the profiles from storage, and SaveProfiles persists them and may ask the monitor to
 * reload or back up; both then refresh language packs.
 */
using System;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using ZalvoNix.Classes;

internal sealed partial class ApplicationCore
{
    private ApplicationCore() {
        // The delegate is created on first use and stored in a static field, so later reads of
        // that field return the same handler.
        ProcessingHistoryStore.Instance.AddRecordsPrunedHandler(ApplicationCore.HandlerCache.ProfileIdsChanged ?? (ApplicationCore.HandlerCache.ProfileIdsChanged = new EventHandler<System.Collections.Generic.IReadOnlyCollection<Guid>>(ApplicationCore.HandlerCache.Instance.OnProfileIdsChanged)));
        PDFShared.Classes.ProcessingHistory.Current = ProcessingHistoryStore.Instance;
    }

    public static readonly ApplicationCore Instance = new ApplicationCore();

    public Settings GetSettings() { return settings; }
    public void SetSettings(Settings value) { settings = value; }
    private Settings settings;

    public PDFLManager GetPdfManager() { return pdfManager; }
    public void SetPdfManager(PDFLManager value) { pdfManager = value; }
    private PDFLManager pdfManager;

    public bool GetIsReady() { return isReady; }
    public void SetIsReady(bool value) { isReady = value; }
    private bool isReady;

    public Profiles UserProfiles;
    public bool isDirty;

    public void Initialize()
    {
        // Enums are written as names rather than numbers by any JsonConvert call that passes no
        // settings of its own.
        global::Newtonsoft.Json.JsonConvert.DefaultSettings = ApplicationCore.HandlerCache.JsonSettingsFactory ?? (ApplicationCore.HandlerCache.JsonSettingsFactory = new global::System.Func<global::Newtonsoft.Json.JsonSerializerSettings>(ApplicationCore.HandlerCache.Instance.CreateJsonSettings));
        try
        {
            UserProfiles = new Profiles();
            SetPdfManager(new PDFLManager());
            ProcessingHistoryStore.Instance.Initialize();
            ProcessingMonitor2.Instance.Start();
            ProcessingMonitor2.Instance.Restart();
        }
        catch (Exception ex)
        {
            // A failure in any step skips the steps after it; the error is logged and shown, and
            // Initialize returns normally.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            MessageBox.Show(ex.Message);
        }
    }

    public void LoadSettings()
    {
        SetSettings(Settings.Load());
    }

    public void LoadProfiles()
    {
        UserProfiles = Profiles.Load();
        UserProfiles.StartTrackingCentralFile();
        NoMatchNotificationMigration.RunOnce(UserProfiles);
        // Central changes are synced automatically only when some exist and none need a decision.
        if (UserProfiles.HasUnsyncedCentralChanges && !UserProfiles.UnsyncedCentralChangesNeedDecision)
            UserProfiles.TrySyncCentralFile(false);
        UpdateLanguagePacks();
    }

    public void SaveProfiles(bool reloadProfiles)
    {
        UserProfiles.Save();
        if (reloadProfiles)
            ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.Command.ReloadProfiles);
        // A backup is requested only when both backup options are on, whatever reloadProfiles is.
        if (Options.Instance.Backup.CreateBackups && Options.Instance.Backup.BackupAfterProfileChanges)
            ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.Command.CreateBackup);
        UpdateLanguagePacks();
    }

    public void UpdateLanguagePacks()
    {
        // Passes null when no profiles are loaded.
        LanguagePackInstallService.Instance.UpdateFromProfiles(UserProfiles?.List, false);
    }

    [global::System.Serializable]
    private sealed class HandlerCache
    {
        public static readonly HandlerCache Instance = new HandlerCache();

        public static EventHandler<System.Collections.Generic.IReadOnlyCollection<Guid>> ProfileIdsChanged;

        public static Func<Newtonsoft.Json.JsonSerializerSettings> JsonSettingsFactory;

        internal void OnProfileIdsChanged(object sender, System.Collections.Generic.IReadOnlyCollection<Guid> profileIds)
        {
            // Drops cached status only for the profile ids that the pruning event reports.
            ProfileStatusCache.Instance.Invalidate(profileIds);
        }

        internal Newtonsoft.Json.JsonSerializerSettings CreateJsonSettings()
        {
            return new Newtonsoft.Json.JsonSerializerSettings() { Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() } };
        }
    }
}
