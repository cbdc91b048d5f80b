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
	private List<SimpleFileInfo> files = new List<SimpleFileInfo>();
	private DateTime lastReportCheck = DateTime.MinValue;

	public PDFServiceProcessor() {

	}

	#region methods
	/// <summary>
	/// Runs one step of the shared state machine per call; each step ends by moving ExecutionStatus
	/// to its finished state, except the idle path, where the watch sets Checked.
	/// </summary>
	public void DispatchExecutionState() {
		// The counters are reset on every call, before any step runs.
		IPCData.ProcessorCurrentCount = 0;
		IPCData.WatcherCurrentCount = 0;

		switch (IPCData.ExecutionStatus) {
			case IPCData.ExecutionStates.StartCheck:
				this.Watch();
				this.GetNewOrChangedPDFs();
				break;
			case IPCData.ExecutionStates.StartProcessor:
				this.Process();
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
		}
	}

	#region watcher
	private void Watch() {
		// The files found here are kept for the Process step and for retry scans.
		this.files = this.watcher.CheckForNewFiles();
		IPCData.LastCheck = DateTime.UtcNow;
		IPCData.ExecutionStatus = IPCData.ExecutionStates.CheckFinished;
	}
	#endregion

	#region retry
	private void GetNewOrChangedPDFs() {
		try {
			var retryManager = new RetryManager();

			// A retry scan runs only when the retry manager holds current retry info.
			if (retryManager.GetHasCurrentRetryInfos()) {
				// Processing runs on a separate STA thread, and Join blocks until it ends, so the
				// export below only sees finished results.
				var t = new Thread(() => {
					try {
						var processData = new ProcessData(ProcessedItem.ItemProcessType.Retry, ProcessData.ProcessScopes.Primary, null, this.files, string.Empty)
							.WithRetryManager(retryManager);

						IPCData.IsProcessing = true;
						new Processor(processData).Execute();
						// IsProcessing is only reset on success; an exception in Execute leaves it
						// true.
						IPCData.IsProcessing = false;
					} catch (Exception ex) {
						ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
					}
				});

				t.SetApartmentState(ApartmentState.STA);
				t.IsBackground = true;
				t.Start();
				t.Join();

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
	private void Process() {
		try {
			// With no files from the last watch, licensing is skipped but changed items are still
			// exported and the status still moves to Processed.
			if (this.files.Any()) {
				var licenseManager = new PDFLManager();
				licenseManager.ReadLicenseFiles(AppData.GetAppDataDirectory());

				var licensed = licenseManager.Valid;

				if (!licensed) {
					// Without the Kernel.dll file, or if reading its creation time fails, the
					// trial is counted from now.
					var trialStart = DateTime.Now;

					if (File.Exists(AppData.GetAppDataPath("Kernel.dll"))) {
						try {
							trialStart = File.GetCreationTime(AppData.GetAppDataPath("Kernel.dll"));
						} catch {
						}
					}

					// A trial of under 30 days used counts as licensed, e.g. 29 days runs and 30
					// does not.
					if (licenseManager.GetDaysUsed(AppData.AppNamePlusVersion, trialStart, true) < 30) {
						licensed = true;
					}
				}

				if (licensed) {
					var t = new Thread(() => {
						try {
							var processData = new ProcessData(ProcessedItem.ItemProcessType.Regular, ProcessData.ProcessScopes.Primary, null, this.files, string.Empty);

							IPCData.IsProcessing = true;
							new Processor(processData).Execute();
							IPCData.IsProcessing = false;
						} catch (Exception ex) {
							ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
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

		// Set outside the try so the state machine always advances, even after a logged failure.
		IPCData.ExecutionStatus = IPCData.ExecutionStates.ProcessorFinished;
	}

	private void RetryProcess() {
		try {
			var t = new Thread(() => {
				try {
					// Retry processing is given no file list; the Processor works from its own
					// retry data.
					var processData = new ProcessData(ProcessedItem.ItemProcessType.Retry, ProcessData.ProcessScopes.Primary, null, null, string.Empty);

					IPCData.IsProcessing = true;
					new Processor(processData).Execute();
					IPCData.IsProcessing = false;
				} catch (Exception ex) {
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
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

		IPCData.LastProcessing = DateTime.UtcNow;
		IPCData.ExecutionStatus = IPCData.ExecutionStates.PostProcessorFinished;
	}
	#endregion

	#region autoreport
	public void SendAutoReports() {
		// Throttles the report check to at most once per 5 seconds; lastReportCheck starts at
		// DateTime.MinValue so the first call always checks.
		if ((DateTime.UtcNow - this.lastReportCheck).TotalSeconds < 5) {
			return;
		}

		try {
			var autoGeneratedReports = new ReportHelper(null).GetAutoGeneratedReportsToSend();

			if (autoGeneratedReports.Any()) {
				// The prior status is restored after the reports are built, so this run does not
				// take over the dispatch cycle; if generation throws, the status stays
				// GeneratingReport.
				var old = IPCData.ExecutionStatus;
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartReportGenerator;

				foreach (var settings in autoGeneratedReports) {
					ReportGenerator.Instance.GenerateReport(settings);
				}

				IPCData.LastAutoReport = DateTime.UtcNow;
				IPCData.ExecutionStatus = old;
			}
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		this.lastReportCheck = DateTime.UtcNow;
	}
	#endregion

	#region report
	private void GenerateReport() {
		try {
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
			// The result is saved only when the load and the removal both succeed.
			folders.RemoveUnmonitoredFolders();

			folders.Save();
		} catch (Exception ex) {
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		IPCData.ExecutionStatus = IPCData.ExecutionStates.FullyReadFoldersUpdateFinished;
	}
	#endregion
	#endregion

}
