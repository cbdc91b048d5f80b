/*
 * Lets the user add, edit, duplicate and delete profiles, and manage monitored folders, through
 * the profile list view; every list item carries its Profile in Tag, and the shared
 * AppSettingsHost.ProfileStore holds the data. Add and edit go through AddOrEditProfile, which
 * hands the result to SelectProfileInList, which sorts the collection, rebuilds the list with
 * RefreshProfileList and reselects the profile by id. Code that builds list items detaches the
 * ItemCheck and ItemChecked handlers first and reattaches them in finally. When a centrally
 * managed profile file is in use and editing it is not allowed, AddOrEditProfile does nothing and
 * RefreshProfileList reloads profiles from the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Settings.Forms.Profiles;

public sealed partial class MainForm : Form
{
    private void AddOrEditProfile(ProfileAction action)
    {
        // Returns without any dialog when a centrally managed profile file is in use and the
        // options forbid editing it, so both Add and Edit are blocked.
        if (PDFShared.Classes.Profiles.GetUsesCentrallyManagedProfileFile() && !PDFShared.Classes._Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
        {
            return;
        }

        if (action == ProfileAction.Edit && profileListView.SelectedItems.Count == 0) return;
        PDFShared.Classes.Profile oProfile = null;
        // For Add, a preset profile is built and enters the collection and gets saved only after
        // the dialog returns OK; on cancel it is dropped. For Edit, the selected profile object
        // itself goes to the dialog and nothing is saved here.
        if (action == ProfileAction.Add)
        {
            oProfile = new PDFShared.Classes.Profile();
            oProfile.AssignPresets();
            using (var dlgMonitoredFolder = new ProfileSettingsForm(oProfile, true, false))
            {
                if (dlgMonitoredFolder.ShowDialog() != DialogResult.OK) return;
            }
            AppSettingsHost.ProfileStore.ProfileCollection.Add(oProfile);
            AppSettingsHost.ProfileStore.SaveProfiles(true);
        }
        else
        {
            oProfile = GetSelectedProfile();
            using (var dlgMonitoredFolder = new ProfileSettingsForm(oProfile, false, false))
            {
                if (dlgMonitoredFolder.ShowDialog() != DialogResult.OK) return;
            }
        }

        // Reached only after an OK dialog, so a cancelled dialog leaves the list unsorted and
        // unrefreshed.
        SelectProfileInList(oProfile);
    }

    private void SelectProfileInList(PDFShared.Classes.Profile profile)
    {
        // string.Compare here is culture-sensitive, so the name order follows the current culture
        // rather than ordinal character codes.
        AppSettingsHost.ProfileStore.ProfileCollection.List.Sort((oFirst, oSecond) => string.Compare(oFirst.General.Name, oSecond.General.Name));
        // isActive is true only while the list is rebuilt.
        isActive = true;
        RefreshProfileList();
        isActive = false;

        // The profile is looked up by id rather than by reference, so a profile missing from the
        // collection selects nothing.
        if (profile != null && AppSettingsHost.ProfileStore.ProfileCollection.List.FirstOrDefault(oCandidate => oCandidate.General.Id == profile.General.Id) != null)
        {
            var oListViewItem = profileListView.Items.Cast<ListViewItem>().FirstOrDefault(oItem => oItem.Tag is PDFShared.Classes.Profile oItemProfile && oItemProfile.General.Id == profile.General.Id);
            if (oListViewItem != null) oListViewItem.Selected = true;
        }

        UpdateToolbarState();
        profileAreaPanel.RefreshResults();
    }

    private void OnProfilesChanged(object sender, EventArgs e)
    {
        UpdateToolbarState();
    }

    private void RefreshProfileList()
    {
        // The value -1 means nothing was selected; after the rebuild it matches no item unless a
        // profile has that id.
        int intSelectedProfileId = -1;

        if (profileListView.SelectedItems.Count > 0)
        {
            var oSelectedProfile = GetSelectedProfile();
            if (oSelectedProfile != null)
            {
                intSelectedProfileId = oSelectedProfile.General.Id;
            }
        }

        if (PDFShared.Classes.Profiles.GetUsesCentrallyManagedProfileFile() && !PDFShared.Classes._Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
        {
            // In read-only central mode the collection is reloaded on each refresh, and the file's
            // last write time is kept in lastCentralFileWriteTime.
            AppSettingsHost.ProfileStore.LoadProfiles();
            lastCentralFileWriteTime = PDFShared.Classes.Profiles.GetLastWriteTimeOfCentrallyManagedProfileFile();
        }

        if (AppSettingsHost.ProfileStore.ProfileCollection.List.Any())
        {
            AppSettingsHost.ProfileStore.ProfileCollection.ImportLastApplicationTime();
            AppSettingsHost.ProfileStore.ProfileCollection.UpdateSorting(false);
        }

        // Each result pairs a profile with a flag; the out flag says whether the search found a
        // match.
        var lstProfiles = AppSettingsHost.ProfileStore.ProfileCollection.GetWithFilter(searchTextBox.Text, searchFilter.GetValue(), out bool blnProfileFound);

        profileListView.SelectedItems.Clear();
        profileListView.Items.Clear();
        // Detached so that adding pre-checked items does not run the check handlers; the finally
        // block reattaches them even if building an item throws.
        profileListView.ItemCheck -= ProfileListItemCheck;
        profileListView.ItemChecked -= ProfileListItemChecked;
        profileListView.BeginUpdate();
        try
        {
            foreach (var oDataGroup in lstProfiles)
            {
                var oProfile = oDataGroup.Item1;
                bool blnProfileSelected = oDataGroup.Item2;

                var oLVP = new ListViewItem(oProfile.General.Active ? ResourceStrings.Active() : ResourceStrings.Inactive());
                oLVP.SubItems.AddRange(new[] { oProfile.General.Name, oProfile.General.CreationTime.ToString(PDFShared.Classes.AppData.OriginalCulture), oProfile.Status.GetLastApplicationTime(PDFShared.Classes.AppData.OriginalCulture), oProfile.Status.GetLastCaughtUpTime(PDFShared.Classes.AppData.OriginalCulture), oProfile.MonitoredFolders.GetMonitoredFoldersAsString(), oProfile.General.Comment });

                oLVP.Checked = oProfile.General.Active;
                oLVP.Tag = oProfile;
                // Selected only when all three hold: the search found a profile, the panel filter
                // is on, and this entry is flagged.
                if (blnProfileFound && panelFilter.GetValue() && blnProfileSelected) oLVP.Selected = true;

                profileListView.Items.Add(oLVP);
            }
        }
        finally
        {
            profileListView.EndUpdate();
            profileListView.ItemCheck += ProfileListItemCheck;
            profileListView.ItemChecked += ProfileListItemChecked;
        }

        // Restores the selection saved before the rebuild, matched by profile id, and scrolls to
        // it.
        ListViewItem TempListItemPosition = profileListView.Items.Cast<ListViewItem>().FirstOrDefault(FindCurrentCaretListViewItem => FindCurrentCaretListViewItem.Tag is PDFShared.Classes.Profile Profile && Profile.General.Id == intSelectedProfileId);
        if (TempListItemPosition != null)
        {
            TempListItemPosition.Selected = true;
            TempListItemPosition.EnsureVisible();
        }

        // A one-time notice: shown when no central file is used and exactly one profile exists.
        // The flag is saved right after, so it does not appear again.
        if (!PDFShared.Classes.Profiles.GetUsesCentrallyManagedProfileFile() && AppSettingsHost.ProfileStore.ProfileCollection.List.Count == 1 && !AppSettingsHost.ProfileStore.GetSettings().MessageDisplayedFileReprocessing)
        {
            System.Windows.Forms.MessageBox.Show(ResourceStrings.FileReprocessingNotice(), ResourceStrings2.Lookup(-734829506), MessageBoxButtons.OK, MessageBoxIcon.Information);
            AppSettingsHost.ProfileStore.GetSettings().MessageDisplayedFileReprocessing = true;
            AppSettingsHost.ProfileStore.GetSettings().Save();
        }
    }

    private void OnAddClick(object sender, EventArgs e)
    {
        // When the license manager object is not Valid, a third profile is refused: with two or
        // more profiles already present, only the message appears.
        if (!((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).Valid && AppSettingsHost.ProfileStore.ProfileCollection.List.Count >= 2)
        {
            System.Windows.Forms.MessageBox.Show(ResourceStrings.ProfileLimitMessage(), ResourceStrings2.Lookup(-734829506), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        AddOrEditProfile(ProfileAction.Add);
    }

    private void OnEditClick(object sender, EventArgs e)
    {
        AddOrEditProfile(ProfileAction.Edit);
    }

    private void OnDuplicateClick(object sender, EventArgs e)
    {
        if (profileListView.SelectedItems.Count == 0) return;

        // Same check as for Add, but this message box has no caption or icon.
        if (!((Decryption.Version4.LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).Valid && AppSettingsHost.ProfileStore.ProfileCollection.List.Count >= 2)
        {
            System.Windows.Forms.MessageBox.Show(ResourceStrings.ProfileLimitMessage());
            return;
        }

        isActive = true;

        ListViewItem oNewListViewItem = null;

        // Kept so the original can be found again by its General fields if the edit dialog opens
        // for the copy.
        var oProfileToInsert = GetSelectedProfile();

        profileListView.ItemCheck -= ProfileListItemCheck;
        profileListView.ItemChecked -= ProfileListItemChecked;
        try
        {
            var oDuplicatedProfile = AppSettingsHost.ProfileStore.ProfileCollection.AddCopy(GetSelectedProfile());
            // AddCopy returns the instance it handed to Add; the collection stores a copy under the same id.
            oDuplicatedProfile = AppSettingsHost.ProfileStore.ProfileCollection.List.First(p => p.General.Id == oDuplicatedProfile.General.Id);

            // The copy's item is appended at the end of the list without sorting; sorting happens
            // only if the edit dialog runs.
            oNewListViewItem = new ListViewItem(oDuplicatedProfile.General.Active ? ResourceStrings.Active() : ResourceStrings.Inactive());
            oNewListViewItem.SubItems.AddRange(new[] { oDuplicatedProfile.General.Name, oDuplicatedProfile.General.CreationTime.ToString(PDFShared.Classes.AppData.OriginalCulture), oDuplicatedProfile.Status.GetLastApplicationTime(PDFShared.Classes.AppData.OriginalCulture), oDuplicatedProfile.Status.GetLastCaughtUpTime(PDFShared.Classes.AppData.OriginalCulture), oDuplicatedProfile.MonitoredFolders.GetMonitoredFoldersAsString(), oDuplicatedProfile.General.Comment });

            oNewListViewItem.Checked = oDuplicatedProfile.General.Active;
            oNewListViewItem.Tag = oDuplicatedProfile;
            profileListView.Items.Add(oNewListViewItem);
        }
        finally
        {
            profileListView.ItemCheck += ProfileListItemCheck;
            profileListView.ItemChecked += ProfileListItemChecked;
        }
        isActive = false;
        SetStatusStripText();
        if (oNewListViewItem != null && AppSettingsHost.ProfileStore.GetSettings().SelectDuplicatedProfile)
        {
            profileListView.SelectedIndices.Clear();
            oNewListViewItem.Selected = true;
            oNewListViewItem.EnsureVisible();
        }
        // If the dialog opens, the copy is selected and edited. If SelectDuplicatedProfile is off,
        // the selection then moves back to the first item whose General fields match the original.
        if (oNewListViewItem != null && AppSettingsHost.ProfileStore.GetSettings().OpenDuplicatedProfile)
        {
            profileListView.SelectedIndices.Clear();
            oNewListViewItem.Selected = true;
            AddOrEditProfile(ProfileAction.Edit);
            if (!AppSettingsHost.ProfileStore.GetSettings().SelectDuplicatedProfile)
            {
                var TempListItemPosition = profileListView.Items.Cast<ListViewItem>().FirstOrDefault(FindCurrentCaretListViewItem => FindCurrentCaretListViewItem.Tag is PDFShared.Classes.Profile Profile && Profile.General.CompareWith(oProfileToInsert.General, PDFShared.Classes.AppData.OriginalCulture));
                if (TempListItemPosition != null)
                {
                    profileListView.SelectedIndices.Clear();
                    TempListItemPosition.Selected = true;
                }
            }
        }

    }

    private void OnManageSelectedFoldersClick(object sender, EventArgs e)
    {
        ManageMonitoredFolders(MonitoredFoldersForm.FolderScope.Selected);
    }

    private void OnManageAllFoldersClick(object sender, EventArgs e)
    {
        ManageMonitoredFolders(MonitoredFoldersForm.FolderScope.All);
    }

    private void ManageMonitoredFolders(MonitoredFoldersForm.FolderScope scope)
    {
        // The list holds one entry per profile id with its active state; the check inside the loop
        // skips duplicate ids.
        var data = new
        {
            ProfileStates = new List<(int ProfileId, bool Active)>()
        };

        try
        {
            (scope == MonitoredFoldersForm.FolderScope.Selected ? profileListView.SelectedItems.Cast<ListViewItem>() : profileListView.Items.Cast<ListViewItem>()).Select(Select => (PDFShared.Classes.Profile)Select.Tag).ToList().ForEach(Profile =>
            {
                if (!data.ProfileStates.Any(Any => Any.ProfileId == Profile.General.Id)) data.ProfileStates.Add((Profile.General.Id, Profile.General.Active));
            });

            // Asks only when active and inactive profiles are mixed. No is the default, and any
            // answer other than Yes drops the inactive ones; for example, active A with inactive B
            // gives only A. A uniform set passes unchanged.
            if (data.ProfileStates.Any(Any => Any.Active) && data.ProfileStates.Any(Any => !Any.Active) &&
                System.Windows.Forms.MessageBox.Show(ResourceStrings.IncludeInactiveProfilesQuestion(), ResourceStrings.ConfirmationTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) data.ProfileStates.RemoveAll(Remove => Remove.Active == false);
        }
        catch (Exception ex)
        {
            // Any failure while collecting the profiles is logged and the folder dialog is not
            // opened.
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
            return;
        }

        using (var dlgExport = new MonitoredFoldersForm())
        {
            dlgExport.SetScope(scope);
            dlgExport.SetProfileIds(data.ProfileStates.Select(Select => Select.ProfileId).ToList());
            if (dlgExport.ShowDialog() == DialogResult.OK)
            {
                // Only after OK are the updated profiles saved, then a progress form is shown
                // modally.
                dlgExport.GetUpdatedProfiles().Save();
                using (var dlgMessage = new ProgressForm()) dlgMessage.ShowDialog();
            }
        }
    }

    private void OnDeleteClick(object sender, EventArgs e)
    {
        if (System.Windows.Forms.MessageBox.Show(ResourceStrings.DeleteProfilesQuestion(), ResourceStrings.ConfirmationTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
        DeleteSelectedProfiles();
    }

    private void DeleteSelectedProfiles()
    {
        try
        {
            profileListView.BeginUpdate();
            // Walks the selection backwards because each removal shrinks SelectedItems; with three
            // selected, indices 2, 1, 0 stay valid as items go.
            for (var intItemIndex = profileListView.SelectedItems.Count - 1; intItemIndex >= 0; intItemIndex--)
            {
                AppSettingsHost.ProfileStore.ProfileCollection.Delete((PDFShared.Classes.Profile)profileListView.SelectedItems[intItemIndex].Tag);
                profileListView.Items.Remove(profileListView.SelectedItems[intItemIndex]);
            }
            profileListView.EndUpdate();
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
        // Runs even after an exception was logged, so any deletions that already succeeded are
        // still saved.
        AppSettingsHost.ProfileStore.SaveProfiles(true);
        SetStatusStripText();
    }
}
