/*
 * Reads a PDF page's text, turning the marker character left for removed hyphens back into '-',
 * and picks the Unicode normalization form of a search phrase that actually occurs on a page.
 * Pure-ASCII input is returned unchanged everywhere because normalization cannot alter it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes;

public static class PdfiumPageText
{
    /// <summary>
    /// RestoreHyphens swaps this character for '-' in extracted page text.
    /// </summary>
    public const char cRemovedHyphenMarker = '\uFFFE';

    public static string GetText(PdfPage page)
    {
        return RestoreHyphens(page.Text.GetText(0, page.Text.CountChars));
    }

    public static string GetSearchPhraseAsOnPage(PdfPage page, string phrase, FindFlags flags)
    {
        if (string.IsNullOrEmpty(phrase) || phrase.All(c => c < 128))
        {
            return phrase;
        }

        // Variants are tried in the order original, NFC, NFD, and the first form found on the page
        // is returned. For example, 'é' typed as e plus U+0301 is also tried as the single U+00E9.
        foreach (var variant in GetSpellingVariants(phrase))
        {
            if (page.Text.Find(variant, flags, 0) != null)
            {
                return variant;
            }
        }

        return phrase;
    }

    public static IEnumerable<string> GetSpellingVariants(string text)
    {
        if (string.IsNullOrEmpty(text) || text.All(c => c < 128))
        {
            return new[] { text };
        }

        try
        {
            return new[]
            {
                text,
                text.Normalize(NormalizationForm.FormC),
                text.Normalize(NormalizationForm.FormD),
            }.Distinct().ToArray();
        }
        catch (ArgumentException)
        {
            // Normalize throws ArgumentException on invalid code points such as a lone surrogate,
            // so only the input itself is offered.
            return new[] { text };
        }
    }

    public static string GetComposed(string text)
    {
        if (string.IsNullOrEmpty(text) || text.All(c => c < 128))
        {
            return text;
        }

        try
        {
            return text.IsNormalized(NormalizationForm.FormC) ? text : text.Normalize(NormalizationForm.FormC);
        }
        catch (ArgumentException)
        {
            return text;
        }
    }

    public static string RestoreHyphens(string text)
    {
        // Returns the same instance when no marker is present.
        return string.IsNullOrEmpty(text) || text.IndexOf(cRemovedHyphenMarker) < 0
            ? text
            : text.Replace(cRemovedHyphenMarker, '-');
    }
}
