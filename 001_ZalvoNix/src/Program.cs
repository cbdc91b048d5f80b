/*
 * Starts the desktop application as a single instance. It installs crash handlers, applies the
 * configured culture and takes a named mutex. A second launch then only sets the shared
 * main-window flag and exits. The first instance initializes the timers and profile store, reads
 * the license files and works out the remaining trial days. It then either stops at the license
 * dialog or restores layout and settings and runs the main form until it closes. Exceptions
 * escaping startup or the message loop go to the error log, and the mutex is closed on the normal
 * way out.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;

internal static class Program
{
    // The application state and its warning box, which the deferred-processing form, the status code and the rule
    // dialog reach through this class.
    internal static ApplicationCore Instance => ApplicationCore.Instance;

    /// <summary>
    /// Forwards to ApplicationCore so callers can show the warning box through Program without
    /// referencing ApplicationCore directly.
    /// </summary>
    internal static System.Windows.Forms.DialogResult ShowWarningMessageBox(System.Windows.Forms.IWin32Window owner, string text) => ApplicationCore.ShowWarningMessageBox(owner, text);

    [STAThread]
    internal static void Main()
    {
        // The handlers are registered first so that failures during culture, license or settings
        // setup already reach the error report.
        Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
        // CatchException sends UI-thread exceptions to the ThreadException handler rather than the
        // unhandled-exception path; Windows Forms only accepts this setting before any window is
        // created.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
        CultureInfo culture = Options.GetCulture();
        // The thread's own culture is saved before the next lines overwrite it; otherwise the
        // original system culture would be lost.
        AppData.OriginalCulture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentUICulture = Options.GetCulture();
        Thread.CurrentThread.CurrentCulture = Options.GetCulture();
        // Setting the default cultures makes threads created later use the same culture as this UI
        // thread.
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        bool createdNew;
        // Requesting initial ownership and reading createdNew reveals whether the named mutex
        // already existed, which is how a running instance is detected.
        Mutex mutex = new Mutex(true, ResourceStrings2.Lookup(-734803249), out createdNew);
        if (!createdNew)
        {
            string cultureName;
            // The second instance chooses one of two culture names based on the configured
            // language before leaving.
            if (Options.Instance.General.Language.Equals(ResourceStrings2.Lookup(-734803327)))
            {
                cultureName = ResourceStrings2.Lookup(-734803305);
            }
            else
            {
                cultureName = ResourceStrings2.Lookup(-734803301);
            }
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
            mutex.Close();
            // No message loop is started here; this instance only sets the flag and returns.
            IPCData.ShowMainWindow = true;
            return;
        }
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        try
        {
            ProcessingService.Instance.InitializeTimers();
            AppSettingsHost.ProfileStore.Initialize();
            ((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).ReadLicenseFiles(AppData.GetAppDataDirectory());
            string trialMessage;
            // The trial counts from now unless a marker file in the app data directory exists and
            // its creation time can be read; a read failure is ignored and keeps that default.
            DateTime firstUse = DateTime.Now;
            if (File.Exists(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734803281))))
            {
                try
                {
                    firstUse = File.GetCreationTime(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734803281)));
                }
                catch (Exception)
                {
                }
            }
            int daysUsed = ((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).GetDaysUsed(AppData.AppNamePlusVersion, firstUse, true);
            // The trial length is 30 days: after 12 used days the message reads 18 days left, and
            // from 30 on the expired text is used.
            if (daysUsed < 30)
            {
                trialMessage = string.Format(ResourceStrings.TrialDaysLeftFormat(), 30 - daysUsed);
            }
            else
            {
                trialMessage = ResourceStrings.TrialExpiredMessage();
            }
            // The trial message appears whenever no valid license is loaded, both during the trial
            // and after it.
            if (!((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).Valid)
            {
                MessageBox.Show(trialMessage, ResourceStrings2.Lookup(-734803269), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The license dialog only blocks startup once the trial has run out; if the license is
            // still invalid after the dialog closes, Main returns without showing the main form.
            if (!((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).Valid && daysUsed >= 30)
            {
                using (LicenseDialog licenseDialog = new LicenseDialog())
                {
                    licenseDialog.ShowDialog();
                }
                if (!((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).Valid)
                {
                    return;
                }
            }
            AppSettingsHost.ProfileStore.RestoreLayout();
            AppSettingsHost.ProfileStore.LoadSettings();
            ErrorLog.Instance.ApplicationName = ErrorLog.ApplicationNames.Main;
            ShutdownWatcher.RemoveShutDownSignal();
            // Application.Run blocks until the main form closes, so the mutex stays held for the
            // whole session.
            Application.Run(new MainForm());
        }
        catch (Exception ex)
        {
            // The exception is logged rather than rethrown, and execution continues to close the
            // mutex.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        mutex.Close();
    }

    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // This handler writes a report, informs the user and exits; unlike the UI-thread handler
        // below, it offers no choice to keep running.
        ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);
        MessageBox.Show(ResourceStrings.UnhandledErrorMessage(), ResourceStrings.UnhandledErrorTitle(), MessageBoxButtons.OK);
        Application.Exit();
    }

    private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
    {
        ErrorLog.WriteErrorReport(e.Exception);
        // For UI-thread errors the user decides: OK exits the application, while Cancel leaves it
        // running after the failed event.
        if (MessageBox.Show(ResourceStrings.UnhandledErrorMessage(), ResourceStrings.UnhandledErrorTitle(), MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            Application.Exit();
        }
    }
}
