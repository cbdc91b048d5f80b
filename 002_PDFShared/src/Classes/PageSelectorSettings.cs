/*
 * Holds the choice of which pages PageSelector should take: a selection type, a page-range string
 * and a search text. PageSelector reads PageRange only for the PageRange type and SearchText only
 * for the two text types. The static helpers give a display string per type, check a range string
 * against a localized regex pattern, and parse range text into sorted, distinct 1-based page
 * numbers.
 */
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    public class PageSelectorSettings
    {
        /// <summary>
        /// Left at its default, this is AllPages, member 0 of SelectionTypes.
        /// </summary>
        private SelectionTypes _SelectionType;
        private string _PageRange = string.Empty;
        private string _SearchText = string.Empty;

        #region Public Properties

        public SelectionTypes SelectionType { get => _SelectionType; set => _SelectionType = value; }
        public string PageRange { get => _PageRange; set => _PageRange = value; }
        public string SearchText { get => _SearchText; set => _SearchText = value; }

        #endregion

        #region Public Methods

        public static string GetSelectionTypeDescription(SelectionTypes type) => type switch
        {
            SelectionTypes.AllPages => SharedGlobalStrings.PageSelectorSettings_AllPages,
            SelectionTypes.FirstPage => SharedGlobalStrings.PageSelectorSettings_FirstPage,
            SelectionTypes.LastPage => SharedGlobalStrings.PageSelectorSettings_LastPage,
            SelectionTypes.PageRange => SharedGlobalStrings.PageSelectorSettings_PageRange,
            SelectionTypes.PagesContainingText => SharedGlobalStrings.PageSelectorSettings_PagesContainingText,
            SelectionTypes.PagesNotContainingText => SharedGlobalStrings.PageSelectorSettings_PagesNotContainingText,
            _ => string.Empty,
        };

        /// <summary>
        /// Blank input fails before any regex runs. The pattern comes from the localized resource
        /// through Loc.Tx and is matched case-insensitively. Regex.IsMatch succeeds on a match
        /// anywhere in the string unless the pattern itself is anchored.
        /// </summary>
        public static bool IsValidPageRange(string range)
        {
            if (string.IsNullOrWhiteSpace(range))
            {
                return false;
            }

            return Regex.IsMatch(range, Loc.Tx(1, 1, SharedGlobalStrings.SeiteEinePdf), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// This returns 1-based page numbers, whereas PageSelector's private parser returns
        /// zero-based indices under the same rules. For example, "3-1; 2" with maxPages 5 gives [1,
        /// 2, 3].
        /// </summary>
        public static List<int> ParsePageRange(string range, int maxPages)
        {
            var resultPages = new HashSet<int>();

            if (string.IsNullOrWhiteSpace(range))
            {
                return [];
            }

            var parts = range.Split([',', ';'], StringSplitOptions.RemoveEmptyEntries);

            foreach (var part in parts)
            {
                var trimmed = part.Trim().ToLowerInvariant();
                // The lowercased localized text for SharedGlobalStrings.Seite is replaced by
                // maxPages before parsing.
                trimmed = trimmed.Replace(Loc.Tx(1, 1, SharedGlobalStrings.Seite).ToLowerInvariant(), maxPages.ToString());

                if (trimmed.Contains('-'))
                {
                    var rangeParts = trimmed.Split('-');
                    if (rangeParts.Length == 2 && int.TryParse(rangeParts[0].Trim(), out int start) && int.TryParse(rangeParts[1].Trim(), out int end))
                    {
                        var minPage = Math.Min(start, end);
                        var maxPage = Math.Max(start, end);

                        // Bounds are clamped to 1..maxPages, so parts lying wholly outside add
                        // nothing.
                        for (int i = Math.Max(1, minPage); i <= Math.Min(maxPages, maxPage); i++)
                        {
                            resultPages.Add(i);
                        }
                    }
                }
                else if (int.TryParse(trimmed, out int pageNum) && pageNum >= 1 && pageNum <= maxPages)
                {
                    resultPages.Add(pageNum);
                }
            }

            return [.. resultPages.OrderBy(x => x)];
        }

        #endregion

        #region Types

        public enum SelectionTypes
        {
            AllPages,
            FirstPage,
            LastPage,
            PageRange,
            PagesContainingText,
            PagesNotContainingText
        }

        #endregion
    }
}
