/*
 * Resolves a PageSelectorSettings into zero-based page indices of an open PdfDocument.
 * TryGetPageIndices switches on SelectionType. Range text goes through a private parser that
 * shifts to zero-based indices. The two text modes read every page's text through
 * TryExtractPageText and keep the pages whose match result equals the requested mode. Failures
 * come back as false with a message in errorMsg.
 */
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    public static class PageSelector
    {
        #region Public Methods

        /// <summary>
        /// pageIndices holds zero-based indices, and on false errorMsg holds the reason. A document
        /// with no pages returns true with an empty list.
        /// </summary>
        public static bool TryGetPageIndices(PageSelectorSettings settings, PdfDocument document, out List<int> pageIndices, out string errorMsg)
        {
            pageIndices = [];
            errorMsg = string.Empty;

            try
            {
                var totalPages = document.Pages.Count;
                // The early return keeps FirstPage from yielding index 0, and LastPage from
                // yielding -1, for a document with no pages.
                if (totalPages == 0)
                {
                    return true;
                }

                switch (settings.SelectionType)
                {
                    case PageSelectorSettings.SelectionTypes.AllPages:
                        pageIndices = [.. Enumerable.Range(0, totalPages)];
                        break;

                    case PageSelectorSettings.SelectionTypes.FirstPage:
                        pageIndices.Add(0);
                        break;

                    case PageSelectorSettings.SelectionTypes.LastPage:
                        // With 10 pages this adds index 9.
                        pageIndices.Add(totalPages - 1);
                        break;

                    case PageSelectorSettings.SelectionTypes.PageRange:
                        pageIndices = ParsePageRange(settings.PageRange, totalPages);
                        break;

                    case PageSelectorSettings.SelectionTypes.PagesContainingText:
                    case PageSelectorSettings.SelectionTypes.PagesNotContainingText:
                        // Both text modes share one scan. With contain true, pages that match are
                        // kept. With contain false, pages that do not match are kept, and that
                        // includes pages whose text is empty, since ShouldIncludePage returns
                        // false for them.
                        var contain = settings.SelectionType == PageSelectorSettings.SelectionTypes.PagesContainingText;
                        if (!GetPageIndicesByTextComparison(document, settings, contain, out pageIndices, out errorMsg))
                        {
                            return false;
                        }
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This reads the same syntax as PageRemovalSettings.ParsePageRanges but subtracts 1 from
        /// each page. For example, "1-3" with 5 pages gives [0, 1, 2]. Clamping happens on the
        /// 1-based numbers first, so every result stays within 0..totalPages-1.
        /// </summary>
        private static List<int> ParsePageRange(string pageRange, int totalPages)
        {
            var resultPages = new HashSet<int>();

            if (string.IsNullOrWhiteSpace(pageRange))
            {
                return [];
            }

            var rangeParts = pageRange.Split([',', ';'], StringSplitOptions.RemoveEmptyEntries);

            foreach (var part in rangeParts)
            {
                var range = part.Trim().ToLowerInvariant();
                range = range.Replace(Loc.Tx(1, 1, SharedGlobalStrings.Seite).ToLowerInvariant(), totalPages.ToString());

                if (range.Contains('-'))
                {
                    var indices = range.Split('-');

                    if (indices.Length == 2 && int.TryParse(indices[0].Trim(), out int start) && int.TryParse(indices[1].Trim(), out int end))
                    {
                        var min = Math.Min(start, end);
                        var max = Math.Max(start, end);

                        for (int i = Math.Max(1, min); i <= Math.Min(totalPages, max); i++)
                        {
                            resultPages.Add(i - 1);
                        }
                    }
                }
                else if (int.TryParse(range, out int pageNum) && pageNum >= 1 && pageNum <= totalPages)
                {
                    resultPages.Add(pageNum - 1);
                }
            }

            return [.. resultPages.OrderBy(x => x)];
        }

        private static bool GetPageIndicesByTextComparison(PdfDocument document, PageSelectorSettings settings, bool contain, out List<int> pageIndices, out string errorMsg)
        {
            pageIndices = [];
            errorMsg = string.Empty;

            // An empty search text returns true with no pages in both modes. So
            // PagesNotContainingText with no search text selects nothing.
            if (string.IsNullOrEmpty(settings.SearchText))
            {
                return true;
            }

            for (int i = 0; i < document.Pages.Count; i++)
            {
                // The first page whose text cannot be read stops the whole scan, and the indices
                // collected so far are discarded along with it.
                if (!TryExtractPageText(document, i, out var pageText, out errorMsg))
                {
                    return false;
                }

                if (ShouldIncludePage(pageText, settings) == contain)
                {
                    pageIndices.Add(i);
                }
            }

            return true;
        }

        private static bool TryExtractPageText(PdfDocument document, int pageIndex, out string pageText, out string errorMsg)
        {
            pageText = string.Empty;
            errorMsg = string.Empty;

            try
            {
                // Each page object is disposed at the end of this method, after its text is read.
                using var page = document.Pages[pageIndex];

                // A page whose Text is null is treated as empty text, which ShouldIncludePage
                // counts as a non-match.
                if (page.Text == null)
                {
                    return true;
                }

                pageText = PdfiumPageText.GetText(page);
                return true;
            }
            catch (Exception ex)
            {
                // The message shows the 1-based page number, so index 0 is reported as page 1.
                errorMsg = $"{SharedGlobalStrings.FehlerBeimAuslesenDesTextesVonSeite} {pageIndex + 1}:\n{ex.Message}";
                return false;
            }
        }

        /// <summary>
        /// This returns true only when the page text and the search text are both non-empty and
        /// Filter reports a Contains match.
        /// </summary>
        private static bool ShouldIncludePage(string pageText, PageSelectorSettings settings)
        {
            if (string.IsNullOrEmpty(pageText))
            {
                return false;
            }

            if (string.IsNullOrEmpty(settings.SearchText))
            {
                return false;
            }

            return Filter.IsValidProperty(settings.SearchText, pageText, Filter.ComparisonOperators.Contains, true);
        }

        #endregion

    }
}
