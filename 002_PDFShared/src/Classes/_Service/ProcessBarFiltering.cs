/*
 * Splits a PDF's pages into groups by barcode. The constructor reads the barcodes of the whole
 * document once, through the shared provider, and throws if that read fails. Determine then drains
 * a queue of zero-based page indexes. Each group starts at one page and runs on through the
 * following pages until it reaches the next page that carries a barcode matching the configured
 * search phrases. IsValidBlankPage and IsBlankPage apply that same match test, with opposite
 * results. The page queue is consumed by Determine, so a second call on the same instance returns
 * no groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;
using PDFShared.Classes._Data;

namespace PDFShared.Classes._Service
{
    internal sealed class ProcessBarFiltering
    {
        private PdfDocument _document;

        /// <summary>
        /// Holds the pages not yet assigned to a group, in document order, starting from 0 to
        /// Pages.Count - 1.
        /// </summary>
        private Queue<int> _pageQueue;

        private SplittingSettings.BarcodeSettings _barcodeSettings;

        private List<PDFBarcodeData> _allBarcodes = new List<PDFBarcodeData>();
        private DataDetermination _barcodeDetermination;

        public ProcessBarFiltering(PdfDocument document, SplittingSettings settings)
        {
            _document = document;
            _pageQueue = new Queue<int>(Enumerable.Range(0, _document.Pages.Count));
            _barcodeSettings = settings.BarcodeSplittingSettings;

            _barcodeDetermination = new DataDetermination 
            { 
                BarcodePreprocessing = _barcodeSettings.Preprocessings,
                BarcodeFormat = settings.BarcodeSplittingSettings.Format
            };

            string errorMessage;
            if (!PDFBarcodeProvider.Instance.TryReadBarcodesFromDocument(
                    _document, _barcodeDetermination, out var allBarcodes, out errorMessage))
            {
                throw new Exception(errorMessage);
            }

            _allBarcodes = allBarcodes;
        }

        internal List<PDFBarcodeData> GetPDFBarcodeDatas()
        {
            return _allBarcodes;
        }

        /// <summary>
        /// Example with five pages where pages 0 and 3 carry matching barcodes. The first group
        /// takes page 0, adds pages 1 and 2, and stops at page 3, giving [0,1,2]. The second group
        /// is [3,4]. With ExcludeSeparationPages set, the barcode pages are removed, so the result
        /// is [[1,2],[4]].
        /// </summary>
        public bool Determine(out List<List<int>> pageIndexesLists, out string error)
        {
            error = string.Empty;
            pageIndexesLists = new List<List<int>>();
            if (_barcodeSettings.SkipPagesUntilFirstValidBarcode)
            {
                // Drops leading pages until the first page with a matching barcode. If no page
                // matches, the queue empties and no groups are produced.
                while (_pageQueue.Any() && !IsValidBlankPage(_pageQueue.Peek()))
                {
                    _pageQueue.Dequeue();
                }
            }

            while (_pageQueue.Any())
            {
                // The first page of each group is always taken, whether or not it carries a
                // matching barcode.
                var pageIndexes = new List<int> { _pageQueue.Dequeue() };
                var startingIndexes = new List<int>(pageIndexes);
                var isCorrectBlankPageCondition = true;
                while (isCorrectBlankPageCondition && _pageQueue.Any())
                {
                    var index = _pageQueue.Peek();
                    // Saved before the candidate is added, so if the candidate turns out to be a
                    // separator, startingIndexes still holds the group without it.
                    startingIndexes = pageIndexes.ToList();
                    pageIndexes.Add(index);
                    isCorrectBlankPageCondition = IsBlankPage(pageIndexes);
                    if (isCorrectBlankPageCondition)
                    {
                        startingIndexes = pageIndexes.ToList();
                        // Only pages accepted into the group leave the queue. A rejected separator
                        // stays queued and becomes the first page of the next group.
                        _pageQueue.Dequeue();
                    }
                }
                if (_barcodeSettings.ExcludeSeparationPages)
                {
                    startingIndexes.RemoveAll(k => IsValidBlankPage(k));
                }
                // If exclusion leaves a group empty, for example when it held only a separator
                // page, that group is dropped.
                if (startingIndexes.Any())
                {
                    pageIndexesLists.Add(startingIndexes);
                }
            }

            return string.IsNullOrEmpty(error);
        }

        private bool IsValidBlankPage(int pageIndex)
        {
            // Barcode PageNumber is one-based, hence pageIndex + 1. Barcodes with null or
            // whitespace text are ignored.
            var allValidBarcodeDatas = _allBarcodes
                                        .Where(k => k.PageNumber == pageIndex + 1)
                                        .Select(k => k.Text ?? "")
                                        .Where(k => !string.IsNullOrWhiteSpace(k))
                                        .ToList();
            // A barcode matches when it contains SearchPhraseC and does not contain
            // SearchPhraseDNC. A blank phrase leaves its condition unchecked.
            return allValidBarcodeDatas.Any(k =>
            {
                var hasValidFirstCodition = string.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseC, k, Filter.ComparisonOperators.Contains, false);
                var hasValidSecondCodition = string.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseDNC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseDNC, k, Filter.ComparisonOperators.DoesNotContain, false);

                return hasValidFirstCodition && hasValidSecondCodition;
            });
        }

        /// <summary>
        /// Only the last index in the list is tested. The result is true when that page has no
        /// matching barcode, so the page continues the current group.
        /// </summary>
        private bool IsBlankPage(List<int> pageIndexes)
        {
            var allValidBarcodeDatas = _allBarcodes
                .Where(k => k.PageNumber == pageIndexes.Last() + 1)
                .Select(k => k.Text ?? "")
                .Where(k => !string.IsNullOrWhiteSpace(k))
                .ToList();
            return !allValidBarcodeDatas.Any(k =>
            {
                var hasValidFirstCodition = string.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseC, k, Filter.ComparisonOperators.Contains, false);
                var hasValidSecondCodition = string.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseDNC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseDNC, k, Filter.ComparisonOperators.DoesNotContain, false);

                return hasValidFirstCodition && hasValidSecondCodition;
            });
        }
    }
}
