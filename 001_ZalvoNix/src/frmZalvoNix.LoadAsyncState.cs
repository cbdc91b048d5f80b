/*
 * Holds helpers for the main form. A resumable state machine runs before a load: it checks on a
 * pool thread whether the auto-backup process is running, asks the user whether to wait for it,
 * and then waits with the form disabled. A singleton's static fields cache delegates to its small
 * instance methods for list items, profiles, archive entries and text formatting. The load machine
 * keeps its progress in State, and its awaiters and ProcessWaitContext in fields, so MoveNext can
 * resume after each await and finally report a (proceed, path) pair through its builder.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;
using PDFShared.Classes.Methods;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed partial class frmZalvoNix : Form
{
	private partial struct LoadAsyncState : IAsyncStateMachine
	{
		void IAsyncStateMachine.MoveNext()
		{
			// State 0 resumes after the name lookup and state 1 resumes after the wait for the
			// process. Any other value starts from the top, and -2 marks a finished machine.
			int num = State;
			frmZalvoNix form = Host;
			(bool, string) result = (false, null);
			try
			{
				// On resume at state 1 the lookup and the question are skipped, and execution goes
				// straight into the waiting block.
				bool checkOutcome = num == 1;
				if (!checkOutcome)
				{
					TaskAwaiter<string> nameAwaiter;
					if (num == 0)
					{
						nameAwaiter = awaiter;
						// The stored awaiter is cleared and State is set back to -1 before
						// GetResult, so the struct holds no stale awaiter while running.
						awaiter = default(TaskAwaiter<string>);
						num = (State = -1);
					}
					else
					{
						context = new ProcessWaitContext();
						// The delegate is cached in ActionCache on first use, so later loads reuse
						// it. The lookup runs on a pool thread rather than on the UI thread.
						nameAwaiter = Task.Run(ActionCache.ExistingProfilePathProvider ?? (ActionCache.ExistingProfilePathProvider = ActionCache.Instance.GetRunningServiceName)).GetAwaiter();
						if (!nameAwaiter.IsCompleted)
						{
							num = (State = 0);
							awaiter = nameAwaiter;
							// Suspends here, and the builder calls MoveNext again with State 0
							// when the lookup task finishes.
							Builder.AwaitUnsafeOnCompleted(ref nameAwaiter, ref this);
							return;
						}
					}
					context.Path = nameAwaiter.GetResult();
					// A null or empty name means no running service, so the load may go on at once
					// with (true, null).
					if (string.IsNullOrEmpty(context.Path))
					{
						result = (true, null);
					}
					else
					{
						DialogResult dialogResult = MessageBox.Show(form, string.Format(LocalizedStrings.AutoBackupRunningQuestion(), context.Path), LocalizedStrings.QuestionCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						// Any answer other than Yes cancels the load with (false, null), without
						// waiting.
						if (dialogResult != DialogResult.Yes)
						{
							result = (false, null);
						}
						else
						{
							// The form is disabled and shows a wait cursor for the whole wait; the
							// finally block below undoes both.
							form.Enabled = false;
							form.UseWaitCursor = true;
							checkOutcome = true;
						}
					}
				}
				if (checkOutcome)
				{
					ProcessLauncher.WaitOutcome outcome;
					try
					{
						TaskAwaiter<ProcessLauncher.WaitOutcome> resultAwaiter;
						if (num != 1)
						{
							// ReadFileResult runs on a pool thread, so the UI keeps pumping
							// messages while the wait lasts.
							resultAwaiter = Task.Run(new Func<ProcessLauncher.WaitOutcome>(context.ReadFileResult)).GetAwaiter();
							if (!resultAwaiter.IsCompleted)
							{
								num = (State = 1);
								outcomeAwaiter = resultAwaiter;
								Builder.AwaitUnsafeOnCompleted(ref resultAwaiter, ref this);
								return;
							}
						}
						else
						{
							resultAwaiter = outcomeAwaiter;
							outcomeAwaiter = default(TaskAwaiter<ProcessLauncher.WaitOutcome>);
							num = (State = -1);
						}
						outcome = resultAwaiter.GetResult();
					}
					finally
					{
						// While suspending, State is 1, so the form stays disabled across the
						// await. It is re-enabled only once the wait has returned or thrown and
						// State is below zero.
						if (num < 0)
						{
							form.UseWaitCursor = false;
							form.Enabled = true;
						}
					}
					// Success yields (true, path). Forced also shows a warning naming the service,
					// and every other outcome returns (false, null) with no message.
					if (outcome == ProcessLauncher.WaitOutcome.Success)
					{
						result = (true, context.Path);
					}
					else
					{
						if (outcome == ProcessLauncher.WaitOutcome.Forced)
						{
							MessageBox.Show(form, string.Format(LocalizedStrings.ServiceStopFailedMessage(), context.Path), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						result = (false, null);
					}
				}
			}
			catch (Exception exception)
			{
				// Exceptions, including those from either background task, are placed on the
				// returned task. Context is dropped so the finished struct keeps no reference to
				// it.
				State = -2;
				context = null;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			context = null;
			Builder.SetResult(result);
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}

	/// <summary>
	/// Singleton whose static delegate fields cache delegates bound to its instance methods.
	/// Callers fill a field on first use with the ?? assignment pattern, as done for
	/// ExistingProfilePathProvider and FileExistsTest, so each delegate is allocated once.
	/// </summary>
	[Serializable]
	private sealed class ActionCache
	{
		public static readonly ActionCache Instance = new ActionCache();

		public static Func<ListViewItem, Color?> RowColorSelector;

		public static Action RepairOcrDataAction;

		public static EventHandler ClearSyncEventHandler;

		public static Func<Profile, bool> ActiveFilter;

		public static Comparison<Profile> ProfileNameComparer;

		public static Func<ListViewItem, Profile> ProfileSelector;

		public static Func<(int, bool), bool> NotCheckedFilter;

		public static Func<(int, bool), bool> NotSelectedFilter;

		public static Predicate<(int, bool)> NotChosenPredicate;

		public static Func<(int, bool), int> ItemIndexSelector;

		public static Func<ListViewItem, string> ItemNameSelector;

		public static Func<ListViewItem, Profile> TaggedProfileSelector;

		public static Func<Profile, bool> ActiveProfileTest;

		public static Func<Profile, int> ProfileIdSelector;

		public static Func<LanguagePackInstallService.FailedLanguage, string> ConflictMessageFormatter;

		public static Func<CentralProfileChange, string> ChangeDescriptionFormatter;

		public static Action<ListViewItem> SelectItemHandler;

		public static Func<string, bool> FileExistsTest;

		public static Func<Profile, bool> ProfileFilter;

		public static Func<ZipArchiveEntry, bool> EntryNameFilter;

		public static Func<string> ExistingProfilePathProvider;

		public static Action<ListViewItem> MarkItemHandler;

		public static Action<ListViewItem> DeselectItemHandler;

		public static Action<ListViewItem> ToggleItemHandler;

		public static Func<LegacyTimeWindowWaitEntries.ProfileSummary, string> ProfileSummaryFormatter;

		public static Func<string, string> PathNormalizer;

		public static Func<ListViewItem, Profile> ItemProfileSelector;

		public static Func<ListViewItem, Profile> ItemProfileAccessor;

		public static Func<Profile, bool> EnabledFilter;

		public static Func<ListViewItem, bool> ItemSelectedTest;

		public static Func<ListViewItem, Profile> ItemProfileGetter;

		internal Color? GetProfileColor(ListViewItem item)
		{
			return ListViewColorizer.GetProfileColor(item.Tag as Profile);
		}

		/// <summary>
		/// Any exception from the verify-and-repair call is swallowed, so a failed repair passes
		/// silently; its out value is discarded.
		/// </summary>
		internal void RepairOcrData()
		{
			try
			{
				OCRLanguageHelper.VerifyAndRepairOcrData(false, out var _);
			}
			catch
			{
			}
		}

		internal void ClearSyncHandlers(object sender, EventArgs e)
		{
			// Sets both static hooks on Profiles to null so they no longer refer to callbacks
			// assigned earlier.
			Profiles.ConflictResolver = null;
			Profiles.CentralFileSyncSink = null;
		}

		internal bool IsProfileActive(Profile profile)
		{
			return profile.General.Active;
		}

		internal int CompareByName(Profile first, Profile second)
		{
			// string.CompareTo is culture-sensitive. A null first name throws, while a null second
			// name sorts before any text.
			return first.General.Name.CompareTo(second.General.Name);
		}

		internal Profile GetItemProfile(ListViewItem item)
		{
			// Direct cast: it throws if Tag holds another type and yields null if Tag is null.
			return (Profile)item.Tag;
		}

		internal bool IsNotChecked((int, bool) entry)
		{
			// Item2 carries the flag, so entries whose flag is true are rejected.
			return !entry.Item2;
		}

		internal bool IsNotSelected((int, bool) entry)
		{
			return !entry.Item2;
		}

		internal bool IsNotChosen((int, bool) entry)
		{
			return !entry.Item2;
		}

		internal int GetItemIndex((int, bool) entry)
		{
			return entry.Item1;
		}

		internal string GetItemName(ListViewItem item)
		{
			// Returns an empty string, never null, when the tag is not a Profile or it lacks
			// General or Name.
			return (item.Tag as Profile)?.General?.Name ?? string.Empty;
		}

		internal Profile TryGetProfile(ListViewItem item)
		{
			return item.Tag as Profile;
		}

		internal bool IsActiveProfile(Profile profile)
		{
			// Null-safe form of IsProfileActive; a null profile counts as inactive.
			if (profile != null)
			{
				return profile.General.Active;
			}
			return false;
		}

		internal int GetProfileId(Profile profile)
		{
			return profile.General.Id;
		}

		internal string FormatFailedLanguage(LanguagePackInstallService.FailedLanguage failure)
		{
			// The profile names are joined with a fixed separator before being placed into the
			// localized format.
			return string.Format(LocalizedStrings.LanguageInstallFailedFormat(), failure.GetLanguageName(), string.Join(EncodedStrings.Get(25305044), failure.GetProfileNames()), failure.GetErrorMessage());
		}

		internal string FormatChangeDescription(CentralProfileChange change)
		{
			// Added and Deleted changes get a localized label wrapped in two fixed pieces of text;
			// every other kind returns the bare name.
			if (change.Kind == CentralProfileChangeKinds.Added)
			{
				return change.Name + EncodedStrings.Get(25303781) + LocalizedStrings.ChangeKindAddedLabel() + EncodedStrings.Get(25303772);
			}
			if (change.Kind == CentralProfileChangeKinds.Deleted)
			{
				return change.Name + EncodedStrings.Get(25303781) + LocalizedStrings.ChangeKindRemovedLabel() + EncodedStrings.Get(25303772);
			}
			return change.Name;
		}

		internal void SelectItem(ListViewItem item)
		{
			item.Selected = true;
		}

		internal bool HasExampleFiles(Profile profile)
		{
			// True if at least one example file exists on disk; an empty list gives false.
			return profile.ExampleFiles.Any(FileExistsTest ?? (FileExistsTest = Instance.FileExists));
		}

		internal bool FileExists(string path)
		{
			return File.Exists(path);
		}

		internal bool HasEntryName(ZipArchiveEntry entry)
		{
			// In a ZIP archive an entry whose full name ends in a slash has an empty Name, so this
			// test keeps only file entries.
			return !string.IsNullOrEmpty(entry.Name);
		}

		internal string GetRunningServiceName()
		{
			string text = AutoBackupScheduler.GetServiceDisplayName();
			// Returns null both when no display name is configured and when no process with that
			// name is running; the load machine treats either case as nothing to wait for.
			if (string.IsNullOrEmpty(text) || !ProcessLauncher.IsProcessRunning(text))
			{
				return null;
			}
			return text;
		}

		internal void MarkItem(ListViewItem item)
		{
			item.Selected = true;
		}

		internal void DeselectItem(ListViewItem item)
		{
			item.Selected = false;
		}

		internal void ToggleItemSelection(ListViewItem item)
		{
			item.Selected = !item.Selected;
		}

		internal string FormatProfileSummary(LegacyTimeWindowWaitEntries.ProfileSummary profile)
		{
			string text = LocalizedStrings.WaitingProfileSummaryFormat();
			// Falls back to the numeric id when the name is empty; for example, id 7 with no name
			// shows "7".
			string arg = ((!string.IsNullOrEmpty(profile.ProfileName)) ? profile.ProfileName : profile.ProfileId.ToString());
			object fileCount = profile.FileCount;
			// DateTime.MaxValue marks an unknown start time and shows a fixed placeholder.
			// Otherwise the UTC time is converted to local time and formatted with the original
			// culture.
			string arg2 = ((!(profile.WaitingSinceUtc == DateTime.MaxValue)) ? profile.WaitingSinceUtc.ToLocalTime().ToString(EncodedStrings.Get(25301464), AppData.OriginalCulture) : EncodedStrings.Get(25302848));
			return string.Format(text, arg, fileCount, arg2);
		}

		internal string WrapPath(string value)
		{
			// The same fixed string is placed on both sides of the value.
			return EncodedStrings.Get(25302787) + value + EncodedStrings.Get(25302787);
		}

		internal Profile ReadItemProfile(ListViewItem item)
		{
			return (Profile)item.Tag;
		}

		internal Profile ReadTaggedProfile(ListViewItem item)
		{
			return (Profile)item.Tag;
		}

		internal bool IsProfileEnabled(Profile profile)
		{
			return profile.General.Active;
		}

		internal bool IsItemSelected(ListViewItem item)
		{
			return item.Selected;
		}

		internal Profile ReadProfileTag(ListViewItem item)
		{
			return (Profile)item.Tag;
		}
	}

	[StructLayout(LayoutKind.Auto)]
	private partial struct BackupStateMachine
	{
		public int State;

		/// <summary>
		/// Void builder: no task is returned, so exceptions surface on the captured synchronization
		/// context instead of to a caller.
		/// </summary>
		public AsyncVoidMethodBuilder Builder;

		public frmZalvoNix Form;

		private BackupContext context;

		private TaskAwaiter<bool> awaiter;
	}

	[StructLayout(LayoutKind.Auto)]
	private partial struct LoadAsyncState
	{
		public int State;

		/// <summary>
		/// Item1 tells whether the load may go on; Item2 is the service name that was waited for,
		/// or null.
		/// </summary>
		public AsyncTaskMethodBuilder<(bool, string)> Builder;

		public frmZalvoNix Host;

		/// <summary>
		/// Kept as a field so the path survives across both awaits; it is set to null when the
		/// machine finishes.
		/// </summary>
		private ProcessWaitContext context;

		/// <summary>
		/// Holds the pending lookup awaiter only while the machine is suspended in state 0.
		/// </summary>
		private TaskAwaiter<string> awaiter;

		/// <summary>
		/// Holds the pending wait awaiter only while the machine is suspended in state 1.
		/// </summary>
		private TaskAwaiter<ProcessLauncher.WaitOutcome> outcomeAwaiter;
	}
}
