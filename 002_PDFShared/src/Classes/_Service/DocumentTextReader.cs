/*
 * Reads a PDF's text through the shared data provider and, when the read fails or yields empty
 * text, records and routes the file according to the processing options. TryGetDocumentText must
 * run first, because it fills _ErrorMsg, and HandleInvalidDocumentText uses that value to choose
 * between the read-failure path and the no-text path. The reporting paths replace _PDFInfo with
 * the instance returned for a new id, append a ProcessedItem to it and store it through PDFInfos.
 * They then register the file's hash as globally known unless a move found its target already
 * present.
 */
using System;
using PDFShared.Classes._Options;

namespace PDFShared.Classes._Service
{
    public class DocumentTextReader
    {
        private PDFInfo _PDFInfo;
        private ProcessData _ProcessData;
        /// <summary>
        /// Holds whatever error text the provider returned on the last read, and gets the shared
        /// prefix on failure. HandleInvalidDocumentText treats any non-empty value as a failed
        /// read.
        /// </summary>
        private string _ErrorMsg = string.Empty;

        public DocumentTextReader(PDFInfo pdfInfo, ProcessData processData)
        {
            _PDFInfo = pdfInfo;
            _ProcessData = processData;
        }

        public bool TryGetDocumentText(out string documentText)
        {
            documentText = string.Empty;
            var tryInfFile = _PDFInfo.CurrentPath.GetFullPath();
            // The provider writes its error text straight into _ErrorMsg; on failure the message
            // is logged with the file path and then stored with the same prefix, so the later
            // notification shows the full text.
            if (!PDFDataProvider.Instance.TryGetDocumentText(tryInfFile, out documentText, out _ErrorMsg))
            {
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(SharedGlobalStrings.FehlerBeimLesenDesDokumententextes + SharedGlobalStrings.Fehler + _ErrorMsg), tryInfFile));
                _ErrorMsg = SharedGlobalStrings.FehlerBeimLesenDesDokumententextes + SharedGlobalStrings.Fehler + _ErrorMsg;
                return false;
            }

            // && binds tighter than ||, so any non-empty text succeeds, while empty text succeeds
            // only when none of the ignore, move or send options for text-less files is on. For
            // example, empty text with only MoveFilesWithoutText set returns false.
            return !string.IsNullOrEmpty(documentText) || !Options.Instance.Processing.IgnoreFilesWithoutText && !Options.Instance.Processing.MoveFilesWithoutText && !Options.Instance.Processing.SendFilesWithoutText;
        }

        public void HandleInvalidDocumentText()
        {
            var abortProcessing = false;
            // A non-empty _ErrorMsg marks a failed read. Otherwise the text was empty, and when
            // such files are ignored the file is only registered as known, with no ProcessedItem.
            if (!string.IsNullOrEmpty(_ErrorMsg))
            {
                NotifyCouldNotReadDocumentText(out abortProcessing);
            }
            else if (!Options.Instance.Processing.IgnoreFilesWithoutText)
            {
                ReportFileWithoutText(out abortProcessing, out _);
            }
            else
            {
                FileHashes.Instance.RegisterFileAsGloballyKnown(_PDFInfo.CurrentPath.GetFullPath());
            }
            // The flag produced by the chosen path is passed on to the pause; on the ignore branch
            // it stays false.
            EmailHelper.PauseAfterSendingEmail(includeQueuedMails: false, abortProcessing);
        }

        private void NotifyCouldNotReadDocumentText(out bool continueWithPostProcessing)
        {
            continueWithPostProcessing = false;
            // The ProcessedItem built below refers to the id of the instance returned here, which
            // replaces _PDFInfo.
            _PDFInfo = PDFInfos.Instance.GetPDFInfoWithNewId(_PDFInfo);
            var processedItem = new ProcessedItem()
            {
                ProcessType = _ProcessData.ProcessType,
                ProcessedDate = _ProcessData.ProcessedDate,
                PDFInfoId = _PDFInfo.Id,
                ReadingDocumentTextFailed = true,
                ErrorMsg = _ErrorMsg,
            };
            _PDFInfo.ProcessedItems.Add(processedItem);
            ProgressInfo.IncValue(ProgressInfo.Values.ErrorCount, 1);
            var tryInfFile = _PDFInfo.CurrentPath.GetFullPath();
            Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimLesenDesDokumententextes + SharedGlobalStrings.Fehler
                + Environment.NewLine + Environment.NewLine + tryInfFile + Environment.NewLine + Environment.NewLine + _ErrorMsg,
                out continueWithPostProcessing);
            bool targetFileExisted = false;
            if (Options.Instance.Processing.MoveFilesCausingErrors)
            {
                // When moving is enabled, the move's result overwrites the flag that the error
                // report set just above.
                FileHelper.MoveFileReportErrors(tryInfFile, Options.Instance.Processing.PathForFilesCausingErrors, processedItem, _PDFInfo, out targetFileExisted, out continueWithPostProcessing);
            }

            // The store is flushed only for Regular processing.
            PDFInfos.Instance.AddOrUpdate(_PDFInfo, flush: _ProcessData.ProcessType == ProcessedItem.ItemProcessType.Regular);
            // If the move found its target already existing, the hash is not registered.
            if (!targetFileExisted)
            {
                FileHashes.Instance.RegisterFileAsGloballyKnown(tryInfFile);
            }
        }

        private void ReportFileWithoutText(out bool continueWithPostProcessing, out bool targetExisted)
        {
            targetExisted = continueWithPostProcessing = false;
            var tryInfFile = _PDFInfo.CurrentPath.GetFullPath();
            // With neither move nor send enabled, the file is only registered as known and returns
            // before any new id or ProcessedItem is created.
            if (!Options.Instance.Processing.MoveFilesWithoutText && !Options.Instance.Processing.SendFilesWithoutText)
            {
                FileHashes.Instance.RegisterFileAsGloballyKnown(tryInfFile);
                return;
            }
            _PDFInfo = PDFInfos.Instance.GetPDFInfoWithNewId(_PDFInfo);
            var processedItem = new ProcessedItem()
            {
                ProcessType = _ProcessData.ProcessType,
                ProcessedDate = _ProcessData.ProcessedDate,
                PDFInfoId = _PDFInfo.Id,
                HasNoText = true,
            };
            if (Options.Instance.Processing.MoveFilesWithoutText)
            {
                FileHelper.MoveFileReportErrors(tryInfFile, Options.Instance.Processing.PathForFilesWithoutText, processedItem, _PDFInfo, out targetExisted, out continueWithPostProcessing);
            }
            // If both move and send are enabled, the send's flag replaces the one the move set.
            if (Options.Instance.Processing.SendFilesWithoutText)
            {
                Notification.ReportAttachedFileWithoutText(_PDFInfo.CurrentPath.GetFullPath(), processedItem, out continueWithPostProcessing);
            }
            _PDFInfo.ProcessedItems.Add(processedItem);
            PDFInfos.Instance.AddOrUpdate(_PDFInfo, flush: _ProcessData.ProcessType == ProcessedItem.ItemProcessType.Regular);
            if (!targetExisted)
            {
                FileHashes.Instance.RegisterFileAsGloballyKnown(tryInfFile);
            }
        }
    }
}
