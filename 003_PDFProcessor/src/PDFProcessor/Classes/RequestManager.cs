using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PDFProcessor.Classes
{
    public class RequestManager
    {
        private Watcher _watcher = new Watcher();
        /// <summary>
        /// Result of the last scan. It starts empty, so a processing request before any check skips
        /// processing and only exports.
        /// </summary>
        private List<SimpleFileInfo> _simpleFileInfos = new List<SimpleFileInfo>();

        public void ProcessRequests()
        {
            // Both counters are cleared on every call, even when no step matches the current
            // state.
            IPCData.ProcessorCurrentCount = 0;
            IPCData.WatcherCurrentCount = 0;

            // States without a case here, such as the Finished ones, pass through with nothing
            // done.
            switch (IPCData.ExecutionStatus)
            {
                case IPCData.ExecutionStates.StartCheck:
                    RunWatcher();
                    break;

                case IPCData.ExecutionStates.StartProcessor:
                    RunProcessor();
                    break;

                case IPCData.ExecutionStates.StartPostProcessor:
                    RunPostProcessor();
                    break;

                case IPCData.ExecutionStates.StartReportGenerator:
                    RunReportGenerator();
                    break;

                case IPCData.ExecutionStates.StartFullyReadFoldersUpdate:
                    RunFullyReadFoldersUpdate();
                    break;
            }

            // Checked on every call regardless of state: with LastAutoReport at 10:00, a call at
            // 10:04:59 gives 4.98 minutes and skips, while one at 10:05:00 gives 5.0 and runs.
            if ((DateTime.UtcNow - IPCData.LastAutoReport).TotalMinutes >= 5)
            {
                CheckReportAutoGeneration();
            }
        }

        /// <summary>
        /// There is no try here, so an exception from the scan leaves ExecutionStatus at StartCheck
        /// and propagates to the caller.
        /// </summary>
        private void RunWatcher()
        {
            // The list is replaced, not appended to, so files from an earlier scan that were never
            // processed are dropped.
            _simpleFileInfos = _watcher.CheckForNewFiles();

            IPCData.LastCheck = DateTime.UtcNow;
            IPCData.ExecutionStatus = IPCData.ExecutionStates.CheckFinished;
        }

        private void RunProcessor()
        {
            try
            {
                // With no files from the last scan, the validity check and processing are skipped,
                // but the export below still runs.
                if (_simpleFileInfos.Any())
                {
                    PDFLManager pdfLManager = new PDFLManager();
                    pdfLManager.ParseFileContent(AppData.GetAppDataDirectory());
                    bool decrypt = pdfLManager.Valid;
                    // Start date for GetDaysUsed is the creation time of Profiles.json when it
                    // exists and can be read; otherwise it is now, and a read failure is silently
                    // ignored.
                    DateTime offdays = DateTime.Now;
                    if (System.IO.File.Exists(AppData.GetAppDataPath("Profiles.json")))
                    {
                        try
                        {
                            offdays = System.IO.File.GetCreationTime(AppData.GetAppDataPath("Profiles.json"));
                        }
                        catch
                        {
                        }
                    }
                    // Fewer than 30 reported days also allow processing when Valid is false.
                    if (pdfLManager.GetDaysUsed(AppData.AppNamePlusVersion, offdays, true) < 30)
                    {
                        decrypt = true;
                    }
                    if (decrypt)
                    {

                        // Processor runs on its own STA thread, and Join blocks until it finishes,
                        // so the call stays synchronous for the caller. An exception thrown inside
                        // the lambda belongs to that thread and is not caught by this try.
                        var thread = new System.Threading.Thread(() =>
                        {
                            new Processor(new ProcessData(ProcessedItem.ItemProcessType.Regular, ProcessData.ProcessScopes.Primary, null, _simpleFileInfos)).Execute();
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                        thread.Join();

                        IPCData.LastProcessing = DateTime.UtcNow;
                    }
                }

                // Runs after every processing attempt, including when nothing was processed.
                PDFInfos.Instance.ExportChangedOrNewItems();

                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Set after the catch, so the step reports finished even when it failed.
            IPCData.ExecutionStatus = IPCData.ExecutionStates.ProcessorFinished;
        }

        private void RunPostProcessor()
        {
            try
            {
                var thread = new System.Threading.Thread(() =>
                {
                    // The subsequent pass gets no file list (null), unlike the regular pass.
                    new Processor(new ProcessData(ProcessedItem.ItemProcessType.Subsequent, ProcessData.ProcessScopes.Primary, null, null)).Execute();
                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                thread.Join();

                PDFInfos.Instance.ExportChangedOrNewItems();

                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Unlike RunProcessor, the timestamp is updated here even when the pass failed.
            IPCData.LastProcessing = DateTime.UtcNow;
            IPCData.ExecutionStatus = IPCData.ExecutionStates.PostProcessorFinished;
        }

        private void RunReportGenerator()
        {
            try
            {
                ReportGenerator.Instance.GenerateReport(IPCData.ReportSettings);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            IPCData.ExecutionStatus = IPCData.ExecutionStates.ReportGeneratorFinished;
        }

        private void RunFullyReadFoldersUpdate()
        {
            try
            {
                Profiles profiles = Profiles.Load();
                List<(bool active, List<string> paths, bool includingSubFolders)> folderInfos = new List<(bool active, List<string> paths, bool IncludingSubFolders)>();
                profiles.List.ForEach(p =>
                {
                    // One tuple is added per profile, active or not; the active flag is passed
                    // along for FullyReadFolders.Remove to use.
                    folderInfos.Add((p.General.Active, p.MonitoredFolders.Paths, p.MonitoredFolders.IncludingSubFolders));
                });

                FullyReadFolders fullyReadFolders = FullyReadFolders.Load();
                fullyReadFolders.Remove(folderInfos);
                fullyReadFolders.Save();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            IPCData.ExecutionStatus = IPCData.ExecutionStates.FullyReadFoldersUpdateFinished;
        }

        private void CheckReportAutoGeneration()
        {
            try
            {
                // Built with no report options; only the list of due auto reports is used from it.
                ReportHelper reportHelper = new ReportHelper((OptionsReport)null);

                var autoReports = reportHelper.GetAutoGeneratedReportsToSend();

                if (autoReports.Any())
                {
                    foreach (var report in autoReports)
                        ReportGenerator.Instance.GenerateReport(report);

                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Updated even after a failure, so a failing auto report is retried after another five
            // minutes rather than on every call.
            IPCData.LastAutoReport = DateTime.UtcNow;
        }
    }
}
