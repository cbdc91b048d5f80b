/*
 * Handlers on the main form for importing a settings package, resetting app data, repairing OCR
 * data, opening dialogs, sorting the profile list by column, applying cache actions to every list
 * item, reloading profiles and posting summary notices. ImportPackage extracts chosen zip entries
 * into a unique temp folder and lets the user pick profiles. It then copies the remaining data
 * files into the app data directory and reloads options. Column sorting relies on two mappings,
 * column to criterion and criterion to column, which must stay inverse so the sort arrow lands on
 * the clicked column. Notice checks are throttled to once per ten seconds and stop for good once
 * isMinimizedToTray is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using static PDFShared.Classes.Profiles;

public sealed partial class frmZalvoNix : Form
{
	private void ImportPackage(string packagePath)
	{
		string packagePrefix = EncodedStrings.Get(25190066);
		// A fresh GUID in the folder name keeps each import apart from earlier leftovers, and the
		// finally block deletes the folder whatever the outcome.
		string tempDirectory = Path.Combine(Path.GetTempPath(), EncodedStrings.Get(25189967) + Guid.NewGuid().ToString());
		try
		{
			Directory.CreateDirectory(tempDirectory);
			string profilesFile = null;
			string appDataDirectory;
			string dataFile;
			using (ZipArchive zipArchive = ZipFile.OpenRead(packagePath))
			{
				foreach (ZipArchiveEntry entry in zipArchive.Entries)
				{
					// Directory entries have an empty Name, and only entries under the prefix path
					// are considered, so files with the same name elsewhere in the archive are
					// ignored.
					if (string.IsNullOrEmpty(entry.Name) || !entry.FullName.StartsWith(packagePrefix))
					{
						continue;
					}
					string fileName = entry.Name;
					// Only four file names are extracted, flattened into the temp folder by name;
					// a later entry with the same name overwrites an earlier one.
					if (!(fileName == EncodedStrings.Get(25299573)) && !(fileName == EncodedStrings.Get(25299553)) && !(fileName == EncodedStrings.Get(25190331)) && !(fileName == EncodedStrings.Get(25302028)))
					{
						continue;
					}
					string targetPath = Path.Combine(tempDirectory, fileName);
					entry.ExtractToFile(targetPath, overwrite: true);
					// Of the four files only this one is required, so its extracted path is kept
					// for the checks below.
					if (fileName == EncodedStrings.Get(25299573))
					{
						profilesFile = targetPath;
					}
				}
			}
			// Without the profiles file the import stops before anything reaches the app data
			// directory.
			if (profilesFile == null)
			{
				MessageBox.Show(LocalizedStrings.GetImportPackageMissingProfilesMessage());
				return;
			}
			MessageBox.Show(LocalizedStrings.GetImportPackageSelectProfilesMessage());
			using (ProfileImportForm importForm = new ProfileImportForm(profilesFile))
			{
				// Only a confirmed dialog re-applies the list selection, but the data-file copies
				// below run whether or not the dialog was confirmed.
				if (importForm.ShowDialog() == DialogResult.OK)
				{
					RestoreSelection(CaptureSelection());
				}
			}
			appDataDirectory = AppData.GetAppDataDirectory();
			dataFile = Path.Combine(tempDirectory, EncodedStrings.Get(25299553));
			string secondDataFile = Path.Combine(tempDirectory, EncodedStrings.Get(25190331));
			// Each optional file that was extracted overwrites its copy in the app data directory;
			// missing ones are left as they are.
			if (File.Exists(dataFile))
			{
				File.Copy(dataFile, Path.Combine(appDataDirectory, EncodedStrings.Get(25299553)), overwrite: true);
			}
			if (File.Exists(secondDataFile))
			{
				File.Copy(secondDataFile, Path.Combine(appDataDirectory, EncodedStrings.Get(25190331)), overwrite: true);
			}
			string optionsFile = Path.Combine(tempDirectory, EncodedStrings.Get(25302028));
			if (File.Exists(optionsFile))
			{
				File.Copy(optionsFile, Path.Combine(appDataDirectory, EncodedStrings.Get(25302028)), overwrite: true);
				// Migration runs on the copied options file before Reload, so the reloaded
				// instance reads the migrated settings, and the UTC timestamp is set only after
				// that.
				SettingsMigrator.Migrate(appDataDirectory);
				Options.Instance.Reload();
				IPCData.LastOptionsChanged = DateTime.UtcNow;
			}
			MessageBox.Show(LocalizedStrings.GetImportPackageCompletedMessage());
		}
		catch (Exception ex)
		{
			// The inner exception is preferred, so the log and the message show the underlying
			// cause rather than a wrapper.
			Exception error = ex.InnerException ?? ex;
			ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
			MessageBox.Show(LocalizedStrings.LocalizedText25() + EncodedStrings.Get(25305035) + error.Message);
		}
		finally
		{
			// A failed cleanup is swallowed so it cannot replace the import's own result or error.
			try
			{
				if (Directory.Exists(tempDirectory))
				{
					Directory.Delete(tempDirectory, recursive: true);
				}
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Despite the handler's name, it resets app data and shows a message only when ResetAppData
	/// returns true; the cursor is restored even if the reset throws, and the exception is then
	/// logged.
	/// </summary>
	private void WarnIfPendingChanges(object sender, EventArgs e)
	{
		try
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				if (AppDataResetter.ResetAppData())
				{
					MessageBox.Show(LocalizedStrings.GetResourceString25374199());
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void RepairOcrData(object sender, EventArgs e)
	{
		try
		{
			// Any answer other than Yes returns before the cursor or any process is touched.
			if (MessageBox.Show(LocalizedStrings.GetResourceString25373998(), LocalizedStrings.GetResourceString25374151(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				// Monitoring is suppressed and processes are shut down before verification, and
				// the finally block always lifts the suppression again.
				ProcessingMonitor2.Instance.SetSuppressed(true);
				ProcessingMonitor2.Instance.ShutDownProcesses(true, EncodedStrings.Get(25190312));
				string details;
				// Only Failed counts as a problem and shows the details; every other result
				// shows the success message.
				if (OCRLanguageHelper.VerifyAndRepairOcrData(true, out details) == OCRLanguageHelper.OcrDataRepairResults.Failed)
				{
					MessageBox.Show(LocalizedStrings.GetResourceString25374065() + Environment.NewLine + details, LocalizedStrings.GetResourceString25374151(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					MessageBox.Show(LocalizedStrings.GetResourceString25373968(), LocalizedStrings.GetResourceString25374151(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			finally
			{
				ProcessingMonitor2.Instance.SetSuppressed(false);
				Cursor = Cursors.Default;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void ShowInfoDialog(object sender, EventArgs e)
	{
		using LogFilterForm logFilterForm = new LogFilterForm();
		logFilterForm.ShowDialog();
	}

	private void ShowOptionsDialog(object sender, EventArgs e)
	{
		using ReportSettingsForm reportSettingsForm = new ReportSettingsForm();
		reportSettingsForm.ShowDialog();
	}

	/// <summary>
	/// Unmatched columns fall back to Status, the same criterion sizeColumn gives, so clicking an
	/// unknown column sorts as if it were sizeColumn.
	/// </summary>
	private SortingCriteria CriterionForColumn(int columnIndex)
	{
		ColumnHeader columnHeader = profileList.Columns[columnIndex];
		if (columnHeader == sizeColumn)
		{
			return SortingCriteria.Status;
		}
		if (columnHeader == nameColumn)
		{
			return SortingCriteria.Name;
		}
		if (columnHeader == sortColumnCriterion2)
		{
			return SortingCriteria.CreationTime;
		}
		if (columnHeader == dateColumn)
		{
			return SortingCriteria.LastRegularUse;
		}
		if (columnHeader == sortColumnCriterion3)
		{
			return SortingCriteria.LastSubsequentUse;
		}
		if (columnHeader == modifiedColumn)
		{
			return SortingCriteria.MonitoredFolders;
		}
		if (columnHeader == secondColumn)
		{
			return SortingCriteria.Comment;
		}
		if (columnHeader == ageColumn)
		{
			return SortingCriteria.DeferredCount;
		}
		if (columnHeader == pathColumn)
		{
			return SortingCriteria.ModifiedTime;
		}
		return SortingCriteria.Status;
	}

	/// <summary>
	/// Inverse of CriterionForColumn; a criterion without a column yields null, which makes
	/// UpdateSortIndicators do nothing.
	/// </summary>
	private ColumnHeader ColumnForCriterion(SortingCriteria criterion)
	{
		return criterion switch
		{
			SortingCriteria.Name => nameColumn, 
			SortingCriteria.Status => sizeColumn, 
			SortingCriteria.CreationTime => sortColumnCriterion2, 
			SortingCriteria.LastRegularUse => dateColumn, 
			SortingCriteria.LastSubsequentUse => sortColumnCriterion3, 
			SortingCriteria.MonitoredFolders => modifiedColumn, 
			SortingCriteria.Comment => secondColumn, 
			SortingCriteria.DeferredCount => ageColumn, 
			SortingCriteria.ModifiedTime => pathColumn, 
			_ => null, 
		};
	}

	private void HandleColumnClick(object sender, ColumnClickEventArgs e)
	{
		// Ignores a click index beyond the last column.
		if (e.Column > profileList.Columns.Count - 1)
		{
			return;
		}
		// The direction flips on every click, even when moving to another column, so a newly
		// chosen column can start out descending.
		ProfileManager.Instance.UserProfiles.SortingDirection = ((ProfileManager.Instance.UserProfiles.SortingDirection == SortingDirections.Ascending) ? SortingDirections.Descending : SortingDirections.Ascending);
		ProfileManager.Instance.UserProfiles.SortingCriterion = CriterionForColumn(e.Column);
		// Re-sorting happens only when there are profiles, but the list and the arrows are
		// refreshed either way.
		if (ProfileManager.Instance.UserProfiles.List.Any())
		{
			ProfileManager.Instance.UserProfiles.UpdateSorting(true);
		}
		UpdateListViewItems();
		UpdateSortIndicators();
	}

	private void UpdateSortIndicators()
	{
		ColumnHeader columnHeader = ColumnForCriterion(ProfileManager.Instance.UserProfiles.SortingCriterion);
		if (columnHeader == null)
		{
			return;
		}
		// Every header loses its image first, so only the active column shows an arrow afterwards.
		for (int i = 0; i < profileList.Columns.Count; i++)
		{
			profileList.Columns[i].ImageIndex = -1;
			profileList.Columns[i].TextAlign = HorizontalAlignment.Center;
			profileList.Columns[i].TextAlign = HorizontalAlignment.Left;
		}
		int ascendingImageIndex = 5;
		int descendingImageIndex = 4;
		// Ascending shows image 5 and descending image 4 from the list's image set.
		columnHeader.ImageIndex = ((ProfileManager.Instance.UserProfiles.SortingDirection == SortingDirections.Ascending) ? ascendingImageIndex : descendingImageIndex);
		profileList.Refresh();
	}

	private void ApplyActionToAllItems(object sender, EventArgs e)
	{
		// The items are copied to a list first, and each is then passed to the cache method; the
		// two handlers below do the same with other methods.
		profileList.Items.Cast<ListViewItem>().ToList().ForEach(ActionCache.Instance.MarkItem);
	}

	private void ApplyAltActionToAllItems(object sender, EventArgs e)
	{
		profileList.Items.Cast<ListViewItem>().ToList().ForEach(ActionCache.Instance.DeselectItem);
	}

	private void ApplyThirdActionToAllItems(object sender, EventArgs e)
	{
		profileList.Items.Cast<ListViewItem>().ToList().ForEach(ActionCache.Instance.ToggleItemSelection);
	}

	private async void StartBackgroundUpdateAsync(object sender, EventArgs e)
	{
		// Loading runs on a thread-pool thread; after the await, the list and summary updates
		// continue on the form's UI context.
		await Task.Run(() =>
		{
			ProfileManager.Instance.Load();
		});
		UpdateListViewItems();
		RefreshSummary();
	}

	private void ReloadProfiles()
	{
		// With a centrally managed profile file, loading is skipped unless editing it is allowed,
		// yet the list is still rebuilt from the profiles already held.
		if (!Profiles.GetUsesCentrallyManagedProfileFile() || Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
		{
			ProfileManager.Instance.Load();
		}
		// autoSaveEnabled is true only while the list items are rebuilt, then false again.
		autoSaveEnabled = true;
		UpdateListViewItems();
		autoSaveEnabled = false;
		UpdateToolbarAndContextMenuState();
	}

	private void ShowLegacyNotices()
	{
		// Example: after a check at 0 s, a call at 7 s returns early and one at 12 s proceeds;
		// once the flag is set, every call returns.
		if (isMinimizedToTray || (DateTime.UtcNow - lastNoticeCheck).TotalSeconds < 10.0)
		{
			return;
		}
		lastNoticeCheck = DateTime.UtcNow;
		LegacyTimeWindowWaitEntries.Summary summary = LegacyTimeWindowWaitEntries.TryGetUnshownSummary();
		if (summary != null)
		{
			foreach (string item in BuildSummaryMessages(summary))
			{
				UINotificationItems.Instance.Add(item);
			}
			LegacyTimeWindowWaitEntries.MarkShown(summary);
			// After a summary is posted and marked shown, the flag stops any further checks.
			isMinimizedToTray = true;
		}
		else if (LegacyTimeWindowWaitEntries.GetIsCompleted())
		{
			isMinimizedToTray = true;
		}
	}

	/// <summary>
	/// Builds at most two messages, one for each non-empty group, so an empty summary yields an
	/// empty list.
	/// </summary>
	public static List<string> BuildSummaryMessages(LegacyTimeWindowWaitEntries.Summary summary)
	{
		List<string> list = new List<string>();
		if (summary.Profiles.Any())
		{
			string profileNames = string.Join(EncodedStrings.Get(25190272), summary.Profiles.Select(ActionCache.Instance.FormatProfileSummary));
			list.Add(string.Format(LocalizedStrings.GetLegacyTimeWindowProfilesMessage(), profileNames));
		}
		if (summary.AllDayProfiles.Any())
		{
			list.Add(string.Format(LocalizedStrings.GetLegacyAllDayProfilesMessage(), string.Join(EncodedStrings.Get(25305044), summary.AllDayProfiles.Select(ActionCache.Instance.WrapPath))));
		}
		return list;
	}
}
