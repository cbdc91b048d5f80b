/*
 * Menu, toolbar and list-view handlers for the main profile window. Backup restore stops the
 * processing service, then extracts a zip archive into the roaming application-data folder and
 * exits the application. Other handlers sort and mark list items, build profile lists for a
 * ProfileExecutor, and send pause or resume commands. A status routine fills the status label from
 * the shared IPCData state and the processing services. Most handlers read and write the shared
 * profile store through AppSettingsHost, and the duplicate toggles save user settings at once.
 */
using PDFShared.Classes;
using System;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Windows.Forms;
using PDFShared.Classes._Options;
using System.Diagnostics;
using System.Collections.Generic;
using static PDFShared.Classes.Profiles;

public sealed partial class MainForm : Form
{
	private void OnRestoreBackupClick(object sender, EventArgs e)
	{
        try
		{
			// The last folder is stored in user settings but not saved here; it changes only after
			// the user confirms a file.
			openDialog.InitialDirectory = AppSettingsHost.ProfileStore.GetUserSettings().LastBackupDirectory;
			openDialog.Filter = ResourceStrings.BackupFileFilter();

            if (openDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			AppSettingsHost.ProfileStore.GetUserSettings().LastBackupDirectory = Directory.GetParent(openDialog.FileName).FullName;

            Cursor = Cursors.WaitCursor;

			// Processing is paused and fully shut down before any file is overwritten; the wait
			// cursor is reset even if shutdown throws.
			try
			{
				ProcessingService.Instance.SetPaused(true);
				ProcessingService.Instance.ShutDownAndWait();
			}
			finally
			{
                Cursor = Cursors.Default;
            }

			var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string appDataRoot = Path.GetFullPath(appDataPath);

			// A trailing separator makes the prefix check below match whole folders: a root ending
			// in "Roaming" without it would also accept "RoamingOther".
			if (!appDataRoot.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				appDataRoot += Path.DirectorySeparatorChar;
			}
			
			using (var archive = ZipFile.OpenRead(openDialog.FileName))
			{
				foreach (var entry in archive.Entries)
				{
					// Entries whose resolved path leaves the application-data root, such as names
					// with "..", are skipped silently rather than failing the restore.
					string targetPath = Path.GetFullPath(Path.Combine(appDataPath, entry.FullName));

					if (!targetPath.StartsWith(appDataRoot, StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}

					string parentDirectory = Directory.GetParent(targetPath).FullName;

					// A zip entry with an empty Name is a directory entry, so only the folder is
					// created; file entries get their parent folder and are overwritten if
					// present.
					if (string.IsNullOrEmpty(entry.Name))
					{
                        if (!Directory.Exists(targetPath))
                        {
                            Directory.CreateDirectory(targetPath);
                        }
					}
					else
					{
                        if (!Directory.Exists(parentDirectory))
                        {
                            Directory.CreateDirectory(parentDirectory);
                        }

						entry.ExtractToFile(targetPath, true);
					}
				}
			}
		}
		catch (Exception ex)
        {
			// The inner exception is preferred because it usually holds the more specific message;
			// either way it is logged and shown, and the application keeps running.
			var error = ex.InnerException ?? ex;

            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
            MessageBox.Show(ResourceStrings.RestoreBackupFailed() + ResourceStrings2.Lookup(-734790157) + error.Message);
			return;
		}

		// The application exits only after a restore that threw nothing.
		MessageBox.Show(ResourceStrings.BackupRestored());
		Application.Exit();
	}

	private void OnValidateProfilesClick(object sender, EventArgs e)
	{
		try
		{
			Cursor = Cursors.WaitCursor;

			try
			{
				// A false result shows nothing here; exceptions are logged with no message to the
				// user.
				if (ProfileValidator.ValidateAll())
				{
                    MessageBox.Show(ResourceStrings.ProfilesAreValid());
				}	
			}
			finally
			{
                Cursor = Cursors.Default;
            }
		}
		catch (Exception ex)
		{
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
	}

	private void OnAboutClick(object sender, EventArgs e)
	{
		using (var aboutForm = new AboutForm())
		{
			aboutForm.ShowDialog();
		}
	}

	private void OnOptionsClick(object sender, EventArgs e)
	{
		using (var optionsForm = new OptionsForm())
		{
			optionsForm.ShowDialog();
		}
	}
	
	private void OnColumnClick(object sender, ColumnClickEventArgs e)
	{
		if (e.Column > profileListView.Columns.Count - 1)
		{
			return;
		}

		// The direction flips on every click, even on a different column: ascending on column 0,
		// then a click on column 2, gives descending on column 2.
		AppSettingsHost.ProfileStore.ProfileCollection.SortingDirection = AppSettingsHost.ProfileStore.ProfileCollection.SortingDirection == SortingDirections.Ascending ? SortingDirections.Descending : SortingDirections.Ascending;
		// The column index is cast straight to SortingCriteria, so the column order must match the
		// enum order.
		AppSettingsHost.ProfileStore.ProfileCollection.SortingCriterion = (SortingCriteria)e.Column;

		// Re-sorting is skipped for an empty list, but the list and icons are still refreshed.
		if (AppSettingsHost.ProfileStore.ProfileCollection.List.Any())
		{
			AppSettingsHost.ProfileStore.ProfileCollection.UpdateSorting(true);
		}

		RefreshProfileList();
		UpdateColumnSortIcons();
	}

    private void UpdateColumnSortIcons()
    {
        int sortColumn = (int)AppSettingsHost.ProfileStore.ProfileCollection.SortingCriterion;

        if (sortColumn > profileListView.Columns.Count - 1)
        {
            return;
        }
        
        // All header images are cleared first so that only one column shows an arrow.
        foreach (ColumnHeader column in profileListView.Columns)
        {
            column.ImageIndex = -1;
            column.TextAlign = HorizontalAlignment.Center;
            column.TextAlign = HorizontalAlignment.Left;
        }

        // These are image positions in the list view's image list: 5 marks ascending and 4 marks
        // descending.
        int ascendingImageIndex = 5;
        int descendingImageIndex = 4;

        profileListView.Columns[sortColumn].ImageIndex = AppSettingsHost.ProfileStore.ProfileCollection.SortingDirection == SortingDirections.Ascending ? ascendingImageIndex : descendingImageIndex;
        profileListView.Refresh();
    }

	/// <summary>
	/// Each handler copies the items with ToList before applying the cached delegate to every item.
	/// </summary>
	private void OnMarkAllItemsClick(object sender, EventArgs e) => profileListView.Items.Cast<ListViewItem>().ToList().ForEach(DelegateCache.Instance.MarkSelected);
	private void OnClearItemHighlightsClick(object sender, EventArgs e) => profileListView.Items.Cast<ListViewItem>().ToList().ForEach(DelegateCache.Instance.DeselectItem);
	private void OnUnmarkAllItemsClick(object sender, EventArgs e) => profileListView.Items.Cast<ListViewItem>().ToList().ForEach(DelegateCache.Instance.UnmarkItem);
	
	private void OnCentralProfileFileChanged(object sender, EventArgs e)
	{
		// The list reloads only when the central file is used, may not be edited here, and was
		// written after the stored time.
		if (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile && Profiles.GetLastWriteTimeOfCentrallyManagedProfileFile() > lastCentralFileWriteTime)
		{
            // isActive is raised only for the length of the refresh.
            isActive = true;
			RefreshProfileList();
            isActive = false;

			UpdateToolbarState();
		}
	}

	private void UpdateStatusText(object sender, EventArgs e)
	{
		// Another process asks for the window through IPCData; the flag is cleared after
		// restoring, so the request is acted on once.
		if (IPCData.ShowMainWindow)
		{
			RestoreWindow();

            IPCData.ShowMainWindow = false;
		}

		// The branches below are tried in order and only the first match sets the label, so
		// subgroup and waiting info outrank a pause message.
		var executionStatus = IPCData.ExecutionStatus;

		if (executionStatus != IPCData.ExecutionStates.ProcessorFinished && !string.IsNullOrWhiteSpace(IPCData.SecondarySubgroupInfo))
		{
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + IPCData.SecondarySubgroupInfo;
		}
		else if (executionStatus != IPCData.ExecutionStates.ProcessorFinished && !string.IsNullOrWhiteSpace(IPCData.WaitingForAdditionalFilesInfo))
		{
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + IPCData.WaitingForAdditionalFilesInfo;
		}
		else if (ProcessingService.GetRemainingPauseSeconds() > 0 && ProcessingService.Instance.GetStatusMessage().Contains(ResourceStrings.PausedStatus()))
		{
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + ProcessingService.Instance.GetStatusMessage();
		}
		else if (executionStatus == IPCData.ExecutionStates.StartCheck && !ProcessingService.Instance.GetStatusMessage().Contains(ResourceStrings.PausedStatus()))
		{
			// During the check and processor states, the current count is appended through a
			// format string.
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + ProcessingService.Instance.GetStatusMessage() + string.Format(ResourceStrings2.Lookup(-734812382), IPCData.WatcherCurrentCount);
		}
		else if (executionStatus == IPCData.ExecutionStates.StartProcessor && !ProcessingService.Instance.GetStatusMessage().Contains(ResourceStrings.PausedStatus()))
		{
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + ProcessingService.Instance.GetStatusMessage() + string.Format(ResourceStrings2.Lookup(-734812382), IPCData.ProcessorCurrentCount);
		}
		// The processor's monitor has its own word while the licence is rejected, another instance
		// processes this data folder or an external processor runs.
		else if (ProcessingMonitor2.Instance.IsDegraded() || ProcessingMonitor2.Instance.IsProcessingElsewhere() || Options.Instance.Processing.ExternalProcessorMode)
		{
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + ProcessingMonitor2.Instance.GetStatusMessage();
		}
		else if (ProcessingService.Instance.GetStatusMessage() == string.Empty || !licenseLabel.Text.StartsWith(ResourceStrings2.Lookup(-734835087) + ProcessingService.Instance.GetStatusMessage()))
		{
			licenseLabel.Text = ResourceStrings2.Lookup(-734835087) + ProcessingService.Instance.GetStatusMessage();
		}
	}

	private void OnImportProfilesClick(object sender, EventArgs e)
	{
		using (var importForm = new ImportForm())
		{
			if (importForm.ShowDialog() == DialogResult.OK)
			{
				// After a successful import, the profile that was selected before is selected
				// again in the refreshed list.
				SelectProfileInList(GetSelectedProfile());
			}
		}
	}

    private void OnProcessAllClick(object sender, EventArgs e)
	{
        // Every list item is exported, in list order, whatever its state.
        var profiles = profileListView.Items.Cast<ListViewItem>().Select(DelegateCache.Instance.AsProfile).ToList();
        var executor = new ProfileExecutor();

        executor.ExportProfiles(profiles);
    }

	private void OnExportFilteredClick(object sender, EventArgs e)
    {
		// Only profiles that pass IsEnabledProfile are exported.
		var profiles = profileListView.Items.Cast<ListViewItem>().Select(DelegateCache.Instance.AsProfileOfItem).Where(DelegateCache.Instance.IsEnabledProfile).ToList();
        var executor = new ProfileExecutor();

        executor.ExportProfiles(profiles);
    }

    private void OnProcessSelectedClick(object sender, EventArgs e)
    {
		// Items are filtered by selection first, then converted to profiles.
		var profiles = profileListView.Items.Cast<ListViewItem>().Where(DelegateCache.Instance.IsItemSelected).Select(DelegateCache.Instance.ToProfile).ToList();

        var executor = new ProfileExecutor();

        executor.ExportProfiles(profiles);
    }

	private void OnProcessCurrentClick(object sender, EventArgs e)
	{
		// A one-item list holding whatever GetSelectedProfile returns.
		var profiles = new List<Profile>() { GetSelectedProfile() };
		var executor = new ProfileExecutor();

        executor.ExportProfiles(profiles);
    }

	/// <summary>
	/// Pause and resume are queued as commands rather than applied directly.
	/// </summary>
	private void OnPauseClick(object sender, EventArgs e) => ProcessingService.Instance.EnqueueCommand(ProcessingService.ProcessCommand.Pause);
	private void OnResumeClick(object sender, EventArgs e) => ProcessingService.Instance.EnqueueCommand(ProcessingService.ProcessCommand.Resume);
	private void OnOpenHelpLinkClick(object sender, EventArgs e) => Process.Start(PathConstants.CachePath);

	private void OnSelectDuplicatedToggled(object sender, EventArgs e)
	{
		// The item cycles between Checked and Indeterminate; an Unchecked item becomes Checked on
		// its first click.
		if (duplicateSelectMenuItem.CheckState == CheckState.Checked)
		{
			duplicateSelectMenuItem.CheckState = CheckState.Indeterminate;
		}
		else
		{
			duplicateSelectMenuItem.CheckState = CheckState.Checked;
		}

		// The setting is true only for Checked and is saved on every toggle.
		AppSettingsHost.ProfileStore.GetUserSettings().SelectDuplicatedProfile = duplicateSelectMenuItem.CheckState == CheckState.Checked;
		AppSettingsHost.ProfileStore.GetUserSettings().Save();
	}

	private void OnOpenDuplicatedToggled(object sender, EventArgs e)
	{
		// Same cycle as the select toggle, stored in OpenDuplicatedProfile.
		if (duplicateOpenMenuItem.CheckState == CheckState.Checked)
		{
			duplicateOpenMenuItem.CheckState = CheckState.Indeterminate;
		}
		else
		{
			duplicateOpenMenuItem.CheckState = CheckState.Checked;
		}

		AppSettingsHost.ProfileStore.GetUserSettings().OpenDuplicatedProfile = duplicateOpenMenuItem.CheckState == CheckState.Checked;
		AppSettingsHost.ProfileStore.GetUserSettings().Save();
	}
}
