/*
 * Resets the application's data directory by pausing process monitoring, asking running processes
 * to shut down, deleting two files and four subfolders under the app-data folder, then reopening
 * the history store and reinitializing services. It returns true only when every step completes.
 * If shutdown fails, it shows a warning and returns false. Any exception is logged and shown in a
 * message box rather than rethrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public sealed class AppDataResetter
{
    public static bool ResetAppData()
    {
        var success = false;
        try
        {
            // Suppression is turned on first and turned off in the finally block, so monitoring
            // resumes after an early return or an exception.
            ProcessingMonitor2.Instance.SetSuppressed(true);
            if (!ProcessingMonitor2.Instance.ShutDownProcesses(true, StringTable.Get(25301787)))
            {
                MessageBox.Show(LocalizedStrings.ProcessesNotStoppedText(),
                    LocalizedStrings.WarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            PDFShared.Classes.FileHelper.TryDeleteFile(Path.Combine(AppData.GetAppDataDirectory(), StringTable.Get(25301872)));
            PDFShared.Classes.FileHelper.TryDeleteFile(Path.Combine(AppData.GetAppDataDirectory(), StringTable.Get(25301844)));
            // The history store stays closed while the folders below are removed and is
            // initialized again only after all deletions succeed.
            ProcessingHistoryStore.Instance.Close();
            // delete folder
            string appDataFolder = AppData.GetAppDataDirectory();
            foreach (var folderName in new[] {
                StringTable.Get(25302199),
                StringTable.Get(25301456),
                StringTable.Get(25301804),
                StringTable.Get(25302184)
            })
            {
                string fullPath = Path.Combine(appDataFolder, folderName);
                // Missing folders are skipped, and a recursive delete also removes their contents;
                // a failure here jumps to the catch block, leaving success false.
                if (Directory.Exists(fullPath))
                    Directory.Delete(fullPath, recursive: true);
            }
            ProcessingHistoryStore.Instance.Initialize();
            AppServices.Instance.Reinitialize();
            success = true;
        }
        catch (Exception e)
        {
            // Logs and shows the inner exception when there is one, otherwise the exception
            // itself.
            Exception innerException = e.InnerException ?? e;
            ErrorLog.Instance.Add(new ErrorLogItem(innerException, string.Empty));
            MessageBox.Show(LocalizedStrings.LocalizedText14() + StringTable.Get(25305035) + innerException.Message);
        }
        finally
        {
            IPCData.ShutDownProcesses = false;
            ProcessingMonitor2.Instance.SetSuppressed(false);
        }
        return success;
    }
}
