/*
 * Code-behind for the main form that saves and restores window size, maximized state, splitter
 * position and profile column widths through SettingsManager, and handles menu, help and tray
 * events. RestoreWindowLayout reads the saved values and SaveLayout writes them back, storing
 * column widths in column order so the next restore can apply them by position. Resize and
 * splitter-move events call SaveLayout. RestoreBackup wraps a zip restore with a run lock, a
 * safety backup and a rollback, and returns null on success or a message to show the user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public sealed partial class frmZalvoNix : Form
{
    /// <summary>
    /// Applies the saved size and splitter distance, centers the form, then maximizes it if the
    /// saved flag is set. Column width problems are caught and logged, so the form still opens.
    /// </summary>
    private void RestoreWindowLayout()
    {
        Width = SettingsManager.Instance.GetSettings().MainFormWidth;
        Height = SettingsManager.Instance.GetSettings().MainFormHeight;
        mainSplitter.SplitterDistance = SettingsManager.Instance.GetSettings().ProfileAreaHeight;
        CenterToScreen();
        if (SettingsManager.Instance.GetSettings().MainFormMaximized)
            WindowState = FormWindowState.Maximized;

        try
        {
            var columns = new
            {
                Priorities = SettingsManager.Instance.GetSettings().lvProfiles,
            };
            var categoryColIndex = profileList.Columns.IndexOf(dateColumn);
            var modifiedAtColIndex = profileList.Columns.IndexOf(secondColumn);
            var columnsCount = profileList.Columns.Count;
            var holder = new IndexHolder { Indexes = columns.Priorities };

            // The stored list may be shorter than the column list. For example, with 5 columns and
            // 3 saved widths, both the date and second column indexes are passed to
            // InsertIfInRange along with those columns' current widths. With 4 saved widths, only
            // the date column is passed.
            if (columns.Priorities.Count == columnsCount - 2) // TwoCols missing in app options
            {
                InsertIfInRange(categoryColIndex, dateColumn.Width, ref holder);
                InsertIfInRange(modifiedAtColIndex, secondColumn.Width, ref holder);
            }
            else if (columns.Priorities.Count == columnsCount - 1) // one col missing in app options
                InsertIfInRange(categoryColIndex, dateColumn.Width, ref holder);

            // Widths are applied by position from the first column. The loop stops at the column
            // count, so any extra saved entries are ignored.
            var i = 0;
            foreach (var col in columns.Priorities)
            {
                if (i >= profileList.Columns.Count)
                    break;
                profileList.Columns[i++].Width = col;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Writes the current layout to settings and saves them. saveSettings controls only whether the
    /// window size and maximized flag are included. Everything else, including splitter height,
    /// column widths and options, is written either way.
    /// </summary>
    private void SaveLayout(bool saveSettings)
    {
        try
        {
            // Nothing is written in the designer, while autoSaveEnabled is true, or when no
            // settings object is available.
            if (DesignMode || autoSaveEnabled || SettingsManager.Instance?.GetSettings() == null)
                return;

            if (saveSettings)
            {
                // Window size is taken from WindowState, Size and RestoreBounds. When the helper
                // returns no value, the saved size is left unchanged.
                var NewDimensions = WindowLayoutHelper.ResolveWindowSize(WindowState, Size, RestoreBounds.Size);
                if (NewDimensions.HasValue)
                {
                    var size = NewDimensions.GetValueOrDefault();
                    SettingsManager.Instance.GetSettings().MainFormHeight = size.Height;
                    SettingsManager.Instance.GetSettings().MainFormWidth = size.Width;
                }
                // The maximized flag is only updated while the form is visible and not minimized.
                // This keeps a hidden or minimized window from overwriting the last real state.
                if (Visible && WindowState != FormWindowState.Minimized)
                    SettingsManager.Instance.GetSettings().MainFormMaximized = WindowState == FormWindowState.Maximized;
            }

            // The splitter height is saved only while the log viewer is shown.
            if (logViewer.Visible)
            {
                var NewHeightVal = WindowLayoutHelper.ResolveWindowDimension(WindowState, mainSplitter.SplitterDistance, mainSplitter.Height, Height, RestoreBounds.Height);
                if (NewHeightVal.HasValue)
                {
                    int newH = NewHeightVal.GetValueOrDefault();
                    SettingsManager.Instance.GetSettings().ProfileAreaHeight = newH;
                }
            }

            // The list is cleared and rebuilt from every column in order, matching the positional
            // reading in RestoreWindowLayout.
            SettingsManager.Instance.GetSettings().lvProfiles.Clear();

            foreach (ColumnHeader c in profileList.Columns)
                SettingsManager.Instance.GetSettings().lvProfiles.Add(c.Width);

            SettingsManager.Instance.GetSettings().ShowMatchesOnly = showMatchesOnlyOption.GetValue();
            SettingsManager.Instance.GetSettings().SelectMatches = selectMatchesOption.GetValue();
            if (fileWatcher != null)
                SettingsManager.Instance.GetSettings().LogSearchRespectFilter = fileWatcher.IsCaseSensitiveChecked();

            SettingsManager.Instance.GetSettings().Save();

        }
        catch (Exception)
        {


        }
    }

    private void OnFormResize(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        // With minimize-to-tray on, a minimize hides the form behind the tray icon. WindowState is
        // then reset to Normal so the window does not come back minimized when shown again.
        if (PDFShared.Classes._Options.Options.Instance.General.MinimizeToTray && WindowState == FormWindowState.Minimized)
        {
            trayIcon.Visible = true;
            Hide();
            WindowState = FormWindowState.Normal;
            return;
        }

        // Layout is saved only when both dimensions are larger than 200 pixels.
        if (Width > 200 && Height > 200)
            SaveLayout(true);
    }

    private void OnHelpClicked(object sender, EventArgs e)
    {
        HelpTargets.OpenTarget(HelpTargets.PathBeta);
    }

    private void OnExitClicked(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void OnSplitterMoved(object sender, SplitterEventArgs e)
    {
        SaveLayout(true);
    }

    private void OnContentsClicked(object sender, EventArgs e)
    {
        HelpTargets.OpenTarget(HelpTargets.PathEpsilon);
    }

    private void OnHelpKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F1)
            HelpTargets.OpenTarget(HelpTargets.PathBeta);
    }

    private void OnWriteErrorReportClicked(object sender, EventArgs e)
    {
        ErrorLog.WriteErrorReport(null);
        MessageBox.Show(string.Format(LocalizedStrings.LocalizedText30(), ErrorLog.GetErrorReportFileName()));
    }

    private void OnClearErrorLogClicked(object sender, EventArgs e)
    {
        Cursor = Cursors.WaitCursor;
        // The finally block restores the default cursor even if clearing or showing the message
        // throws.
        try
        {
            MessageBox.Show(ErrorLog.Clear() ? LocalizedStrings.LocalizedText28() : LocalizedStrings.LocalizedText29());
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void OnShowDialogClicked(object sender, EventArgs e)
    {
        using (var dialog = new InfoDialog())
        {
            dialog.ShowDialog(this);
        }
    }

    private void OnSelectAllClicked(object sender, EventArgs e)
    {
        SetProfilesActive(profileList.Items.Cast<ListViewItem>(), true);
    }

    private void OnDeselectAllClicked(object sender, EventArgs e)
    {
        SetProfilesActive(profileList.Items.Cast<ListViewItem>(), false);
    }

    private void OnDeleteClicked(object sender, EventArgs e)
    {
        // The default button is No, so pressing Enter cancels.
        if (MessageBox.Show(LocalizedStrings.DeleteConfirmText(), LocalizedStrings.DeleteConfirmCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            return;

        // Every item is selected first, so DeleteSelectedProfiles deletes all profiles.
        profileList.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Selected = true);
        DeleteSelectedProfiles();
    }

    /// <summary>
    /// Returns null when the restore succeeds, or otherwise a user-facing message. Every return
    /// path passes through the finally block, which releases the run lock taken by TryAcquireRun.
    /// </summary>
    private static string RestoreBackup(string sourcePath)
    {
        if (!AutoBackupScheduler.Instance.TryAcquireRun())
            return LocalizedStrings.BackupAlreadyRunningText();

        var restored = false;
        try
        {
            // Processing is suppressed and processes are shut down before the restore. If any are
            // still counted afterwards, the method stops with a message.
            ProcessingMonitor2.Instance.SetSuppressed(true);
            ProcessingMonitor2.Instance.ShutDownProcesses(true, StringResources.Get(25190007));
            if (AppData.GetProcessCount(StringResources.Get(25304457)) > 0)
                return LocalizedStrings.ProcessStillRunningText();

            if (AutoBackupScheduler.IsProcessingElsewhere())
                return AutoBackupScheduler.AppendServiceDisplayName(LocalizedStrings.ProcessingElsewhereText());

            // A safety backup is made before any files are overwritten. The rollback below
            // restores from the backup target path if the restore throws.
            if (!AutoBackupScheduler.Instance.CreateStandaloneBackup(out var backupError))
                return LocalizedStrings.SafetyBackupFailedText() + Environment.NewLine + Environment.NewLine + backupError;

            var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            try
            {
                BackupZipBuilder.RestoreBackupZip(sourcePath, appDataPath, BackupZipBuilder.RestoreKind.Restore, null);
                restored = true;
                return null;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
                try
                {
                    BackupZipBuilder.RestoreBackupZip(AutoBackupScheduler.GetBackupTargetPath(), appDataPath, BackupZipBuilder.RestoreKind.Rollback, null);
                    // The message shows the inner exception's text when there is one, otherwise
                    // the outer exception's.
                    return LocalizedStrings.RestoreFailedRolledBackText() + Environment.NewLine + Environment.NewLine + (ex.InnerException ?? ex).Message;
                }
                catch (Exception rollbackEx)
                {
                    ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(rollbackEx, string.Empty));
                    return string.Format(LocalizedStrings.RollbackFailedText(), AutoBackupScheduler.GetBackupTargetPath()) + Environment.NewLine + Environment.NewLine + (ex.InnerException ?? ex).Message;
                }
            }
        }
        catch (Exception ex)
        {
            // Covers failures before the restore step, such as shutdown, the process count check
            // or the safety backup. The inner exception is logged and its message returned.
            var inner = ex.InnerException ?? ex;
            ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(inner, string.Empty));
            return LocalizedStrings.LocalizedText25() + StringResources.Get(25305035) + inner.Message;
        }
        finally
        {
            // Suppression is lifted on every path except a successful restore, where it stays on.
            if (!restored)
                ProcessingMonitor2.Instance.SetSuppressed(false);
            AutoBackupScheduler.Instance.ReleaseRun();
        }
    }
}
