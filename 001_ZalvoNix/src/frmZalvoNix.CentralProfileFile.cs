/*
 * Handles the form's side of a centrally managed profile file: checking its state, offering to
 * create it, syncing, reporting errors, resolving local versus central conflicts, and deciding
 * whether the form may close. OnCentralFileCheck is the entry. With unsynced local changes it
 * syncs through SyncCentralFile. Otherwise it asks Profiles for the file state, then reloads,
 * offers creation through PromptToCreateCentralFile, or reports through ShowCentralFileError.
 * Shared state lives in Service.Instance.UserProfiles and Options.Instance.General, and the form
 * sets autoSaveEnabled only for the span of an UpdateListViewItems refill. AskConflictChoice moves
 * to the UI thread and maps a Yes/No/Cancel answer to Merge, Discard or Postpone, while
 * OnFormClosing and ShouldBlockClose choose between hiding, cancelling and closing.
 */
#region Workaround
#pragma warning disable CS8073
#pragma warning disable CA1416
#pragma warning disable CA1822
#pragma warning disable CS8625
#pragma warning disable CS0168
#pragma warning disable CA1052
#pragma warning disable SYSLIB1045 // Konvertieren in "GeneratedRegexAttribute".
#pragma warning disable SYSLIB0014 // Typ oder Element ist veraltet
#pragma warning disable SYSLIB0053 // Typ oder Element ist veraltet
#pragma warning disable SYSLIB0051
#pragma warning disable CA1510 // ArgumentNullException-Wurfhelfer verwenden
#pragma warning disable CA1816 // CancelWait wurde aufgerufen, bevor "GC.SuppressFinalize(object)" aufgerufen wurde
#pragma warning disable CA1812 // Es kann gesetzt werden, dass eine interne Klasse nie instanziiert wird.
#pragma warning disable CA1861 // Konstantenarrays als Argumente vermeiden
#pragma warning disable CA1869 // Wenn möglich, "JsonSerializerOptions"-Instanzen zwischenspeichern und erneut verwenden.
#pragma warning disable CS1998 // Der asynchrone Vorgang enthält keine "await"-Operatoren. Der Vorgang wird synchron ausgeführt.
#pragma warning disable CS0219 // Die Variable wird zugewiesen, aber ihr Wert wird nie verwendet.
#pragma warning disable CS0649 // Dem Feld wird nie ein Wert zugewiesen, und der Wert ist immer der standardmäßige Wert NULL.
#pragma warning disable CA1850 // Statische Hashfunktion "HashData(byte[])" verwenden
#pragma warning disable CA1835 // Verwenden Sie "Stream.ReadAsync(Memory<Byte>, CancellationToken)".
#pragma warning disable CA1859 // Verwenden Sie konkrete Typen, um die Leistung zu verbessern.
#pragma warning disable CA1860 // Vergleiche mit "Length"/"Count" auf 0 sind ggf. klarer als die Verwendung von "Any()".
#pragma warning disable CA1002
#pragma warning disable CA1303
#pragma warning disable CA1034 // Verschachtelte Typen sollten nicht sichtbar sein.
#pragma warning disable CA1031 // Do not catch general exception types
#pragma warning disable CA1034 // Nested types should not be visible
#pragma warning disable CA1861 // Avoid constant arrays as arguments
#pragma warning disable CA2211 // Non-constant fields should not be visible
#pragma warning disable CA1040 // Avoid empty interfaces
#pragma warning disable CA2217 // "Process(string)" ist mit "Informationspreisgabe" markiert und erfordert SecurityPermission "Flagged".
#pragma warning disable CA1031 // Allgemeinen Ausnahmetyp nicht abfangen.
#pragma warning disable CA2237 // Mark ISerializable types with serializable
#pragma warning disable CA1001 // Belegte Datenträger-/Zeitmessressourcen verwerfen.
#pragma warning disable CS8632
#pragma warning disable CA2227 // Auflistungseigenschaften sollten schreibgeschützt sein
#pragma warning disable CA1859
#pragma warning disable CA1861
#pragma warning disable CA1845 // String.Concat(ReadOnlySpan)
#pragma warning disable CA1510
#pragma warning disable CA1062
#pragma warning disable CA2000
#pragma warning disable CA1822 // Mitglied als statisch markieren
#pragma warning disable CA1510 // ArgumentNullException-Wurfhelfer verwenden
#pragma warning disable CA1860 // Vergleiche mit "Length"/"Count" auf 0 sind ggf. klarer als Es wird empfohlen "!Any()" zu verwenden.
#pragma warning disable CA1716
#pragma warning disable CA1825 // Vermeiden unnötiger Zuordnungen
#pragma warning disable CA1861 // Konstantenarrays als Argumente vermeiden
#pragma warning disable CA1510 // ArgumentNullException-Wurfhelfer verwenden
#pragma warning disable CA1848 // LoggerMessage-Delegaten zum Verbessern der Leistung verwenden
#pragma warning disable CA1305
#pragma warning disable CA5394 // "Random" ist nicht für Sicherheitszwecke geeignet. "RandomNumberGenerator" stattdessen verwenden.
#pragma warning disable CA1510
#pragma warning disable CA1860 // Vergleiche mit "Length"/"Count" auf 0 sind ggf. klarer als Es wird empfohlen "!Any()" zu verwenden.
#pragma warning disable CA1416 // Auf SetInformationJobObject(SafeHandle, JobObjectInfoType, IntPtr, UInt32) müssen Plattformkompatibilitätsplattformen abzielen
#pragma warning disable CA2017
#pragma warning disable CA1806
#pragma warning disable CA1069
#pragma warning disable CA1416
#endregion
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using Newtonsoft.Json;
using Patagames.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.Exceptions;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes.Ocr;
using PDFShared.ContextMenuFeatures.Recognition;
using PDFShared.Controls.Dialogs;
using PDFShared.Edit;
using PDFShared.ScriptExecution;
using PDFShared.Security.CertPasswords;
using IronOcr;
using Decryption;
using Point = System.Drawing.Point;
using Thread = System.Threading.Thread;
using Timer = System.Timers.Timer;
using PDFShared.Security.DocumentEncryption.Pdf;
using PDFShared.Security.DocumentEncryption.IrOcrToolkit;
using PDFShared.Security.DocumentEncryption.Password;

