using Patagames.Pdf;
using PDFShared.Classes._Data;

namespace PDFShared
{
    /// <summary>
    /// Result of a text search operation with exact bounding box coordinates
    /// </summary>
    public class TextReplacementAreaResult
    {
        /// <summary>
        /// Indicates whether the search was successful
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Page number where the text was found
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Expanded area for redaction
        /// </summary>
        public FS_RECTF Area { get; set; }

        /// <summary>
        /// Actual bounding box of characters at the target position (no margin)
        /// </summary>
        public FS_RECTF ExactArea { get; set; }

        /// <summary>
        /// Content area
        /// </summary>
        public FS_RECTF ContentArea { get; set; }

        /// <summary>
        /// The text that was found
        /// </summary>
        public string FoundText { get; set; } = string.Empty;

        /// <summary>
        /// Keyword text that was used for search
        /// </summary>
        public string KeywordText { get; set; } = string.Empty;

        /// <summary>
        /// Error message if search was not successful
        /// </summary>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Type of text determination that produced this result
        /// </summary>
        public DataDetermination.TextDeterminations DeterminationType { get; set; }

        /// <summary>
        /// ID of the rule that produced this result
        /// </summary>
        public int RuleId { get; set; }

        /// <summary>
        /// Name of the rule that produced this result
        /// </summary>
        public string RuleName { get; set; } = string.Empty;

        /// <summary>
        /// Creates a successful result with the specified values
        /// </summary>
        public static TextReplacementAreaResult CreateSuccess(
            int pageNumber,
            FS_RECTF area,
            string foundText,
            DataDetermination.TextDeterminations determinationType,
            string keywordText = "",
            FS_RECTF? exactArea = null,
            FS_RECTF? contentArea = null)
        {
            // Exact and content areas default to the expanded area, so callers that pass only one
            // rectangle still get three usable rectangles.
            return new TextReplacementAreaResult
            {
                Success = true,
                PageNumber = pageNumber,
                Area = area,
                ExactArea = exactArea ?? area,
                ContentArea = contentArea ?? area,
                FoundText = foundText ?? string.Empty,
                KeywordText = keywordText ?? string.Empty,
                DeterminationType = determinationType
            };
        }

        /// <summary>
        /// Creates a failure result with an error message
        /// </summary>
        public static TextReplacementAreaResult CreateFailure(string errorMessage, DataDetermination.TextDeterminations determinationType = DataDetermination.TextDeterminations.Position)
        {
            // A null message is replaced by the generic error text, so ToString never shows an
            // empty reason for a failure.
            return new TextReplacementAreaResult
            {
                Success = false,
                ErrorMessage = errorMessage ?? SharedGlobalStrings.UnbekannterFehler,
                DeterminationType = determinationType
            };
        }

        /// <summary>
        /// Converts the area to a RectangleF
        /// </summary>
        public System.Drawing.RectangleF ToRectangleF()
        {
            // Use ExactArea instead of the expanded Area
            var width = ExactArea.right - ExactArea.left;
            // PDF page space has its origin at the bottom left, so top is greater than bottom and
            // the height comes out positive.
            var height = ExactArea.top - ExactArea.bottom;

            // Y is the bottom edge in page units. It is not a top-left screen coordinate.
            return new System.Drawing.RectangleF(
                ExactArea.left,
                ExactArea.bottom,
                width,
                height
            );
        }

        /// <summary>
        /// Converts ContentArea to RectangleF.
        /// Falls back to Area when ContentArea is empty.
        /// </summary>
        public System.Drawing.RectangleF ToRedactRectangleF()
        {
            // An empty or inverted content area (right <= left or top <= bottom) falls back to the
            // expanded Area. For example, left = right = 0 yields Area.
            FS_RECTF source = ContentArea.right > ContentArea.left && ContentArea.top > ContentArea.bottom
                ? ContentArea
                : Area;

            var width = source.right - source.left;
            var height = source.top - source.bottom;

            return new System.Drawing.RectangleF(
                source.left,
                source.bottom,
                width,
                height
            );
        }

        /// <summary>
        /// Converts the area to a Rectangle
        /// </summary>
        public System.Drawing.Rectangle ToRectangle()
        {
            // This uses ExactArea through ToRectangleF, not the expanded Area.
            var rectF = ToRectangleF();
            // The casts truncate toward zero. For example, X = 12.9 and Width = 40.7 give 12 and
            // 40, so the integer rectangle can be up to one unit smaller on each axis.
            return new System.Drawing.Rectangle(
                (int)rectF.X,
                (int)rectF.Y,
                (int)rectF.Width,
                (int)rectF.Height
            );
        }

        /// <summary>
        /// Returns a string representation of the search result
        /// </summary>
        public override string ToString()
        {
            if (Success)
            {
                string keywordInfo = string.IsNullOrEmpty(KeywordText) ? string.Empty : $" (Keyword: '{KeywordText}')";
                // This reports the expanded Area with two decimals, even though ToRectangleF uses
                // ExactArea.
                return $"✓ Text found on page {PageNumber}: Rect({Area.left:F2}, {Area.bottom:F2}, {Area.right:F2}, {Area.top:F2}) = '{FoundText}'{keywordInfo}";
            }
            else
            {
                return $"✗ Text replacement area search failed: {ErrorMessage}";
            }
        }
    }
}
