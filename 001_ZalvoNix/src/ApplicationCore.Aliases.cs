// The program's generations call the application-state object ApplicationCore by many names; they
// all mean this one class. The members below are the ones they call under other names.
global using JobManager = ApplicationCore;
global using ProfileStore = ApplicationCore;
global using AppSettingsHost = ApplicationCore;
global using AppState = ApplicationCore;
global using ProfileManager = ApplicationCore;
global using MainWindow = ApplicationCore;
global using Core = ApplicationCore;
global using Service = ApplicationCore;
global using AppServices = ApplicationCore;
global using App = ApplicationCore;
global using AppManager = ApplicationCore;
global using SettingsManager = ApplicationCore;
global using LocalSettings = ApplicationCore;
global using ClientProfiles = ApplicationCore;
global using DataLists = ApplicationCore;
global using NotificationSettingsStore = ApplicationCore;
global using SettingsHelper = ApplicationCore;
global using IsTrialVersion = ApplicationCore;
global using Management = ApplicationCore;
global using Settings = ZalvoNix.Classes.Settings;
// The start path's profile import is the import helper's.
global using LegacyDataImporter = ImportSaveDialogHelper;
// The processed-items source of the main window (RefreshSource.cs) under its callers' other names.
global using ProcessingResults = RefreshSource;
global using ItemSource = RefreshSource;
// The licence dialog's key-entry page and its link holder.
global using AlphanumericFilterPanel = AlphanumericTextBox;
global using MouseGestureEventArgs = VersionInfo;
global using LinkLauncher = VersionInfo;

using PDFShared;
using PDFShared.Classes;

internal sealed partial class ApplicationCore
{
    /// <summary>
    /// As AppSettingsHost.ProfileStore.
    /// </summary>
    public static ApplicationCore ProfileStore => Instance;

    public Profiles ProfileCollection => UserProfiles;
    public Profiles Profiles => UserProfiles;
    public Settings Settings => GetSettings();
    public PDFLManager LManager => GetPdfManager();

    public PDFLManager GetLicenseManager() { return GetPdfManager(); }

    public Settings GetOptions() { return GetSettings(); }
    public Settings GetUserSettings() { return GetSettings(); }
    public Settings GetCurrent() { return GetSettings(); }
    public Settings GetCurrentProfile() { return GetSettings(); }
    public Settings GetDefault() { return GetSettings(); }
    public Settings GetFormDimensions() { return GetSettings(); }
    public Settings GetSelectedProfile() { return GetSettings(); }

    public void Save(bool reloadProfiles) { SaveProfiles(reloadProfiles); }

    public void Load() { LoadProfiles(); }
    public void RestoreLayout() { LoadProfiles(); }
    public void Reload() { LoadProfiles(); }
    public void ReloadProfiles() { LoadProfiles(); }

    public void RefreshLanguages() { UpdateLanguagePacks(); }

    public void EnsureCentralProfileFileWatcher() { UserProfiles.StartTrackingCentralFile(); }

    public bool IsStartedVisible() { return GetIsReady(); }

    public bool IsProcessing() { return IPCData.IsProcessing; }

    /// <summary>
    /// The older log manager asks this before it reads new results: the processor hands them over
    /// as transfer files, which the local store takes in once it is loaded.
    /// </summary>
    public bool GetCanReadTransferDB() { return ProcessingHistoryStore.Instance.IsLoaded; }

    /// <summary>
    /// After the application data was reset: settings and profiles are read again.
    /// </summary>
    public void Reinitialize()
    {
        LoadSettings();
        LoadProfiles();
    }

    /// <summary>
    /// The start path calls this right after LoadSettings and then saves the profiles when their
    /// reading raised a persist flag (Profile.SequentialCounterMigrationPersistRequired, ...): the
    /// profiles are read here, brought to the current (version 4) format as they load.
    /// </summary>
    public void EnsureVersion4AcceleratorState()
    {
        LoadProfiles();
    }

    // The rule dialog's warning about missing example files.
    public static System.Windows.Forms.DialogResult ShowWarningMessageBox(System.Windows.Forms.IWin32Window owner, string text)
    {
        return System.Windows.Forms.MessageBox.Show(owner, text, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
    }
}
