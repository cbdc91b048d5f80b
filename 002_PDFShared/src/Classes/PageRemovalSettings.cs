/*
 * Collects the settings for removing pages from a PDF and parses page-range text. Pages can be
 * matched by page text or by barcode value, by a minimum character count, by odd or even position,
 * or by an explicit range string. ParsePageRanges turns input such as "1-3, 5; 8" into sorted,
 * distinct 1-based page numbers clamped to the page count. TryParsePageRanges wraps it so that
 * exceptions become a false result. HasAnyCriteria tells whether any text, character-count, parity
 * or range rule is set.
 */
using PDFShared.Classes._Data;
using System.Linq;

namespace PDFShared.Classes
{
    public class PageRemovalSettings
    {
        /// <summary>
        /// Left at its default, this is PageText, member 0 of the enum.
        /// </summary>
        private RemovalCriterionTypes _RemovalCriterionType;
        private Barcode.Formats _BarcodeFormat = Barcode.Formats.QRCode;
        private Barcode.Preprocessings _BarcodePreprocessing = Barcode.Preprocessings.Balanced;
        private string _RemovePagesContaining = string.Empty;
        private string _RemovePagesNotContaining = string.Empty;
        /// <summary>
        /// This is the threshold paired with RemovePagesWithLessThanXCharacters, and it starts at
        /// 10.
        /// </summary>
        private int _MinNumberOfCharacters = 10;

        private bool _RemovePagesWithoutBarcode;
        private bool _RemovePagesWithLessThanXCharacters;
        /// <summary>
        /// The value uses the syntax that ParsePageRanges reads: numbers and from-to pairs
        /// separated by commas or semicolons.
        /// </summary>
        private string _PageRangesToRemove = string.Empty;

        #region Types

        public enum RemovalCriterionTypes
        {
            PageText,
            BarcodeValue
        }

        #endregion

        #region Public Properties

        public RemovalCriterionTypes RemovalCriterionType { get => _RemovalCriterionType; set => _RemovalCriterionType = value; }
        public Barcode.Formats BarcodeFormat { get => _BarcodeFormat; set => _BarcodeFormat = value; }
        public Barcode.Preprocessings BarcodePreprocessing { get => _BarcodePreprocessing; set => _BarcodePreprocessing = value; }
        public bool RemovePagesWithoutBarcode { get => _RemovePagesWithoutBarcode; set => _RemovePagesWithoutBarcode = value; }
        public string RemovePagesContaining { get => _RemovePagesContaining; set => _RemovePagesContaining = value; }
        public string RemovePagesNotContaining { get => _RemovePagesNotContaining; set => _RemovePagesNotContaining = value; }
        public bool RemovePagesWithLessThanXCharacters { get => _RemovePagesWithLessThanXCharacters; set => _RemovePagesWithLessThanXCharacters = value; }
        public int MinNumberOfCharacters { get => _MinNumberOfCharacters; set => _MinNumberOfCharacters = value; }

        public PageNumberOptions PageNumberOption { get; set; } = PageNumberOptions.None;
        public string PageRangesToRemove { get => _PageRangesToRemove; set => _PageRangesToRemove = value; }

        #endregion

        #region Public Methods

        public static string GetRemovalCriterionTypeDescription(RemovalCriterionTypes type) => type switch
        {
            RemovalCriterionTypes.PageText => SharedGlobalStrings.Seitentext,
            RemovalCriterionTypes.BarcodeValue => SharedGlobalStrings.BarcodeWert,
            _ => string.Empty,
        };

        public static string GetPageNumberOptionDescription(PageNumberOptions option) => option switch
        {
            PageNumberOptions.None => SharedGlobalStrings.KeineEinschraenkung,
            PageNumberOptions.RemoveOddPages => SharedGlobalStrings.UngeradeSeitenEntfernen,
            PageNumberOptions.RemoveEvenPages => SharedGlobalStrings.GeradeSeitenEntfernen,
            _ => string.Empty,
        };

        public enum PageNumberOptions
        {
            None,
            RemoveOddPages,
            RemoveEvenPages
        }

        /// <summary>
        /// The result holds 1-based page numbers in ascending order without duplicates. Collecting
        /// into a HashSet means overlapping parts such as "1-3,2" add page 2 only once. Parts that
        /// cannot be parsed are skipped, not reported.
        /// </summary>
        public static List<int> ParsePageRanges(string pageRanges, int totalPages)
        {
            var resultPages = new HashSet<int>();

            if (string.IsNullOrWhiteSpace(pageRanges))
            {
                // Null or blank input returns an empty list before totalPages is used.
                return [];
            }

            // Commas and semicolons both separate parts. Empty entries, such as the one in "1,,3",
            // are dropped.
            var rangeParts = pageRanges.Split([',', ';'], StringSplitOptions.RemoveEmptyEntries);

            foreach (var part in rangeParts)
            {
                var range = part.Trim().ToLowerInvariant();
                // The part is lowercased, and each occurrence of the lowercased localized text
                // from Loc.Tx for SharedGlobalStrings.Seite is replaced by the total page count.
                // That text can therefore stand in for the last page number.
                range = range.Replace(Loc.Tx(1, 1, SharedGlobalStrings.Seite).ToLowerInvariant(), totalPages.ToString());

                if (range.Contains('-'))
                {
                    var indices = range.Split('-');

                    // A range needs exactly two parts that are both integers. "1-2-3" has three
                    // parts, and "-3" has an empty first part, so both are ignored silently.
                    if (indices.Length == 2 && int.TryParse(indices[0].Trim(), out int start) && int.TryParse(indices[1].Trim(), out int end))
                    {
                        // Reversed bounds are accepted, so "5-2" is read as 2 to 5. The loop also
                        // clamps to 1..totalPages: with 4 pages, "0-9" yields 1, 2, 3, 4 and "7-9"
                        // yields nothing.
                        var min = Math.Min(start, end);
                        var max = Math.Max(start, end);

                        for (int i = Math.Max(1, min); i <= Math.Min(totalPages, max); i++)
                        {
                            resultPages.Add(i);
                        }
                    }
                }
                else if (int.TryParse(range, out int pageNum) && pageNum >= 1 && pageNum <= totalPages)
                {
                    resultPages.Add(pageNum);
                }
            }

            return [.. resultPages.OrderBy(x => x)];
        }

        /// <summary>
        /// On false, pages is an empty list. ParsePageRanges drops bad parts instead of throwing,
        /// so true can still come with an empty list, for example for "abc".
        /// </summary>
        public static bool TryParsePageRanges(string pageRanges, int totalPages, out List<int> pages)
        {
            try
            {
                pages = ParsePageRanges(pageRanges, totalPages);
                return true;
            }
            catch
            {
                pages = [];
                return false;
            }
        }

        /// <summary>
        /// Only the text filters, the character-count switch, the parity option and the range
        /// string are checked here.
        /// </summary>
        public bool HasAnyCriteria()
        {
            return !string.IsNullOrEmpty(RemovePagesContaining) ||
                   !string.IsNullOrEmpty(RemovePagesNotContaining) ||
                   RemovePagesWithLessThanXCharacters ||
                   PageNumberOption != PageNumberOptions.None ||
                   !string.IsNullOrEmpty(PageRangesToRemove);
        }

        #endregion
    }
}
