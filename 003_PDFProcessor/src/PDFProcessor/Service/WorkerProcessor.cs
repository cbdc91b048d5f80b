using System;
using System.Threading;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace PDFProcessor.Service
{
    /// <summary>
    /// Runs one batch that the service processor hands on. This part has no out-of-process worker,
    /// so the batch runs here on an STA thread through PDFShared's Processor, as the built
    /// dispatcher (PDFServiceProcessor) runs its batches, and Join blocks until it ends.
    /// </summary>
    public static class WorkerProcessor
    {
        /// <summary>
        /// What a batch left behind: the file the Processor gave up on after its time limit, if any.
        /// </summary>
        public sealed class ProcessResult
        {
            private readonly string _lastTimeoutFilePath;

            internal ProcessResult(string lastTimeoutFilePath)
            {
                _lastTimeoutFilePath = lastTimeoutFilePath ?? string.Empty;
            }

            public bool GetHasTimedOut() => _lastTimeoutFilePath.Length > 0;

            public string GetLastTimeoutFilePath() => _lastTimeoutFilePath;

            /// <summary>
            /// A batch run in this process has no worker process that could go missing.
            /// </summary>
            public int GetMissingProcessCount() => 0;
        }

        public static ProcessResult DoProcessing(WorkerBatchDescriptor batch)
        {
            // The Processor writes the path of a file it timed out on; cleared first, so only this
            // batch's timeout is reported.
            IPCData.LastTimeoutFilePath = string.Empty;

            var thread = new Thread(() =>
            {
                try
                {
                    var processData = new ProcessData(batch.ProcessType, batch.Scope, null, batch.Files, batch.PrimaryProfileName, batch.ProfileNames, batch.ProfileIds);
                    processData.ScheduleRun = batch.ScheduleRun;
                    // A queue-only batch works off the catch-up queue without reading the folders.
                    if (batch.ForceQueueOnly && processData.CatchUpSettings != null)
                        processData.CatchUpSettings.ProcessPendingQueueOnly = true;

                    IPCData.IsProcessing = true;
                    new PDFShared.Classes._Service.Processor(processData).Execute();
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            thread.Join();

            PDFInfos.Instance.ExportChangedOrNewItems();

            return new ProcessResult(IPCData.LastTimeoutFilePath);
        }
    }
}
