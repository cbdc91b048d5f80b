/*
 * Reads the PDF metadata of one file into a PDFInfo, runs the read on a background STA thread with
 * a configurable time limit, and handles reads that fail. TryGetPDFInfoFromFile waits until the
 * file is available, does a full read, and stores any error text, exception or timeout in instance
 * fields. HandleInvalidPDFInfo, IsTransientReadFailure and FailureWasTimeout work from those
 * fields, so they only make sense after TryGetPDFInfoFromFile has run. On failure the file is
 * reported, can be moved to an error folder, and, when a reduced second read succeeds, a failed
 * ProcessedItem is stored.
 */
using System;
using System.IO;
using System.Threading;

namespace PDFShared.Classes._Service
{
    public class PDFInfoReader
    {
        /// <summary>
        /// Set only when a worker thread misses its deadline, and never reset for the life of this
        /// instance.
        /// </summary>
        private bool timedOut;
        /// <summary>
        /// Filled either by the outer catch in TryGetPDFInfoFromFile or from the worker's exception
        /// after the thread joins normally.
        /// </summary>
        private Exception readException;
        private string filePath = string.Empty;
        private ProcessData processData;
        /// <summary>
        /// Holds the error text from the first read, and HandleInvalidPDFInfo puts it into both the
        /// notification and ProcessedItem.ErrorMsg.
        /// </summary>
        private string errorMessage = string.Empty;

        public PDFInfoReader(string filePath, ProcessData processData)
        {
            this.filePath = filePath;
            this.processData = processData;
        }

