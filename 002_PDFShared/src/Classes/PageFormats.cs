/*
 * Sorts page sizes into ISO A0–A5 or Other, names formats, joins a set of formats into compact
 * text, and picks a document's pages by format. Classify converts points to millimetres with the
 * shorter side as width, so portrait and landscape classify alike. It first looks for a near match
 * within the tolerance, then falls back to the smallest format the page fits inside.
 */
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    public static class PageFormats
    {
        /// <summary>
        /// Used both as the near-match band and as the slack in the fit test.
        /// </summary>
        public const double TolerancePercent = 3;

        /// <summary>
        /// Ordered smallest to largest: Classify treats index 0 as the smallest, and its fit loop
        /// returns the first, smallest format that contains the page.
        /// </summary>
        private static readonly (PageFormat Format, double WidthMm, double HeightMm)[] _formats = new (PageFormat, double, double)[]
        {
            (PageFormat.A5, 148, 210),
            (PageFormat.A4, 210, 297),
            (PageFormat.A3, 297, 420),
            (PageFormat.A2, 420, 594),
            (PageFormat.A1, 594, 841),
            (PageFormat.A0, 841, 1189),
        };

        private static readonly IReadOnlyList<PageFormat> _all = new[]
        {
            PageFormat.A0, PageFormat.A1, PageFormat.A2, PageFormat.A3, PageFormat.A4, PageFormat.A5, PageFormat.Other,
        };

        public static IReadOnlyList<PageFormat> All => _all;

        public static PageFormat Classify(double widthPoints, double heightPoints)
        {
            if (double.IsNaN(widthPoints) || double.IsNaN(heightPoints) || widthPoints <= 0 || heightPoints <= 0)
                return PageFormat.Other;

            // 2.8346… points per millimetre (72 / 25.4). For example, 595×842 points gives about
            // 209.9×297.0 mm, which is A4.
            var widthMm = System.Math.Min(widthPoints, heightPoints) / 2.834645669291339;
            var heightMm = System.Math.Max(widthPoints, heightPoints) / 2.834645669291339;
            var tol = TolerancePercent / 100.0;

            foreach (var (format, w, h) in _formats)
            {
                if (System.Math.Abs(widthMm - w) <= w * tol && System.Math.Abs(heightMm - h) <= h * tol)
                    return format;
            }

            // A page below A5 minus tolerance on both sides is Other. If only one side is short,
            // the page goes on to the fit loop.
            if (widthMm < _formats[0].WidthMm * (1 - tol) && heightMm < _formats[0].HeightMm * (1 - tol))
                return PageFormat.Other;

            // A US Letter page (612×792 points, 215.9×279.4 mm) misses every near match. It fails
            // A5 here (152.4 mm limit) and fits A4 (216.3×305.9 mm).
            foreach (var (format, w, h) in _formats)
            {
                if (widthMm <= w * (1 + tol) && heightMm <= h * (1 + tol))
                    return format;
            }

            // Reached only when a side exceeds A0 plus tolerance.
            return PageFormat.Other;
        }

        public static string GetName(PageFormat format)
        {
            if (format == PageFormat.Other)
                return SharedGlobalStrings.AndereFormate;

            return format.ToString();
        }

        public static string GetCompactText(IEnumerable<PageFormat> formats)
        {
            // A null input yields an empty string. Sorting by enum value makes runs follow the
            // enum's numbering.
            var sorted = (formats ?? System.Linq.Enumerable.Empty<PageFormat>()).Distinct().OrderBy(f => (int)f).ToList();
            var parts = new List<string>();

            var i = 0;
            while (i < sorted.Count)
            {
                var j = i;

                // Other never joins or extends a run.
                while (j + 1 < sorted.Count && sorted[j + 1] != PageFormat.Other && (int)sorted[j + 1] == (int)sorted[j] + 1)
                    j++;

                // Only runs of three or more become "first-last" text. Shorter runs and Other are
                // listed one by one, with Other shown through GetName.
                if (sorted[i] != PageFormat.Other && (j - i + 1) >= 3)
                    parts.Add($"{sorted[i]}-{sorted[j]}");
                else
                    for (var k = i; k <= j; k++)
                        parts.Add(GetName(sorted[k]));

                i = j + 1;
            }

            return string.Join(" / ", parts);
        }

        /// <summary>
        /// Returns 1-based page numbers whose class is in formats. A null document or null or empty
        /// formats gives an empty list.
        /// </summary>
        public static List<int> SelectPages(PdfDocument document, ICollection<PageFormat> formats)
        {
            var result = new List<int>();

            if (document == null || formats == null || formats.Count == 0)
                return result;

            for (var i = 0; i < document.Pages.Count; i++)
            {
                var page = document.Pages[i];
                if (formats.Contains(Classify(page.Width, page.Height)))
                    result.Add(i + 1);
            }

            return result;
        }
    }
}
