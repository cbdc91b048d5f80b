/*
 * Backup and restore handlers for the main form, plus a helper that starts a named background
 * service. Backup asks for a target zip path, runs BackupRestore.BackupToFilePath off the UI
 * thread and then shows the file or a message. Restore treats a zip containing the tray icon entry
 * as a package for ImportPackage. For any other zip, it asks the user, merges BackupState.txt into
 * the live settings, extracts most entries under the current directory and remaps missing media
 * profile output folders. It then calls RestoreBackupAsync, tells the user to restart and exits
 * the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public sealed partial class frmZalvoNix : Form
{

    /// <summary>
    /// async void is needed for an event handler, so every exception is caught here and logged;
    /// otherwise it would surface on the UI synchronization context.
    /// </summary>
    private async void BackupButton_Click(object sender, EventArgs e)
    {
        try
        {
            this.saveFileDialog.InitialDirectory = AppData.Instance.GetSettings().LastBackupDirectory;
            this.saveFileDialog.Filter = LocalizedStrings.L_SettingsFormatFilter();
            // The suggested name is the app name and version, an underscore, a local timestamp in
            // yyyy-MM-dd_HHmmss form and ".zip", placed in the last backup folder.
            this.saveFileDialog.FileName = Path.Combine(AppData.Instance.GetSettings().LastBackupDirectory, string.Concat(PDFShared.Classes.AppData.AppNamePlusVersion, "_", DateTime.Now.ToString("yyyy-MM-dd_HHmmss"), ".zip"));

            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Remembers the chosen folder so the next backup or restore dialog opens there.
                AppData.Instance.GetSettings().LastBackupDirectory = Directory.GetParent(this.saveFileDialog.FileName).FullName;
                string backupFilePath = this.saveFileDialog.FileName;

                string serviceAccount = null;
                string filePath = null;
                this.UseWaitCursor = true;
                this.recentMenuItem.Enabled = false; // we don't want the user to wildly click on the button

                bool success = false;
                try
                {
                    // The backup runs on a thread-pool thread; the out variables are captured
                    // locals and are read only after the await has completed.
                    success = await System.Threading.Tasks.Task.Run(() =>
                    {
                        return BackupRestore.BackupToFilePath(backupFilePath, out serviceAccount, out filePath);
                    });
                }
                finally
                {
                    // Restores the cursor and menu item even if the backup throws, before the
                    // exception reaches the outer catch.
                    this.UseWaitCursor = false;
                    this.recentMenuItem.Enabled = true; // we don't want the user to wildly click on the button
                }

                if (success)
                {
                    // On success a non-empty service account string is shown as a warning before
                    // the backup file is revealed in Explorer.
                    if (!string.IsNullOrEmpty(serviceAccount))
                    {
                        MessageBox.Show(this, serviceAccount, LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    FileHelper.ShowFileInExplorer(backupFilePath);
                }
                else if (!string.IsNullOrEmpty(filePath))
                {
                    // On failure, filePath carries the text to show; an empty value means nothing
                    // is displayed.
                    MessageBox.Show(this, filePath);
                }
            }
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    private async void RestoreButton_Click(object sender, EventArgs e)
    {
        try
        {
            this.openFileDialog.InitialDirectory = AppData.Instance.GetSettings().LastBackupDirectory;
            this.openFileDialog.Filter = LocalizedStrings.L_SettingsFormatFilter();

            // Cancelling the dialog leaves the settings untouched, including LastBackupDirectory.
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            AppData.Instance.GetSettings().LastBackupDirectory = Directory.GetParent(this.openFileDialog.FileName).FullName;
            string backupFilePath = this.openFileDialog.FileName;

            bool isBackupFile = false;
            using (ZipArchive zip = ZipFile.OpenRead(backupFilePath))
            {
                // The package check matches the exact entry name with a backslash separator; a zip
                // lacking that entry falls through to the confirmation prompt.
                if (zip.Entries.FirstOrDefault(e => e.FullName == "Images\\tray_icon_app.ico")?.FullName.StartsWith("Images\\") ?? false)
                    isBackupFile = true;
            }

            if (isBackupFile)
            {
                // this is a backup file
                ImportPackage(backupFilePath);
                return;
            }

            // ask user if we should try to restore anyway
            if (MessageBox.Show(this, LocalizedStrings.L_Found_unknown_file(), LocalizedStrings.L_Missing_file(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            (bool proceed, string centralFilePath) = await RequestCentralFilePathAsync();
            // Stops here if the central file path request was declined, before the form is
            // disabled.
            if (!proceed)
                return;

            // The whole form is disabled while extraction runs, so no other handler can change
            // settings concurrently.
            this.Enabled = false;
            this.UseWaitCursor = true;

            string result;
            try
            {
                result = await Task.Run(() =>
                {
                    using (ZipArchive zip = ZipFile.OpenRead(backupFilePath))
                    {
                        // BackupState.txt is read into a copy of the current settings; only the
                        // changes that copy reports as UI-only are applied back to the live state.
                        var backupState = zip.Entries.FirstOrDefault(e => e.FullName == "BackupState.txt");
                        using (TextReader backupStateReader = new StreamReader(backupState.Open()))
                        {
                            var appState = AppData.Instance.GetSettings();
                            var backupCopy = appState.CreateCopy();

                            BackupRestore.ReadStateFile(backupStateReader, backupCopy);

                            backupCopy.ApplyChangesInUserInterfaceOnlyToState(appState);
                        }

                        var contentEntries = zip.Entries.Where(e => e.FullName != "BackupState.txt");
                        foreach (var entry in contentEntries)
                        {
                            string contentFilePath = entry.FullName;

                            // Hot folders, auto-recovery temp files, output folders, periodic
                            // local backups and profile .idx files are not restored.
                            if (contentFilePath.StartsWith("Hotfolders\\", System.StringComparison.OrdinalIgnoreCase))
                                continue;
                            if (contentFilePath.StartsWith("AutoRecoveryTemporaryFiles\\", System.StringComparison.OrdinalIgnoreCase))
                                continue;
                            if (contentFilePath.StartsWith("OutputFolders\\", System.StringComparison.OrdinalIgnoreCase))
                                continue;
                            if (contentFilePath.StartsWith("PeriodicLocalBackup\\", System.StringComparison.OrdinalIgnoreCase))
                                continue;

                            if (contentFilePath.StartsWith("Profiles\\", System.StringComparison.OrdinalIgnoreCase) &&
                                Path.GetExtension(contentFilePath).Equals(".idx", StringComparison.OrdinalIgnoreCase))
                                continue;

                            try
                            {
                                // Each entry resolves against the current directory; for example,
                                // base C:\App with entry ..\x.txt gives C:\x.txt, which lacks the
                                // C:\App\ prefix and is skipped.
                                string baseDirectory = Path.TrimEndingDirectorySeparator(Path.GetFullPath(Directory.GetCurrentDirectory()));
                                string absoluteContentFilePath = Path.GetFullPath(Path.Combine(baseDirectory, contentFilePath));

                                if (!absoluteContentFilePath.StartsWith(baseDirectory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                                    continue;

                                string directory = Path.GetDirectoryName(absoluteContentFilePath);
                                Directory.CreateDirectory(directory);

                                // Entries whose path ends with a backslash are directory entries,
                                // so only the directory is created for them.
                                if (!absoluteContentFilePath.EndsWith("\\"))
                                {
                                    using (Stream entryStream = entry.Open())
                                    using (Stream fileWriter = new FileStream(absoluteContentFilePath, FileMode.Create, FileAccess.Write))
                                        entryStream.CopyTo(fileWriter);
                                }
                            }
                            catch (Exception exEntry)
                            {
                                // A failing entry is logged with its zip name and extraction
                                // continues with the next one.
                                PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(exEntry, entry.FullName));
                            }
                        }
                    }
                    // Profiles and color lookups are reloaded from their central files so the loop
                    // below sees the restored profiles.
                    PDFShared.Classes.Profiles.ForceReloadCentralFile();
                    PDFShared.Classes.ColorLookups.ForceReloadCentralFile();

                    foreach (var profile in PDFShared.Classes.Profiles.Instance.GetProfiles())
                    {
                        if (profile is MediaProfile mediaProfile)
                        {
                            // Media profiles whose output folder already exists keep it unchanged.
                            if (Directory.Exists(mediaProfile.Output.OutputFolder))
                                continue;

                            // A rooted path loses its root; for example, D:\Out\Jobs becomes
                            // Out\Jobs, so the new folder is <current dir>\OutputFolders\Out\Jobs.
                            // Relative paths are kept as they are.
                            string relativeOutputFolder = Path.IsPathRooted(mediaProfile.Output.OutputFolder) ? mediaProfile.Output.OutputFolder.Substring(Path.GetPathRoot(mediaProfile.Output.OutputFolder).Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) : mediaProfile.Output.OutputFolder;
                            string outputFolderPath = Path.Combine(Directory.GetCurrentDirectory(), "OutputFolders", relativeOutputFolder);
                            Directory.CreateDirectory(outputFolderPath);

                            mediaProfile.Output.OutputFolder = outputFolderPath;
                        }
                    }

                    return (string)null;
                });
            }
            finally
            {
                this.UseWaitCursor = false;
                this.Enabled = true;
                // Runs in finally, so RestoreBackupAsync is awaited with the central file path
                // whether or not extraction threw.
                await RestoreBackupAsync(centralFilePath);
            }

            if (result != null)
            {
                MessageBox.Show(this, result);
                return;
            }
        }
        catch (Exception ex)
        {
            // The inner exception, when present, is logged and shown instead of the outer one.
            Exception innerEx = ex.InnerException ?? ex;

            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(innerEx, string.Empty));

            MessageBox.Show(string.Concat(LocalizedStrings.LocalizedText25(), "\n\nMessage=", innerEx.Message));
            return;
        }

        // Reached only when no exception occurred; the application exits right after the user
        // acknowledges the restart message.
        MessageBox.Show(LocalizedStrings.L_SettingsImportedMustRestart());

        Application.Exit();
    }

    /// <summary>
    /// An empty or null service name does nothing. StartService runs off the UI thread, and only
    /// the outcome decides the follow-up.
    /// </summary>
    private async Task SelectServiceAsync(string serviceName)
    {
        if (string.IsNullOrEmpty(serviceName))
            return;

        ProcessLauncher.LaunchOutcome result = await Task.Run(() => ProcessLauncher.StartService(serviceName));

        // Invalid credentials open the account editor prefilled with the service name and its
        // current account, instead of showing an error.
        if (result == ProcessLauncher.LaunchOutcome.InvalidCredentials)
        {
            ServiceAccountDialogs.EditServiceAccount(
                this,
                new PDFShared.ProcessorServiceInfo
                {
                    ServiceName = serviceName,
                    Account = PDFShared.ProcessorServiceLocator.GetAccount(serviceName)
                }
            );
            return;
        }

        // Any other non-success outcome shows a warning with the service name inserted into the
        // localized text.
        if (result != ProcessLauncher.LaunchOutcome.Success)
        {
            MessageBox.Show(
                this,
                string.Format(
                    LocalizedStrings.L_MessageSelectedService_CallBackgroundServiceFailed(),
                    serviceName
                ),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );
        }
    }
}
