/*
 * Handles the main form's tray, file-watcher, timer and backup events. Watcher events are passed
 * to the UI thread before any control is touched. A forced backup asks two questions, runs the
 * backup on a worker thread and restores the UI afterwards. The nested holder classes each keep
 * the values that their one method needs, so that method can be handed on as a delegate or
 * predicate.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;

public sealed partial class frmZalvoNix : Form
{

	private void DisposeWatcher(object sender, EventArgs e)
	{
		// The watcher may never have been created, so it is disposed only when present.
		fileWatcher?.Dispose();
	}

	private void OnShowClick(object sender, EventArgs e)
	{
		ShowMainWindow();
	}

	private void OnExitClick(object sender, EventArgs e)
	{
		// The flag is set before Application.Exit starts closing forms, so it already reads true
		// while they close.
		exitRequested = true;
		Application.Exit();
	}

	private void ShowBackupButton(object sender, EventArgs e)
	{
		backupButton.Visible = true;
	}

	private void SubscribeToUpdates(object sender, EventArgs e)
	{
		LanguagePackInstallService.Instance.AddStatusChanged(ScheduleUiRefresh);
	}

	private string BuildProfileSummary()
	{
		return ProfileReportBuilder.CreatePreview(ProfileManager.Instance.UserProfiles.List, isFiltering);
	}

	private void RefreshBackupList()
	{
		SyncCentralFile();
	}

	private void OnWatchedFileDeleted(object sender, FileSystemEventArgs e)
	{
		// FileSystemWatcher raises events on a pool thread, so the refresh is queued to the UI
		// thread and the watcher does not wait for it.
		BeginInvoke(new Action(RefreshDraftsButton));
	}

	private void OnWatchedFileCreated(object sender, FileSystemEventArgs e)
	{
		BeginInvoke(new Action(RefreshDraftsButton));
	}

	private void OnTimerTick(object sender, EventArgs e)
	{
		UpdateLicenseBanner();
		RefreshSummary();
		ProcessingHistoryStore.Instance.TryStartPrune(DateTime.UtcNow);
	}

	private static void InsertIfInRange(int index, int value, ref IndexHolder holder)
	{
		// Index may equal Count, which appends. For example, with 3 entries indexes 0 to 3 are
		// inserted, while -1 or 4 are skipped instead of throwing.
		if (index >= 0 && index <= holder.Indexes.Count)
		{
			holder.Indexes.Insert(index, value);
		}
	}

	private bool IsOtherModalForm(Form form)
	{
		// True only for a modal form other than this one.
		if (form != this)
		{
			return form.Modal;
		}
		return false;
	}

	/// <summary>
	/// The method is async void, so the catch below keeps failures from escaping into the message
	/// loop.
	/// </summary>
	private async void OnForcedBackupClick(object sender, EventArgs e)
	{
		FilePathScope context = new FilePathScope();
		try
		{
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			// Any answer other than Yes cancels before a dialog is shown.
			if (MessageBox.Show(this, LocalizedStrings.BackupWarning(), LocalizedStrings.Warning(), buttons, MessageBoxIcon.Asterisk) != DialogResult.Yes)
			{
				return;
			}
			saveFileDialog.InitialDirectory = ProfileManager.Instance.GetSettings().LastBackupDirectory;
			saveFileDialog.Filter = LocalizedStrings.BackupFileFilter();
			// The suggested name is the app name and version plus the local time in
			// yyyy-MM-dd_HH.mm.ss form, with a .6tbak extension. The time uses dots because a
			// colon is not allowed in Windows file names.
			saveFileDialog.FileName = Path.Combine(ProfileManager.Instance.GetSettings().LastBackupDirectory, AppData.AppNamePlusVersion + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH.mm.ss") + ".6tbak");
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// The chosen folder becomes the next starting directory.
			ProfileManager.Instance.GetSettings().LastBackupDirectory = Directory.GetParent(saveFileDialog.FileName).FullName;
			context.SourcePath = saveFileDialog.FileName;
			buttons = MessageBoxButtons.YesNo;
			// The question is asked only when some profile has example files, because && stops
			// early. isFiltering also feeds BuildProfileSummary.
			isFiltering = ProfileManager.Instance.UserProfiles.List.Any(ActionCache.Instance.HasExampleFiles) && MessageBox.Show(this, LocalizedStrings.BackupPasswordWarning(), LocalizedStrings.Warning(), buttons, MessageBoxIcon.Question) == DialogResult.Yes;
			UseWaitCursor = true;
			backupButton.Enabled = false;
			bool result;
			try
			{
				// The backup runs on the thread pool so the form stays responsive, and the await
				// resumes on the UI thread.
				result = await Task.Run(context.TryResolveSource);
			}
			finally
			{
				// Reached even when the backup throws, so the cursor and button never stay in the
				// busy state.
				UseWaitCursor = false;
				backupButton.Enabled = true;
			}
			if (result)
			{
				MessageBox.Show(this, LocalizedStrings.BackupCreated());
				FileHelper.ShowFileInExplorer(context.SourcePath);
			}
			else
			{
				MessageBox.Show(this, LocalizedStrings.LocalizedText172());
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private sealed class PendingValueScope
	{
		public ProfileSettingsForm.SettingsSection? PendingValue;

		public ProfileSettingsForm Owner;

		internal void ApplyPendingValue(object sender, EventArgs e)
		{
			// PendingValue must be set first, because .Value on an empty nullable throws.
			Owner.RefreshSectionLabel(PendingValue.Value);
		}
	}

	private sealed class BackupContext
	{
		public string SourcePath;

		public string TargetPath;

		public string Extension;

		internal bool TryParseSource()
		{
			// On return, TargetPath and Extension hold what the scheduler reported for the new
			// file.
			return AutoBackupScheduler.Instance.CreateBackupFile(SourcePath, out TargetPath, out Extension);
		}
	}

	private sealed class FilePathScope
	{
		public string SourcePath;

		internal bool TryResolveSource()
		{
			return AutoBackupScheduler.Instance.CreateForcedBackupFile(SourcePath, out var _);
		}
	}

	private sealed class ProcessorServiceContext
	{
		public string Path;

		internal ProcessLauncher.LaunchOutcome LaunchService()
		{
			string output;
			return ProcessLauncher.LaunchProcessAndWait(Path, out output);
		}
	}

	private sealed class ProfileIdFilter
	{
		public int ProfileId;

		internal bool MatchesItem(ListViewItem item)
		{
			// Items whose Tag is not a Profile count as no match.
			Profile profile = item.Tag as Profile;
			if (profile != null)
			{
				return profile.General.Id == ProfileId;
			}
			return false;
		}
	}

	private sealed class DuplicateState
	{
		public Profile TargetProfile;

		internal bool MatchesTargetItem(ListViewItem item)
		{
			// Compares references, so a different Profile object with the same Id does not match.
			return item.Tag == TargetProfile;
		}
	}

	private sealed class CentralSyncScope
	{
		public Profiles Profiles;

		public int ProfileId;

		internal bool HasCentralChanges()
		{
			return Profiles.GetHasCentralFileChangedSinceSync();
		}

		internal bool MatchesProfileId(Profile profile)
		{
			return profile.General.Id == ProfileId;
		}
	}

	private sealed class ProfileListItemMatcher
	{
		public int ProfileId;

		internal bool MatchesProfileItem(ListViewItem item)
		{
			// Every item's Tag must be a Profile, because the cast throws otherwise.
			return ((Profile)item.Tag).General.Id == ProfileId;
		}
	}

	private sealed class ProfileIdentityMatcher
	{
		public Profile ReferenceProfile;

		internal bool MatchesProfileId(Profile profile)
		{
			return profile.General.Id == ReferenceProfile.General.Id;
		}

		internal bool MatchesReferenceItem(ListViewItem item)
		{
			return (Profile)item.Tag == ReferenceProfile;
		}
	}

	private sealed class DisplayNameScope
	{
		public string SourcePath;

		internal string ResolveDisplayName()
		{
			return frmZalvoNix.ResolveServiceDisplayName(SourcePath);
		}
	}

	/// <summary>
	/// The display name of the processor service installed for the given processor path, or null.
	/// </summary>
	private static string ResolveServiceDisplayName(string processorPath)
	{
		// Null when no service is found for the path.
		return PDFShared.ProcessorServiceLocator.Find(processorPath)?.ServiceName;
	}

	private sealed class CentralFileStatusReader
	{
		public bool RequireReadable;

		/// <summary>
		/// Whether the central profile file is there (after a failed read: readable again) and its
		/// last write time, in the form lastCheckTime keeps it.
		/// </summary>
		internal (bool, DateTime) GetCentralFileStatus()
		{
			// When RequireReadable is false the readability check is skipped. Otherwise the file
			// counts as present only if it exists and can be read.
			bool exists = File.Exists(PDFShared.Classes._Options.Options.Instance.General.CentrallyManagedProfileFile)
				&& (!RequireReadable || Profiles.GetIsCentralFileReadable());
			return (exists, Profiles.GetLastWriteTimeOfCentrallyManagedProfileFile());
		}
	}

	private sealed class ProcessWaitContext
	{
		public string Path;

		internal ProcessLauncher.WaitOutcome ReadFileResult()
		{
			string output;
			return ProcessLauncher.WaitForProcessExit(Path, out output);
		}
	}
}
