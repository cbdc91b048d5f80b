/*
 * Decides whether a PDF's native text layer holds too little text, by comparing the trimmed
 * document text length with 20 characters per page. The path-based methods load the PDFData
 * through PDFDataProvider.Instance in TryGetCounts, and GetCounts derives both counts from it.
 * GetTextLayerState then classifies the text layer as None, HardlyAny or Usable.
 */
using System;

namespace PDFShared.Classes
{
    /// <summary>
    /// Centralises OCR recommendation logic.
    /// </summary>
    public static class OcrRecommendationHelper
    {
        /// <summary>
        /// Maximum average characters per page to classify a text layer as "hardly any text".
        /// </summary>
        public const Int32 cMaxAverageCharsPerPage = 20;
        /// <summary>
        /// Returns true and sets <paramref name="characterCount"/> and <paramref name="ocrRecommended"/>
        /// when <see cref="PDFData"/> is available for <paramref name="path"/>.
        /// </summary>
        public static Boolean TryGetOcrRecommendation(String path, out Int32 characterCount, out Boolean ocrRecommended)
        {
            ocrRecommended = false;

            // On failure characterCount stays 0 and ocrRecommended stays false, so callers must
            // check the return value.
            if (!TryGetCounts(path, out characterCount, out Int32 pageCount, out _))
            {
                return false;
            }

            ocrRecommended = GetIsOcrRecommended(characterCount, pageCount);

            return true;
        }

        public enum TextLayerStates
        {
            None,
            HardlyAny,
            Usable,
            // The main program's editors and menus list these names.
            WrongLanguage
        }

        public static Boolean TryGetTextLayerState(String path, out TextLayerStates state, out String errorMsg)
        {
            // The state stays Usable when the data cannot be loaded; only the return value shows
            // the failure.
            state = TextLayerStates.Usable;
            if (!TryGetCounts(path, out Int32 characterCount, out Int32 pageCount, out errorMsg))
            {
                return false;
            }

            state = GetTextLayerState(characterCount, pageCount);

            return true;
        }

        public static Boolean GetIsOcrRecommended(Int32 characterCount, Int32 pageCount)
        {
            // Example: with 3 pages the threshold is 60, so 59 characters recommend OCR and 60 do
            // not. A pageCount of 0 or less is treated as 1.
            return characterCount < cMaxAverageCharsPerPage * Math.Max(1, pageCount);
        }

        public static TextLayerStates GetTextLayerState(Int32 characterCount, Int32 pageCount)
        {
            // This runs before the threshold test, so an empty layer is reported as None, never as
            // HardlyAny.
            if (characterCount <= 0)
            {
                return TextLayerStates.None;
            }

            if (!GetIsOcrRecommended(characterCount, pageCount))
            {
                return TextLayerStates.Usable;
            }

            return TextLayerStates.HardlyAny;
        }

        public static TextLayerStates GetTextLayerState(PDFData pdfData)
        {
            GetCounts(pdfData, out Int32 characterCount, out Int32 pageCount);
            return GetTextLayerState(characterCount, pageCount);
        }

        private static Boolean TryGetCounts(String path, out Int32 characterCount, out Int32 pageCount, out String errorMsg)
        {
            characterCount = 0;
            // Defaults to 1 so that the per-page threshold never drops to zero.
            pageCount = 1;
            errorMsg = String.Empty;

            if (String.IsNullOrWhiteSpace(path)
                || !PDFDataProvider.Instance.TryGetPDFData(path, out PDFData pdfData,
                    out errorMsg))
            {
                return false;
            }

            GetCounts(pdfData, out characterCount, out pageCount);
            return true;
        }

        private static void GetCounts(PDFData pdfData, out Int32 characterCount, out Int32 pageCount)
        {
            // Whitespace-only text counts as 0 characters, and null data gives 0 characters and 1
            // page.
            characterCount = (pdfData?.DocumentText ?? String.Empty).Trim().Length;
            pageCount = pdfData?.Metadata?.PageCount is > 0 and Int32 metadataPageCount
                ? metadataPageCount
                : 1;
        }
    }
}