        public bool TryGetPDFInfoFromFile(out PDFInfo pdfInfo)
        {
            pdfInfo = (PDFInfo) null;
            bool flag = false;
            try
            {
                this.WaitUntilFileIsAvailable();
                // The error text is written straight into the field, so HandleInvalidPDFInfo can
                // read it later.
                flag = this.TryReadPDFInfo(true, out pdfInfo, out this.errorMessage);
            }
            catch (Exception ex)
            {
                // The inner exception's message is used when there is one, so a wrapper exception
                // reports its underlying cause.
                this.errorMessage = (ex.InnerException ?? ex).Message;
                this.readException = ex;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, this.filePath));
            }
            // Success needs a true result, a non-null PDFInfo and no error text, all at once.
            return flag && pdfInfo != null && string.IsNullOrEmpty(this.errorMessage);
        }

        public bool IsTransientReadFailure => TransientFailureTracker.IsTransientFailure(this.timedOut, this.readException);

        public bool FailureWasTimeout => this.timedOut;

        /// <summary>
        /// Reports the failed file and adds to the error count. It may also move the file, and
        /// otherwise registers its hash.
        /// </summary>
        public void HandleInvalidPDFInfo()
        {
            PDFInfo pdfInfo;
            string errorDetails;
            if (string.IsNullOrEmpty(this.errorMessage))
            {
                errorDetails = string.Empty;
            }
            else
            {
                // The error text is wrapped between two copies of the same delimiter string.
                errorDetails = StringTable.Get(-839586156) + this.errorMessage + StringTable.Get(-839586156);
            }
            string message = SharedGlobalStrings.FehlerBeimLesenDerMetadaten + StringTable.Get(-839589610) + Environment.NewLine + errorDetails + Environment.NewLine + this.filePath;
            bool notificationSent = false;
            bool moveNotificationSent = false;
            bool fileMoved = false;
            // After a timeout, no second read is tried and no ProcessedItem is made; the method
            // reports the error and returns early.
            if (this.timedOut)
            {
                ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
                Notification.ReportGeneralError(message, out notificationSent);
                if (PDFShared.Classes._Options.Options.Instance.Processing.MoveFilesCausingErrors)
                    FileHelper.MoveFileReportErrors(this.filePath, PDFShared.Classes._Options.Options.Instance.Processing.PathForFilesCausingErrors, (ProcessedItem) null, (PDFInfo) null, out fileMoved, out moveNotificationSent);
                // A file's hash is registered only when the file stayed where it was.
                if (!fileMoved)
                    FileHashes.Instance.RegisterFileAsGloballyKnown(this.filePath);
                EmailHelper.PauseAfterSendingEmail(false, notificationSent | moveNotificationSent);
                return;
            }
            // A second read with readAllDetails false. Its own error text is not used, and
            // ErrorMsg keeps the first read's message.
            if (this.TryReadPDFInfo(false, out pdfInfo, out string readError))
            {
                pdfInfo = PDFInfos.Instance.GetPDFInfoWithNewId(pdfInfo);
                ProcessedItem processedItem = new ProcessedItem()
                {
                    ProcessType = this.processData.ProcessType,
                    ProcessedDate = this.processData.ProcessedDate,
                    PDFInfoId = pdfInfo.Id,
                    ReadingMetadataFailed = true,
                    ErrorMsg = this.errorMessage
                };
                pdfInfo.ProcessedItems.Add(processedItem);
                ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
                Notification.ReportGeneralError(message, out notificationSent);
                if (PDFShared.Classes._Options.Options.Instance.Processing.MoveFilesCausingErrors)
                    FileHelper.MoveFileReportErrors(this.filePath, PDFShared.Classes._Options.Options.Instance.Processing.PathForFilesCausingErrors, processedItem, pdfInfo, out fileMoved, out moveNotificationSent);
                // Only the Primary scope stores the PDFInfo. The flag passed is true only for
                // Regular processing.
                if (this.processData.ProcessScope == ProcessData.ProcessScopes.Primary)
                    PDFInfos.Instance.AddOrUpdate(pdfInfo, this.processData.ProcessType == ProcessedItem.ItemProcessType.Regular);
            }
            else
            {
                ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
                Notification.ReportGeneralError(message, out notificationSent);
                if (PDFShared.Classes._Options.Options.Instance.Processing.MoveFilesCausingErrors)
                    FileHelper.MoveFileReportErrors(this.filePath, PDFShared.Classes._Options.Options.Instance.Processing.PathForFilesCausingErrors, (ProcessedItem) null, (PDFInfo) null, out fileMoved, out moveNotificationSent);
            }
            if (!fileMoved)
                FileHashes.Instance.RegisterFileAsGloballyKnown(this.filePath);
            // Pauses if either the general error or the move sent a notification.
            EmailHelper.PauseAfterSendingEmail(false, notificationSent | moveNotificationSent);
        }

        /// <summary>
        /// Throws IOException when the file doesn't become available. TryGetPDFInfoFromFile catches
        /// it and keeps it as readException, so no read happens.
        /// </summary>
        private void WaitUntilFileIsAvailable()
        {
            bool isAvailable;
            FileHelper.WaitUntilFileIsAvailable(this.filePath, out isAvailable, PDFShared.Classes._Options.Options.Instance.Processing.FileAvailabilityTimeoutSeconds, PDFShared.Classes._Options.Options.Instance.Processing.FileSizeStableSeconds, true);
            if (!isAvailable)
                throw new IOException(SharedGlobalStrings.DateiIstGesperrt);
        }

        private bool TryReadPDFInfo(bool readAllDetails, out PDFInfo pdfInfo, out string readErrorMessage)
        {
            PDFInfoReader.ReadState readState = new PDFInfoReader.ReadState();
            readState.Reader = this;
            readState.ReadAllDetails = readAllDetails;
            readErrorMessage = string.Empty;
            pdfInfo = (PDFInfo) null;
            readState.PdfInfo = (PDFInfo) null;
            readState.Succeeded = false;
            // Turns seconds into milliseconds. For example, 30 becomes 30000. Zero or a negative
            // value becomes -1, which makes Join wait with no time limit.
            int num = PDFShared.Classes._Options.Options.Instance.Processing.PDFInfoReaderTimeoutSeconds * 1000;
            if (num <= 0)
                num = -1;
            readState.ErrorMessage = string.Empty;
            readState.Exception = (Exception) null;
            Thread thread = new Thread(new ThreadStart(readState.Read));
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread, a worker left running after a timeout doesn't keep the
            // process alive.
            thread.IsBackground = true;
            thread.Start();
            // When Join returns false the worker is still running, and its results are read anyway
            // below.
            if (!thread.Join(num))
            {
                this.timedOut = true;
                int timeoutSeconds = PDFShared.Classes._Options.Options.Instance.Processing.PDFInfoReaderTimeoutSeconds;
                // The timeout message includes the configured number of seconds.
                readState.ErrorMessage = StringTable.Get(-839518762) + timeoutSeconds + StringTable.Get(-839518820);
                ErrorLog.Instance.Add(new ErrorLogItem(new TimeoutException(StringTable.Get(-839518788) + timeoutSeconds + StringTable.Get(-839517602) + this.filePath), string.Empty));
            }
            else if (readState.Exception != null)
                this.readException = readState.Exception;
            // After a timeout, ErrorMessage was just set to a non-empty value, so the result is
            // false whatever the worker has stored.
            pdfInfo = readState.PdfInfo;
            readErrorMessage = readState.ErrorMessage;
            return readState.Succeeded && pdfInfo != null && string.IsNullOrEmpty(readErrorMessage);
        }

        /// <summary>
        /// Carries the inputs and results between threads. The worker writes the fields and the
        /// caller reads them after Join.
        /// </summary>
        private sealed class ReadState
        {
            public PDFInfo PdfInfo;
            public PDFInfoReader Reader;
            public string ErrorMessage;
            public bool ReadAllDetails;
            public bool Succeeded;
            public Exception Exception;

            internal void Read()
            {
                try
                {
                    // The out argument is written straight into ErrorMessage.
                    this.PdfInfo = new PDFInfo(this.Reader.filePath, -1, out this.ErrorMessage, this.ReadAllDetails);
                    // Succeeded also needs PDFInfo to report that it read successfully, not just
                    // that it was constructed.
                    this.Succeeded = this.PdfInfo != null && this.PdfInfo.HasSuccessfullyRead;
                }
                catch (Exception ex)
                {
                    // The exception is kept for TryReadPDFInfo, which copies it into readException
                    // when the thread finishes in time.
                    this.Exception = ex;
                    this.ErrorMessage = (ex.InnerException ?? ex).Message;
                }
            }
        }
    }
}
