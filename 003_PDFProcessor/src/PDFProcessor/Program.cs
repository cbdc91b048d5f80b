/*
 * Starts the background processor. It installs exception handlers that write an error report and
 * exit, prepares the error log and shared progress data, and lets only one instance continue. It
 * then switches the thread culture from the configured language and shows the hidden main form
 * only when PDFLManager reports Valid or fewer than 30 days have been used. The form's message
 * loop keeps the process alive; without it, Main returns and the process ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System.Globalization;

namespace PDFProcessor
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms requires the main thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args) // args not required
        {
            // Add the event handler for handling UI thread exceptions to the event.
            Application.ThreadException += UIThreadException;

            // Set the unhandled exception mode to force all Windows Forms errors to go through our handler.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // Add the event handler for handling non-UI thread exceptions to the event. 
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

            // Both calls must happen before the first window is created, which is why they come
            // before any form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                ErrorLog.Instance.ApplicationName = ErrorLog.ApplicationNames.Processor;

                IPCData.ProgressInfo = new ProgressInfo();

                // just to make sure that if the main processing app was crashed, the following process will 
                // not exit without running. 
                ShutdownWatcher.RemoveShutDownSignal();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // The count includes this process, so a value above 1 means another instance is
            // already running and this one exits quietly.
            if (AppData.GetProcessCount("PDFProcessor") > 1)
                return;

            bool decrypt = false;

            try
            {
                try
                {
                    // The culture found at startup is stored in AppData before it is replaced
                    // below.
                    AppData.OriginalCulture = Thread.CurrentThread.CurrentCulture;

                    string culture;
                    // Only the exact string "Deutsch" selects German; any other value gives en-US.
                    // A null Language throws and reaches the catch below with decrypt still false.
                    if (Options.Instance.General.Language.Equals("Deutsch"))
                        culture = "de-DE";
                    else
                        culture = "en-US";

                    // Both the UI culture for resources and the formatting culture are set, on
                    // this thread only.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);

                    PDFLManager pdfLManager = new PDFLManager();

                    pdfLManager.ParseFileContent(AppData.GetAppDataDirectory());
                    decrypt = pdfLManager.Valid;
                    DateTime offdays = DateTime.Now;
                    if (System.IO.File.Exists(AppData.GetAppDataPath("Profiles.json")))
                    {
                        try
                        {
                            offdays = System.IO.File.GetCreationTime(AppData.GetAppDataPath("Profiles.json"));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (pdfLManager.GetDaysUsed(AppData.AppNamePlusVersion, offdays, true) < 30)
                    {
                        decrypt = true;
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere above leaves decrypt at its value so far, so a failure
                    // before the check means the form is never shown.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
                if (decrypt)
                {
                    // Blocks until Application.Exit ends the message loop.
                    Application.Run(new frmMain());
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, in which case the as cast passes null.
            ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);
            Application.Exit();
        }

        static void UIThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            ErrorLog.WriteErrorReport(t.Exception);
            // Both handlers end the whole application after the report, not just the failing
            // operation.
            Application.Exit();
        }
    }
}
