/*
 * Groups a PDF's page indexes into chunks for a split preview. A chunk begins at a page whose text
 * is non-blank and passes the FromPagesContaining and FromPagesNotContaining settings. It runs up
 * to the page before the next such page, and pages before the first such page are dropped. The
 * constructor queues every page index and TryCreatePreview drains that queue, so an instance
 * yields one preview and a second call returns an empty list. For six pages with matching text on
 * pages 1 and 4 the result is [[1,2,3],[4,5]].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Helper class to produce a preview splitting options based on a PDF document and user-selected file parameters.
    /// </summary>
    internal sealed class PreviewSplitter
    {
        private PdfDocument? _splitDocument;
        /// <summary>
        /// Source of the page text that drives the split; the constructor falls back to the split
        /// document, so the null-forgiving reads below see a value.
        /// </summary>
        private PdfDocument? _searchDocument;
        /// <summary>
        /// Pages not yet placed in a chunk, in ascending order; TryCreatePreview consumes it.
        /// </summary>
        private Queue<int> _pageIndexesning;
        private SplittingSettings _splittingSettings;

        public PreviewSplitter(PdfDocument document, SplittingSettings settings, PdfDocument? search = null)
        {
            _splitDocument = document;
            _searchDocument = search ?? document;
            _pageIndexesning = new Queue<int>(Enumerable.Range(0, _splitDocument.Pages.Count));
            _splittingSettings = settings;
        }

        /// <summary>
        /// Generates a split preview
        /// </summary>
        /// <param name="result">Output, where the result will be written to.</param>
        /// <param name="errorMessage">Output, where the error message will be written to.</param>
        /// <returns>True/False, whether the operation succeeded.</returns>
        public bool TryCreatePreview(out List<List<int>> result, out string errorMessage)
        {
            errorMessage = string.Empty;
            result = new List<List<int>>();

            // Skip leading pages until one can open a chunk; if none can, the queue empties and
            // the result stays empty.
            while (_pageIndexesning.Any() && !CanStartChunk(_pageIndexesning.Peek()))
            {
                _pageIndexesning.Dequeue();
            }

            while (_pageIndexesning.Any())
            {
                List<int> currentRange = new List<int>() { _pageIndexesning.Dequeue() };
                List<int> extendedRange = new List<int>(currentRange);
                bool hasMore = true;

                while (hasMore && _pageIndexesning.Any())
                {
                    int nextIndex = _pageIndexesning.Peek();

                    // Snapshot taken before the peeked page is added, so a peeked page that opens
                    // a new chunk stays in the queue and out of this one.
                    currentRange = extendedRange.ToList();
                    extendedRange.Add(nextIndex);
                    // False means the peeked page opens the next chunk; the outer loop then
                    // dequeues it as that chunk's first page without checking it again.
                    hasMore = CanExtendChunk(extendedRange);
                    if (hasMore)
                    {
                        currentRange = extendedRange.ToList();
                        _pageIndexesning.Dequeue();
                    }
                }

                if (currentRange.Any())
                {
                    result.Add(currentRange);
                }

            }


            return string.IsNullOrEmpty(errorMessage);
        }

        private bool CanStartChunk(int pageIndex)
        {
            string text = PDFDataProvider.GetPageTextAndDisposePage(_searchDocument!, pageIndex);
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            // An empty setting imposes no condition; otherwise the Filter check must accept the
            // page text.
            bool containingCondition = string.IsNullOrWhiteSpace(_splittingSettings.FromPagesContaining) ||
                                       Filter.IsValidProperty(_splittingSettings.FromPagesContaining, text,
                                           Filter.ComparisonOperators.Contains, false);
            bool notContainingCondition = string.IsNullOrWhiteSpace(_splittingSettings.FromPagesNotContaining) ||
                                           Filter.IsValidProperty(_splittingSettings.FromPagesNotContaining, text,
                                               Filter.ComparisonOperators.DoesNotContain, false);

            return containingCondition && notContainingCondition;
        }

        /// <summary>
        /// Only the newest page in the list is examined. A non-blank page passing both filters
        /// returns false and becomes the next chunk's start; any other page joins the current
        /// chunk.
        /// </summary>
        private bool CanExtendChunk(List<int> pageIndexes)
        {
            string text = PDFDataProvider.GetPageTextAndDisposePage(_searchDocument!, pageIndexes.Last());
            // Blank pages cannot start a chunk, so they always stay with the preceding one.
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            bool containingCondition = string.IsNullOrWhiteSpace(_splittingSettings.FromPagesContaining) ||
                                       Filter.IsValidProperty(_splittingSettings.FromPagesContaining, text,
                                           Filter.ComparisonOperators.Contains, false);
            bool notContainingCondition = string.IsNullOrWhiteSpace(_splittingSettings.FromPagesNotContaining) ||
                                           Filter.IsValidProperty(_splittingSettings.FromPagesNotContaining, text,
                                               Filter.ComparisonOperators.DoesNotContain, false);

            if (containingCondition && notContainingCondition)
            {
                return false;
            }

            return true;
        }
    }
}
