using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Timers;
using static PDFShared.Classes.AppData;

/// <summary>
/// The archive part of the scheduler; its instance and timer are in AutoBackupScheduler.cs.
/// </summary>
public sealed partial class AutoBackupScheduler
{
    bool _BackupInProgress;

    public bool IsBackupRunning() => this._BackupInProgress;

    void SetBackupInProgress(bool inProgress) => this._BackupInProgress = inProgress; //this is here so it is set when a manual backup occurs.

    /// <summary>
    /// Create a backup of the data.
    /// </summary>
    /// <returns>True if a backup was created or the backup directory has not been set.  False otherwise.</returns>
    public bool CreateBackup()
    {
        // An empty backup directory counts as success, so the scheduler still records the time and
        // waits a full interval.
        if (string.IsNullOrWhiteSpace(PDFShared.Classes._Options.Options.Instance.Backup.BackupDirectory))
            return true;

        // Old archives are pruned before the new one is written, so the count left is one below
        // MaxNumberOfBackups, plus the new one.
        this.RemoveExtraBackups();

        return this.CreateBackupArchive(Path.Combine(GetBackupDirectory(), GetBackupFileName()), false, false);
    }

    /// <summary>
    /// Create a backup of the data.
    /// </summary>
    /// <param name="backupFile">The full path to the backup file.</param>
    /// <param name="removePCSpecificData">True to remove PC specific data.</param>
    /// <param name="showMessage">True to show a message on an error.</param>
    /// <returns>True if successful.  False otherwise.</returns>
    public bool CreateBackupArchive(string backupFile, bool removePCSpecificData, bool showMessage)
    {
        var result = false;

        try
        {
            SetBackupInProgress(true);

            //pause the processing and wait for it to stop
            ProcessingService.Instance.SetPaused(true);
            ProcessingService.Instance.ShutDownAndWait();

            //loop while the files are in use.
            FileHelper.WaitUntilFileIsAvailable(Path.Combine(PDFShared.Classes.AppData.GetAppDataDirectory(), ResourceStrings2.Lookup(-734790645), ResourceStrings2.Lookup(-734790632)), out var available, 5);

            if (!available)
                return false;

            // Creates the target folder and clears an existing archive of the same name, since
            // CreateFromDirectory throws if the file exists.
            Directory.CreateDirectory(Path.GetDirectoryName(backupFile));
            FileHelper.TryDeleteFile(backupFile);

            // Passing true puts the data folder's own name at the start of every entry path.
            ZipFile.CreateFromDirectory(PDFShared.Classes.AppData.GetAppDataDirectory(), backupFile, CompressionLevel.Fastest, true);

            //delete extra files
            if (removePCSpecificData)
            {
                using (ZipArchive zip = ZipFile.Open(backupFile, ZipArchiveMode.Update))
                {
                    var baseName = new DirectoryInfo(PDFShared.Classes.AppData.GetAppDataDirectory()).Name;
                    var entry = zip.GetEntry($"{baseName}/{AppNamePlusVersion}.exe.config");

                    if (entry != null)
                        entry.Delete();

                    entry = zip.GetEntry($"{baseName}/{AppNamePlusVersion}.exe.config.deploy");

                    if (entry != null)
                        entry.Delete();

                    // Walks backwards because deleting an entry shrinks the Entries collection.
                    for (int ctr = zip.Entries.Count - 1; ctr >= 0; ctr--)
                    {
                        if ((zip.Entries[ctr].FullName ?? string.Empty).Contains($@"{AppNamePlusVersion}.exe_Url"))
                            zip.Entries[ctr].Delete();
                    }
                }
            }

            result = true;
        }
        catch (Exception ex)
        {
            // Logs the inner exception when there is one, so the wrapper's message is not what
            // gets shown.
            Exception baseException = ex.InnerException ?? ex;

            ErrorLog.Instance.Add(new ErrorLogItem(baseException, string.Empty));

            if (showMessage)
                System.Windows.Forms.MessageBox.Show(ResourceStrings.BackupFailed_Exception() + "\r\n\r\n" + baseException.Message);
        }
        finally
        {
            //un-pause the processing
            IPCData.ShutDownProcesses = false;
            ProcessingService.Instance.SetPaused(false);
            SetBackupInProgress(false);
        }

        return result;
    }

    /// <summary>
    /// Removes extra backups if the options has it set.
    /// </summary>
    void RemoveExtraBackups()
    {
        try
        {
            var backupsToDelete = new List<(DateTime date, string file)>();

            if (Directory.Exists(Options.Instance.Backup.BackupDirectory))
            {
                foreach (var file in System.IO.Directory.EnumerateFiles(Options.Instance.Backup.BackupDirectory, AppNamePlusVersion + "*.zip"))
                {
                    var format = "yyyyMMdd.HHmmss";

                    // The date is read from the end of the file name, just before the ".zip" extension.
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (name.Length >= format.Length && DateTime.TryParseExact(name.Substring(name.Length - format.Length), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime removeTime))
                        backupsToDelete.Add((removeTime, file));
                }
            }

            backupsToDelete = backupsToDelete.OrderByDescending(y => y.date).ToList();

            // Deletes oldest first until the count drops below the limit; with MaxNumberOfBackups
            // at 3 and five archives, three go, leaving two plus the one about to be made.
            while (backupsToDelete.Count >= Options.Instance.Backup.MaxNumberOfBackups)
            {
                if (!FileHelper.TryDeleteFile(backupsToDelete.Last().file, out var delException))
                    ErrorLog.Instance.Add(new ErrorLogItem(delException, string.Empty));

                // The entry is dropped even if deleting failed, so the loop always ends.
                backupsToDelete.Remove(backupsToDelete.Last());
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    internal static string GetBackupDirectory() =>
        PDFShared.Classes._Options.Options.Instance.Backup.BackupDirectory;

    /// <summary>
    /// Local time to the second, e.g. 20240305.143007; two backups in the same second share a name
    /// and the first is replaced.
    /// </summary>
    internal static string GetBackupFileName() => $"{AppNamePlusVersion}.{DateTime.Now.ToString("yyyyMMdd.HHmmss")}.zip";
}
