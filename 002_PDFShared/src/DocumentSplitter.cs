/*
 * Splits one PDF into several parts, writes each part to its own temporary PDF file and returns a
 * SplitPart for each, including parts that were dropped entirely. GetBatches opens the source file
 * and may open an OCR-made searchable copy for reading page text. It can remove excluded pages
 * first, then hands the pages to the splitter chosen in the settings, which returns lists of page
 * indices. CreateSplitParts then builds, filters, tags and saves one document per list. Temp files
 * go into a shared folder that CleanupStaleTempFiles prunes by age, and files saved successfully
 * are left in place for whoever uses ContentTempPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using Patagames.Pdf.Net;

namespace PDFShared
{
    /// <summary>
    /// Splits PDF documents into multiple parts...
    /// </summary>
    public class DocumentSplitter
    {
        private readonly ProcessData _processData;

        public DocumentSplitter(ProcessData processData)
        {
            _processData = processData;
        }


        /// <summary>
        /// Returns new temp folder...
        /// </summary>
        public static string GetTempFolderPath()
        {
            // Only builds the path and does not create the folder, so a caller may get a folder
            // that does not exist yet.
            return Path.Combine(AppData.GetTempDirectory(), TS.DocumentSplitter);
        }

        /// <summary>
        /// Returns a new temp file name including the full path...
        /// </summary>
        private static string GetTempFilePath()
        {
            // Creating the folder on each call lets saving work even after a cleanup removed it; a
            // new GUID in each name keeps parallel splits from overwriting each other's files.
            Directory.CreateDirectory(GetTempFolderPath());
            return Path.Combine(GetTempFolderPath(), $"{TS.Temp}{Guid.NewGuid()}{TS.dotpdf}");
        }

        /// <summary>
        /// Removes stale temp PDF files older than <paramref name="minAgeHours"/> hours.
        /// </summary>
        public static void CleanupStaleTempFiles(int minAgeHours = 6)
        {
            // Any exception from listing, reading timestamps or deleting ends the whole pass
            // quietly, so the files not yet visited stay until the next call.
            try
            {
                if (!Directory.Exists(GetTempFolderPath()))
                { return;
                }

                // Both sides are in UTC, so the local time zone does not matter. With minAgeHours
                // = 6 at 12:00 UTC the cutoff is 06:00, and only files last written before 06:00
                // are deleted. A negative value moves the cutoff into the future.
                var cutoff = DateTime.UtcNow.AddHours(-minAgeHours);

                foreach (var file in Directory.GetFiles(GetTempFolderPath(), TS.aster6dotpdf))
                {
                    if (File.GetLastWriteTimeUtc(file) < cutoff)
                    { FileHelper.TryDeleteFile(file);
                    }
                }
            }
            catch
            { // best effort
            }
        }

        /// <summary>
        /// Splits PDF document into batches...
        /// </summary>
        public List<SplitPart> GetBatches(TaskObjects taskObjects, out string errorMessage)
        {
            // An empty errorMessage marks success, and result starts empty, so an unreadable
            // source returns an empty list.
            errorMessage = string.Empty;
            var result = new List<SplitPart>();
            _ = new Dictionary<int, List<int>>();
            // This cast is outside the try, so a task that is not TaskSettingsSplit throws to the
            // caller instead of filling errorMessage.
            var task = (TaskSettingsSplit)taskObjects.Task;
            var settings = task.SplittingSettings;
            // Declared outside the try so the outer finally can dispose the read copy after the
            // inner finally has disposed the source.
            Patagames.Pdf.Net.PdfDocument? readDocument = null;

            try
            {
                // If GetDocument returns null, the method returns the empty list with whatever
                // message GetDocument set.
                var document = PDFDataProvider.Instance.GetDocument(taskObjects.PDFInfo.CurrentPath.GetFullPath(), out errorMessage);
                try
                {
                    if (document is null)
                    { return result;
                    }

                    // The read copy only provides page text. Pages that are imported, deleted or
                    // saved always come from document.
                    readDocument = GetSearchableReadDocument(taskObjects, settings, document, out errorMessage);
                    if (!string.IsNullOrEmpty(errorMessage))
                    { return result;
                    }

                    // Splitters that read text use the OCR copy when one exists and the source
                    // otherwise; page structure still comes from document.
                    var analysisDocument = readDocument ?? document;
                // Taken before any exclusion so that remainingPageIndices and
                // PageCountBeforeExclusion refer to the original page numbering.
                var originalChildPageCount = document.Pages.Count;
                List<List<int>> batches;

                var discardedPageCount = 0;
                var excludedPageIndices = new List<int>();
                if (settings.Exclusions.ExclusionTime == SplittingSettings.ExclusionSettings.ExclusionTimes.BeforeSplitting)
                {
                    // Pages are removed from document itself, and the callback removes the same
                    // index from readDocument so both keep the same page order. ExcludePages works
                    // from the back, so each recorded index is an original index. Example: from 5
                    // pages, pages 4 and 1 are excluded, giving excludedPageIndices [4,1] and
                    // remaining pages [0,2,3].
                    discardedPageCount = ExcludePages(
                        settings.Exclusions,
                        document,
                        readDocument is null ? null : index => QuickPageText(readDocument, index),
                        index =>
                        {
                            readDocument?.Pages.DeleteAt(index);
                            excludedPageIndices.Add(index);
                        });
                }

                // Position i in this list holds the original index of the i-th page left after
                // exclusion; it is used only to fill SourcePages.
                var remainingPageIndices = Enumerable.Range(0, originalChildPageCount)
                    .Except(excludedPageIndices)
                    .ToList();

                // Filled only in Bookmarks mode; otherwise it stays empty and every part gets an
                // empty BookmarkName.
                var bookmarkStarts = new List<(int PageIndex, string BookmarkName)>();
                batches = new List<List<int>>();
                // Set only for PlaceholderValue and Barcode; in every other mode SplittingValue
                // stays empty.
                Func<List<List<int>>, List<string>>? getSplittingValues = null;

                // Each splitter returns lists of page indices into document as it is after any
                // exclusion. When a splitter fails, the method returns null with the splitter's
                // message, and both finally blocks still dispose the documents.
                switch (settings.SplittingType)
                {
                case SplittingSettings.SplittingTypes.PlaceholderValue:
                    var placeholderSplitter = new PlaceholderValueSplitter(taskObjects, document, settings, analysisDocument);
                    if (!placeholderSplitter.TrySplit(out batches, out errorMessage))
                    { return null!;
                    }

                    getSplittingValues = _ => _.Select(placeholderSplitter.GetPlaceholderValueForDocument).ToList();

                    if (settings.PlaceholderSettings.ThrowExceptionIfPageCountIsUnchanged)
                    {
                        var noBatches = batches.Count == 0;
                        // Whether the document is unchanged is tested by comparing joined strings.
                        // With 3 pages, a single batch [0,1,2] matches "0,1,2" while [2,1,0] does
                        // not. The count is taken from document after exclusion.
                        var allPagesInOneBatch = batches.Count == 1 && string.Join(TS.Comma, batches.First().Select(_ => _.ToString())) ==
                                string.Join(TS.Comma, Enumerable.Range(0, document.Pages.Count));
                        // Setting errorMessage does not return here; the check at the end of the
                        // switch then skips creating parts, so an empty list comes back with the
                        // message.
                        if (noBatches || allPagesInOneBatch)
                        { errorMessage = SharedGlobalStrings.DokumentIstUnverändert;
                        }
                    }
                    break;
                case SplittingSettings.SplittingTypes.NumberOfPages:
                    var pageCountSplitter = new PageCountSplitter(document, settings);
                    if (!pageCountSplitter.GetIndexLists(out batches, out errorMessage))
                    { return null!;
                    }

                    break;
                case SplittingSettings.SplittingTypes.FileSize:
                    var fileSizeSplitter = new FileSizeSplitter(document, settings);
                    if (!fileSizeSplitter.TryGetGrouping(out batches, out errorMessage))
                    { return null!;
                    }

                    break;
                case SplittingSettings.SplittingTypes.Bookmarks:
                    var bookmarkSplitter = new BookmarkSplitter(document, settings);
                    if (!bookmarkSplitter.TryGetGrouping(out batches, out errorMessage))
                    { return null!;
                    }

                    // Records each batch's first page with its bookmark title so CreateSplitParts
                    // can name the parts.
                    bookmarkStarts = batches
                        .Select(batch => (PageIndex: batch.First(), BookmarkName: bookmarkSplitter.GetBookmark(batch.First())))
                        .ToList();
                    break;
                case SplittingSettings.SplittingTypes.Keywords:
                    var keywordSplitter = new KeywordSplitter(document, settings, analysisDocument);
                    if (!keywordSplitter.GetPageGroups(out batches, out errorMessage))
                    { return null!;
                    }

                    if (settings.ThrowExceptionIfDocumentDoesNotContainKeyword && batches.Count == 0)
                    { errorMessage = SharedGlobalStrings.DokumentIstUnverändertSchlüsselwortNichtEnthalten;
                    }

                    // The unchanged check runs only if the missing-keyword check did not already
                    // set a message.
                    if (string.IsNullOrEmpty(errorMessage) && settings.ThrowExceptionIfKeywordPageCountIsUnchanged)
                    {
                        var alleZeilenEnthalten = batches.Count == 1 && string.Join(TS.Comma, batches.First().Select(_ => _.ToString())) ==
                                               string.Join(TS.Comma, Enumerable.Range(0, document.Pages.Count));
                        if (batches.Count == 0 || alleZeilenEnthalten)
                        { errorMessage = SharedGlobalStrings.DokumentIstUnverändert;
                        }
                    }

                    break;
                case SplittingSettings.SplittingTypes.Barcode:
                    var barcodeSplitter = new BarcodeSplitter(document, settings);
                    if (!barcodeSplitter.TrySplitPdfDocument(out batches, out errorMessage))
                    { return null!;
                    }

                    // The barcode splitter supplies one value per batch, matched by position.
                    getSplittingValues = barcodeSplitter.GetSplittingValues;
                    break;
                case SplittingSettings.SplittingTypes.SeparatorPageWithText:
                    var separatorSplitter = new SeparatorPageSplitter(document, settings, analysisDocument);
                    if (!separatorSplitter.GetSeparationPageIndexes(out batches, out errorMessage))
                    { return null!;
                    }

                    break;
                case SplittingSettings.SplittingTypes.BlankPages:
                    var blankPageSplitter = new BlankPageSplitter(document, settings, analysisDocument);
                    if (!blankPageSplitter.GetSeparationPageIndexes(out batches, out errorMessage))
                    { return null!;
                    }

                    break;
                }

                // Parts are built only when no splitter or check reported a problem.
                if (string.IsNullOrEmpty(errorMessage) && batches is not null)
                {
                    var splittingValues = getSplittingValues?.Invoke(batches);
                    // readDocument is passed on so that exclusion after splitting can also read
                    // OCR text.
                    result = CreateSplitParts(taskObjects, settings, document, readDocument, bookmarkStarts, batches, remainingPageIndices, splittingValues);
                    // Pages dropped before splitting are charged to the first part that was not
                    // dropped entirely. If every part was dropped entirely, no part carries this
                    // count.
                    if (discardedPageCount > 0)
                    {
                        var firstNonEmpty = result.FirstOrDefault(_ => !_.DiscardedEntirely);
                        if (firstNonEmpty is not null)
                        {
                            firstNonEmpty.DiscardedPageCount = discardedPageCount;
                            firstNonEmpty.PageCountBeforeExclusion = originalChildPageCount;
                            firstNonEmpty.DiscardedBeforeSplitting = true;
                        }
                    }
                    }
                }
                finally
                {
                    // The source is disposed here, before the outer finally disposes readDocument.
                    document?.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because it usually names the actual
                // cause.
                errorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new(ex, string.Empty));
            }
            finally
            {
                readDocument?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Liefert ggf. einen durchsuchbaren Lese-Klon des Quelldokuments (per OCR), aus dem sich Seitentext lesen lässt,
        /// sofern OCR aktiv ist und die Trennung Seitentext verwendet. Weicht die Seitenanzahl des Klons
        /// vom Quelldokument ab, wird kein Klon geliefert.
        /// </summary>
        /// <returns>
        /// <c>null</c>, falls nicht benötigt oder nicht verfügbar; andernfalls ein Lese-Klon, den der Aufrufer
        /// über Dispose freigeben muss. Fehler werden über <paramref name="errorMessage"/> gemeldet...
        /// </returns>
        private static Patagames.Pdf.Net.PdfDocument? GetSearchableReadDocument(TaskObjects taskObjects, SplittingSettings settings, Patagames.Pdf.Net.PdfDocument sourceDocument, out string errorMessage)
        {
            // Each guard below returns null without an error, so analysis falls back to the
            // source. Only the provider call and GetDocument can set a message.
            errorMessage = string.Empty;

            var tempOcrProvider = taskObjects?.TempOCRProvider;
            if (tempOcrProvider is null)
            { return null;
            }

            var ocrSupport = taskObjects?.Profile?.OcrSupport;
            if (ocrSupport is null || !ocrSupport.Active)
            { return null;
            }

            if (settings is null || !settings.GetUsesPageText())
            { return null;
            }

            var sourcePath = taskObjects?.PDFInfo?.CurrentPath?.GetFullPath();
            if (string.IsNullOrEmpty(sourcePath))
            { return null;
            }

            if (!tempOcrProvider.TryGetSearchableReadPathForAllPages(sourcePath, ocrSupport, out var readPath, out errorMessage))
            { return null;
            }

            // If the provider hands back the source path itself, no second copy is opened and the
            // source's own text is used.
            if (string.Equals(readPath, sourcePath, StringComparison.OrdinalIgnoreCase))
            { return null;
            }

            var readDocument = PDFDataProvider.Instance.GetDocument(readPath, out errorMessage);
            if (readDocument is null)
            { return null;
            }

            // Text is looked up by page index, so a copy with a different page count would give
            // text from the wrong pages; it is disposed and dropped.
            if (readDocument.Pages.Count != sourceDocument.Pages.Count)
            {
                DiagnosticLogger.Log($"{TS.DocumentSplitter}: {ShT.DokumentMitTextAufklärungUngültigSeitenanzahlAbweichend} ({readDocument.Pages.Count} != {sourceDocument.Pages.Count}){ShT.FallbackNachKnotenbildung}");
                readDocument.Dispose();
                return null;
            }

            DiagnosticLogger.Log($"{TS.DocumentSplitter}: {ShT.QuelldokumentOcrAufklärungVerwendet}{Path.GetFileName(sourcePath)}{ShT.FürTrennanalyseSteueraktionJobNachV2140}");
            // From here on the caller owns the copy and must dispose it.
            return readDocument;
        }

        private static (bool Success, string Text) QuickPageText(Patagames.Pdf.Net.PdfDocument document, int pageIndex)
        {
            // The page object is disposed once its text has been read. On failure the text may be
            // null, and callers use it only when Success is true.
            using var page = document.Pages[pageIndex];
            return (PDFDataProvider.TryGetPageText(page, out string? text, out _), text!);
        }

        private List<SplitPart> CreateSplitParts(TaskObjects taskObjects,
            SplittingSettings settings,
            Patagames.Pdf.Net.PdfDocument sourceDocument,
            Patagames.Pdf.Net.PdfDocument? readDocument,
            List<(int PageIndex, string BookmarkName)> bookmarkStarts,
            List<List<int>> batches,
            List<int> remainingPageIndices,
            IReadOnlyList<string>? splittingValues)
        {
            // batchIndex goes up only for saved parts, so a part dropped entirely shares its
            // BatchIndex with the next saved part.
            var result = new List<SplitPart>();
            int batchIndex = 0;

            bool excludeAfterSplitting = settings.Exclusions.ExclusionTime == SplittingSettings.ExclusionSettings.ExclusionTimes.AfterSplitting;

            // Iteriere über alle gefundenen Batches...
            int valueIndex = -1;
            foreach (var batch in batches)
            {
                PDFShared.Classes._Service.ProcessingHeartbeat.Tick();
                valueIndex++;
                // valueIndex counts batches from zero, so value i belongs to batch i. A missing or
                // null value becomes an empty string.
                var splittingValue = splittingValues is not null && valueIndex < splittingValues.Count ? splittingValues[valueIndex] ?? string.Empty : string.Empty;

                // Seitenindizes des Batches auf die Seiten des Originaldokuments abbilden...
                var sourcePageIndices = batch.Select(index => index < 0 || index >= remainingPageIndices.Count ? index : remainingPageIndices[index]).ToList();

                // The mapping above turns batch indices into original indices, and out-of-range
                // values pass through unchanged. Example: remaining pages [0,2,3] and batch [1,2]
                // give [2,3].
                Patagames.Pdf.Net.PdfDocument partDocument;
                if (settings.SourceForNewDocuments == SplittingSettings.SourcesForNewDocuments.EmptyDocument)
                {
                    partDocument = PdfDocument.CreateNew();
                    // Import uses batch, not sourcePageIndices, because sourceDocument has already
                    // lost its excluded pages. The 1-based list is the batch indices plus one,
                    // joined with TS.Comma.
                    partDocument.Pages.ImportPages(sourceDocument, string.Join(TS.Comma, batch.Select(_ => _ + 1)), 0);
                }
                else
                {
                    // This branch reopens the original file, which still has all its pages, so it
                    // uses original indices. Pages not in the part are deleted highest first so
                    // lower indices do not move. Example: from 5 pages, keeping [2,3] deletes 4, 1
                    // and 0.
                    partDocument = PDFDataProvider.Instance.GetDocument(taskObjects.PDFInfo.CurrentPath.GetFullPath(), out var _)!;
                    // Form fields are removed first because the filter looks up annotations by
                    // page index on the complete document.
                    RemoveFormFieldsOutsidePages(partDocument, new(sourcePageIndices));
                    foreach (var pageIndex in Enumerable.Except(Enumerable.Range(0, partDocument.Pages.Count), sourcePageIndices).OrderByDescending(_ => _).ToList())
                    {
                        PDFShared.Classes._Service.ProcessingHeartbeat.Tick();
                        partDocument.Pages.DeleteAt(pageIndex);
                    }
                }

                try
                {
                    // Saved before exclusion after splitting, so each part reports how many pages
                    // it had before exclusion.
                    var originalPageCount = partDocument.Pages.Count;
                    int discardedPageCount = 0;
                    if (excludeAfterSplitting)
                    {
                        // With a read copy, page text comes from it through batch[index], since
                        // its pages line up with the batch numbering; without one, the text is
                        // read from partDocument itself.
                        discardedPageCount = readDocument is null
                            ? ExcludePages(settings.Exclusions, partDocument, null, null)
                            : ExcludePages(settings.Exclusions, partDocument, index => QuickPageText(readDocument, batch[index]), null);
                    }

                    // A part whose pages were all excluded is recorded without a temp file.
                    // `continue` still runs the finally. A part with no pages and nothing excluded
                    // gets no entry at all.
                    if (partDocument.Pages.Count == 0 && discardedPageCount > 0)
                    {
                        result.Add(new()
                        {
                            BatchIndex = batchIndex,
                            DiscardedEntirely = true,
                            DiscardedPageCount = discardedPageCount,
                            PageCountBeforeExclusion = originalPageCount,
                            SourcePages = GetPageRangeText(sourcePageIndices)
                        });
                        continue; // komplette Datei wurde ausgeschlossen...
                    }
                    // ...nur wenn Seiten vorhanden sind, Datei als temporäre PDF speichern...
                    if (partDocument.Pages.Count > 0)
                    {
                        string bookmarkName = string.Empty;
                        // Takes the last entry, in list order, whose start page is at or before
                        // the part's first page. Example: starts (0,"A") and (5,"B") with a batch
                        // beginning at 7 give "B".
                        for (int i = 0; i < bookmarkStarts.Count; i++)
                        {
                            if (bookmarkStarts[i].PageIndex <= batch.First())
                            { bookmarkName = bookmarkStarts[i].BookmarkName;
                            }
                        }

                        // A part made with CreateNew has no info fields of its own, so the
                        // source's values are copied.
                        ApplyMetadata(sourceDocument, partDocument);
                        var tempPath = GetTempFilePath();
                        try
                        {
                            using (var stream = new FileStream(tempPath, FileMode.Create))
                            {
                                // The saved file has security removed and is written in full
                                // rather than incrementally.
                                PdfLibraryMark.SaveWithoutLibraryMark(partDocument, stream, Patagames.Pdf.Enums.SaveFlags.RemoveSecurity | Patagames.Pdf.Enums.SaveFlags.NoIncremental | Patagames.Pdf.Enums.SaveFlags.PDFCompliance);
                            }

                            // The post-increment gives this part the current index and moves the
                            // counter on for the next saved part.
                            result.Add(new()
                            {
                                BatchIndex = batchIndex++,
                                BookmarkName = bookmarkName,
                                SplittingValue = splittingValue,
                                ContentTempPath = tempPath,
                                PageCount = partDocument.Pages.Count,
                                DiscardedPageCount = discardedPageCount,
                                PageCountBeforeExclusion = originalPageCount,
                                SourcePages = GetPageRangeText(sourcePageIndices)
                            });
                        }
                        catch
                        {
                            // The partly written file is deleted before rethrowing. GetBatches'
                            // catch then reports the error, and temp files from earlier parts
                            // remain.
                            FileHelper.TryDeleteFile(tempPath, out _);
                            throw;
                        }
                    }
                }
                finally
                {
                    // Disposed on every path, including the `continue` for parts dropped entirely.
                    partDocument.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Entfernt aus dem AcroForm alle Felder, deren Widgets nicht auf den angegebenen Seiten liegen.
        /// Felder ohne Objektnummer bleiben erhalten...
        /// </summary>
        private static void RemoveFormFieldsOutsidePages(PdfDocument document, HashSet<int> pageIndices)
        {
            // Each missing step in the Root, AcroForm, Fields chain leaves the document untouched.
            if (document.Root is null || !document.Root.ContainsKey(TS.AcroForm))
            { return;
            }

            var acroForm = document.Root[TS.AcroForm].As<Patagames.Pdf.Net.BasicTypes.PdfTypeDictionary>(true);
            if (acroForm is null || !acroForm.ContainsKey(TS.Fields))
            { return;
            }

            var fields = acroForm[TS.Fields].As<Patagames.Pdf.Net.BasicTypes.PdfTypeArray>(true);
            if (fields is null)
            { return;
            }

            // Collects the object numbers of annotations on the kept pages. The number is taken
            // from an indirect reference or from the object's own number, and anything without a
            // positive number is ignored.
            var annotationObjectNumbers = new HashSet<int>();

            foreach (var pageIndex in pageIndices)
            {
                if (pageIndex < 0 || pageIndex >= document.Pages.Count)
                { continue;
                }

                var pageDictionary = document.Pages[pageIndex].Dictionary;
                if (pageDictionary is null || !pageDictionary.ContainsKey(TS.Annots))
                { continue;
                }

                var annots = pageDictionary[TS.Annots].As<Patagames.Pdf.Net.BasicTypes.PdfTypeArray>(true);
                if (annots is null)
                { continue;
                }

                for (int i = 0; i < annots.Count; i++)
                {
                    var indirect = annots[i] as Patagames.Pdf.Net.BasicTypes.PdfTypeIndirect;
                    if (indirect is not null && indirect.Number > 0)
                    { annotationObjectNumbers.Add(indirect.Number);
                    }
                    else if (annots[i] is not null && annots[i].ObjectNumber > 0)
                    { annotationObjectNumbers.Add(annots[i].ObjectNumber);
                    }
                }
            }

            // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
            for (int fieldIndex = fields.Count - 1; fieldIndex >= 0; fieldIndex--)
            {
                bool keep = false;
                var field = fields[fieldIndex];
                // A field without a positive object number cannot be matched, so it is kept.
                int objectNumber = field is Patagames.Pdf.Net.BasicTypes.PdfTypeIndirect indirectField ? indirectField.Number : field?.ObjectNumber ?? 0;
                if (objectNumber > 0)
                {
                    if (annotationObjectNumbers.Contains(objectNumber))
                    { keep = true;
                    }
                    else
                    {
                        // A parent field is kept if any of its direct kids is an annotation on a
                        // kept page; only one level of Kids is checked.
                        var fieldDictionary = field.As<Patagames.Pdf.Net.BasicTypes.PdfTypeDictionary>(true);
                        if (fieldDictionary is not null && fieldDictionary.ContainsKey(TS.Kids))
                        {
                            var kids = fieldDictionary[TS.Kids].As<Patagames.Pdf.Net.BasicTypes.PdfTypeArray>(true);
                            if (kids is not null)
                            {
                                for (int kidIndex = 0; kidIndex < kids.Count && !keep; kidIndex++)
                                {
                                    var indirectKid = kids[kidIndex] as Patagames.Pdf.Net.BasicTypes.PdfTypeIndirect;
                                    if (indirectKid is not null ? annotationObjectNumbers.Contains(indirectKid.Number) : kids[kidIndex] is not null && annotationObjectNumbers.Contains(kids[kidIndex].ObjectNumber))
                                    { keep = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                { keep = true;
                }

                // Only fields proven to lie on other pages are removed from the Fields array.
                if (!keep)
                { fields.RemoveAt(fieldIndex);
                }
            }
        }

        /// <summary>
        /// Überträgt die Metadaten des Quelldokuments auf das Zieldokument...
        /// </summary>
        private static void ApplyMetadata(PdfDocument source, PdfDocument target)
        {
            // Copies the six document info fields one by one.
            target.Author = source.Author;
            target.Title = source.Title;
            target.Subject = source.Subject;
            target.Keywords = source.Keywords;
            target.Creator = source.Creator;
            target.Producer = source.Producer;
        }

        /// <summary>
        /// Entfernt Seiten aus dem Dokument, sofern diese den Ausschlussbedingungen entsprechen,
        /// und liefert die Anzahl der entfernten Seiten...
        /// </summary>
        internal static int ExcludePages(SplittingSettings.ExclusionSettings exclusions, Patagames.Pdf.Net.PdfDocument document, Func<int, (bool Success, string Text)>? getPageText, Action<int>? onPageDeleted)
        {
            // Pages are visited from the back, so DeleteAt never shifts a page that is still to be
            // checked, and the index passed to onPageDeleted is the page's index before this call.
            int deletedCount = 0;

            // Iterieren von hinten nach vorn...
            for (int pageIndex = document.Pages.Count - 1; pageIndex >= 0; pageIndex--)
            {
                PDFShared.Classes._Service.ProcessingHeartbeat.Tick();
                string text;
                bool success;
                if (getPageText is not null)
                {
                    var pageText = getPageText(pageIndex);
                    success = pageText.Success;
                    text = pageText.Text;
                }
                else
                {
                    // Without a text delegate, text is read from the same document that is being
                    // changed, which is safe here because later pages are already handled.
                    var pageText = QuickPageText(document, pageIndex);
                    success = pageText.Success;
                    text = pageText.Text;
                }
                // A page whose text cannot be read is always kept.
                if (success)
                {
                    // Surrounding whitespace does not count. Example: "  ab " counts 2, so with
                    // MinNumberOfCharacters 3 and the rule on, the page is deleted.
                    int characterCount = string.IsNullOrWhiteSpace(text) ? 0 : text.Trim().Length;
                    if (exclusions.ExcludePagesWithLessThanXCharacters && characterCount < exclusions.MinNumberOfCharacters)
                    {
                        // The rules are checked in order and the first match deletes the page, so
                        // no page is deleted or counted twice.
                        document.Pages.DeleteAt(pageIndex);
                        onPageDeleted?.Invoke(pageIndex);
                        deletedCount++;
                    }
                    else if (!string.IsNullOrEmpty(exclusions.ExcludePagesContaining) && Filter.IsValidProperty(exclusions.ExcludePagesContaining, text, Filter.ComparisonOperators.Contains, true))
                    {
                        // Deleted when the Filter Contains test matches the ExcludePagesContaining
                        // pattern against the page text.
                        document.Pages.DeleteAt(pageIndex);
                        onPageDeleted?.Invoke(pageIndex);
                        deletedCount++;
                    }
                    else if (!string.IsNullOrEmpty(exclusions.ExcludePagesNotContaining) && Filter.IsValidProperty(exclusions.ExcludePagesNotContaining, text, Filter.ComparisonOperators.DoesNotContain, true))
                    {
                        // Deleted when the Filter DoesNotContain test matches the
                        // ExcludePagesNotContaining pattern.
                        document.Pages.DeleteAt(pageIndex);
                        onPageDeleted?.Invoke(pageIndex);
                        deletedCount++;
                    }
                }
            }

            // The return value is the number of pages deleted by this call, used for
            // DiscardedPageCount.
            return deletedCount;
        }

        /// <summary>
        /// Formats a sorted 0-based page index collection into 1-based ranges...
        /// </summary>
        public static string GetPageRangeText(IEnumerable<int>? zeroBasedIndices)
        {
            // The list is shifted to 1-based, de-duplicated and sorted here, so input order and
            // repeats do not matter. Example: [4,0,1,2,2] becomes [1,2,3,5].
            var pages = (zeroBasedIndices ?? Enumerable.Empty<int>()).Select(_ => _ + 1).Distinct().OrderBy(_ => _).ToList();
            if (pages.Count == 0)
            { return string.Empty;
            }

            var ranges = new List<string>();
            for (int i = 0; i < pages.Count; i++)
            {
                int end,
                    start = pages[i];
                end = start;
                // Extends the run while the next page follows directly, moving i past the pages it
                // consumes.
                while (i + 1 < pages.Count && pages[i + 1] == end + 1)
                { end = pages[++i];
                }

                // A run becomes start TS.aster4 end and a single page becomes just its number, so
                // [1,2,3,5] gives two entries joined by TS.semicolon.
                ranges.Add(start != end ? $"{start}{TS.aster4}{end}" : start.ToString());
            }

            return string.Join(TS.semicolon, ranges);
        }
    }
}
