/*
 * Deletes the application's log data after stopping background processing, returning true only
 * when every step succeeds and false on any early exit or error.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PDFShared;
using PDFShared.Classes;

public sealed class Globals
{
    #region "Methods"
    public Globals()
    {
    }
    #endregion

    #region "Methods"
    public static bool DeleteAppData()
    {
        bool blnOutput = false;

        try
        {
            // Processing is paused and shut down first so nothing is writing to the log store
            // while it is removed.
            ProcessingService.Instance.SetPaused(true);
            ProcessingService.Instance.ShutDownAndWait();

            bool blnFileDeleted;

            FileHelper.WaitUntilFileIsAvailable(Path.Combine(AppData.GetAppDataDirectory(), "log", "log.db"), out blnFileDeleted, 5);

            // If log.db is not reported free within the wait, nothing is deleted and false is
            // returned.
            if (!blnFileDeleted)
            {
                return (blnOutput);
            }

            FileHelper.TryDeleteFile(Path.Combine(AppData.GetAppDataDirectory(), "log", "log.dat"));
            FileHelper.TryDeleteFile(Path.Combine(AppData.GetAppDataDirectory(), "log", "log.lck"));

            // Both directories are removed recursively; a missing directory throws, which lands in
            // the catch and returns false.
            Directory.Delete(Path.Combine(AppData.GetAppDataDirectory(), "log"), true);
            Directory.Delete(Path.Combine(AppData.GetAppDataDirectory(), "logs"), true);

            blnOutput = true;
        }
        catch (Exception ex)
        {
            // The inner exception, when present, is the one logged and shown.
            Exception exNew = (ex.InnerException == null ? ex : ex.InnerException);

            ErrorLog.Instance.Add(new ErrorLogItem(exNew, string.Empty));

            _ = MessageBox.Show(ResourceStrings.UnexpectedErrorTextString() + "\r\n\r\nerr.Deleting_log_files" + "\r\n\r\n" + exNew.Message);
        }

        return (blnOutput);
    }
    #endregion
}
