/*
 * Entry point of the desktop program. A command-line call runs its command and exits; otherwise
 * Main prepares screenshot mode, refuses to run in session 0, sets up WinForms and the exception
 * handlers, and makes sure only one instance runs. It then moves data from the older data folder
 * and registry key, checks the license or trial, runs cleanups and shows MainForm until it closes.
 * Processing stays suppressed while data may still be replaced, and the single-instance guard is
 * held for the whole run.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Decryption.Version4;
using Microsoft.Win32;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using Options = PDFShared.Classes._Options;

internal static class ApplicationStartup
{
   [STAThread]
   private static void Main(string[] args)
   {
      // Command-line mode skips all of the UI setup below, and the command's return value becomes
      // the process exit code.
      if (CommandLineHandler.IsCommand(args))
      {
         Environment.ExitCode = CommandLineHandler.Run(args);
         return;
      }

      // The screenshot switches (--screenshot, --screenshot=<id>, --output, --language).
      PDFShared.Classes._Screenshot.ScreenshotManager.Instance.ParseArguments(args);
      ScreenshotCapture.RegisterScreenshotExecutor();
      // A screenshot run works on its own copy of the data folder, so that what its captures set up
      // stays out of the user's.
      if (PDFShared.Classes._Screenshot.ScreenshotManager.Instance.IsActive) ScreenshotAppDataSandbox.Activate();

      if (OperatingSystem.IsWindows())
      {
         try
         {
            // Session 0 is the Windows services session, which has no interactive desktop, so a
            // warning is logged and the process exits with code 3. If reading the session id
            // fails, startup carries on.
            if (Process.GetCurrentProcess().SessionId == 0)
            {
               HealthLogger.Warn(EncodedStrings.Get(25400537));
               Environment.ExitCode = 3;
               return;
            }
         }
         catch { }
      }

      // These calls come before any window is created, which WinForms needs for the DPI mode and
      // the text-rendering default to take effect.
      Application.SetHighDpiMode(HighDpiMode.PerMonitorV2);
      Application.EnableVisualStyles();
      NativeErrorMode.Apply();
      Application.SetCompatibleTextRenderingDefault(false);

      Application.ThreadException += OnThreadException;

      // With CatchException, exceptions on the UI thread go to OnThreadException, while exceptions
      // on other threads reach OnUnhandledException.
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

      // This is checked before any of the steps below touch the data folders; when it is true, the
      // old folder is later copied over without asking the user.
      bool takeOver = LegacyDataImporter.IsDestinationEmpty(AppData.GetAppDataDirectoryV1(), AppData.GetAppDataDirectory());

      // Keeps the culture the process started with, because SetCurrentThreadCulture replaces it
      // just below.
      AppData.OriginalCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

      // So language setting is ok when program is opening the 'Options' dialog
      SetCurrentThreadCulture();

      // Makes legacy code pages, which .NET leaves out by default, available through
      // Encoding.GetEncoding.
      Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

      bool startHidden = false;
      // The guard is disposed only at the end of Main, so a second launch during the run gets
      // AlreadyRunning.
      SingleInstanceGuard instanceGuard = SingleInstanceGuard.TryAcquire(EncodedStrings.Get(25400587), null);
      LogInstanceGuardDiagnostics(instanceGuard);
      if (instanceGuard.Result == SingleInstanceResult.AlreadyRunning)
      {
         // The culture is switched to one of two cultures, picked by the Language option, before
         // the message is built. Without a message, the IPCData flag asks the running instance to
         // show its window, and this process ends.
         string languageIso2 = Options.Options.Instance.General.Language.Equals(EncodedStrings.Get(25400657))
                                  ? EncodedStrings.Get(25400643)
                                  : EncodedStrings.Get(25401015);
         System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageIso2);
         System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(languageIso2);
         instanceGuard.Dispose();

         if (startHidden)
            MessageBox.Show(LocalizedStrings.AlreadyRunningMessage());
         else
            IPCData.ShowMainWindow = true;
         return;
      }

      // Marks the data provider and drive-mapping resolver as working for an interactive user
      // rather than the service.
      PDFDataProvider.InteractiveMode = true;
      DriveMappingResolver.Instance.Initialize(isInteractive: true);

      try // So we don't pick up some unhandled program exception
      {
         var oldRegistryKeyName = AppData.GetRegistryKeyNameV1();
         var newRegistryKeyName = AppData.RegistryKeyName;

         // The old registry key is copied only when the version lock succeeded and the new key
         // was just created.
         bool ok = RegistryHelper.TryLockVersion4(newRegistryKeyName, out bool createdNew, out string logValue);
         // createdNew is true only when the new key did not exist yet, so the old key is copied
         // once and later launches keep the new values.
         if (ok && createdNew)
         {
            RegistryHelper.CopyRegistryKey(oldRegistryKeyName, newRegistryKeyName, false);
         }

         // Processing is suppressed while data may still be replaced. The job manager is
         // initialized again after migration so it picks up the final data.
         // The main window's pause, resume and progress commands go to ProcessingService's queue, which its check timer works off.
         ProcessingService.Instance.InitializeTimers();
         ProcessingService.Instance.StartCheckTimer();
         ProcessingMonitor2.Instance.SetSuppressed(true);
         JobManager.Instance.Initialize();

         // The user is asked only when the destination is not empty, merging is possible and no
         // earlier refusal is stored. A "No" is saved, so the question is not asked again.
         if (!takeOver && LegacyDataImporter.CanMergeFolders(AppData.GetAppDataDirectoryV1(), AppData.GetAppDataDirectory(), Options.Options.Instance.General.Version1TakeOverDeclined, PDFShared.Classes.Profiles.GetUsesCentrallyManagedProfileFile()))
         {
            if (MessageBox.Show(LocalizedStrings.LocalizedText652(), EncodedStrings.Get(25401003), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
               takeOver = true;
            }
            else
            {
               Options.Options.Instance.General.Version1TakeOverDeclined = true;
               Options.Options.Instance.Save();
            }
         }

         LegacyDataImporter fileSystem = new LegacyDataImporter();
         if (takeOver)
         {
            // Copies the old folder into the new one, then deletes several files and two folders
            // from the copy and migrates the settings there.
            FileHelper.CopyDirectory(AppData.GetAppDataDirectoryV1(), AppData.GetAppDataDirectory(), true, true);
            FileHelper.TryDeleteFile(AppData.GetAppDataPath(EncodedStrings.Get(25301844)));
            FileHelper.TryDeleteFile(AppData.GetAppDataPath(EncodedStrings.Get(25301872)));
            FileHelper.TryDeleteFile(AppData.GetAppDataPath(EncodedStrings.Get(25400973)));
            FileHelper.TryDeleteFile(AppData.GetAppDataPath(EncodedStrings.Get(25401075)));
            FileHelper.TryDeleteFile(AppData.GetAppDataPath(EncodedStrings.Get(25401050)));
            FileHelper.TryDeleteFile(AppData.GetAppDataPath(EncodedStrings.Get(25400891)));
            FileHelper.TryDeleteDirectory(Path.Combine(AppData.GetAppDataDirectory(), EncodedStrings.Get(25302199)), true);
            FileHelper.TryDeleteDirectory(Path.Combine(AppData.GetAppDataDirectory(), EncodedStrings.Get(25400861)), true);
            SettingsMigrator.Migrate(AppData.GetAppDataDirectory());

            // Options were loaded before the copy, so they are reloaded from the migrated files.
            Options.Options.Instance.Reload();

            // So the language is immediately applied
            SetCurrentThreadCulture();

            IPCData.LastOptionsChanged = DateTime.UtcNow; // So the service reloads the profiles
         }

         string dataPath = AppData.GetAppDataPath(EncodedStrings.Get(25299573));
         // Profiles files below version 2 are imported only when they are not centrally managed
         // and hold at least one profile. If the dialog is cancelled, the import still runs with a
         // fixed choice.
         if (!PDFShared.Classes.Profiles.GetUsesCentrallyManagedProfileFile() && LegacyDataImporter.GetProfileVersion(dataPath) < 2)
         {
            int profileCount = LegacyDataImporter.CountProfilesInFile(dataPath);
            if (profileCount > 0)
            {
               using (PlaceholderWarningDialog queryForm = new PlaceholderWarningDialog(profileCount))
               {
                  if (queryForm.ShowDialog() == DialogResult.OK)
                     fileSystem.ImportLegacyProfiles(LegacyDataImporter.ImportMode.Standard, dataPath, queryForm.GetSelection());
                  else
                     fileSystem.ImportLegacyProfiles(LegacyDataImporter.ImportMode.Standard, dataPath, true);
               }
            }
         }

         // Processing is allowed again, and the job manager is rebuilt so it sees the migrated
         // data.
         ProcessingMonitor2.Instance.SetSuppressed(false);
         JobManager.Instance.Initialize();

         LManager4 license = (LManager4)JobManager.Instance.GetPdfManager();
         license.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);

         if (!startHidden)
         {
            string string1;

            // The creation time of the data file is the reference for the trial period; if the
            // file is missing or unreadable, the current time is used.
            var lastModifiedDataDateTime = DateTime.Now; // Only in case of error
            if (File.Exists(AppData.GetAppDataPath(EncodedStrings.Get(25299573))))
            {
               try
               {
                  lastModifiedDataDateTime = File.GetCreationTime(AppData.GetAppDataPath(EncodedStrings.Get(25299573)));
               }
               catch (Exception) { }
            }

            int daysUsed = license.GetDaysUsed(AppData.AppNamePlusVersion, lastModifiedDataDateTime, true, null);

            // The trial is 30 days. For example, daysUsed 12 shows 18 days remaining, and daysUsed
            // 30 or more shows the expired message.
            if (daysUsed < 30)
               string1 = string.Format(LocalizedStrings.TrialDaysRemainingFormat(), 30 - daysUsed);
            else
               string1 = LocalizedStrings.TrialExpiredMessage();

            string dontRenew = LicenseMessages.GetRejectMessageInOriginalCulture(license.LastRejectReason, license.LastRejectDate);
            if (!string.IsNullOrEmpty(dontRenew))
            {
               // The rejection text goes first, followed by a blank line and then the trial text.
               string1 = string.Format(LocalizedStrings.LicenseRejectedFormat(), dontRenew) + Environment.NewLine + Environment.NewLine + string1;
            }

            if (!(license.Valid))
               MessageBox.Show(string1, EncodedStrings.Get(25401003), MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Only an expired, invalid license opens the license dialog. If the license is still
            // invalid after the dialog, Main returns without showing the main window.
            if (!(license.Valid))
               if (daysUsed >= 30)
               {
                  using (LicenseDialog licenseDialog = new LicenseDialog())
                     licenseDialog.ShowDialog();

                  if (!(((LManager4)JobManager.Instance.GetPdfManager()).Valid)) // After usage of "Upgrade or buy" Button
                     return;
               }
         }

         JobManager.Instance.LoadSettings();
         JobManager.Instance.EnsureVersion4AcceleratorState();

         // For profile and program version validation messages - Now options should be properly loaded (again)
         Options.Options.Instance.Reload();

         // These flags ask for the profiles to be saved once more in the migrated form; each flag
         // is cleared after its save.
         if (Profile.SequentialCounterMigrationPersistRequired)
         {
            JobManager.Instance.SaveProfiles(true);
            Profile.SequentialCounterMigrationPersistRequired = false;
         }

         if (Profile.DatabaseSecretsPersistRequired)
         {
            JobManager.Instance.SaveProfiles(false);
            // So Database Backups do not include sensitive information
            PDFShared.Classes.Profiles.ReplaceBackupCopiesAfterSecretsCleanup(JobManager.Instance.UserProfiles);
            Profile.DatabaseSecretsPersistRequired = false;
         }

         ErrorLog.Instance.ApplicationName = ErrorLog.ApplicationNames.Main;

         // Cleanup old (but not leftover) files in sys temp path
         TempOCRProvider.CleanupStaleTempFiles(6);
         DocumentSplitter.CleanupStaleTempFiles(6);
         EmailHelper.CleanupStaleTempFiles(6);
         PDFDataProvider.CleanupStaleLargeFileCopies(6);

         // Clears the shutdown signal before the watchers and the main window start.
         ShutdownWatcher.RemoveShutDownSignal();

         Microsoft.Win32.SystemEvents.SessionEnding += OnSessionEnding;

         NotificationWatcher.Instance().Start();

         AutoBackupScheduler.Instance.Start();

         var mainForm = new MainForm();
         // Screenshots run only after the main form is first shown, so there is a visible window
         // to capture.
         mainForm.Shown += (sender, e) => PDFShared.Classes._Screenshot.ScreenshotManager.Instance.ExecuteScreenshots(mainForm);
         Application.Run(mainForm);
      } // try
      catch (Exception ex)
      {
         // Any exception during startup or the run is logged, and Main then goes on to release the
         // guard.
         ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }

      instanceGuard.Dispose();
   }

   /// <summary>
   /// Failures while getting or writing the diagnostic line are swallowed, so they cannot stop
   /// startup.
   /// </summary>
   private static void LogInstanceGuardDiagnostics(SingleInstanceGuard guard)
   {
      try
      {
         var diagnosticLine = guard.GetDiagnosticLine();
         if (diagnosticLine != null) DiagnosticLogger.Log(diagnosticLine);
      }
      catch { }
   }

   /// <summary>
   /// Sets the shutdown signal and the IPCData flags, each in its own try so one failure does not
   /// skip the rest. Application.Exit is then posted through BeginInvoke on the first open form, so
   /// it runs on the UI thread.
   /// </summary>
   private static void OnSessionEnding(object? sender, SessionEndingEventArgs e)
   {
      try
      {
         ShutdownWatcher.SignalSessionEnding();

         try { IPCData.ShutdownReasonHint = EncodedStrings.Get(25400837); } catch { }
         try { IPCData.ShutDownProcesses = true; } catch { }

         if (Application.OpenForms.Count == 0) return;

         Form? mainForm = Application.OpenForms[0];
         if (mainForm is null || mainForm.IsDisposed) return;

         mainForm.BeginInvoke(new Action(() =>
         {
            try { Application.Exit(); } catch { }
         }));
      }
      catch { }
   }

   /// <summary>
   /// Exceptions whose stack trace contains the marker string are only logged. Any other exception
   /// writes an error report, shows a message and exits. An ExceptionObject that is not an
   /// Exception reaches the report as null.
   /// </summary>
   private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
   {
      if (e.ExceptionObject is Exception ex && (ex.StackTrace ?? "").Contains(EncodedStrings.Get(25400912)))
      {
         // do nothing - a bug in OCR component
         ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
      else
      {
         ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);

         MessageBox.Show(LocalizedStrings.UnexpectedErrorMessage(), LocalizedStrings.UnexpectedErrorCaption(), MessageBoxButtons.OK);
         Application.Exit();
      }
   }

   /// <summary>
   /// Besides the current thread, this also sets the defaults that threads started later inherit.
   /// </summary>
   private static void SetCurrentThreadCulture()
   {
      CultureInfo language = Options.Options.GetCulture();
      System.Threading.Thread.CurrentThread.CurrentUICulture = language;
      System.Threading.Thread.CurrentThread.CurrentCulture = language;

      CultureInfo.DefaultThreadCurrentCulture = language;
      CultureInfo.DefaultThreadCurrentUICulture = language;
   }

   private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
   {
      Exception? ex = e.Exception;
      if (ex is not null && (ex.StackTrace ?? "").Contains(EncodedStrings.Get(25400912)))
      {
         // do nothing - a bug in OCR component
         ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
      else
      {
         ErrorLog.WriteErrorReport(e.Exception);

         // Unlike the unhandled-exception path, the user can choose Cancel here and keep the
         // program running.
         if (MessageBox.Show(LocalizedStrings.UnexpectedErrorMessage(), LocalizedStrings.UnexpectedErrorCaption(), MessageBoxButtons.OKCancel) == DialogResult.OK)
            Application.Exit();
      }
   }
}
