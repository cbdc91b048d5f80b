/*
 * Groups the zero-based page indices of a PDF into ranges for splitting, judged by the text on
 * each page. Both classes queue every page index of the source document but read text from an
 * optional extraction document, which defaults to the source. SplitByPageRangesTask opens a group
 * at a page that meets the "from" criteria, closes it at one that meets the "to" criteria, and
 * drops pages between groups. SplitByPageRangesChangingStartAndDelStart starts the next group
 * right after each stop page. errorMessage stays empty in both, so both return true.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _ExtDLLOCRTemplatesService
{
    #region SplitByPageRangesTask
    /// <summary>
    /// Split by page ranges Task
    /// </summary>
    internal sealed class SplitByPageRangesTask
    {
        private PdfDocument _documentSource;
        /// <summary>
        /// Page indices come from the source's page count, so this document needs at least as many
        /// pages as the source.
        /// </summary>
        private PdfDocument _documentExtraction;
        /// <summary>
        /// PerformSplitAction consumes this queue, so each instance is single-use; a second call
        /// returns no groups.
        /// </summary>
        private Queue<int> _queue;
        private SplittingSettings _settings;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="document"></param>
        /// <param name="settings"></param>
        /// <param name="documentExtraction"></param>
        public SplitByPageRangesTask(PdfDocument document, SplittingSettings settings, PdfDocument documentExtraction = null)
        {
            _documentSource = document;
            _documentExtraction = documentExtraction ?? document;
            _queue = new Queue<int>(Enumerable.Range(0, _documentSource.Pages.Count));
            _settings = settings;
        }

        public bool PerformSplitAction(out List<List<int>> pagesGrouped, out string errorMessage)
        {
            errorMessage = string.Empty;
            pagesGrouped = new List<List<int>>();

            // Pages skipped here before a start page belong to no group.
            void dequeueRemainingItemsIfNotStartPage()
            {
                while (_queue.Any() && !IsStart(_queue.Peek())) _queue.Dequeue();
            }

            while (_queue.Any())
            {
                dequeueRemainingItemsIfNotStartPage();

                List<int> pageGroup = new List<int>();

                while (_queue.Any())
                {
                    // The stop page is kept in its group. Example: for pages 0–5 with starts on 0
                    // and 3 and stops on 1 and 4, the groups are [0,1] and [3,4]; pages 2 and 5
                    // are dropped.
                    if (!IsStop(_queue.Peek()))
                    {
                        pageGroup.Add(_queue.Dequeue());
                        continue;
                    }
                    pageGroup.Add(_queue.Dequeue());
                    break;
                }
                // When no start page remains, the inner loop gets nothing and no empty group is
                // added.
                if (pageGroup.Any())
                {
                    pagesGrouped.Add(pageGroup);
                }

            }
            return string.IsNullOrEmpty(errorMessage);
        }

        private bool IsStart(int pageIndex)
        {
            string text = PDFDataProvider.GetPageTextAndDisposePage(_documentExtraction, pageIndex);
            // A page with blank text never starts a group, even when both criteria are empty.
            if (string.IsNullOrWhiteSpace(text)) return false;
            // An empty criterion counts as met; the contains and does-not-contain tests must both
            // hold.
            bool containsOk = string.IsNullOrWhiteSpace(_settings.FromPagesContaining)
                              || Filter.IsValidProperty(_settings.FromPagesContaining, text, Filter.ComparisonOperators.Contains, false);
            bool containsNotOk = string.IsNullOrWhiteSpace(_settings.FromPagesNotContaining)
                              || Filter.IsValidProperty(_settings.FromPagesNotContaining, text, Filter.ComparisonOperators.DoesNotContain, false);

            if (containsOk && containsNotOk) return true;
            return false;
        }

        private bool IsStop(int pageIndex)
        {
            string text = PDFDataProvider.GetPageTextAndDisposePage(_documentExtraction, pageIndex);
            // A blank page never closes a group, so a group without a matching stop runs to the
            // last page.
            if (string.IsNullOrWhiteSpace(text)) return false;
            bool containsOk = string.IsNullOrWhiteSpace(_settings.ToPagesContaining)
                              || Filter.IsValidProperty(_settings.ToPagesContaining, text, Filter.ComparisonOperators.Contains, false);
            bool containsNotOk = string.IsNullOrWhiteSpace(_settings.ToPagesNotContaining)
                              || Filter.IsValidProperty(_settings.ToPagesNotContaining, text, Filter.ComparisonOperators.DoesNotContain, false);
            if (containsOk && containsNotOk) return true;
            return false;
        }
    }
    #endregion

    #region SplitByPageRangesChangingStartAndDelStart
    /// <summary>
    /// Split by page ranges Task
    /// </summary>
    internal sealed class SplitByPageRangesChangingStartAndDelStart
    {
        private PdfDocument _documentSource;
        private PdfDocument _documentExtraction;
        private Queue<int> _queue;
        private SplittingSettings _settings;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="document"></param> 
        /// <param name="settings"></param>
        /// <param name="documentExtraction"></param>
        public SplitByPageRangesChangingStartAndDelStart(PdfDocument document, SplittingSettings settings, PdfDocument documentExtraction = null)
        {
            _documentSource = document;
            _documentExtraction = documentExtraction ?? document;
            _queue = new Queue<int>(Enumerable.Range(0, _documentSource.Pages.Count));
            _settings = settings;
        }

        public bool PerformSplitAction(out List<List<int>> pagesGrouped, out string errorMessage)
        {
            errorMessage = string.Empty;
            pagesGrouped = new List<List<int>>();

            while (_queue.Any())
            {
                List<int> pageGroup = new List<int>();
                // tempGroup collects pages until the page just added is a valid stop. That stop
                // page ends the group and is included in it.
                List<int> tempGroup = new List<int>(pageGroup);
                bool performCheck = true;

                // Example: for pages 0–4 with stops on 1 and 3, the groups are [0,1], [2,3] and
                // [4]; trailing pages after the last stop still form a final group, so no page is
                // dropped.
                while (performCheck && _queue.Any())
                {
                    int nextPage = _queue.Peek();
                    pageGroup = tempGroup.ToList();
                    tempGroup.Add(nextPage);
                    performCheck = IsNotValidStop(tempGroup);
                    pageGroup = tempGroup.ToList();
                    _queue.Dequeue();
                }

                if (pageGroup.Any())
                {
                    pagesGrouped.Add(pageGroup);
                }

            }
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Only the last index in the list is examined; it returns false only when that page's text
        /// meets both "to" criteria.
        /// </summary>
        private bool IsNotValidStop(List<int> pageIndexs)
        {
            int pageIndex = pageIndexs.Last();
            string text = PDFDataProvider.GetPageTextAndDisposePage(_documentExtraction, pageIndex);
            if (!string.IsNullOrWhiteSpace(text))
            {
                bool containsOk = string.IsNullOrWhiteSpace(_settings.ToPagesContaining)
                                  || Filter.IsValidProperty(_settings.ToPagesContaining, text, Filter.ComparisonOperators.Contains, false);
                bool containsNotOk = string.IsNullOrWhiteSpace(_settings.ToPagesNotContaining)
                                  || Filter.IsValidProperty(_settings.ToPagesNotContaining, text, Filter.ComparisonOperators.DoesNotContain, false);

                return (containsOk && containsNotOk)
                    ? false
                    : true;
            }
            // Blank pages are never stops.
            return true;
        }
    }
    #endregion

}
