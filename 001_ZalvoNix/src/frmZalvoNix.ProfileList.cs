using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed partial class frmZalvoNix : Form
{
    #region Profile handling
    /// <summary>
    /// Shows the catch-up settings for the selected or all profiles and runs the catch-up.
    /// </summary>
    /// <param name="settingsHost">Specifies, whether the selected profiles or all profiles are used.</param>
    private void RunCatchUp(CatchUpSettingsForm.SettingsHost settingsHost)
    {
        // Each entry pairs a profile id with its hide-if-running flag, so the filtering below can
        // work on the flag and only the ids go on to the settings form.
        var selection = new
        {
            ProfilesToRun = new List<(int Id, bool HideIfRunning)>()  // Profile id, hide if running.
        };
        try
        {
            (settingsHost == CatchUpSettingsForm.SettingsHost.SelectedProfiles ? profileList.SelectedItems.Cast<ListViewItem>() : profileList.Items.Cast<ListViewItem>()).Select(item => (Profile)item.Tag).ToList().ForEach(profile =>
            {
                selection.ProfilesToRun.Add((profile.General.Id, profile.General.Active));
            });
            // The question is asked only for a mixed selection: some profiles hide if running and
            // some do not. If all or none of them hide, nothing is asked. The default button is
            // No, so an accidental Enter keeps the narrower set.
            if (selection.ProfilesToRun.Any(entry => entry.HideIfRunning) && !selection.ProfilesToRun.All(entry => entry.HideIfRunning) && MessageBox.Show(LocalizedStrings.CatchUpHiddenProfilesQuestion(), LocalizedStrings.MessageCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                // Any answer but Yes keeps only the hide-if-running profiles. For example, three
                // profiles with one hiding leaves a single id.
                selection.ProfilesToRun.RemoveAll(entry => !entry.HideIfRunning);
            }
        }
        catch (Exception ex)
        {
            // On a failure while collecting the profiles, nothing is shown or run. The error is
            // only logged.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            return;
        }
        var settingsForm = new CatchUpSettingsForm();
        settingsForm.SetSettingsHost(settingsHost);
        // The form gets the ids as they are after the filtering, so it may get an empty list if no
        // profiles were selected.
        settingsForm.SetProfileIds(selection.ProfilesToRun.Select(entry => entry.Id).ToList());
        using (CatchUpSettingsForm form = settingsForm)
        {
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The settings are saved before the progress form opens. The catch-up run is
                // driven by that form while it is shown modally.
                form.GetCatchUpSettings().Save();
                using (var progressForm = new CatchUpProgressForm())
                {
                    progressForm.ShowDialog();
                }
                // Pending state may have changed during the run, so the buttons are refreshed only
                // after the progress form closes. A cancelled settings dialog skips this.
                UpdatePendingButtons();
            }
        }
    }

    /// <summary>
    /// Handles the Click event of the activate control. Activates selected profiles (checks the items).
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnActivateClick(object sender, EventArgs e)
    {
        SetProfilesActive(profileList.SelectedItems.Cast<ListViewItem>(), true);
    }

    /// <summary>
    /// Handles the Click event of the deactivate control. Deactivates selected profiles (unchecks the items).
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnDeactivateClick(object sender, EventArgs e)
    {
        SetProfilesActive(profileList.SelectedItems.Cast<ListViewItem>(), false);
    }

    /// <summary>
    /// Handles the KeyDown event. Opens the profile settings when pressing [Enter].
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
    private void OnOpenSettingsKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return && !enterKeyHandled)
        {
            AddEditProfile(EditMode.Edit);
            // The flag is cleared again by the list's KeyDown. That way one Enter opens the
            // settings only once, even if the event reaches this handler twice.
            enterKeyHandled = true;
        }
    }

    /// <summary>
    /// Handles the ItemChecked event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ItemCheckedEventArgs"/> instance containing the event data.</param>
    private void OnProfileListItemChecked(object sender, ItemCheckedEventArgs e)
    {
        try
        {
            // User changes are handled only when a check was announced by a click on the checkbox
            // or by Space. Changes made while autoSaveEnabled is set come from code and are
            // ignored here.
            if (!autoSaveEnabled && checkPending)
            {
                e.Item.Text = e.Item.Checked ? LocalizedStrings.ActiveText() : LocalizedStrings.GetResourceString25376720();
                if (profileList.Items.Count > 0)
                {
                    UpdateToolbarAndContextMenuState();
                    var profile = (Profile)e.Item.Tag;
                    // The profile is compared to the item, so an item whose state already matches
                    // its profile is neither confirmed nor saved.
                    if (profile != null && profile.General.Active != e.Item.Checked && e.Item.SubItems.Count > 3)
                    {
                        // Request confirmation from the user before the profile is deactivated.
                        if (!e.Item.Checked && !ProfileDeletionGuard.ConfirmDeletion(LocalizedStrings.LocalizedText70(), new[] { profile.General.Id }))
                        {
                            // Restoring the checkbox raises ItemChecked again. The flag makes that
                            // nested call skip the logic, and finally clears it even if the
                            // restore throws.
                            autoSaveEnabled = true;
                            try
                            {
                                e.Item.Checked = true;
                                e.Item.Text = LocalizedStrings.ActiveText();
                            }
                            finally
                            {
                                autoSaveEnabled = false;
                            }
                            UpdateToolbarAndContextMenuState();
                            // checkPending is cleared on the early return too, so a later
                            // programmatic change is not taken for a user click.
                            checkPending = false;
                            return;
                        }

                        profile.General.Active = e.Item.Checked;
                        if (!e.Item.Checked)
                        {
                            profile.General.DeactivatedSince = DateTime.Now;
                        }
                        profile.General.CreationTime = DateTime.Now;
                        profile.General.ModifiedTime = DateTime.Now;
                        e.Item.SubItems[2].Text = profile.General.CreationTime.ToString(AppData.OriginalCulture);
                        e.Item.SubItems[3].Text = profile.General.ModifiedTime.ToString(AppData.OriginalCulture);
                        ProfileManager.Instance.SaveProfiles(true);
                    }
                }
            }
        }
        catch
        {
        }
        // Any exception above is swallowed. The status refresh and the reset of checkPending still
        // run.
        RefreshSummary();
        checkPending = false;
    }

    /// <summary>
    /// Handles the MouseDown event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void OnProfileListMouseDown(object sender, MouseEventArgs e)
    {
        mouseDownOnList = true;
        // The CheckChanged event will be fired by the next click, so set a flag to indicate the wanted state.
        checkPending = profileList.HitTest(e.Location).Location.Equals(ListViewHitTestLocations.StateImage);
    }

    /// <summary>
    /// Handles the MouseUp event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void OnProfileListMouseUp(object sender, MouseEventArgs e)
    {
        // The flag is cleared on MouseUp. ItemCheck events after the button is released are no
        // longer suppressed.
        mouseDownOnList = false;
    }

    /// <summary>
    /// Handles the ItemCheck event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ItemCheckEventArgs"/> instance containing the event data.</param>
    private void OnProfileListItemCheck(object sender, ItemCheckEventArgs e)
    {
        // Prohibit active profiles to be set inactive automatically.
        if (mouseDownOnList)
        {
            // While the mouse button is down over the list, every requested change is cancelled by
            // keeping the current value.
            e.NewValue = e.CurrentValue;
        }
    }

    /// <summary>
    /// Handles the MouseDoubleClick event of the profileList control. Opens profile settings.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void OnProfileListMouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Cleared here too, in case a double click toggles a check before MouseUp arrives.
        mouseDownOnList = false;
        if (profileList.SelectedItems.Count > 0)
        {
            AddEditProfile(EditMode.Edit);
        }
    }

    /// <summary>
    /// Handles the KeyDown event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
    private void OnProfileListKeyDown(object sender, KeyEventArgs e)
    {
        // Every key press in the list re-arms the Enter handling that opens the profile settings.
        enterKeyHandled = false; // Workaround for button event double firing.
        if (e.KeyCode == Keys.Space)
        {
            // Toggle the profile's active flag only if a single item is selected.
            if (profileList.SelectedItems.Count == 1)
            {
                // With exactly one item selected, Space may toggle its checkbox, and ItemChecked
                // will treat it as a user change.
                checkPending = true;
                return;
            }
            // With none or several items selected, Space is swallowed so no checkboxes are
            // toggled.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Handles the ItemSelectionChanged event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ListViewItemSelectionChangedEventArgs"/> instance containing the event data.</param>
    private void OnProfileListItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        UpdateToolbarAndContextMenuState();
    }

    /// <summary>
    /// Handles the ColumnWidthChanged event of the profileList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ColumnWidthChangedEventArgs"/> instance containing the event data.</param>
    private void OnProfileListColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        SaveLayout(true);
    }
    #endregion

    #region Options
    #endregion

    #region Other user interaction

    /// <summary>
    /// Handles the Click event of the show menu item.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnShowMenuItemClick(object sender, EventArgs e)
    {
        ShowMainWindow();
    }

    /// <summary>
    /// Shows the GUI.
    /// </summary>
    private void ShowMainWindow()
    {
        Show();
        WindowState = FormWindowState.Normal;
        Activate();
        ShowInTaskbar = true;
        // A central file that may not be edited can change outside this program, so it is reloaded
        // each time the window is shown.
        if (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
        {
            autoSaveEnabled = true;
            UpdateListViewItems();
            autoSaveEnabled = false;
        }
        UpdateToolbarAndContextMenuState();
    }

    /// <summary>
    /// Handles the Click event of the show window control. Shows the GUI.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnShowWindowClick(object sender, EventArgs e)
    {
        ShowMainWindow();
    }
    #endregion
    #region Timer events
    /// <summary>
    /// Periodic refresh data.
    /// </summary>
    private void StartRefreshTimer()
    {
        // 4 * 3600 * 1000 = 14,400,000 ms. This fits in the int Interval, but a larger number of
        // hours could overflow it.
        refreshTimer2 = new System.Windows.Forms.Timer() { Interval = 4 * 3600 * 1000 }; // Every 4 hours.
        refreshTimer2.Tick += OnTimerTick;
        refreshTimer2.Start();
    }
    #endregion
}
