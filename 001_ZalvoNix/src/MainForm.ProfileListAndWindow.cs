using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;

/// <summary>
/// Main window listing the processing profiles.
/// </summary>
public sealed partial class MainForm : Form
{
    private void EnableSelectedProfiles(object sender, EventArgs e)
    {
        SetProfilesActive(profileListView.SelectedItems.Cast<ListViewItem>(), true);
    }

    private void DisableSelectedProfiles(object sender, EventArgs e)
    {
        SetProfilesActive(profileListView.SelectedItems.Cast<ListViewItem>(), false);
    }

    /// <summary>
    /// Switches the Active flag of each given profile to the check value, stamps changed profiles
    /// with one shared time, saves the store once and then raises OnProfilesChanged a single time.
    /// Items with a null Tag or already in the requested state are skipped, and an empty sequence
    /// still saves and notifies.
    /// </summary>
    private void SetProfilesActive(IEnumerable<ListViewItem> profiles, bool check)
    {
        isActive = true; // create context so we don't process an event for each solitary profile selection change (could be many)

        // The check handlers are detached so that setting item.Checked below cannot re-enter
        // ProfileListItemChecked, which would save the store again for every single item.
        profileListView.ItemCheck -= ProfileListItemCheck;
        profileListView.ItemChecked -= ProfileListItemChecked;
        try
        {
            // All items touched in one batch share the same timestamp, so the "modified" column
            // shows them as changed together.
            var now = DateTime.Now;
            foreach (var item in profiles)
            {
                var profile = (Profile)item.Tag;
                if (profile != null && profile.General.Active != check)
                {
                    profile.General.Active = check;
                    item.Checked = check;
                    profile.General.CreationTime = now;
                    // Column 2 shows this stamp (the columns follow SortingCriteria) and has to be
                    // rewritten by hand because the item text is not bound to the profile.
                    item.SubItems[2].Text = profile.General.CreationTime.ToString(AppData.OriginalCulture);
                } // if
            } // foreach
        }
        finally
        {
            // Reattached in finally so that an exception from a profile cannot leave the list
            // permanently deaf to checkbox clicks.
            profileListView.ItemCheck += ProfileListItemCheck;
            profileListView.ItemChecked += ProfileListItemChecked;
        } // finally

        AppSettingsHost.ProfileStore.Save(true); // save changes to file

        isActive = false; // suppression context ends

        OnProfilesChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Processes key presses on our profiles
    /// </summary>
    /// <param name="sender">Our sender object</param>
    /// <param name="e">An interesting parameter</param>
    private void ProfileListKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            //not currently handling return when we are already 
            //processing a profile
            if (enterKeyHandled == false)
            {
                //Processes the profile
                AddOrEditProfile(ProfileAction.Edit);
                // Holding Return auto-repeats KeyDown; the flag blocks a second edit dialog until
                // KeyUp clears it.
                enterKeyHandled = true;
            }
        }
    }

    private void ProfileListItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // The ListView raises ItemChecked when items are added or refreshed, not only on user
        // clicks, so the change is acted on only outside a batch (isActive) and only when a mouse
        // hit on the state image or a single-selection space key set checkBoxClicked.
        if (!this.isActive && checkBoxClicked) // the second test makes sure the event handler only does its job when the checkbox is manually clicked on, rather than just due to selection change
        {
            e.Item.Text = e.Item.Checked ? ResourceStrings.ActiveMarker() : ResourceStrings.InactiveMarker();
            if (profileListView.Items.Count > 0)
            {
                UpdateToolbarState(); // update the toolbar
                var profile = (Profile)e.Item.Tag;
                if (profile != null && profile.General.Active != e.Item.Checked)
                {
                    profile.General.Active = e.Item.Checked;
                    profile.General.CreationTime = DateTime.Now;    // mark profile as modified.
                    e.Item.SubItems[2].Text = profile.General.CreationTime.ToString(AppData.OriginalCulture);
                    AppSettingsHost.ProfileStore.Save(true);
                }
            }
        } // if

        // Cleared on every call, whether handled or ignored, so a stale flag cannot let a later
        // programmatic check change through.
        checkBoxClicked = false;
    }

    private void ProfileListMouseDown(object sender, MouseEventArgs e)
    {
        // first way to tell if it is a checkbox mouse down or just someone clicking the control but just nothing there
        isBusy = true;
        // only a click on the checkbox itself counts as a check change
        checkBoxClicked = profileListView.HitTest(e.Location).Location.Equals(ListViewHitTestLocations.StateImage);
    }

    private void ProfileListMouseUp(object sender, MouseEventArgs e)
    {
        isBusy = false;
    }

    /// <summary>
    /// Cancels item checking if the mouse is down (must have been somewhere else
    /// in the control for this not to count as a checkbox click.
    /// </summary>
    /// <param name="sender">The item that was checked</param>
    /// <param name="e">and interesting paramter</param>
    private void ProfileListItemCheck(object sender, ItemCheckEventArgs e)
    {
        // ignore check box events if we come from somewhere else in the control
        if (isBusy)
        {
            // Restoring the current value cancels the toggle. While the mouse is held down, isBusy
            // is true; MouseUp or MouseClick resets it.
            e.NewValue = e.CurrentValue;
        }
    }

    /// <summary>
    /// Opens the selected profile
    /// </summary>
    /// <param name="sender">Our form</param>
    /// <param name="e">An interesting parameter</param>
    private void ProfileListMouseClick(object sender, MouseEventArgs e)
    {
        isBusy = false;
        if (profileListView.SelectedItems.Count > 0)
        {
            AddOrEditProfile(ProfileAction.Edit);
        }
    }

    /// <summary>
    /// Controls whether the space key may change the check state of an item
    /// </summary>
    /// <param name="sender">This control</param>
    /// <param name="e">Event parameters</param>
    private void ProfileListKeyUp(object sender, KeyEventArgs e)
    {
        enterKeyHandled = false; //reset variable

        // This handler controls whether an item can be checked or not by using a space key
        // does not prevent other keys
        if (e.KeyCode == Keys.Space)
        {
            // With several items selected, space would toggle all of them without a per-item save,
            // so it is swallowed instead.
            if (profileListView.SelectedItems.Count == 1) // checkbox operation only meaningful for single selection (but other, standard key functions may work for multiselection)
            {
                //flag that this key state will come from a key state change
                checkBoxClicked = true;
            }
            else //just stop space key from checking
            {
                e.Handled = true; // marks event as already handled (eliminates need for ItemCheck)
            }
        }
    }

    /// <summary>
    /// Processes changes to our list item selections
    /// and updates our toolbar accordingly
    /// </summary>
    /// <param name="sender">This control</param>
    /// <param name="e">An interesting parameter</param>
    private void ProfileListSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        UpdateToolbarState();
    }

    /// <summary>
    /// Saves the layout when a column width changes
    /// </summary>
    /// <param name="sender">Object responsible for the event</param>
    /// <param name="e">Interesting parameter</param>
    private void ProfileListColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        SaveLayout(true);
    }

    private void OpenOptionsDialog(object sender, EventArgs e)
    {
        bool tmpUsesCentrallyManagedProfileFile = Profiles.GetUsesCentrallyManagedProfileFile();
        bool tmpAllowEditingOfCentrallyManagedProfileFile = Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile;

        using (var options = new OptionsForm())
        {
            options.ShowDialog();
            // The profile list is reloaded only when one of the two central-file settings changed
            // in the dialog, since either one can switch where profiles come from.
            if ((tmpUsesCentrallyManagedProfileFile != Profiles.GetUsesCentrallyManagedProfileFile())
                || (tmpAllowEditingOfCentrallyManagedProfileFile != Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile))
            {
                AppSettingsHost.ProfileStore.Reload();
                // When editing of a central file is allowed but the file does not exist yet, the
                // current profiles are written out so the file gets created.
                if (Profiles.GetUsesCentrallyManagedProfileFile() && !File.Exists(Options.Instance.General.CentrallyManagedProfileFile) && Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
                {
                    AppSettingsHost.ProfileStore.Save(true); // save profiles to disk
                }
                // isActive suppresses ItemChecked processing and SaveLayout while the list is
                // rebuilt.
                this.isActive = true;
                RefreshProfileList();
                this.isActive = false;
                UpdateToolbarState();
            } // if
        } // using

        // The auto-save timer runs only for a read-only central profile file.
        autoSaveTimer.Enabled = (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile);
        websiteButton.Visible = !Options.Instance.General.HideTutorialsButton;
    }

    private void ShowAboutDialog(object sender, EventArgs e)
    {
        using (var about = new AboutDialog())
        {
            about.ShowDialog();
        }
    }

    private void TrayRestoreClick(object sender, EventArgs e)
    {
        RestoreWindow();
    }

    private void RestoreWindow()
    {
        this.Show();
        WindowState = FormWindowState.Normal;
        Activate();
        ShowInTaskbar = true;

        // A read-only central file may have been changed by others while the window was hidden, so
        // the list is refreshed when the window is shown again.
        if (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
        {
            this.isActive = true;
            RefreshProfileList();
            this.isActive = false;
        } // if
        this.UpdateToolbarState();
    }

    private void TrayIconDoubleClick(object sender, EventArgs e)
    {
        RestoreWindow();
    }

    private void TrayExitClick(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void ShowProfileManagerDialog(object sender, EventArgs e)
    {
        using (var config = new LicenseDialog())
        {
            config.ShowDialog();
            UpdateTitle();
        }
    }

    private void OpenHomepageLink(object sender, EventArgs e)
    {
        Process.Start(PathConstants.LogPath);
    }

    /// <summary>
    /// Hides the window to the tray instead of closing when so configured; otherwise saves the layout.
    /// </summary>
    /// <param name="sender">This control</param>
    /// <param name="e">An interesting parameter</param>
    private void MainFormClosing(object sender, FormClosingEventArgs e)
    {
        // Once an explicit exit is under way, layout saving and hide-to-tray are both skipped.
        if (this.exitRequested) return;

        if (AppSettingsHost.ProfileStore != null)
        {
            // The window is hidden to the tray only for a user close while no processing is
            // running; closes by Windows or by the application itself proceed normally and save
            // the layout.
            if (!AppSettingsHost.ProfileStore.IsProcessing() && Options.Instance.General.CloseToTray && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                // The state is reset to Normal so the window does not come back minimized when it
                // is restored.
                WindowState = FormWindowState.Normal;
                ShowInTaskbar = false;
                return;
            } // if
            SaveLayout(false);
        } // if
    }

    /// <summary>
    /// Applies our main form options
    /// </summary>
    private void RestoreLayout()
    {
        Width = AppSettingsHost.ProfileStore.GetOptions().MainFormWidth;
        Height = AppSettingsHost.ProfileStore.GetOptions().MainFormHeight;
        splitContainer.SplitterDistance = AppSettingsHost.ProfileStore.GetOptions().ProfileAreaHeight;

        //Center Screen
        CenterToScreen();

        try
        {
            //Resize our list columns;
            if (profileListView.Columns.Count != AppSettingsHost.ProfileStore.GetOptions().lvProfiles.Count)
            {
                AppSettingsHost.ProfileStore.GetOptions().lvProfiles.Clear(); // Discard stored widths when the column count differs.
            }

            var index = 0;
            foreach (int column in AppSettingsHost.ProfileStore.GetOptions().lvProfiles)
            {
                profileListView.Columns[index++].Width = column;
            }
        }
        catch (Exception ex)
        {
            // A layout that cannot be restored is logged but does not stop the window from
            // opening.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Updates the width and height of our window and saves our options
    /// </summary>
    /// <param name="updateWindowPosition">whether the window's width and height are stored as well.</param>
    private void SaveLayout(bool updateWindowPosition)
    {
        // isActive also blocks saves while the list is being refreshed, because column and
        // splitter events fire during that time.
        if (DesignMode || this.isActive || AppSettingsHost.ProfileStore?.GetOptions() == null)
        {
            return;
        }

        if (updateWindowPosition)
        {
            //Update the width and height of our options
            AppSettingsHost.ProfileStore.GetOptions().MainFormHeight = Height;
            AppSettingsHost.ProfileStore.GetOptions().MainFormWidth = Width;
        }
        // The splitter distance is not meaningful while the profile panel is hidden, so the stored
        // value is kept.
        if (profileAreaPanel.Visible)
        {
            AppSettingsHost.ProfileStore.GetOptions().ProfileAreaHeight = splitContainer.SplitterDistance;
        }

        AppSettingsHost.ProfileStore.GetOptions().lvProfiles.Clear();
        foreach (ColumnHeader column in profileListView.Columns)
        {
            AppSettingsHost.ProfileStore.GetOptions().lvProfiles.Add(column.Width);
        }

        AppSettingsHost.ProfileStore.GetOptions().ShowMatchesOnly = this.searchFilter.GetValue();
        AppSettingsHost.ProfileStore.GetOptions().SelectMatches = this.panelFilter.GetValue();

        // save options
        AppSettingsHost.ProfileStore.GetOptions().Save();
    }


    /// <summary>
    /// Hides the window to the tray when minimized, otherwise saves the layout.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="ea"></param>
    private void MainFormResize(object sender, EventArgs ea)
    {
        if (this.DesignMode)
        {
            return;
        }
        //if the user has minimize to the tray option on
        //we just hide the main form
        if (Options.Instance.General.MinimizeToTray)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // The tray icon is made visible before hiding, so the hidden window can still be
                // reached.
                trayIcon.Visible = true;
                Hide();
                // The state is reset while the window is hidden so that restoring it shows a
                // normal window and not a minimized one.
                WindowState = FormWindowState.Normal;
                return;
            }
        }

        // Resize also fires on minimize with a tiny size; sizes of 200 or less are never stored as
        // the layout.
        if (Width > 200
            && Height > 200) //this test makes sure we haven't just minimized the window
        {
            SaveLayout(true);
        }
    }

    void OpenManualLink(object sender, EventArgs e)
    {
        System.Diagnostics.Process.Start(PathConstants.ManualPath);
    }

    void ExitMenuClick(object sender, EventArgs e)
    {
        Application.Exit();
    }



    private void MainSplitterMoved(object sender, SplitterEventArgs e)
    {
        SaveLayout(true);
    }

    private void OpenWebsiteLink(object sender, EventArgs e)
    {
        Process.Start(PathConstants.TempPath);
    }

    private void MainFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F1)
        {
            Process.Start(PathConstants.ManualPath);
        }
    }

    private void SaveErrorReport(object sender, EventArgs e)
    {
        ErrorLog.WriteErrorReport(null);
        MessageBox.Show(String.Format(ResourceStrings.ErrorReportSaved(), ErrorLog.GetErrorReportFileName()));
    }

    private void ClearErrorLog(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        try
        {
            MessageBox.Show(ErrorLog.Clear() ? ResourceStrings.ErrorLogCleared() : ResourceStrings.ErrorLogNotCleared());
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void EnableAllProfiles(object sender, EventArgs e)
    {
        SetProfilesActive(profileListView.Items.Cast<ListViewItem>(), true);
    }

    private void DisableAllProfiles(object sender, EventArgs e)
    {
        SetProfilesActive(profileListView.Items.Cast<ListViewItem>(), false);
    }

    private void DeleteAllProfiles(object sender, EventArgs e)
    {
        if (MessageBox.Show(ResourceStrings.ConfirmDeleteAllProfiles(), ResourceStrings.DeleteAllProfilesTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
        {
            return;
        }

        // Every item is selected first because the delete routine works on the current selection.
        profileListView.Items.Cast<ListViewItem>().ToList().ForEach(DelegateCache.Instance.SelectItem);

        DeleteSelectedProfiles();
    }

    private void RestoreProfilesClick(object sender, EventArgs e)
    {
        RunBackupOrRestore(false);
    }

    private void BackupProfilesClick(object sender, EventArgs e)
    {
        RunBackupOrRestore(true);
    }

    private void RunBackupOrRestore(bool restore)
    {
        try
        {
            //Show save dialog
            backupSaveDialog.InitialDirectory = AppSettingsHost.ProfileStore.GetOptions().LastBackupDirectory;
            backupSaveDialog.Filter = ResourceStrings.ZipFilter();
            // The default name carries a timestamp such as 20240131142501, so repeated backups do
            // not overwrite each other.
            backupSaveDialog.FileName = Path.Combine(AppSettingsHost.ProfileStore.GetOptions().LastBackupDirectory, AppData.AppNamePlusVersion + "_Profiles_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
            if (backupSaveDialog.ShowDialog() != DialogResult.OK) { return; }

            this.Cursor = Cursors.WaitCursor; //Set cursor
            try
            {
                // The chosen folder is remembered even when the archive operation later fails.
                AppSettingsHost.ProfileStore.GetOptions().LastBackupDirectory = Directory.GetParent(backupSaveDialog.FileName).FullName;
                var filename = backupSaveDialog.FileName;
                // On success, Explorer opens with the archive file preselected.
                if (AutoBackupScheduler.Instance.CreateBackupArchive(filename, restore, true))
                {
                    Process.Start("explorer.exe", string.Format("/select,\"{0}\"", filename));
                }
            }
            finally
            {
                this.Cursor = Cursors.Default; //Set cursor
            }
        }
        catch (Exception ex)
        {
            // Any failure, including from the dialog setup, is logged instead of being shown to
            // the user.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