// ********************************************************************
public sealed partial class frmZalvoNix : Form
{
	/// <summary>
	/// Pending local changes take priority. When the file is reachable and local changes are
	/// unsynced, only a sync runs and the method returns, so the state query below is skipped. A
	/// notice is shown only for the CondemnedWarning result.
	/// </summary>
	private void OnCentralFileCheck(object sender, EventArgs e)
	{
		if (!Service.Instance.UserProfiles.CentralFileUnavailable && Service.Instance.UserProfiles.HasUnsyncedCentralChanges)
		{
			if (SyncCentralFile() == CentralProfileFileSyncResults.CondemnedWarning)
			{
				MessageBox.Show(this, string.Format(LocalizedStrings.CentralProfileFileCondemnedWarning(), Options.Instance.General.CentrallyManagedProfileFile), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return;
		}

		Profiles.CentralFileStates centralFileState;
		// The cursor is saved and put back in finally, so the wait cursor is cleared even if
		// GetCentralFileState throws; such an exception still propagates to the caller.
		var cursor = Cursor;
		Cursor = Cursors.WaitCursor;
		try
		{
			centralFileState = Profiles.GetCentralFileState();
		}
		finally
		{
			Cursor = cursor;
		}

		// Reloading can itself mark the file unavailable, so the flag is checked again after
		// ReloadProfiles rather than before.
		if (centralFileState == Profiles.CentralFileStates.Available)
		{
			ReloadProfiles();
			if (Service.Instance.UserProfiles.CentralFileUnavailable)
			{
				ShowCentralFileError();
			}
		}
		else if (Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile && PromptToCreateCentralFile())
		{
			// Central file doesn't exist yet and user chose to create it with current profiles
			autoSaveEnabled = true;
			// autoSaveEnabled is true only for this one refill and is reset at once, and the
			// watcher is then set up for the newly created file.
			UpdateListViewItems();
			autoSaveEnabled = false;
			Service.Instance.EnsureCentralProfileFileWatcher();
		}
		else if (Service.Instance.UserProfiles.CentralFileUnavailable)
		{
			// Any other state with the file flagged unavailable ends in the error notice;
			// otherwise the check finishes silently.
			ShowCentralFileError();
		}
	}

	/// <summary>
	/// Returns true only when local profiles exist, the state is FileMissing, the user answers Yes
	/// and creation succeeds. An empty list or any other state returns false without a dialog, so
	/// OnCentralFileCheck falls through to its error branch.
	/// </summary>
	private bool PromptToCreateCentralFile()
	{      
		if (!Service.Instance.UserProfiles.List.Any() || Profiles.GetCentralFileState() != Profiles.CentralFileStates.FileMissing)
		{
			return false;
		}

		if (MessageBox.Show(this, string.Format(LocalizedStrings.CentralProfileFileMissingOfferCreateFromProfiles(), Options.Instance.General.CentrallyManagedProfileFile, Service.Instance.UserProfiles.List.Count), LocalizedStrings.Create(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return false;
		}

		// A failed creation shows errorMessage only when it is non-empty; with an empty message
		// the failure is silent and only false reports it.
		if (!Service.Instance.UserProfiles.TryCreateCentrallyManagedProfileFile(out var errorMessage))
		{
			if (!string.IsNullOrEmpty(errorMessage))
			{
				MessageBox.Show(this, errorMessage, LocalizedStrings.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		Service.Instance.EnsureCentralProfileFileWatcher();
		return true;
	}

	/// <summary>
	/// Builds one notice: a headline chosen by CentralFileUnreadable, then after a blank line
	/// whether local profiles remain or none are available, an extra sentence appended with
	/// TrennzeichenMitTrenner when editing is allowed, and a recovery hint after another blank
	/// line.
	/// </summary>
	private void ShowCentralFileError()
	{
		var message = string.Format(Service.Instance.UserProfiles.CentralFileUnreadable ? LocalizedStrings.CentralProfileFileTempCorruptWarning() : LocalizedStrings.LocalizedText682(), Options.Instance.General.CentrallyManagedProfileFile) + Environment.NewLine +
		                  Environment.NewLine + (Service.Instance.UserProfiles.List.Any() ? LocalizedStrings.CentralProfileFileLocalProfilesRemain() : LocalizedStrings.CentralProfileFileNoProfilesAvailable());

		if (Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
		{
			message += PDFShared.SharedGlobalStrings.TrennzeichenMitTrenner + LocalizedStrings.CentralProfileFileLocalChangesWillBeSaved();
		}

		message += Environment.NewLine + Environment.NewLine + LocalizedStrings.CentralProfileFileRecoveryHint();

		MessageBox.Show(this, message, LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	/// <summary>
	/// Runs the sync with the argument true under a wait cursor, then refreshes the status display
	/// whatever the result. If TrySyncCentralFile throws, UpdateCentralFileStatus is skipped,
	/// because only the cursor restore sits in finally.
	/// </summary>
	private CentralProfileFileSyncResults SyncCentralFile()
	{
		// When no central file is tracked, this returns NotTracked without changing the cursor or
		// status.
		if (!Service.Instance.UserProfiles.IsTrackingCentralFile)
		{
			return CentralProfileFileSyncResults.NotTracked;
		}

		var cursor = Cursor;
		Cursor = Cursors.WaitCursor;
		CentralProfileFileSyncResults syncResult;
		try
		{
			syncResult = Service.Instance.UserProfiles.TrySyncCentralFile(true);
		}
		finally
		{
			Cursor = cursor;
		}

		UpdateCentralFileStatus();

		return syncResult;
	}

	/// <summary>
	/// Callable from any thread: the work is queued with BeginInvoke and the call returns without
	/// waiting. A disposed form or one without a window handle is skipped, since BeginInvoke needs
	/// a handle.
	/// </summary>
	private void UpdateCentralFileState(bool forceRefresh)
	{
		if(IsDisposed || !IsHandleCreated)
			return;

		BeginInvoke(new Action(() =>
		{
			if (forceRefresh)
			{
				ReloadProfiles();
			}
			else
			{
				// The id is captured before the refill and written back after it, so a value
				// changed by UpdateListViewItems is put back. A null or empty previous id is not
				// restored, leaving whatever the refill set, and SelectCurrentProfile then
				// reselects by the stored id.
				var previousCentrallyManagedProfileId = Options.Instance.General.CentrallyManagedProfileId;
				UpdateListViewItems();
				if (!string.IsNullOrEmpty(previousCentrallyManagedProfileId))
				{
					Options.Instance.General.CentrallyManagedProfileId = previousCentrallyManagedProfileId;
				}
				SelectCurrentProfile();
			}
			UpdateToolbarAndContextMenuState();
		}));
	}

	private CentralProfileFileConflictChoices AskConflictChoice(CentralProfileFileConflict conflict)
	{
		if (InvokeRequired)
		{
			// Called from a worker thread, the method re-enters itself on the UI thread through a
			// blocking Invoke, so the caller waits for the user's answer.
			return (CentralProfileFileConflictChoices)Invoke(new Func<CentralProfileFileConflict, CentralProfileFileConflictChoices>(AskConflictChoice), conflict);
		}

		var message = new StringBuilder();
		// A conflict from an earlier session is dated by PendingSince, any other by the central
		// file's last write time; each time is passed in both long and short form.
		message.AppendLine(conflict.FromEarlierSession
			                   ? string.Format(LocalizedStrings.ZentraleProfileCrashKonfliktNachricht(), FormatDateTimeLong(conflict.PendingSince), FormatDateTimeShort(conflict.PendingSince))
			                   : string.Format(LocalizedStrings.ZentraleProfileKonfliktNachricht(), FormatDateTimeLong(conflict.CentralFileLastWriteTime), FormatDateTimeShort(conflict.CentralFileLastWriteTime)));
		message.AppendLine();

		// Each of the three change groups adds a line only when it is non-empty, and
		// JoinChangeNames lists at most eight names per line.
		if (conflict.ChangedHere.Any())
		{
			message.AppendLine(string.Format(LocalizedStrings.LokaleAenderungenSeit1Abgleich(), JoinChangeNames(conflict.ChangedHere)));
		}

		if (conflict.ChangedThere.Any())
		{
			message.AppendLine(string.Format(LocalizedStrings.ZentraleAenderungenSeit1Abgleich(), JoinChangeNames(conflict.ChangedThere)));
		}

		if (conflict.ChangedOnBoth.Any())
		{
			message.AppendLine(string.Format(LocalizedStrings.GegensaetzlicheAenderungeSeit1Abgleich(), JoinChangeNames(conflict.ChangedOnBoth)));
		}

		message.AppendLine();
		// When only local changes exist, the question is whether to keep them, so Yes means
		// KeepLocal. If anything changed centrally, the question is whether to overwrite with
		// central, so Yes means KeepCentral. No always means the other side.
		var askOverwrite = conflict.ChangedThere.Any() || conflict.ChangedOnBoth.Any();
		message.Append(askOverwrite
			               ? LocalizedStrings.ZentraleSaetzeUeberschreibenJaneinoderAbbrechen()
			               : LocalizedStrings.LokaleSaetzeBehaltenJaneinoderAbbrechen());

		// The owner is the active form if it is visible, else this form if visible, else null, so
		// the box still appears while this form is hidden.
		switch (MessageBox.Show(ActiveForm != null && ActiveForm.Visible ? ActiveForm : Visible ? this : null, message.ToString(), LocalizedStrings.Konflikt(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
		{
			case DialogResult.Yes:
				// Example: only ChangedHere has names, so askOverwrite is false and Yes returns
				// Merge while No returns Discard. If ChangedThere holds one name, askOverwrite is
				// true, so Yes returns Discard and No returns Merge.
				return askOverwrite ? CentralProfileFileConflictChoices.Discard : CentralProfileFileConflictChoices.Merge;
			case DialogResult.No:
				return askOverwrite ? CentralProfileFileConflictChoices.Merge : CentralProfileFileConflictChoices.Discard;
			default:
				// Cancel, and any other dialog result, postpones the decision.
				return CentralProfileFileConflictChoices.Postpone;
		}
	}

	/// <summary>
	/// DateTime.MinValue is shown as the Unbekannt text instead of a date; any other value is
	/// formatted with the long format string in AppData.OriginalCulture.
	/// </summary>
	private static string FormatDateTimeLong(DateTime value)
	{
		return value == DateTime.MinValue ? PDFShared.SharedGlobalStrings.Unbekannt : value.ToString(PDFShared.SharedGlobalStrings.JJJJMMTTTHhMmSsSpeicherzeit, AppData.OriginalCulture);
	}

	private static string FormatDateTimeShort(DateTime value)
	{
		// Same MinValue rule as FormatDateTimeLong, using the HhMmSspeicherzeit format instead.
		return value == DateTime.MinValue ? PDFShared.SharedGlobalStrings.Unbekannt : value.ToString(PDFShared.SharedGlobalStrings.HhMmSspeicherzeit, AppData.OriginalCulture);
	}

	private static string JoinChangeNames(List<CentralProfileChange> changes)
	{
		// Joins at most the first eight names with Trennzeichen. Example: 11 changes give eight
		// names plus the UebrigeAenderungenBisher text formatted with 3. Exactly 8 give only the
		// names, and an empty list gives an empty string.
		var summary = string.Join(PDFShared.SharedGlobalStrings.Trennzeichen, changes.Take(8).Select(change => change.Name));
		if (changes.Count > 8)
		{
			summary += PDFShared.SharedGlobalStrings.TrennzeichenMitTrenner + string.Format(LocalizedStrings.UebrigeAenderungenBisher(), changes.Count - 8);
		}

		return summary;
	}

	/// <summary>
	/// Returns true when nothing was adopted, that is with no tracked file, no selection, or a sync
	/// that neither adopted nor merged, and also when the selected profile survives the refresh.
	/// Returns false when the list is not editable after adoption or when the selected profile is
	/// gone.
	/// </summary>
	private bool TryAdoptCentralProfile()
	{
		var monitor = Service.Instance.UserProfiles;
		if (!monitor.IsTrackingCentralFile)
		{
			return true;
		}

		var profile = GetSelectedProfile();
		if (profile == null)
		{
			return true;
		}

		// Id and name are copied now so they stay usable for the lookup and the message after the
		// list is rebuilt.
		var profileId = profile.General.Id;
		var profileName = profile.General.Name;

		var saved = false;
		var cursor = Cursor;
		Cursor = Cursors.WaitCursor;
		try
		{
			var saveTask = Task.Run(() => EnsureSelectedProfileSavedBeforeClosing(profile));
			// The sync runs on a worker thread and is waited on for three seconds. If it takes
			// longer, saved stays false and the method goes on as if nothing was adopted, while
			// the task keeps running. Exceptions surfacing through Wait or Result are logged and
			// handled the same way.
			saved = saveTask.Wait(TimeSpan.FromSeconds(3)) && saveTask.Result;
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
		finally
		{
			Cursor = cursor;
		}

		if (!saved)
		{
			return true;
		}

		Service.Instance.EnsureCentralProfileFileWatcher();
		UINotificationItems.Instance.Add(PDFShared.SharedGlobalStrings.ZentraleProfildateiAnderswoGeaendertUebernommen);
		// As in OnCentralFileCheck, autoSaveEnabled is set only around this refill of the list.
		autoSaveEnabled = true;
		UpdateListViewItems();
		autoSaveEnabled = false;
		Service.Instance.EnsureCentralProfileFileWatcher();

		// A list that is not editable after adoption returns false before any attempt to restore
		// the selection.
		if (!Service.Instance.UserProfiles.GetIsEditable())
		{
			return false;
		}

		// If the previously selected profile no longer exists after the refresh, the user is told
		// its name and false is returned.
		if (Service.Instance.UserProfiles.List.Any(p => p.General.Id == profileId))
		{
			SelectProfileById(profileId);
			return true;
		}

		MessageBox.Show(this, string.Format(LocalizedStrings.IhreSoebenGeaendertenProfile(), profileName), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
		return false;
	}

	/// <summary>
	/// Before the selected profile is edited, a central file changed elsewhere is taken over (a
	/// sync without questions); true when that happened, so the caller fills the list again.
	/// </summary>
	private static bool EnsureSelectedProfileSavedBeforeClosing(Profile profile)
	{
		var monitor = Service.Instance.UserProfiles;
		// With no change to the central file since the last sync, no sync runs and false is
		// returned.
		if (!monitor.GetHasCentralFileChangedSinceSync())
		{
			return false;
		}

		// Unlike SyncCentralFile, which passes true, this call passes false; any result other than
		// Adopted or Merged returns false.
		var result = monitor.TrySyncCentralFile(false);
		return result == CentralProfileFileSyncResults.Adopted || result == CentralProfileFileSyncResults.Merged;
	}

	/// <summary>
	/// Selects again the profile whose id the options keep while the list is refilled.
	/// </summary>
	private void SelectCurrentProfile()
	{
		// A non-numeric or empty stored id is ignored and leaves the selection as the refill left
		// it.
		if (int.TryParse(Options.Instance.General.CentrallyManagedProfileId, out var profileId))
		{
			SelectProfileById(profileId);
		}
	}

	private void ShowWindowsVersion(object sender, EventArgs e)
	{
		// The display name of the current Windows version is formatted into the localized message
		// shown below.
		var windowsVersion = WindowsVersionSupport.GetDisplayName(WindowsVersionSupport.Current);
		MessageBox.Show(this, string.Format(LocalizedStrings.ZentraleProfileFileIssuesRecheckingAfterSuccessfulOnline(), windowsVersion), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	private void OpenHelp(object sender, EventArgs e)
	{
		HelpLinks.OpenTarget(HelpLinks.PathAlpha);
	}

	private void ExitApplication(object sender, EventArgs e)
	{
		Application.Exit();
	}

	private void ShowOptionsDialog2(object sender, EventArgs e)
	{
		using (var form = new LicenseDialog())
		{
			form.ShowDialog();
			// The cached license check is cleared only after the dialog closes, and the banner is
			// updated after that clearing.
			ProcessingMonitor2.Instance.ClearLicenseCheck();
			UpdateLicenseBanner();
		}
	}

	private void OpenHelpTopic(object sender, EventArgs e)
	{
		HelpLinks.OpenTarget(HelpLinks.PathAlpha);
	}

	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		// The config watcher is disposed on every closing attempt, even one that is later
		// cancelled, so after a cancelled close it stays null.
		if (configWatcher != null)
		{
			configWatcher.EnableRaisingEvents = false;
			configWatcher.Dispose();
			configWatcher = null;
		}

		// When exitRequested is set, all further checks are skipped and the close proceeds without
		// saving the layout.
		if (exitRequested)
		{
			return;
		}

		if (Service.Instance != null)
		{
			// With the service not ready, CloseToTray set and a user close, the close is cancelled
			// and the window is hidden instead: its state is reset to Normal and its taskbar
			// button removed.
			if (!Service.Instance.GetIsReady()
			    && Options.Instance.General.CloseToTray
			    && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				WindowState = FormWindowState.Normal;
				ShowInTaskbar = false;
			}
			else if (ShouldBlockClose(e.CloseReason))
			{
				e.Cancel = true;
			}
			else
			{
				// The layout is saved only on this path, where the close is neither redirected nor
				// blocked.
				SaveLayout(false);
			}
		}
	}

	/// <summary>
	/// Only user, Task Manager and Application.Exit closes are considered, and any other reason
	/// returns false. External processor mode, or no active processing, also allows the close.
	/// Otherwise the user is asked with No as the default, and any answer but Yes blocks; an
	/// exception allows the close.
	/// </summary>
	private bool ShouldBlockClose(CloseReason closeReason)
	{
		try
		{
			switch (closeReason)
			{
				case CloseReason.UserClosing:
				case CloseReason.TaskManagerClosing:
				case CloseReason.ApplicationExitCall:
					break;
				default:
					return false;
			}

			if (Options.Instance.Processing.ExternalProcessorMode)
			{
				return false;
			}

			if (!PDFShared.Classes._Service.ProcessingExitGuard.GetIsProcessingActive(out var activeTaskName))
			{
				return false;
			}

			// The task name is added in brackets only when one was reported; otherwise the
			// placeholder receives an empty string.
			var safeTaskNameDetails = string.IsNullOrEmpty(activeTaskName)
				? string.Empty
				: PDFShared.SharedGlobalStrings.KlammerAuf + string.Format(LocalizedStrings.AktuelleBearbeitungTaskName(), activeTaskName) + PDFShared.SharedGlobalStrings.KlammerZu;

			var result = MessageBox.Show(
				this,
				string.Format(LocalizedStrings.PDFShared_Classes_TaskProcessing_Frage0WirklichBeenden(), safeTaskNameDetails),
				LocalizedStrings.LocalizedText67(),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);

			return result != DialogResult.Yes;
		}
		catch
		{
			return false;
		}
	}
}
#pragma warning restore CS8073
#pragma warning restore CA1416
#pragma warning restore CA1822
#pragma warning restore CS8625
#pragma warning restore CS0168
#pragma warning restore CA1052
#pragma warning restore SYSLIB1045 // Convert to 'GeneratedRegexAttribute'.
#pragma warning restore SYSLIB0014 // Type or member is obsolete
#pragma warning restore SYSLIB0053 // Type or member is obsolete
#pragma warning restore SYSLIB0051
#pragma warning restore CA1510 // Use ArgumentNullException throw helper
#pragma warning restore CA1816 // CancelWait was called before GC.SuppressFinalize(object)
#pragma warning restore CA1812 // An internal class that is apparently never instantiated. 
#pragma warning restore CA1861 // Avoid constant arrays as arguments
#pragma warning restore CA1869 // Cache and reuse 'JsonSerializerOptions' instances
#pragma warning restore CS1998 // Async method lacks 'await' operators and will run synchronously
#pragma warning restore CS0219 // variable assigned but never used
#pragma warning restore CS0649 // never assigned to, and will always have its default value null
#pragma warning restore CA1850 // Prefer static HashData method for one-shot hashing
#pragma warning restore CA1835 // Prefer the 'Memory'-based overloads for 'ReadAsync' and 'WriteAsync'
#pragma warning restore CA1859 // Use concrete types when possible for improved performance
#pragma warning restore CA1860 // Avoid using 'Enumerable.Any()' extension method
#pragma warning restore CA1002
#pragma warning restore CA1303
#pragma warning restore CA1034 // Verschachtelte Typen sollten nicht sichtbar sein.
#pragma warning restore SYSLIB1045 // Konvertieren in "GeneratedRegexAttribute" .
#pragma warning restore CA1031 // Do not catch general exception types
#pragma warning restore CA1034 // Nested types should not be visible
#pragma warning restore CA1861 // Avoid constant arrays as arguments
#pragma warning restore CA2211 // Non-constant fields should not be visible
#pragma warning restore CA1040 // Avoid empty interfaces
#pragma warning restore CA2217 // "Process(string)" ist mit "Informationspreisgabe" markiert und erfordert SecurityPermission "Flagged".
#pragma warning restore CA1031 // Allgemeinen Ausnahmetyp nicht abfangen.
#pragma warning restore CA2237 // Mark ISerializable types with serializable
#pragma warning restore CA1001 // Belegte Datenträger-/Zeitmessressourcen verwerfen.
#pragma warning restore CS8632
#pragma warning restore CA2227 // Auflistungseigenschaften sollten schreibgeschützt sein
#pragma warning restore CA1859
#pragma warning restore CA1861
#pragma warning restore CA1845 // String.Concat(ReadOnlySpan)
#pragma warning restore CA1510
#pragma warning restore CA1062
#pragma warning restore CA2000
#pragma warning restore CA1822 // Mitglied als statisch markieren
#pragma warning restore CA1510 // ArgumentNullException-Wurfhelfer verwenden
#pragma warning restore CA1860 // Vergleiche mit "Length"/"Count" auf 0 sind ggf. klarer als Es wird empfohlen '!Any()' zu verwenden.
#pragma warning restore CA1716
#pragma warning restore CA1825 // Vermeiden unnötiger Zuordnungen
#pragma warning restore CA1861 // Konstantenarrays als Argumente vermeiden
#pragma warning restore CA1510 // ArgumentNullException-Wurfhelfer verwenden
#pragma warning restore CA1848 // LoggerMessage-Delegaten zum Verbessern der Leistung verwenden
#pragma warning restore CA1305
#pragma warning restore CA5394 // "Random" ist nicht für Sicherheitszwecke geeignet. "RandomNumberGenerator" stattdessen verwenden.
#pragma warning restore CA1510
#pragma warning restore CA1860 // Vergleiche mit "Length"/"Count" auf 0 sind ggf. klarer als Es wird empfohlen '!Any()' zu verwenden.
#pragma warning restore CA1416 // Auf SetInformationJobObject(SafeHandle, JobObjectInfoType, IntPtr, UInt32) müssen Plattformkompatibilitätsplattformen abzielen
#pragma warning restore CA2017
#pragma warning restore CA1806
#pragma warning restore CA1069
#pragma warning restore CA1416
