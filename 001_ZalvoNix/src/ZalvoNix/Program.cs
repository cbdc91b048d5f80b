/*
 * Starts the application as a single instance per session. It installs crash handlers, applies the
 * configured culture, and uses a named mutex so that a second launch only sets
 * IPCData.ShowMainWindow and exits. The first instance initializes AppManager and App, then runs
 * the LManager3 check, which can show a trial countdown and a LicenseDialog. It then loads
 * settings and profiles and runs MainForm until that form closes, after which the mutex is
 * released. Exceptions raised during startup or in the message loop are written to ErrorLog.
 */
using ZalvoNix.Classes;
using ZalvoNix.Forms;
using PDFShared;
using PDFShared.Classes;
using System;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace ZalvoNix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // CatchException must be set before any window is created; it sends UI-thread
            // exceptions to UIThreadException instead of the default error dialog.
            Application.ThreadException += UIThreadException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // Exceptions on other threads reach CurrentDomainUnhandledException, which writes a
            // report and exits.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

            // The culture found at launch is stored in AppData before it is replaced by the one
            // from Options.
            AppData.OriginalCulture = Thread.CurrentThread.CurrentCulture;

            Thread.CurrentThread.CurrentUICulture = PDFShared.Classes._Options.Options.GetCulture();
            Thread.CurrentThread.CurrentCulture = PDFShared.Classes._Options.Options.GetCulture();


            bool showMainWindow = false;
            bool createdNew = false;

            // The mutex is created already owned. createdNew is false when another process in the
            // same session (the Local\ namespace) holds this name, which makes this process a
            // second instance.
            var mutex = new System.Threading.Mutex(true, @"Local\" + "IxvidexSoftware.ZalvoNix.exe", out createdNew);

            if (!createdNew)
            {
                // The second instance maps the Language option to a fixed culture: "Deutsch" gives
                // de-DE, and any other value gives en-US.
                string culture;
                if (PDFShared.Classes._Options.Options.Instance.General.Language.Equals("Deutsch"))
                    culture = "de-DE";
                else
                    culture = "en-US";
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);

                mutex.Close();
                if (showMainWindow) 
                    MessageBox.Show(GlobalStrings.ProgrammWurdeBereitsGestartet); 
                else
                    IPCData.ShowMainWindow = true;

                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                Thread.CurrentThread.CurrentUICulture = PDFShared.Classes._Options.Options.GetCulture();
                Thread.CurrentThread.CurrentCulture = PDFShared.Classes._Options.Options.GetCulture();


                // Both singletons are initialized before LManager3 reads its data from the app
                // data directory, and the check below relies on that data.
                AppManager.Instance.Initialize();
                App.Instance.Initialize();
                ((Decryption.Version3.LManager3)App.Instance.LManager).ParseFileContent(AppData.GetAppDataDirectory());


                if (!showMainWindow)
                {
                    string whatToShow;
                    var dateOfFirstProfile = DateTime.Now;
                    // The creation time of Profiles.json serves as the first-use date; when the
                    // file is absent or its time can't be read, the current time is used instead.
                    if (File.Exists(AppData.GetAppDataPath(@"Profiles.json")))
                    {
                        try
                        {
                            dateOfFirstProfile = File.GetCreationTime(AppData.GetAppDataPath(@"Profiles.json"));
                        }
                        catch (Exception) { }
                    }   
                    var dayUsed = ((Decryption.Version3.LManager3)App.Instance.LManager).GetDaysUsed(AppData.AppNamePlusVersion, dateOfFirstProfile, true);
                    // Example: 12 days used builds a message with 18 days left. At 30 or more the
                    // expired message is chosen, and a LicenseDialog opens while LManager3 is not
                    // Valid.
                    if (dayUsed < 30)
                        whatToShow = string.Format(GlobalStrings.EsVerbleibenNochTageZumTesten, 30 - dayUsed);
                    else
                        whatToShow = GlobalStrings.DerTestzeitraumIstAbgelaufenFürDen;
                    if (!((Decryption.Version3.LManager3)(App.Instance.LManager)).Valid)
                        MessageBox.Show(whatToShow, @"DalraNex Processor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (!((Decryption.Version3.LManager3)(App.Instance.LManager)).Valid && dayUsed >= 30)
                    {
                        using (var frmRegister = new LicenseDialog())
                        {
                            frmRegister.ShowDialog();
                        }
                        // If LManager3 is still not Valid after the dialog closes, startup stops
                        // here, before settings, profiles or the main form are loaded.
                        if (!((Decryption.Version3.LManager3)(App.Instance.LManager)).Valid)
                            return;
                    }
                }


                App.Instance.LoadSettings();
                App.Instance.LoadProfiles();


                PDFShared.ErrorLog.Instance.ApplicationName = PDFShared.ErrorLog.ApplicationNames.Main;



                IPCData.ProgressInfo = new ProgressInfo();

                ShutdownWatcher.RemoveShutDownSignal();

                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                // An exception from startup or from the message loop is logged with an empty
                // second argument, and execution then falls through to release the mutex.
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(e, ""));
            }

            mutex.Close();
        }

        /// <summary>
        /// Handles exceptions from any thread: it writes an error report, tells the user, and then
        /// asks the application to exit.
        /// </summary>
        static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            PDFShared.ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);
            MessageBox.Show(GlobalStrings.UnerwarteterFehler, GlobalStrings.Fehler, MessageBoxButtons.OK);
            Application.Exit();
        }

        /// <summary>
        /// Handles exceptions on the UI thread. After the report is written, OK exits the
        /// application and Cancel keeps it running.
        /// </summary>
        static void UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            PDFShared.ErrorLog.WriteErrorReport(t.Exception);
            if (MessageBox.Show(GlobalStrings.UnerwarteterFehler, GlobalStrings.Fehler, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Application.Exit();
            }
        }
    }
}
