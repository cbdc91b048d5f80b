using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared
{
    /// <summary>
    /// Compares a document with its PDF/A conversion: counts the annotations of each page that the
    /// converted copy no longer holds. Zero means nothing is missing.
    /// </summary>
    internal static class PdfAGafMarkGenerator
    {
        internal sealed class Stats
        {
            internal readonly SortedDictionary<int, int> MissingByPage = new SortedDictionary<int, int>();

            public override string ToString() => string.Join(", ", MissingByPage.Select(_ => $"S.{_.Key + 1}: {_.Value}"));
        }

        internal static int Apply(Stream original, Stream converted, out Stats stats, string password)
        {
            stats = new Stats();
            using PdfDocument source = PdfDocument.Load(original, null, password);
            using PdfDocument output = PdfDocument.Load(converted, null, password);
            for (int i = 0; i < source.Pages.Count; i++)
            {
                int before = source.Pages[i].Annots?.Count ?? 0;
                int after = i < output.Pages.Count ? output.Pages[i].Annots?.Count ?? 0 : 0;
                if (before > after)
                    stats.MissingByPage[i] = before - after;
            }
            return stats.MissingByPage.Values.Sum();
        }
    }
}
