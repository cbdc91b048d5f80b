/*
 * Runs the service's work one step per dispatch call, moving a state machine that is shared with
 * the main program through IPCData. A check step fills the file list and starts a schedule run; a
 * later processing step hands both of them to the Processor. Each Processor run executes on a
 * background STA thread that is joined at once, then exports changed items and pauses for one
 * second. SendAutoReports is a separate entry point, throttled to one check every five seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Retry;
using PDFShared.Classes._Service;
using Decryption.Version4;

public sealed class PDFServiceProcessor {
	private Watcher watcher = new Watcher();
	/// <summary>
	/// The file list is replaced only by Watch and kept until the next check, so the retry and
	/// regular runs read whatever the last check found.
	/// </summary>
	private List<SimpleFileInfo> files = new List<SimpleFileInfo>();
	/// <summary>
	/// MinValue lets the first SendAutoReports call pass its five-second throttle.
	/// </summary>
	private DateTime lastReportCheck = DateTime.MinValue;
	private ScheduleRunTracker scheduleRuns = new ScheduleRunTracker();
	/// <summary>
	/// Set by Watch and handed to the regular run in Process; it is null until the first check in
	/// this instance.
	/// </summary>
	private ScheduleRunContext scheduleRun;

	public PDFServiceProcessor() {

	}

	#region methods
	/// <summary>
	/// Runs one step of the shared state machine per call; each step ends by moving ExecutionStatus
	/// to its finished state, except the idle path, where the watch sets Checked. profileIds limits
	/// the check and its processing to those profiles (those with their own schedule while the
	/// global processing window is closed); null means every active profile.
	/// </summary>
	public void DispatchExecutionState(List<int> profileIds = null) {
		// While the main program pauses processing, the pause is acknowledged and nothing runs.
		if (IPCData.GetIsProcessingPaused()) {
			IPCData.ProcessingPauseAcknowledgedUtc = DateTime.UtcNow;
			return;
		}

		// A request of the main program's windows is cleared, then taken as the run it asks for.
		IPCData.UserActions userAction = IPCData.PendingUserAction;
		if (userAction != IPCData.UserActions.None) {
			IPCData.ResetPendingUserAction();
		}
		// A user action overrides the current state; with None no case matches and ExecutionStatus
		// stays as it was.
		switch (userAction) {
			case IPCData.UserActions.RequestImmediateCheck:
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartCheck;
				break;
			case IPCData.UserActions.RequestPostProcessor:
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartPostProcessor;
				break;
			case IPCData.UserActions.RequestReport:
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartReportGenerator;
				break;
			case IPCData.UserActions.RequestFullyReadFoldersUpdate:
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartFullyReadFoldersUpdate;
				break;
		}

		// Both counters are reset on every dispatch step, including idle ones.
		IPCData.ProcessorCurrentCount = 0;
		IPCData.WatcherCurrentCount = 0;

		// Finished states and Checked fall to default, so the idle time is recorded until a new
		// Start state is set.
		switch (IPCData.ExecutionStatus) {
			case IPCData.ExecutionStates.StartCheck:
				this.Watch(profileIds);
				this.GetNewOrChangedPDFs();
				break;
			case IPCData.ExecutionStates.StartProcessor:
				this.Process(profileIds);
				break;
			case IPCData.ExecutionStates.StartPostProcessor:
				this.RetryProcess();
				break;
			case IPCData.ExecutionStates.StartReportGenerator:
				this.GenerateReport();
				break;
			case IPCData.ExecutionStates.StartFullyReadFoldersUpdate:
				this.CleanFolders();
				break;
			default:
				this.scheduleRuns.NoteIdle(DateTime.Now);
				break;
		}
	}

	#region watcher
	private void Watch(List<int> profileIds) {
		this.scheduleRun = this.scheduleRuns.StartRun(DateTime.Now);
		this.files = this.watcher.CheckForNewFiles(null, profileIds);
		IPCData.LastCheck = DateTime.UtcNow;
		IPCData.ExecutionStatus = IPCData.ExecutionStates.CheckFinished;
	}
	#endregion

	#region retry
	private void GetNewOrChangedPDFs() {
		try {
			var retryManager = new RetryManager();

			// A retry run happens only when current retry infos exist; otherwise this step does
			// nothing more.
			if (retryManager.GetHasCurrentRetryInfos()) {
				var t = new Thread(() => {
					try {
						var processData = new ProcessData(ProcessedItem.ItemProcessType.Retry, ProcessData.ProcessScopes.Primary, null, this.files, string.Empty)
							.WithRetryManager(retryManager);

						IPCData.IsProcessing = true;
						new Processor(processData).Execute();
					} catch (Exception ex) {
						ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
					} finally {
						// IsProcessing is reset also when Execute throws; an error setting it is logged by
						// IPCData and goes no further.
						try { IPCData.IsProcessing = false; } catch { }
					}
				});

				// Join blocks the dispatch call until the run ends, so the thread gives the
				// Processor its own STA apartment without running alongside the caller.
				t.SetApartmentState(ApartmentState.STA);
				t.IsBackground = true;
				t.Start();
				t.Join();

				// The export runs after Join, so it sees the items the run changed.
				PDFInfos.Instance.ExportChangedOrNewItems();

				Thread.Sleep(1000);
				IPCData.LastProcessing = DateTime.UtcNow;
			}
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}
	#endregion

	#region process
	private void Process(List<int> profileIds) {
		try {
			// With an empty file list nothing is processed, but the export still runs and the
			// status still moves to ProcessorFinished.
			if (this.files.Any()) {
				var licenseManager = new PDFLManager();
				licenseManager.ReadLicenseFiles(AppData.GetAppDataDirectory());

				var licensed = licenseManager.Valid;

				if (!licensed) {
					// The trial start defaults to now and is replaced by the creation time of that
					// file when it exists; an error reading it keeps now.
					var trialStart = DateTime.Now;

					if (File.Exists(AppData.GetAppDataPath("Kernel.dll"))) {
						try {
							trialStart = File.GetCreationTime(AppData.GetAppDataPath("Kernel.dll"));
						} catch {
						}
					}

					// Without a valid license, a days-used count below 30 still allows processing.
					if (licenseManager.GetDaysUsed(AppData.AppNamePlusVersion, trialStart, true) < 30) {
						licensed = true;
					}
				}

				// When unlicensed, no run happens and LastProcessing keeps its old value.
				if (licensed) {
					var t = new Thread(() => {
						try {
							var processData = new ProcessData(ProcessedItem.ItemProcessType.Regular, ProcessData.ProcessScopes.Primary, null, this.files, string.Empty, null, profileIds);
							// The schedule run from the preceding Watch goes with the files, so
							// this run is tied to the same check.
							processData.ScheduleRun = this.scheduleRun;

							IPCData.IsProcessing = true;
							new Processor(processData).Execute();
						} catch (Exception ex) {
							ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
						} finally {
							try { IPCData.IsProcessing = false; } catch { }
						}
					});

					t.SetApartmentState(ApartmentState.STA);
					t.IsBackground = true;
					t.Start();
					t.Join();

					IPCData.LastProcessing = DateTime.UtcNow;
				}
			}

			PDFInfos.Instance.ExportChangedOrNewItems();
			Thread.Sleep(1000);
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		// This line is outside the try, so the state advances even when processing or export
		// fails.
		IPCData.ExecutionStatus = IPCData.ExecutionStates.ProcessorFinished;
	}

	private void RetryProcess() {
		try {
			var t = new Thread(() => {
				try {
					// The post-processing (catch-up) run is given no file list; the Processor works
					// off the catch-up queue of the catch-up settings.
					var processData = new ProcessData(ProcessedItem.ItemProcessType.Subsequent, ProcessData.ProcessScopes.Primary, null, null, string.Empty);

					IPCData.IsProcessing = true;
					new Processor(processData).Execute();
				} catch (Exception ex) {
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				} finally {
					try { IPCData.IsProcessing = false; } catch { }
				}
			});

			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			t.Join();

			PDFInfos.Instance.ExportChangedOrNewItems();
			Thread.Sleep(1000);
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		// LastProcessing is updated even when the catch-up run failed.
		IPCData.LastProcessing = DateTime.UtcNow;
		IPCData.ExecutionStatus = IPCData.ExecutionStates.PostProcessorFinished;
	}
	#endregion

	#region autoreport
	public void SendAutoReports() {
		// For example, after a check at 12:00:00, a call at 12:00:03 returns at once, while a call
		// at 12:00:05 runs.
		if ((DateTime.UtcNow - this.lastReportCheck).TotalSeconds < 5) {
			return;
		}

		try {
			var autoGeneratedReports = new ReportHelper(null).GetAutoGeneratedReportsToSend();

			if (autoGeneratedReports.Any()) {
				// The prior status is restored after the reports are built, also when generation
				// throws, so this run does not take over the dispatch cycle.
				var old = IPCData.ExecutionStatus;
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartReportGenerator;

				try {
					foreach (var settings in autoGeneratedReports) {
						ReportGenerator.Instance.GenerateReport(settings);
					}

					IPCData.LastAutoReport = DateTime.UtcNow;
				} finally {
					IPCData.ExecutionStatus = old;
				}
			}
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		// The timestamp is set after failures too, so a failing report is retried at most every
		// five seconds.
		this.lastReportCheck = DateTime.UtcNow;
	}
	#endregion

	#region report
	private void GenerateReport() {
		try {
			// The settings come from IPCData, where the main program puts them with its report
			// request.
			ReportGenerator.Instance.GenerateReport(IPCData.ReportSettings);
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		IPCData.ExecutionStatus = IPCData.ExecutionStates.ReportGeneratorFinished;
	}
	#endregion

	#region clean folders
	private void CleanFolders() {
		try {
			var folders = FullyReadFolders.Load();
			// The loaded list is trimmed in memory and then written back by Save; if Load or the
			// trim throws, nothing is saved.
			folders.RemoveUnmonitoredFolders();

			folders.Save();
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		// The finished state is set even when the update failed, and the failure is only logged.
		IPCData.ExecutionStatus = IPCData.ExecutionStates.FullyReadFoldersUpdateFinished;
	}
	#endregion
	#endregion

}
