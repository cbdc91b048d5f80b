/*
 * Provides searchable-PDF read paths for OCR search. Given a PDF and OCR settings, it returns the
 * original, reuses or extends an existing text layer through the PDF service, or runs full
 * recognition, and writes each result as a GUID-named temp file. Results and failures are cached
 * per file state and settings. Every temp path is recorded so that Cleanup or Dispose can delete
 * it and empty the cache. Recognition progress goes out through a static event, with a closing
 * not-running event after any start, and one lock guards the cache and the temp list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronOcr.Events;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Owns the temp files its methods create until Cleanup or Dispose deletes them.
    /// </summary>
    public class TempOCRProvider : IDisposable
    {
        /// <summary>
        /// Payload of OnRecognitionStatusChanged; PagesComplete and TotalPages are 0 for start and
        /// stop events and carry the engine's counts during progress.
        /// </summary>
        public class RecognitionStatusEventArgs : EventArgs
        {
            string filePath;
            bool isRunning;
            int pagesComplete;
            int totalPages;

            public string FilePath { get => filePath; set => filePath = value; }
            public bool IsRunning { get => isRunning; set => isRunning = value; }
            public int PagesComplete { get => pagesComplete; set => pagesComplete = value; }
            public int TotalPages { get => totalPages; set => totalPages = value; }
        }

        /// <summary>
        /// Subfolder of the app temp directory; together with the prefix it also forms the search
        /// pattern used by CleanupStaleTempFiles.
        /// </summary>
        public const string cTempSubfolderName = "FilterOCR";
        public const string cTempFilePrefix = "APP2_FilterOcr_";

        /// <summary>
        /// Static, so subscribers hear about every instance; the sender is the instance doing the
        /// work.
        /// </summary>
        public static event EventHandler<RecognitionStatusEventArgs> OnRecognitionStatusChanged;

        /// <summary>
        /// Keyed by GetCacheKey; a null ResultPath marks a cached failure whose ErrorMsg is
        /// replayed without retrying until Cleanup clears the cache.
        /// </summary>
        readonly Dictionary<string, (string ResultPath, string ErrorMsg)> cachedResults = new Dictionary<string, (string, string)>();
        /// <summary>
        /// Every path handed out by CreateTempFilePath, including paths never written to, so that
        /// Cleanup can delete them all.
        /// </summary>
        readonly List<string> tempFiles = new List<string>();
        /// <summary>
        /// Guards cachedResults and tempFiles; all file work is done outside it.
        /// </summary>
        readonly object syncRoot = new object();

        public static string GetTempFolderPath() => Path.Combine(AppData.GetTempDirectory(), cTempSubfolderName);

        /// <summary>
        /// Joins the lower-cased path, byte length, UTC write ticks and the settings key, so
        /// editing or replacing the file or changing OCR settings gives a new key and bypasses old
        /// results. FileInfo.Length throws if the file does not exist.
        /// </summary>
        static string GetCacheKey(string originalPath, OcrSupport ocrSupport)
        {
            var fileInfo = new FileInfo(originalPath);
            return $"{originalPath.ToLowerInvariant()}|{fileInfo.Length}|{fileInfo.LastWriteTimeUtc.Ticks}|{ocrSupport.GetSettingsKey()}";
        }

        public bool GetHasCachedResult(string originalPath, OcrSupport ocrSupport)
        {
            // A missing file makes GetCacheKey throw, which counts as no cached result.
            try
            {
                lock (syncRoot)
                    return cachedResults.ContainsKey(GetCacheKey(originalPath, ocrSupport));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Predicts whether OCR work is needed: false when OCR is inactive or the text layer state
        /// cannot be read, true when the layer is not usable, and for a usable layer it depends on
        /// TextLayerHandling. Any exception yields false.
        /// </summary>
        public static bool GetRequiresRecognition(string originalPath, OcrSupport ocrSupport)
        {
            if (ocrSupport == null || !ocrSupport.Active)
                return false;

            try
            {
                if (!OcrRecommendationHelper.TryGetTextLayerState(originalPath, out var textLayerState, out _))
                    return false;

                if (textLayerState != OcrRecommendationHelper.TextLayerStates.Usable)
                    return true; // immer zu erkennen!

                switch (ocrSupport.TextLayerHandling)
                {
                    case OcrSupport.TextLayerHandlings.AddTextFromImages:
                        return PDFSearchablePdfService.GetHasEmbeddedImages(originalPath, ocrSupport); // auch nur zu erkennen, wenn bereits Bilder eingebettet sind
                    case OcrSupport.TextLayerHandlings.RecognizeAll:
                        return true; // immer zu erkennen!
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Tries to get the search OCR version of this file. Otherwise returns a link to the original.</summary>
        public bool TryGetSearchableReadPath(string originalPath, OcrSupport ocrSupport, out string readPath, out string errorMsg)
        {
            // The original path is the default result, so every early true return means the
            // original file should be read.
            readPath = originalPath;
            errorMsg = string.Empty;

            if (ocrSupport == null || !ocrSupport.Active)
                return true;

            // A text layer state that cannot be read is a failure, and errorMsg comes from the
            // helper.
            if (!OcrRecommendationHelper.TryGetTextLayerState(originalPath, out OcrRecommendationHelper.TextLayerStates textLayerState, out errorMsg))
                return false;

            bool hasUsableTextLayer = textLayerState == OcrRecommendationHelper.TextLayerStates.Usable;

            // With a usable layer and settings that leave such files alone, the original is
            // already searchable.
            if (hasUsableTextLayer && !ocrSupport.GetHandlesFilesWithTextLayer())
                return true; // search PDF already exist

            bool recognizeAll = ocrSupport.TextLayerHandling == OcrSupport.TextLayerHandlings.RecognizeAll;

            string cacheKey = GetCacheKey(originalPath, ocrSupport);

            // A hit returns early, so a file that failed once keeps failing with the same message
            // until Cleanup.
            lock (syncRoot)
                if (cachedResults.TryGetValue(cacheKey, out var cachedResult))
                {
                    if (cachedResult.ResultPath == null)
                    {
                        errorMsg = cachedResult.ErrorMsg;
                        return false;
                    }
                    readPath = cachedResult.ResultPath;
                    return true;
                }

            // Set by notifyRecognitionStatus on any running event, so the not-running event in
            // finally is sent only if a start was announced.
            bool recognitionStarted = false;
            var progressHandler = new Action<OcrProgressEventsArgs>(delegate (OcrProgressEventsArgs p)
            {
                notifyRecognitionStatus(true, p.PagesComplete, p.TotalPages);
            });

            // Without a usable layer, or with RecognizeAll, full recognition is certain and is
            // announced now; otherwise the start is announced only if CreateSearchablePdf invokes
            // its callback or progress arrives.
            if (!hasUsableTextLayer || recognizeAll)
                notifyRecognitionStatus(true, 0, 0);
            // Static engine event; it is unsubscribed in finally so the closure does not stay
            // attached after this call.
            OcrEngine.OnProgress += progressHandler;
            try
            {
                // Temp paths are created inside this folder, which may not exist yet.
                Directory.CreateDirectory(GetTempFolderPath());

                string result = CreateSearchablePdf(originalPath, ocrSupport, textLayerState, delegate ()
                {
                    notifyRecognitionStatus(true, 0, 0);
                });

                lock (syncRoot)
                    cachedResults[cacheKey] = (result, string.Empty);

                readPath = result;
                return true;
            }
            catch (Exception ex)
            {
                // Uses the inner exception's message if there is one, else the exception's own
                // message, after a localized prefix; the failure is then cached.
                errorMsg = SharedGlobalStrings.FehlerBeiDerTemporärenTexterkennung + Environment.NewLine + (ex.InnerException ?? ex).Message;

                lock (syncRoot)
                    cachedResults[cacheKey] = (null, errorMsg);

                // Unsupported platform and missing language are reported only through errorMsg;
                // other exceptions also go to the error log.
                if (!(ex is PlatformNotSupportedException || ex is OcrLanguageNotAvailableException))
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                return false;
            }
            finally
            {
                OcrEngine.OnProgress -= progressHandler;

                if (recognitionStarted)
                    notifyRecognitionStatus(false, 0, 0);
            }

            void notifyRecognitionStatus(bool isRunning, int pagesComplete, int totalPages)
            {
                recognitionStarted |= isRunning;

                OnRecognitionStatusChanged?.Invoke(this, new RecognitionStatusEventArgs
                {
                    FilePath = originalPath,
                    IsRunning = isRunning,
                    PagesComplete = pagesComplete,
                    TotalPages = totalPages
                });
            }
        }

        /// <summary>
        /// Works like TryGetSearchableReadPath but ignores a page limit: when LimitPages is set, a
        /// copy of the settings with it cleared is used, so the caller's object is not changed.
        /// </summary>
        public bool TryGetSearchableReadPathForAllPages(string originalPath, OcrSupport ocrSupport, out string readPath, out string errorMsg)
        {
            if (ocrSupport == null || !ocrSupport.Active || !ocrSupport.LimitPages)
                return TryGetSearchableReadPath(originalPath, ocrSupport, out readPath, out errorMsg);

            var cloned = Serializer.GetObjectCopy(ocrSupport);
            cloned.LimitPages = false;

            return TryGetSearchableReadPath(originalPath, cloned, out readPath, out errorMsg);
        }

        /// <summary>
        /// For handlings other than RecognizeAll it first tries to reuse or extend a text layer. It
        /// falls back to full recognition of the original when no layer is usable, or when building
        /// the search PDF failed and the original layer was not usable. activatingOcr runs just
        /// before full recognition.
        /// </summary>
        string CreateSearchablePdf(string originalPath, OcrSupport ocrSupport, OcrRecommendationHelper.TextLayerStates textLayerState, Action activatingOcr)
        {
            if (ocrSupport.TextLayerHandling != OcrSupport.TextLayerHandlings.RecognizeAll)
            {
                // It's better to use the original file. The PDF API will then add the OCR text only in the appropriate places.
                string sourcePath = originalPath;
                bool originalHasUsableTextLayer = textLayerState == OcrRecommendationHelper.TextLayerStates.Usable;
                bool hasUsableTextLayer = originalHasUsableTextLayer;

                // A resaved copy, with security removed when present, may expose a usable text
                // layer the original lacks; it is null if the file cannot be opened or has no
                // pages.
                var copyPath = CreateTempCopy(originalPath);

                // If there is another valid PDF file, better go with it as the final target PDF.
                if (copyPath != null)
                {
                    // If the original layer is already usable, the copy is taken without a
                    // recheck; otherwise the copy must itself test as usable, or it is deleted.
                    bool copyIsUsable = originalHasUsableTextLayer || (OcrRecommendationHelper.TryGetTextLayerState(copyPath, out OcrRecommendationHelper.TextLayerStates copyTextLayerState, out _) && copyTextLayerState == OcrRecommendationHelper.TextLayerStates.Usable);
                    if (copyIsUsable)
                    {
                        sourcePath = copyPath;
                        hasUsableTextLayer = true;
                    }
                    else
                    {
                        DeleteTempFile(copyPath);
                    }
                }

                if (hasUsableTextLayer)
                {
                    // Registered for cleanup even when the service does not write to it.
                    var targetPath = CreateTempFilePath();
                    var status = PDFSearchablePdfService.CreateSearchPdf(sourcePath, targetPath, ocrSupport, activatingOcr, out int _);

                    // Any other status falls through to the check below.
                    switch (status)
                    {
                        // bei den nächsten zwei Fällen kann die originale Datei direkt verwendet bzw von ihr ausgegangen werden
                        case PDFSearchablePdfService.enErstelleSearchPdfStatus.NichtNoetig: return sourcePath;
                        case PDFSearchablePdfService.enErstelleSearchPdfStatus.Erstellt: return targetPath;
                    }

                    // Search PDF could not be created.
                    // If a source from a pdf file can still be used,
                    // simply go for it, and not start a recognition from scratch.
                    if (originalHasUsableTextLayer)
                        return sourcePath;
                }
            } // otherwise it must be a new recognition based on the original.

            // We may now activate OCR after trying to use a text layer from PDF files first.
            // The code above counts as preparation.

            activatingOcr?.Invoke();

            // Full recognition reads the original or its page-limited copy, never the resaved
            // copy.
            string recognitionSourcePath = originalPath;

            if (ocrSupport.LimitPages)
            {
                // Null when the document is short enough, in which case all pages are recognized.
                var limitedPath = CreateLimitedPagesCopy(originalPath, ocrSupport.MaxPages);
                if (limitedPath != null)
                    recognitionSourcePath = limitedPath;
            }

            string resultPath = CreateTempFilePath();

            // Settings are derived from the original's text layer state, even when a limited copy
            // is read.
            OcrEngine.RecognizeToSearchablePdf(recognitionSourcePath, resultPath, GetEffectiveOcrSettings(originalPath, ocrSupport, textLayerState), null);
            return resultPath;
        }

        /// <summary>
        /// GUID names keep calls from colliding; the path is recorded before any file exists.
        /// </summary>
        string CreateTempFilePath()
        {
            var tempFolder = GetTempFolderPath();

            string tempFilePath = Path.Combine(tempFolder, $"{cTempFilePrefix}{Guid.NewGuid()}.pdf");
            lock (syncRoot)
                tempFiles.Add(tempFilePath);
            return tempFilePath;
        }

        /// <summary>
        /// Unregisters the path first so Cleanup will not try again, drops any cached provider data
        /// for it while ignoring errors, then deletes the file.
        /// </summary>
        void DeleteTempFile(string tempFilePath)
        {
            lock (syncRoot)
                tempFiles.Remove(tempFilePath);

            try
            {
                PDFDataProvider.Instance.ClearCacheForPath(tempFilePath);
            }
            catch
            { } // may be the first intention to use this document

            FileHelper.TryDeleteFile(tempFilePath);
        }

        /// <summary>
        /// Opens the file through the shared provider and saves a non-incremental copy, removing
        /// security when SecurityRevision is above 0. Returns null for a document that cannot be
        /// opened or has no pages, or on any exception, which is only logged.
        /// </summary>
        string CreateTempCopy(string originalPath)
        {
            try
            {
                using (var document = PDFDataProvider.Instance.GetDocument(originalPath, out string err))
                {
                    if (document == null || document.Pages.Count == 0)
                        return null;

                    var copyPath = CreateTempFilePath();
                    PdfLibraryMark.SaveWithoutLibraryMark(document, copyPath, document.SecurityRevision > 0 ? SaveFlags.RemoveSecurity : SaveFlags.NoIncremental);
                    return copyPath;
                }
            }
            catch (Exception ex)
            {
                DiagnosticLogger.Log("Error while creating PDF with first page only: " + (ex.InnerException ?? ex).Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the configured settings unless the original already has page text yet is being
        /// recognized anyway (HardlyAny layer, or Usable with RecognizeAll). In that case it
        /// returns a copy with ConvertPDFContentToImagesBeforehand set, leaving the shared settings
        /// unchanged.
        /// </summary>
        static OCRSettings GetEffectiveOcrSettings(string originalPath, OcrSupport ocrSupport, OcrRecommendationHelper.TextLayerStates textLayerState)
        {
            var ocrSettings = ocrSupport.GetOcrSettings();
            if ((textLayerState == OcrRecommendationHelper.TextLayerStates.HardlyAny || (textLayerState == OcrRecommendationHelper.TextLayerStates.Usable && ocrSupport.TextLayerHandling == OcrSupport.TextLayerHandlings.RecognizeAll)) && !ocrSettings.ConvertPDFContentToImagesBeforehand && PDFDataProvider.Instance.TryGetPDFData(originalPath, out PDFData pdfData, out _) && pdfData.PageTextCharacterCount > 0)
            {
                ocrSettings = Serializer.GetObjectCopy(ocrSettings);
                ocrSettings.ConvertPDFContentToImagesBeforehand = true;
            }
            return ocrSettings;
        }

        /// <summary>
        /// Builds a temp PDF of the first maxPages pages plus the last page, or returns null when
        /// the document has at most maxPages + 1 pages; throws with the provider's message if the
        /// document cannot be opened.
        /// </summary>
        string CreateLimitedPagesCopy(string originalPath, int maxPages)
        {
            using (var sourceDocument = PDFDataProvider.Instance.GetDocument(originalPath, out string err))
            {
                if (sourceDocument == null)
                    throw new Exception(err);

                var pageCount = sourceDocument.Pages.Count;
                const int cMinPageDifference = 1;
                // Example: maxPages 5 with 10 pages gives the range "1-5,10", which is 6 pages;
                // with 6 pages, 6 > 6 fails and null is returned.
                if (pageCount > maxPages + cMinPageDifference)
                {
                    var pageRange = $"1-{maxPages},{pageCount}";

                    string targetPath = CreateTempFilePath();

                    using (var targetDocument = PdfDocument.CreateNew(null))
                    {
                        targetDocument.Pages.ImportPages(sourceDocument, pageRange, 0);
                        // Saved to memory first, then written to the target in one call.
                        using (var stream = new MemoryStream())
                        {
                            PdfLibraryMark.SaveWithoutLibraryMark(targetDocument, stream, SaveFlags.NoIncremental | SaveFlags.ObjectStream);
                            File.WriteAllBytes(targetPath, stream.ToArray());
                        }
                    }

                    return targetPath;
                }

                return null;
            }
        }

        /// <summary>
        /// Snapshots and clears the list and the cache under the lock, then deletes outside it.
        /// Clearing the cache keeps it from returning paths to deleted files, and cache-clear
        /// errors are ignored per file.
        /// </summary>
        public void Cleanup()
        {
            List<string> filesToDelete;
            lock (syncRoot)
            {
                filesToDelete = new List<string>(tempFiles);
                tempFiles.Clear();

                cachedResults.Clear();
            }

            foreach (var filePath in filesToDelete)
            {
                try
                {
                    PDFDataProvider.Instance.ClearCacheForPath(filePath);
                }
                catch
                { }

                FileHelper.TryDeleteFile(filePath);
            }
        }

        public void Dispose() => Cleanup();

        /// <summary>
        /// Static sweep of the shared temp folder for prefixed PDFs last written more than
        /// minAgeHours ago (default 6), whichever instance made them; any error ends the sweep
        /// silently.
        /// </summary>
        public static void CleanupStaleTempFiles(int minAgeHours = 6)
        {
            try
            {
                if (!Directory.Exists(GetTempFolderPath()))
                    return;
                var threshold = DateTime.UtcNow.AddHours(-minAgeHours);
                foreach (var filePath in Directory.GetFiles(GetTempFolderPath(), $"{cTempFilePrefix}*.pdf"))
                    if (File.GetLastWriteTimeUtc(filePath) < threshold)
                        FileHelper.TryDeleteFile(filePath);
            }
            catch { }
        }
    }
}
