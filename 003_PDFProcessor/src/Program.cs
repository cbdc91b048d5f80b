/// <summary>
/// Main program class
/// </summary>
internal static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [System.STAThread]
    internal static void Main(string[] args)
    {
        System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
        // This must run before any window is created, or Windows Forms throws. CatchException
        // sends UI-thread exceptions to OnThreadException instead of ending the process.
        System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
        System.AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(OnUnhandledException);
        System.Windows.Forms.Application.EnableVisualStyles();
        // Like the exception mode, this must be set before the first window exists.
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        try
        {
            PDFShared.ErrorLog.Instance.ApplicationName = PDFShared.ErrorLog.ApplicationNames.Processor;
            PDFShared.Classes.ShutdownWatcher.RemoveShutDownSignal();
        }
        catch (System.Exception exception)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(exception, string.Empty));
        }
        // A count above one means another copy is running, so this one exits before touching the
        // licence or the culture.
        if (PDFShared.Classes.AppData.GetProcessCount(StringTable.GetString(940295612)) > 1)
        {
            //pdfpro is partially loaded and about to be shut down!
            return;           
        }
        bool passed = false;
        // The outer catch logs exceptions that escape Application.Run.
        try
        {
            try
            {
                //load the license files
                System.Globalization.CultureInfo cultureInfo = PDFShared.Classes._Options.Options.GetCulture();
                // Saves the culture as it was before the user's option overwrites it below.
                PDFShared.Classes.AppData.OriginalCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = PDFShared.Classes._Options.Options.GetCulture();
                System.Threading.Thread.CurrentThread.CurrentCulture = PDFShared.Classes._Options.Options.GetCulture();
                // The defaults make threads created later use the same culture as this one.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;

                PDFShared.Classes.PDFLManager manager = new PDFShared.Classes.PDFLManager();
                manager.ReadLicenseFiles(PDFShared.Classes.AppData.GetAppDataDirectory());
                passed = manager.Valid;
                // If the file is missing or its creation time cannot be read, this defaults to
                // now, so the trial is counted from today.
                System.DateTime created = System.DateTime.Now;
                if(System.IO.File.Exists(PDFShared.Classes.AppData.GetAppDataPath(StringTable.GetString(940295584))))
                {
                    try
                    {
                        created = System.IO.File.GetCreationTime(PDFShared.Classes.AppData.GetAppDataPath(StringTable.GetString(940295584)));
                    }
                    catch(System.Exception)
                    { 
                    }
                }
                // A licence that fails validation still passes while the trial is running. The
                // check is strictly less than 30, so the 30th day of use is refused.
                if(manager.GetDaysUsed(PDFShared.Classes.AppData.AppNamePlusVersion,created,true)<30)
                {
                    //allow 30 days usage
                    passed = true;
                }
            }
            catch(System.Exception exc)
            {
                PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(exc,string.Empty));
            }
            // Without a valid licence or trial time left, Main returns and no window ever starts.
            if(passed)
            {
                // One processor a data folder: the role is held while the form runs, and the start
                // maintenance runs before its first check (the lock is never waited for).
                using (PDFShared.ProcessingSingleInstanceLock processingLock = PDFShared.ProcessingSingleInstanceLock.TryAcquire(out bool acquired, out bool _))
                {
                    if (acquired)
                    {
                        PDFShared.Classes._Service.ProcessorStartupMaintenance.Run(false);
                        //run the pdf processor program
                        System.Windows.Forms.Application.Run(new HiddenMonitorForm());
                    }
                }
            }
        }
        catch (System.Exception exception)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(exception, string.Empty));
        }
    }

    /// <summary>
    /// Unexpected exception handler
    /// </summary>
    /// <param name="sender">The object that called the event procedure</param>
    /// <param name="e">The event parameters</param>
    private static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
    {
        PDFShared.ErrorLog.WriteErrorReport(e.ExceptionObject as System.Exception);
        // After the report is written, this closes any message loop still running.
        System.Windows.Forms.Application.Exit();
    }

    /// <summary>
    /// Unexpected exception handler
    /// </summary>
    /// <param name="sender">The object that called the event procedure</param>
    /// <param name="e">The event parameters</param>
    private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        PDFShared.ErrorLog.WriteErrorReport(e.Exception);
        System.Windows.Forms.Application.Exit();
    }
}
