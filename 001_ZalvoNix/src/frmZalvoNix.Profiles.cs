/*
 * Keeps the main form's profile list view in step with the user's profile collection and handles
 * the commands that add, edit, copy and export profiles. UpdateListViewItems rebuilds every row
 * from MainWindow.Instance.UserProfiles, including per-profile deferred counts, and puts back the
 * previous selection by profile Id. UpdateToolbarAndContextMenuState then enables toolbar and menu
 * items from the current selection and whether profiles are editable. The add, edit and copy paths
 * set the shared autoSaveEnabled flag to true while they change the list and back to false
 * afterwards. While rows are built, they detach the ItemCheck and ItemChecked handlers so that
 * setting Checked does not fire them. After a dialog is confirmed, OnAfterProfileSaved sorts,
 * rebuilds, reselects and refreshes in that order.
 */
using CopyDataStructures;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Autocapture;
using PDFShared.Classes._Options;
using PDFShared.Classes._Options.Dialogs.Options;
using PDFShared.Classes._Profiles;
using PDFShared.Classes._Service;
using PDFShared.Classes._States;
using PDFShared.Classes.Enums.States;
using PDFShared.Classes.Events;
using PDFShared.DatabaseAutocaptureStructures;
using PDFShared.Helpers;
using PDFShared.NEW._Enums._FolderWatching;
using PDFShared.Utilities;
using PDFShared.Utilities.Dialogs.Import;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Settings.Forms.Profiles;

public sealed partial class frmZalvoNix
{
    #region Updating
    /// <summary>
    /// Enables or shows controls from two inputs: whether the profile set is editable, and how many
    /// rows are selected. For example, an editable set with no selection leaves copyButton,
    /// checkUpdateMenuItem and clearLogMenuItem enabled. findSplitButton stays enabled if
    /// hasPendingQueue is set, and the support and license items follow the total row count. Any
    /// exception is swallowed, so a refresh call never throws.
    /// </summary>
    private void UpdateToolbarAndContextMenuState()
    {
        try
        {
            saveButton.Visible = !Options.Instance.General.HideTutorialsButton;
            var isEditable = MainWindow.Instance.UserProfiles.GetIsEditable();
            copyButton.Enabled = isEditable;
            prevButton.Enabled = isEditable && profileList.SelectedItems.Count > 0;
            saveSplitButton.Enabled = isEditable && profileList.SelectedItems.Count > 0;
            nextButton.Enabled = profileList.SelectedItems.Count > 0;
            findSplitButton.Enabled = profileList.SelectedItems.Count > 0 || hasPendingQueue;
            findNextButton.Enabled = profileList.SelectedItems.Count > 0;
            findButton.Enabled = profileList.SelectedItems.Count > 0;
            findPrevButton.Enabled = isEditable && profileList.SelectedItems.Count > 0;
            checkUpdateMenuItem.Enabled = isEditable;
            clearLogMenuItem.Enabled = isEditable;
            helpItem.Enabled = profileList.SelectedItems.Count > 0;
            supportMenuItem.Enabled = profileList.Items.Count > 0;
            donateMenuItem.Enabled = profileList.SelectedItems.Count > 0;
            licenseMenuItem.Enabled = profileList.Items.Count > 0;

        }
        catch
        {

        }

    }

    /// <summary>
    /// Returns the Profile in the Tag of the first selected row. It returns null when nothing is
    /// selected, and also when the cast fails, in which case the exception is logged.
    /// </summary>
    private Profile GetSelectedProfile()
    {
        Profile profile = null;
        try
        {
            if (profileList.SelectedItems.Count > 0)
                profile = (Profile)profileList.SelectedItems[0].Tag;
        }
        catch (Exception ex)
        {
            ErrorLogItem errorLogItem = new ErrorLogItem(ex, string.Empty);
            ErrorLog.Instance.Add(errorLogItem);
        }
        return profile;
    }

    /// <summary>
    /// Reads the Tag of the row at a position in the list, whether or not that row is selected. An
    /// index outside the Items range, or a Tag that is not a Profile, is logged and gives null.
    /// </summary>
    private Profile GetSelectedProfile(int index)
    {
        Profile profile = null;
        try
        {
            profile = (Profile)profileList.Items[index].Tag;
        }
        catch (Exception ex)
        {
            ErrorLogItem errorLogItem = new ErrorLogItem(ex, string.Empty);
            ErrorLog.Instance.Add(errorLogItem);
        }
        return profile;
    }

