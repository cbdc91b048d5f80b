using System;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Stores detailed font information extracted from a PDF file.
    /// Used for font matching when writing content to existing PDFs.
    /// </summary>
    public class FontInfo
    {
        #region Properties

        /// <summary>
        /// Logical font name (FontFamilyFallback.DEFAULT_FONT or EmbeddedFont_ItemId1)
        /// </summary>
        public string Name { get; set; } = FontFamilyFallback.DEFAULT_FONT;

        /// <summary>
        /// Font size in points
        /// </summary>
        public float Size { get; set; } = 12f;

        /// <summary>
        /// Whether the font is bold
        /// </summary>
        public bool IsBold { get; set; } = false;

        /// <summary>
        /// Whether the font is italic
        /// </summary>
        public bool IsItalic { get; set; } = false;

        /// <summary>
        /// Font weight (400 = normal, 700 = bold)
        /// </summary>
        public int Weight { get; set; } = 400;

        /// <summary>
        /// Original baseline Y-position from the PDF text element (for root-element-based extraction).
        /// Used to position new text on the same line as existing text.
        /// </summary>
        public float? OriginalBaseline { get; set; } = null;

        /// <summary>
        /// Original left X-position from the PDF text element (for root-element-based extraction).
        /// Used to position text at the start of an existing line.
        /// </summary>
        public float? OriginalLeftX { get; set; } = null;

        /// <summary>
        /// True if the font size was estimated rather than read directly from the rendering matrix
        /// (e.g. derived from gap sizes or glyph pixel heights). When false, the size comes from
        /// PDFium's TextObjectFontSize, which is treated as authoritative.
        /// </summary>
        public bool SizeWasEstimated { get; set; } = false;

        /// <summary>
        /// Original BaseFont name from the PDF font dictionary (e.g. "Helvetica-Bold",
        /// "Times-Roman"). Captured alongside the standard-14 mapping in <see cref="Name"/> so we
        /// can also look up real Adobe Font Metrics later — the standard-14 entry alone gives a
        /// less accurate width than AFM-true metrics for the actual BaseFont name.
        /// </summary>
        public string? OriginalBaseFontName { get; set; }

        /// <summary>
        /// Reference to the original embedded PdfFont from the imported PDF (for Save-As).
        /// </summary>
        public PdfFont? OriginalPdfFont { get; set; } = null;

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a default FontInfo instance with standard values
        /// </summary>
        public static FontInfo Default => new FontInfo
        {
            Name = FontFamilyFallback.DEFAULT_FONT,
            Size = 12f,
            IsBold = false,
            IsItalic = false,
            Weight = 400,
            OriginalBaseline = null,
            OriginalLeftX = null,
            SizeWasEstimated = true
        };

        /// <summary>
        /// Creates a clone of this FontInfo instance
        /// </summary>
        public FontInfo Clone()
        {
            // The copy shares OriginalPdfFont with the source rather than duplicating it, so both
            // instances point at the same imported font object. Every other member is a value or
            // an immutable string, so changing the copy never alters the original. A property
            // added to the class must also be added here or clones will silently fall back to its
            // default.
            return new FontInfo
            {
                Name = this.Name,
                Size = this.Size,
                IsBold = this.IsBold,
                IsItalic = this.IsItalic,
                Weight = this.Weight,
                OriginalBaseline = this.OriginalBaseline,
                OriginalLeftX = this.OriginalLeftX,
                SizeWasEstimated = this.SizeWasEstimated,
                OriginalBaseFontName = this.OriginalBaseFontName,
                OriginalPdfFont = this.OriginalPdfFont // Reference copy - same PdfFont used for both
            };
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns a string representation of the font info for debugging
        /// </summary>
        public override string ToString()
        {
            // Each style word carries a trailing space so they join without extra logic. Example:
            // bold italic Helvetica at 10 gives "Helvetica 10pt Bold Italic " before trimming.
            string style = string.Empty;
            if (IsBold) style += "Bold ";
            if (IsItalic) style += "Italic ";

            // Trim removes the trailing space left by the style words, or the one after "pt" when
            // neither flag is set, giving "Helvetica 10pt" for a plain font.
            return $"{Name} {Size}pt {style}".Trim();
        }

        #endregion
    }
}
