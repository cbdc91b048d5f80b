/*
 * Builds a short OCR hint for a file from a recommendation lookup, returning an empty string when
 * nothing is found or the lookup throws.
 */
using PDFShared;
using PDFShared.Classes;

public static class OcrHints
{
    public static string GetOcrHint(string fileName)
    {
        try
        {
            // A positive recommendation picks the first hint, zero or below the second, each after
            // the same prefix.
            if (OcrRecommendationHelper.TryGetOcrRecommendation(fileName, out int recommendation,
                    out bool found) && found)
                return StringTable.Get(25303789) + (recommendation > 0
                    ? SharedGlobalStrings.ScanKaumTextHinweis
                    : SharedGlobalStrings.ScanOhneTextebeneHinweis);
        }
        catch
        {
            // Ignore
        }

        return string.Empty;
    }
}