    /// <summary>
    /// Does nothing when profiles are not editable, or when asked to edit with no row selected.
    /// </summary>
    private void AddEditProfile(EditMode mode, ProfileSettingsForm.SettingsSection? tab = null)
    {
        if (!MainWindow.Instance.UserProfiles.GetIsEditable())
            return;
        if (mode == EditMode.Edit && profileList.SelectedItems.Count == 0)
            return;
        Profile profile = null;
        switch (mode)
        {
            case EditMode.Add:
                // A new profile is filled from presets and only joins the collection, and is
                // saved, if the dialog returns OK. Cancelling drops it.
                profile = new Profile();
                profile.AssignPresets();
                StatusReporter.SetStatus(LocalizedStrings.MessageAskQuestionForNew);
                using (var form = new ProfileSettingsForm(profile, true, false))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        MainWindow.Instance.UserProfiles.Add(profile);
                        MainWindow.Instance.SaveProfiles(true);
                        OnAfterProfileSaved(profile);
                    }
                }

                break;
            case EditMode.Edit:
                // Editing goes ahead only if TryAdoptCentralProfile returns true.
                if (!TryAdoptCentralProfile())
                    return;
                profile = GetSelectedProfile();
                // Replaces the placeholder together with its surrounding quotes by the profile
                // name. A null profile gives a null replacement, which removes the placeholder.
                StatusReporter.SetStatus(LocalizedStrings.MessageAskQuestionForEdit.Replace("\"%n\"", profile?.General.Name));
                var profileForm = new ProfileSettingsForm(profile, false, false);
                try
                {
                    // The section is refreshed from the Shown handler, so it runs after the dialog
                    // is first displayed rather than before.
                    if (tab.HasValue)
                        profileForm.Shown += (_, _) => profileForm.RefreshSectionLabel(tab.Value);

                    if (profileForm.ShowDialog() != DialogResult.OK)
                        return;
                }
                finally
                {
                    // The finally block disposes the dialog on every path, including the early
                    // return when the dialog is not confirmed.
                    profileForm?.Dispose();
                }

