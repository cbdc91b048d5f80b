/*
 * Groups a document's pages into consecutive runs, one run per output document, using the value
 * that a single placeholder extraction rule yields for each page. The constructor finds that rule
 * in the profile and throws if it is not there. TrySplit can first drop leading pages until the
 * rule yields a value. It then walks the queue of page indices, copying each page alone into a
 * scratch document and extracting from it. A page joins the current run unless it yields a value
 * that differs from the run's value; such a page starts the next run instead. Values found are
 * cached by page index for GetPlaceholderValueForDocument, and extractionFailed, set by the
 * helpers, aborts the split.
 */
using Patagames.Pdf.Net;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFCore.Methods._Pages
{
    /// <summary>
    /// A simplified document splitter that processes pages in order
    /// </summary>
    internal sealed class SplitPages
    {
        /// <summary>
        /// Supplies only the page count; the pages actually copied and examined come from
        /// originalInputDocument, which therefore needs at least as many pages.
        /// </summary>
        private PdfDocument testInputDocument;
        private readonly PdfDocument originalInputDocument;
        private readonly Queue<int> pagesToProcess;
        private readonly SplittingSettings.PlaceholderSplittingSettings PlaceholderSettings;
        /// <summary>
        /// Maps a 0-based page index to the first extracted value for that page; only pages that
        /// yielded a value get an entry.
        /// </summary>
        private readonly Dictionary<int, string> CachedPageValues = [];
        private readonly Profile profile;
        private readonly TaskObjects taskObjects;
        private readonly List<DataExtractionRule> rulesList;
        /// <summary>
        /// The value of the run being built; null until the first value is found during a split.
        /// </summary>
        private string DocumentDataExtractionResult;
        private bool extractionFailed;

        public SplitPages(TaskObjects taskObjects, PdfDocument inputDocument, SplittingSettings SplittingSettings, PdfDocument modificationDocument = null)
        {
            this.taskObjects = taskObjects;
            profile = taskObjects.Profile;
            testInputDocument = inputDocument;
            // A supplied modificationDocument takes over as the source of the pages to examine.
            originalInputDocument = modificationDocument ?? inputDocument;
            pagesToProcess = new(Enumerable.Range(0, testInputDocument.Pages.Count));
            PlaceholderSettings = SplittingSettings.PlaceholderSettings;

            // Setup rule placeholder
            profile.ExtractionRules.UpdateRuleInfos([PlaceholderSettings.RuleInfo]);
            DataExtractionRule rule = profile.ExtractionRules.Items.FirstOrDefault(x => x.General.Id == PlaceholderSettings.RuleInfo.ID);

            if (rule == null)
            {
                throw new Exception(string.Format(SharedGlobalStrings.PlatzhalterXIstVerwaist, PlaceholderSettings.RuleInfo.Name));
            }

            rulesList = [rule];
        }

        public bool TrySplit(out List<List<int>> splitPagesList, out string message)
        {
            message = string.Empty;
            splitPagesList = [];
            // These are reset so that TrySplit can be called more than once on the same instance.
            DocumentDataExtractionResult = null;
            extractionFailed = false;
            pagesToProcess.Clear();
            foreach (int pageIndex in Enumerable.Range(0, testInputDocument.Pages.Count))
            {
                pagesToProcess.Enqueue(pageIndex);
            }

            using PdfDocument tempDocument = PdfDocument.CreateNew(null);

            if (PlaceholderSettings.SkipPagesUntilFirstValidDataExtraction)
            {
                // 1. The first step is to skip all pages until the placeholder value can be found on that page
                while (pagesToProcess.Any() && !TryGetPlaceholderValueForPage(pagesToProcess.Peek(), tempDocument, out message))
                {
                    // Ends the split only when the extraction call failed and returned no result
                    // at all; a page that simply has no value is dropped and the loop moves on.
                    if (extractionFailed)
                        return false;
                    pagesToProcess.Dequeue();
                }
            }

            // 2. Process the remaining pages

            while (pagesToProcess.Any())
            {
                // Start new document with first page
                List<int> currentDocumentPages = new() { pagesToProcess.Dequeue() };
                // Example: for pages 0 to 4 with values A, none, A, B, none, the runs are [0,1,2]
                // and [3,4]. Page 3's differing value ends the first run, and page 3 stays in the
                // queue to start the second run.
                List<int> nextDocumentPages = new(currentDocumentPages);
                bool createSplitDocument = TryGetPlaceholderValueForCurrentDocument(currentDocumentPages, tempDocument, out message);
                if (extractionFailed)
                    return false;

                // Add pages to current document while there's no next document starting
                while (createSplitDocument && pagesToProcess.Any())
                {
                    // The page is only peeked here; it is dequeued only once it joins the run, so
                    // a page that breaks the run starts the next one.
                    int nextPageNumber = pagesToProcess.Peek();
                    currentDocumentPages = nextDocumentPages.ToList();
                    nextDocumentPages.Add(nextPageNumber);

                    createSplitDocument = TryGetPlaceholderValueForCurrentDocument(nextDocumentPages, tempDocument, out message);
                    if (extractionFailed)
                        return false;

                    if (createSplitDocument)
                    {
                        currentDocumentPages = nextDocumentPages.ToList();
                        pagesToProcess.Dequeue();
                    }
                }

                // Stores the run as one output document of 0-based page indices.
                if (currentDocumentPages.Any())
                    splitPagesList.Add(currentDocumentPages);
            }

            message = string.Empty;
            return true;
        }

        private bool TryGetPlaceholderValueForPage(int pageNumber, PdfDocument tempDocument, out string message)
        {
            // The page is appended without clearing the scratch document, so while skipping, it
            // holds every page tried so far. The range string is 1-based, hence pageNumber + 1.
            tempDocument.Pages.ImportPages(originalInputDocument, $"{pageNumber + 1}", tempDocument.Pages.Count);

            if (!taskObjects.DataExtractionManager.TryGetDataExtractionResults(profile, taskObjects.PDFInfo, tempDocument, rulesList, out List<DataExtractionResult> dataResults, out message))
            {
                // As for a run's page: only a failure without any result ends the split.
                extractionFailed = dataResults == null || !dataResults.Any();
                return false;
            }

            // Success with an empty result list still counts as "no value", so the page is
            // skipped.
            return dataResults.Any();
        }

        /// <summary>
        /// Returns the cached value of the first page in the list that has one, or empty for a null
        /// list or when no listed page has a cached value.
        /// </summary>
        public string GetPlaceholderValueForDocument(List<int> pageNumbers)
        {
            if (pageNumbers == null)
            {
                return string.Empty;
            }

            foreach (int pageNumber in pageNumbers)
            {
                if (CachedPageValues.TryGetValue(pageNumber, out string placeholderValue))
                {
                    return placeholderValue ?? string.Empty;
                }
            }
            return string.Empty;
        }

        private bool TryGetPlaceholderValueForCurrentDocument(List<int> currentDocumentPages, PdfDocument tempDocument, out string message)
        {
            // Clears the scratch document, so only the last page of the list is examined, not the
            // whole run.
            while (tempDocument.Pages.Count > 0)
            {
                tempDocument.Pages.DeleteAt(tempDocument.Pages.Count - 1);
            }
            tempDocument.Pages.ImportPages(originalInputDocument, $"{currentDocumentPages.Last() + 1}", tempDocument.Pages.Count);

            bool extracted = taskObjects.DataExtractionManager.TryGetDataExtractionResults(profile, tempDocument, rulesList, out List<DataExtractionResult> dataResults, out message);
            // A page without a value still returns the rule's failed result and joins the run; a
            // failure that returns no result at all (a cancelled run, for one) ends the split.
            if (!extracted && (dataResults == null || !dataResults.Any()))
            {
                extractionFailed = true;
                return false;
            }
            // Only a successful extraction with at least one result counts; the first result's
            // value is the one used.
            bool hasPlaceholder = extracted && dataResults.Any();

            if (hasPlaceholder)
            {
                CachedPageValues[currentDocumentPages.Last()] = dataResults.First().Value;
            }

            // Before any value has been seen, every page joins, and the first value found becomes
            // the run's value.
            if (DocumentDataExtractionResult == null)
            {
                if (hasPlaceholder)
                {
                    DocumentDataExtractionResult = dataResults.First().Value;
                }
                return true;
            }

            // A page without a value, or with the same value, joins the run. A differing value
            // ends the run, and it is stored at once so that when this page is examined again as
            // the next run's first page, it compares as equal.
            if (hasPlaceholder && DocumentDataExtractionResult != dataResults.First().Value)
            {
                // If recognized text differs from the active document, create new document
                DocumentDataExtractionResult = dataResults.First().Value;
                return false;
            }

            return true;
        }
    }
}
