/*
 * Splits the pages into consecutive chunks, each the longest run from its start page whose
 * standalone saved copy fits the configured megabyte limit. GetMaxPageCount picks the run length
 * by doubling and then a binary search, and FitsInSize measures each candidate by saving those
 * pages to memory.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes;

internal sealed class SplitterByRangeSize
{
    private PdfDocument _sourceDoc;
    private SplittingSettings _splittingSettings;

    public SplitterByRangeSize(PdfDocument sourceDoc, SplittingSettings splitingSettings)
    {
        _sourceDoc = sourceDoc;
        _splittingSettings = splitingSettings;
    }

    public bool TryGetGrouping(out List<List<int>> resultList, out string error)
    {
        error = string.Empty;
        resultList = [];

        int sourceDocCount = _sourceDoc.Pages.Count;
        int start = 0;

        while (start < sourceDocCount)
        {
            int size = GetMaxPageCount(start, sourceDocCount - start);

            resultList.Add(Enumerable.Range(start, size).ToList());

            start += size;
        }

        return string.IsNullOrEmpty(error);
    }

    private int GetMaxPageCount(int pageIndex, int maxRestPage)
    {
        if (maxRestPage <= 1) return 1;

        // best starts at 1 untested, so each chunk has at least one page even when that page alone
        // exceeds the limit, and TryGetGrouping always advances.
        int best = 1;
        int hi = 2;

        while (FitsInSize(pageIndex, hi))  //bis zum Limit fahren
        {
            best = hi;
            if (hi == maxRestPage) return maxRestPage;
            hi = Math.Min(hi * 2, maxRestPage);
        }

        // If 4 pages fit and 8 fail, the search narrows to 4..7; rounding mid up stops lo = mid
        // from looping forever. The search relies on size growing with page count.
        int lo = best;
        int high = hi - 1;

        while (lo < high)
        {
            int mid = (lo + high + 1) / 2;
            if (FitsInSize(pageIndex, mid))
                lo = mid;
            else
                high = mid - 1;
        }

        return lo;
    }

    private bool FitsInSize(int pageIndex, int pageCount)
    {
        ProcessingHeartbeat.Tick();

        long result = 0;
        using (PdfDocument cloneDoc = PdfDocument.CreateNew(null))
        {
            // ImportPages takes a 1-based inclusive range, hence the +1 on both ends.
            cloneDoc.Pages.ImportPages(_sourceDoc, $"{pageIndex + 1}-{pageIndex + pageCount}", 0);

            using var counterStream = new System.IO.MemoryStream();
            PdfLibraryMark.SaveWithoutLibraryMark(cloneDoc, counterStream, Patagames.Pdf.Enums.SaveFlags.NoIncremental | Patagames.Pdf.Enums.SaveFlags.BkReorganization);
            result = counterStream.Length;
        }

        var sizeMB = result / 1024f / 1024f;
        return sizeMB <= _splittingSettings.FileSizeInMB;
    }
}
