/*
 * Manages the pending catch-up queue, the drafts button and the log search status for the main
 * window. On first show it sets up the hang watchdog, the summary labels, the drafts watcher and
 * the queue buttons. UpdatePendingButtons switches between the plain next button and a split
 * button whose texts carry the pending file count. Each queue action re-reads the queue through a
 * new CatchUpQueueManager and then calls UpdatePendingButtons, so the buttons follow the queue's
 * real state.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Decryption.Version4;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;

public sealed partial class frmZalvoNix : Form
	{

		private void OnFormShown(object sender, EventArgs e)
		{
			// Auto-save is turned off before the rest of the first-show setup runs.
			autoSaveEnabled = false;
			HangWatchdog.Attach(this);
			RefreshSummary();
			RefreshDraftsButton();
			SetUpDraftsWatcher();
			UpdatePendingButtons();
			ExternalProcessorGuard.StartCheck(this);
			if (AppState.Instance.UserProfiles.HasUnsyncedCentralChanges && AppState.Instance.UserProfiles.UnsyncedCentralChangesNeedDecision)
			{
				// BeginInvoke queues the backup list refresh to run after this Shown handler
				// returns, and only when unsynced central changes still need a decision.
				BeginInvoke(new Action(RefreshBackupList));
			}
		}

		private void UpdatePendingButtons()
		{
			try
			{
				// The controls' original texts are captured only once. Later calls build from
				// these saved texts, so the count suffix is replaced rather than appended again.
				if (lastSearchText == null)
				{
					lastSearchText = nextButton.Text;
					lastProfilePath = findMenuItem.Text;
					lastLogPath = findNextMenuItem.Text;
				}
				// When unprocessed files are not to be offered and nothing is processing, the
				// queue is discarded before it is counted.
				if (!AppState.Instance.GetSettings().CatchUpOfferUnprocessedFiles && !ActiveOperationCounter.IsActive() && !IPCData.IsProcessing)
				{
					new CatchUpQueueManager().DiscardIfNotOffered(false);
				}
				int num = new CatchUpQueueManager().GetPendingFileCount();
				hasPendingQueue = (num > 0);
				nextButton.Visible = !hasPendingQueue;
				findSplitButton.Visible = hasPendingQueue;
				if (hasPendingQueue)
				{
					// With 3 pending files each text becomes its saved original text, the first
					// looked-up piece, "3", and the second looked-up piece.
					findSplitButton.Text = $"{lastSearchText}" + StringTable.Get(25303781) + $"{num}" + StringTable.Get(25303772);
					findMenuItem.Text = $"{lastProfilePath}" + StringTable.Get(25303781) + $"{num}" + StringTable.Get(25303772);
					findNextMenuItem.Text = $"{lastLogPath}" + StringTable.Get(25303781) + $"{num}" + StringTable.Get(25303772);
				}
				bool enabled = profileList.SelectedItems.Count > 0;
				nextButton.Enabled = enabled;
				// The split button stays enabled with no selection while files are pending, so the
				// queue can still be reached.
				findSplitButton.Enabled = enabled || hasPendingQueue;
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		private void OnProcessPendingClick(object sender, EventArgs e)
		{
			try
			{
				// Checks the queue again at click time; if it has emptied since the buttons were
				// drawn, the buttons are just refreshed.
				if (!new CatchUpQueueManager().HasPendingQueue())
				{
					UpdatePendingButtons();
					return;
				}
				CatchUpSettings catchUpSettings = CatchUpSettings.Load();
				// Saves the pending-only flag before the progress dialog opens, so the catch-up
				// run loads settings that limit it to the queue.
				catchUpSettings.ProcessPendingQueueOnly = true;
				catchUpSettings.Save();
				using (CatchUpProgressForm catchUpProgressForm = new CatchUpProgressForm())
				{
					// Modal: the buttons are refreshed only after the catch-up dialog closes.
					catchUpProgressForm.ShowDialog();
				}
				UpdatePendingButtons();
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		private void OnClearQueueClick(object sender, EventArgs e)
		{
			try
			{
				CatchUpQueueManager catchUpQueueManager = new CatchUpQueueManager();
				int pendingFileCount = catchUpQueueManager.GetPendingFileCount();
				if (pendingFileCount == 0)
				{
					UpdatePendingButtons();
				}
				else if (MessageBox.Show(string.Format(LocalizedStrings.GetClearQueuePrompt(), pendingFileCount), LocalizedStrings.GetClearQueueCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					catchUpQueueManager.ClearQueue();
					UpdatePendingButtons();
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			RefreshSummary();
			RefreshSearchStatus();
			UpdateListViewItems();
			UpdatePendingButtons();
		}

		private void OnFilterChanged(object sender, EventArgs e)
		{
			RefreshSearchStatus();
		}

		private void OnSearchApplied(object sender, EventArgs e)
		{
			try
			{
				AppState.Instance.GetSettings().LogSearchRespectFilter = fileWatcher.IsCaseSensitiveChecked();
				LogSearchQuery logSearchQuery = BackgroundMonitor.Instance.GetChangeNotifier().ApplySearch(fileWatcher.GetSearchText(), fileWatcher.IsWholeWordChecked(), fileWatcher.IsCaseSensitiveChecked());
				if (logSearchQuery.RegexError != null)
				{
					// An invalid regular expression is shown as an error status with a count of
					// zero.
					fileWatcher.ShowStatus(inError: true, 0, logSearchQuery.RegexError);
				}
				// A zero delay asks for the refresh right away.
				BackgroundMonitor.Instance.DeferRefresh(default(TimeSpan));
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		private void RefreshSearchStatus()
		{
			try
			{
				ProcessedLogCache processedLogCache = BackgroundMonitor.Instance.GetChangeNotifier();
				// The status shows whether a query is active, the combined count and any query
				// error. Any failure is ignored, so the status keeps its previous state.
				fileWatcher?.ShowStatus(processedLogCache.HasQuery(), processedLogCache.GetCombinedCount(), processedLogCache.GetQueryError());
			}
			catch
			{
			}
		}

		private void RefreshSummary()
		{
			try
			{
				ProcessedLogCache processedLogCache = BackgroundMonitor.Instance.GetChangeNotifier();
				// The active-profile filter delegate is created on first use and stored in
				// ActionCache.ActiveFilter, so later refreshes reuse the same delegate.
				statusLabel.Text = string.Format(StringTable.Get(25190018), LocalizedStrings.GetProfilesLabel(), Enumerable.Count(AppState.Instance.UserProfiles.List, ActionCache.ActiveFilter ?? (ActionCache.ActiveFilter = ActionCache.Instance.IsProfileActive)), AppState.Instance.UserProfiles.List.Count, LocalizedStrings.GetActiveLabel());
				mainStatusLabel.Text = string.Format(StringTable.Get(25190123), LocalizedStrings.GetResourceString25374105(), processedLogCache.GetTotalCount());
				progressLabel.Text = string.Format(StringTable.Get(25190123), LocalizedStrings.GetResourceString25374087(), processedLogCache.GetUnmatchedCount());
			}
			catch
			{
			}
		}

		private void RefreshDraftsButton()
		{
			try
			{
				int draftCount = EmailDraftManager.Instance.GetDraftCount();
				// The button is hidden when there are no drafts; its text is changed only when at
				// least one draft exists.
				draftsButton.Visible = draftCount > 0;
				if (draftCount > 0)
				{
					draftsButton.Text = string.Format(LocalizedStrings.GetDraftsButtonFormat(), draftCount);
				}
			}
			catch
			{
			}
		}

		private void SetUpDraftsWatcher()
		{
			try
			{
				string draftsDirectory = AppData.GetDraftsDirectory();
				// The directory is created first because FileSystemWatcher rejects a path that
				// does not exist.
				Directory.CreateDirectory(draftsDirectory);
				configWatcher = new FileSystemWatcher(draftsDirectory);
				configWatcher.Filter = "*";
				configWatcher.NotifyFilter = NotifyFilters.FileName;
				configWatcher.Created += OnWatchedFileCreated;
				// Deletions go to the same handler as creations; with only FileName notifications,
				// renames and content changes are not watched.
				configWatcher.Deleted += OnWatchedFileCreated;
				configWatcher.EnableRaisingEvents = true;
			}
			catch
			{
			}
		}

		private void OnDraftsClick(object sender, EventArgs e)
		{
			using (DraftsForm draftsForm = new DraftsForm())
			{
				draftsForm.ShowDialog(this);
			}
			// Runs after the modal drafts dialog closes, so the count reflects drafts handled in
			// it.
			RefreshDraftsButton();
		}
	}