                OnAfterProfileSaved(profile);
                break;
        }

        return;
    }

    /// <summary>
    /// Sorts the collection by name with a culture-sensitive string.Compare, then rebuilds the rows
    /// with autoSaveEnabled set to true for the duration of the rebuild.
    /// </summary>
    private void OnAfterProfileSaved(Profile savedProfile)
    {
        MainWindow.Instance.UserProfiles.List.Sort((first, second) => string.Compare(first.General.Name, second.General.Name));
        autoSaveEnabled = true;
        UpdateListViewItems();
        autoSaveEnabled = false;

        // The saved profile is reselected only if its Id is still in the collection. The matching
        // row is found by object reference in the Tag.
        if (savedProfile != null && MainWindow.Instance.UserProfiles.List.FirstOrDefault(profile => profile.General.Id == savedProfile.General.Id) != null)
        {
            ListViewItem lvItem = profileList.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Tag is Profile profile && profile == savedProfile);
            if (lvItem != null)
                lvItem.Selected = true;
        }

        UpdateToolbarAndContextMenuState();
        logViewer.RefreshResults();
    }

    private void ResizeSearchTextBox()
    {
        searchTextBox.Size = new Size(DpiScaling.LogicalToDeviceUnits(toolHelper, 220), searchTextBox.Height);
    }

    private void RefreshToolbarState(object sender, EventArgs e)
    {
        UpdateToolbarAndContextMenuState();
    }

    /// <summary>
    /// Counts, for each profile Id, how many deferred entries list that Id. For example, if two
    /// entries both have Id 5 in EarliestUtcByProfileId, counts[5] is 2. If reading fails, the
    /// counts gathered up to that point are returned.
    /// </summary>
    private Dictionary<int, int> GetDeferredCountByProfileId()
    {
        var counts = new Dictionary<int, int>();
        try
        {
            var manager = new DeferredProcessingManager(
                MainWindow.Instance.UserProfiles.List);

            foreach (var info in manager.GetAll())
            {
                foreach (var profileId in info.EarliestUtcByProfileId.Keys)
                {
                    counts[profileId] = counts.TryGetValue(profileId, out var existing)
                        ? existing + 1
                        : 1;
                }
            }
        }
        catch
        {
            // Never block the profile list refresh over a deferred‑state read failure.
        }
        return counts;
    }

    /// <summary>
    /// Remembers the selected profile's Id before the rows are cleared. The value -1 means nothing
    /// was selected.
    /// </summary>
    private void UpdateListViewItems()
    {
        var selectedProfileId = -1;
        if (profileList.SelectedItems.Count > 0)
        {
            var selectedProfile = GetSelectedProfile();
            if (selectedProfile != null)
                selectedProfileId = selectedProfile.General.Id;
        }

        // A centrally managed file that may not be edited turns autosave off and records the
        // file's last write time.
        if (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
        {
            autoSaveEnabled = false;
            lastCheckTime = Profiles.GetLastWriteTimeOfCentrallyManagedProfileFile();
        }

        var deferredCounts = GetDeferredCountByProfileId();

        // The counts are stored on each profile before UpdateSorting runs, and a profile with no
        // entry gets 0. manageDelayedButton is shown only when at least one profile has deferred
        // entries.
        foreach (var profile in MainWindow.Instance.UserProfiles.List)
            profile.General.DeferredCountForSorting = deferredCounts.TryGetValue(profile.General.Id, out var dc) ? dc : 0;

        manageDelayedButton.Visible = deferredCounts.Count > 0;

        if (MainWindow.Instance.UserProfiles.List.Any())
        {
            MainWindow.Instance.UserProfiles.ImportLastApplicationTime();
            MainWindow.Instance.UserProfiles.UpdateSorting(false);
        }
        // Returns each profile with a flag showing whether it matched the search text. anyMatched
        // reports whether any profile matched at all.
        var filtered = MainWindow.Instance.UserProfiles.GetWithFilter(searchTextBox.Text, showMatchesOnlyOption.GetValue(), out var anyMatched);

        profileList.SelectedItems.Clear();
        profileList.Items.Clear();
        // Check handlers are detached here so that setting item.Checked on new rows does not fire
        // them. The finally block reattaches them even if building a row throws.
        profileList.ItemCheck -= OnProfileListItemCheck;
        profileList.ItemChecked -= OnProfileListItemChecked;

        profileList.BeginUpdate();
        try
        {
            foreach (var (profile, matched) in filtered)
            {
                var item = new ListViewItem(profile.General.Active ? LocalizedStrings.ListViewActive() : LocalizedStrings.GetResourceString25376720());
                // The subitems follow the column order. The deferred column stays empty when the
                // count is zero or missing.
                item.SubItems.AddRange(new[]
                    {
                        profile.General.Name,
                        profile.General.CreationTime.ToString(AppData.OriginalCulture),
                        profile.General.ModifiedTime.ToString(AppData.OriginalCulture),
                        profile.Status.GetLastApplicationTime(AppData.OriginalCulture),
                        profile.Status.GetLastCaughtUpTime(AppData.OriginalCulture),
                        deferredCounts.TryGetValue(profile.General.Id, out var dc) && dc > 0 ? dc.ToString() : string.Empty,
                        profile.MonitoredFolders.GetMonitoredFoldersAsString(),
                        profile.General.Comment
                    });

                item.Checked = profile.General.Active;
                item.Tag = profile;

                // Rows that match the search are selected only if selectMatchesOption is on and
                // something matched.
                if (anyMatched && selectMatchesOption.GetValue() && matched)
                    item.Selected = true;

                profileList.Items.Add(item);
            }
        }
        finally
        {
            profileList.EndUpdate();
            profileList.ItemCheck += OnProfileListItemCheck;
            profileList.ItemChecked += OnProfileListItemChecked;
        }

        // Reselects the row whose profile has the remembered Id and scrolls it into view. If the
        // profile was filtered out, nothing is reselected.
        var selectedItem = profileList.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Tag is Profile profile && profile.General.Id == selectedProfileId);
        if (selectedItem != null)
        {
            selectedItem.Selected = true;
            selectedItem.EnsureVisible();
        }
        UpdateOverdueWarning();
        UpdateCentralFileStatus();

        // Shows a one-time notice when there is exactly one local profile. The settings flag is
        // saved so that the notice does not appear again.
        if (!Profiles.GetUsesCentrallyManagedProfileFile() &&
            MainWindow.Instance.UserProfiles.List.Count == 1 &&
            !MainWindow.Instance.GetSettings().MessageDisplayedFileReprocessing)
        {
            MessageBox.Show(LocalizedStrings.MessageDisplayedFileReprocessing(), 
                LocalizedStrings.localApplicationData, MessageBoxButtons.OK, MessageBoxIcon.Information);
            MainWindow.Instance.GetSettings().MessageDisplayedFileReprocessing = true;
            MainWindow.Instance.GetSettings().Save();
        }
    }
    #endregion

    #region License
    /// <summary>
    /// Asks DemoProfileLimit whether one more profile fits, given the purchase state and the
    /// current profile count. If not, it shows the demo-limit message and returns false.
    /// </summary>
    private bool DemoStateAllowsAddingProfile()
    {
        if (DemoProfileLimit.CanAddProfiles(MainWindow.Instance.GetPdfManager().IsPurchased, MainWindow.Instance.UserProfiles.List.Count, 1))
            return true;

        MessageBox.Show(LocalizedStrings.MessageDemoLimits(), LocalizedStrings.localApplicationData, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }
    #endregion

    #region Event Handlers
    private void ButtonNew_Click(object sender, EventArgs e)
    {
        if (!DemoStateAllowsAddingProfile())
            return;
        AddEditProfile(EditMode.Add);
    }
    private void ButtonEdit_Click(object sender, EventArgs e)
    {
        AddEditProfile(EditMode.Edit);
    }

    /// <summary>
    /// Copying needs a selected row, editable profiles, and room under the demo limit.
    /// </summary>
    private void ButtonCopy_Click(object sender, EventArgs e)
    {
        if (profileList.SelectedItems.Count == 0 || !MainWindow.Instance.UserProfiles.GetIsEditable())
            return;
        if (!DemoStateAllowsAddingProfile())
            return;

        autoSaveEnabled = true;
        ListViewItem newLvi = null;
        // Keeps the original profile so that its row can be reselected after the copy is opened
        // for editing.
        var dup = GetSelectedProfile();
        profileList.ItemCheck -= OnProfileListItemCheck;
        profileList.ItemChecked -= OnProfileListItemChecked;
        try
        {
            var newDup = MainWindow.Instance.UserProfiles.AddCopy(GetSelectedProfile());
            // The copy's row is appended at the end with an empty deferred column. Unlike the save
            // path, the list is not rebuilt or sorted here.
            newLvi = new ListViewItem(newDup.General.Active ? LocalizedStrings.ListViewActive() : LocalizedStrings.GetResourceString25376720());
            newLvi.SubItems.AddRange(new string[]
            {
                newDup.General.Name,
                newDup.General.CreationTime.ToString(AppData.OriginalCulture),
                newDup.General.ModifiedTime.ToString(AppData.OriginalCulture),
                newDup.Status.GetLastApplicationTime(AppData.OriginalCulture),
                newDup.Status.GetLastCaughtUpTime(AppData.OriginalCulture),
                string.Empty,
                newDup.MonitoredFolders.GetMonitoredFoldersAsString(),
                newDup.General.Comment
            });
            newLvi.Checked = newDup.General.Active;
            newLvi.Tag = newDup;
            profileList.Items.Add(newLvi);
        }
        finally
        {
            profileList.ItemCheck += OnProfileListItemCheck;
            profileList.ItemChecked += OnProfileListItemChecked;
        }
        autoSaveEnabled = false;

        RefreshSummary();
        if (newLvi != null && MainWindow.Instance.GetSettings().SelectDuplicatedProfile)
        {
            profileList.SelectedIndices.Clear();
            newLvi.Selected = true;
            newLvi.EnsureVisible();
        }

        // Opening the copy selects its row first, because the Edit path works on the current
        // selection.
        if (newLvi != null && MainWindow.Instance.GetSettings().OpenDuplicatedProfile)
        {
            profileList.SelectedIndices.Clear();
            newLvi.Selected = true;
            AddEditProfile(EditMode.Edit);
            // If the copy should not stay selected, the original is looked up again by reference,
            // since editing may have rebuilt the rows.
            if (!MainWindow.Instance.GetSettings().SelectDuplicatedProfile)
            {
                var lviRestored = profileList.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Tag is Profile profile && profile == dup);
                if (lviRestored != null)
                {
                    profileList.SelectedIndices.Clear();
                    lviRestored.Selected = true;
                }
            }
        }
    }

    /// <summary>
    /// Shows an information message and stops when no row is selected. Otherwise it passes the call
    /// on to the export handler.
    /// </summary>
    private void ButtonExport_Click(object sender, EventArgs e)
    {
        if (profileList.SelectedItems.Count == 0)
        {
            MessageBox.Show(LocalizedStrings.LocalizedText68(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        ExportSelectedProfiles_Click(sender, e);
    }
    private void ButtonImport_Click(object sender, EventArgs e)
    {
        OnCheckUpdateClick(sender, e);
    }
    #endregion
}
