/*
 * Splits a PDF's pages into runs of consecutive pages that have text, and drops the blank pages.
 * The constructor queues every page index, and GetSeparationPageIndexes drains that queue. An
 * instance therefore gives its groups once; a later call finds the queue empty and returns none.
 * Comparing reports whether a page has non-whitespace text.
 */
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;
using PDFShared.Classes;

namespace PDFShared._ProcessingTasks
{
  internal sealed class NoTextSeparation
  {
    private readonly PdfDocument inputPdfDocument;
    private readonly PdfDocument textInputPdfDocument;

    private readonly Queue<int> allPageIndexes;
    private readonly SplittingSettings settings;

    public NoTextSeparation(PdfDocument inputPdfDocument, SplittingSettings settings, PdfDocument textInputPdfDocument = null)
    {
      this.inputPdfDocument = inputPdfDocument;
      // Page indexes come from inputPdfDocument's page count, and text is read at those same
      // indexes from this document.
      this.textInputPdfDocument = textInputPdfDocument ?? inputPdfDocument;
      allPageIndexes = new Queue<int>(Enumerable.Range(0, this.inputPdfDocument.Pages.Count));
      this.settings = settings;
    }

    public bool GetSeparationPageIndexes(out List<List<int>> separationPageIndexes, out string errorMessage)
    {
      errorMessage = string.Empty;
      separationPageIndexes = [];

      // Page 0 always starts a group, even when blank. For pages [text, blank, blank, text] the
      // groups are [0] and [3].
      while (allPageIndexes.Any())
      {
        var pageIndexes = new List<int> { allPageIndexes.Dequeue() };
        if (separationPageIndexes.Any() && !Comparing(pageIndexes))
          continue;
        var lastPageIndexes = new List<int>(pageIndexes);

        var matchingFound = true;
        while (matchingFound && allPageIndexes.Any())
        {
          var pageIndex = allPageIndexes.Peek();
          lastPageIndexes = pageIndexes.ToList();

          pageIndexes.Add(pageIndex);
          matchingFound = Comparing(pageIndexes);
          if (matchingFound)
            lastPageIndexes = pageIndexes.ToList();

          // The page is dequeued even when it had no text, so the blank page that ends a run is
          // dropped rather than starting the next group.
          allPageIndexes.Dequeue();
        }

        if (lastPageIndexes.Any())
          separationPageIndexes.Add(lastPageIndexes);
      }

      return string.IsNullOrEmpty(errorMessage);
    }

    private bool Comparing(List<int> indexes)
    {
      // Only the last index is read, because the earlier ones were checked as they were added.
      return !string.IsNullOrWhiteSpace(PDFDataProvider.GetPageTextAndDisposePage(textInputPdfDocument, indexes.Last()));
    }
  }
}
