/*
 * Splits a PDF's pages into consecutive groups, one per stretch of pages that fall under the same
 * bookmark title. The constructor keeps bookmarks with a GoTo or no action and a real destination
 * page, sorts them by page and keeps one per page. TryGetGrouping then drains a queue of all page
 * indices, extending each group while GetBookmark gives the next page the same title as the
 * group's first page.
 */
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Actions;
using Patagames.Pdf.Net.Annotations;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes;

internal sealed class SplitterByBookmarks
{
    #region Member

    private SplittingSettings _splittingSettings;
    /// <summary>
    /// Starts with every page index in order and is emptied by TryGetGrouping, so a second call
    /// returns no groups.
    /// </summary>
    private Queue<int> _pageIndecies;
    private PdfDocument _sourceDoc;
    private List<(int pageIndex, string title)> _bookmarks;
    private string _error;

    #endregion

    public SplitterByBookmarks(PdfDocument sourceDoc, SplittingSettings splittingSettings)
    {
        _splittingSettings = splittingSettings;
        _sourceDoc = sourceDoc;
        _pageIndecies = new Queue<int>(Enumerable.Range(0, _sourceDoc.Pages.Count));
        _bookmarks = new List<(int pageIndex, string title)>();
        _error = string.Empty;

        _bookmarks = _sourceDoc
            .Bookmarks
            .Where(b => IsSimple(b.Action) && HasDestinationPage(b.Destination))
            .Select(b => (b.Destination.PageIndex, b.Title)).OrderBy(b => b.PageIndex).ToList();

        //doppelte Lesezeichen am selben Seitenanfang entfernen
        for (int i = _bookmarks.Count - 1; i > 0; i--)
        {
            // Sorting makes same-page bookmarks adjacent, and OrderBy is stable, so the
            // first-listed bookmark for a page survives; walking backward keeps RemoveAt from
            // skipping entries.
            if (_bookmarks[i].pageIndex == _bookmarks[i - 1].pageIndex)
                _bookmarks.RemoveAt(i);
        }
    }

    public bool TryGetGrouping(out List<List<int>> resultList, out string error)
    {
        error = _error;
        resultList = new List<List<int>>();

        //wenn das Einlesen der Lesezeichen zum Page-Index gescheitert ist
        if (!string.IsNullOrEmpty(_error))
            return false;

        while (_pageIndecies.Any())
        {
            var bookmarkPageIndex = _pageIndecies.Dequeue();
            var group = new List<int>() { bookmarkPageIndex };
            var workingGroup = new List<int>(group);

            bool betweenBookmarks = true;

            while (betweenBookmarks && _pageIndecies.Any())
            {
                // Peeking before dequeuing leaves a page that starts a new title in the queue to
                // open the next group; with bookmarks at pages 0 and 3 in six pages this yields
                // [0,1,2] and [3,4,5].
                var pageIndex = _pageIndecies.Peek();

                group = workingGroup.ToList();
                workingGroup.Add(pageIndex);

                betweenBookmarks = AreOnSameBookmark(workingGroup);
                if (betweenBookmarks)
                {
                    group = workingGroup.ToList();
                    _pageIndecies.Dequeue();
                }
            }

            if (group.Any())
                resultList.Add(group);
        }

        return string.IsNullOrEmpty(error);
    }

    public string GetBookmark(int pageIndex)
    {
        // Pages before the first bookmark get an empty title and so form one leading group;
        // otherwise the last sorted bookmark at or before the page wins.
        var currentBookmark = string.Empty;
        for (int i = 0; i < _bookmarks.Count; i++)
        {
            if (_bookmarks[i].pageIndex <= pageIndex)
                currentBookmark = _bookmarks[i].title;
        }
        return currentBookmark;
    }

    private bool AreOnSameBookmark(List<int> list)
    {
        if (GetBookmark(list.First()) == GetBookmark(list.Last()))
            return true;
        else
            return false;
    }

    private static bool IsSimple(PdfAction a)
    {
        return a == null || a.ActionType == Patagames.Pdf.Enums.ActionTypes.ACTION_GOTO;
    }

    private static bool HasDestinationPage(PdfDestination d)
    {
        return d is not null && d.PageIndex > -1;
    }
}
