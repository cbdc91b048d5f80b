/*
 * Splits a PDF's pages into groups divided by separator pages, which are pages with text that meet
 * the PageContains and PageDoesNotContain filters. Grouping drains a queue of page indexes. The
 * first page always opens a group, later non-separator pages extend the current run or open a new
 * one, and each separator is consumed without joining any group. For pages [A, S, B, C, S] where S
 * matches, the groups are [0] and [2, 3].
 */
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;
using PDFShared.Classes;

namespace PDFShared._ProcessingTasks
{
  internal sealed class SeparatorPageWithTextSeparation
  {
    private readonly PdfDocument inputPdfDocument;
    private readonly PdfDocument textInputPdfDocument;

    private readonly Queue<int> allPageIndexes;
    private readonly SplittingSettings.SeparatorPageWithTextSplittingSettings settings;

    public SeparatorPageWithTextSeparation(PdfDocument inputPdfDocument, SplittingSettings settings, PdfDocument textInputPdfDocument = null)
    {
      this.inputPdfDocument = inputPdfDocument;
      this.textInputPdfDocument = textInputPdfDocument ?? inputPdfDocument;
      allPageIndexes = new Queue<int>(Enumerable.Range(0, this.inputPdfDocument.Pages.Count));
      this.settings = settings.SeparatorPageWithTextSettings;
    }

    public bool GetSeparationPageIndexes(out List<List<int>> separationPageIndexes, out string errorMessage)
    {
      errorMessage = string.Empty;
      separationPageIndexes = [];

      while (allPageIndexes.Any())
      {
        var pageIndexes = new List<int> { allPageIndexes.Dequeue() };
        // A second separator in a row lands here and is skipped. The check is bypassed only before
        // the first group exists, so page 0 opens a group even if it is a separator.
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

          allPageIndexes.Dequeue();
        }

        if (lastPageIndexes.Any())
          separationPageIndexes.Add(lastPageIndexes);
      }

      return string.IsNullOrEmpty(errorMessage);
    }

    private bool Comparing(List<int> indexes)
    {
      var pagetext = PDFDataProvider.GetPageTextAndDisposePage(textInputPdfDocument, indexes.Last());
      if (!string.IsNullOrWhiteSpace(pagetext))
      {
        // An empty or whitespace filter counts as met. With both filters empty, every page with
        // text is a separator and blank pages stay in groups.
        var contains = string.IsNullOrWhiteSpace(settings.PageContains) ||
            Filter.IsValidProperty(settings.PageContains, pagetext, Filter.ComparisonOperators.Contains, false);
        var doesNotContain = string.IsNullOrWhiteSpace(settings.PageDoesNotContain) ||
            Filter.IsValidProperty(settings.PageDoesNotContain, pagetext, Filter.ComparisonOperators.DoesNotContain, false);

        if (contains && doesNotContain)
            return false;
      }

      // True means the page belongs in a group: it is blank, or its text fails either filter.
      return true;
    }
  }
}
