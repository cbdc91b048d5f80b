/*
 * Splits a PDF's pages into ranges by barcode: the constructor reads all barcodes once, and
 * TryGetPageRanges drains a queue of zero-based page indices, extending each range while
 * HasSameBarcodes finds no barcode or the reference barcode on the next page. A page with a
 * different barcode closes the range, and settings can then drop leading pages, a trailing range
 * or the barcode pages themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf.Net;
using PDFShared.Classes._Service;

namespace PDFShared.Classes.Splitting.Barcode
{
    internal sealed class RawBarcodeGroupingProvider
    {
        private readonly PdfDocument _PdfDocument;
        /// <summary>
        /// Drained by TryGetPageRanges, so pages consumed by one call are gone for later calls.
        /// </summary>
        private readonly Queue<int> _PagesToHandle;

        private readonly SplittingSettings.BarcodeSettings _SplittingSettings;
        private readonly _Data.DataDetermination _DataDetermination;
        private List<PDFBarcodeData> _Barcodes = new();

        private PDFBarcodeData? _FirstValidBarcode;

        public RawBarcodeGroupingProvider(PdfDocument pdfDocument, SplittingSettings splittingSettings)
        {
            _PdfDocument = pdfDocument;
            _PagesToHandle = new Queue<int>(Enumerable.Range(0, _PdfDocument.Pages.Count));

            this._SplittingSettings = splittingSettings.BarcodeSplittingSettings;

            this._DataDetermination = new _Data.DataDetermination
            {
                BarcodePreprocessing = _SplittingSettings.Preprocessings,
                BarcodeFormat = splittingSettings.BarcodeSplittingSettings.Format,
            };
            
            // Reading failures surface as an exception carrying the reader's message.
            if(!PDFBarcodeProvider.Instance.TryReadBarcodesFromDocument(_PdfDocument,_DataDetermination,out var barcodes, out var message))
                throw new Exception(message);

            _Barcodes = barcodes;
        }

        internal List<PDFBarcodeData> GetBarcodes()
        {
            return _Barcodes;
        }

        public bool TryGetPageRanges(out List<List<int>> pageRanges, out string errorMessage)
        {
            errorMessage = string.Empty;
            pageRanges = new List<List<int>>();
            _FirstValidBarcode = default;

            List<int> currentPageRange = new List<int>();

            if (_SplittingSettings.SkipPagesUntilFirstValidBarcode)
            {
                while (_PagesToHandle.Any() && !Contains(_PagesToHandle.Peek()))
                    _PagesToHandle.Dequeue();
            }
            while (_PagesToHandle.Any())
            {
                // Example, five pages with barcode A on index 0 and B on index 3: index 0 sets the
                // reference and stands alone, 1 and 2 join, 3 closes that range, and 4 forms its
                // own, giving [0], [1,2,3], [4].
                currentPageRange = [_PagesToHandle.Dequeue()];
                var currentBarcodes = new List<int>(currentPageRange);
                var continueLoop = HasSameBarcodes(currentPageRange);
                while (continueLoop && _PagesToHandle.Any())
                {
                    var nextPage = _PagesToHandle.Peek();

                    //Is next page to add to current pageRange
                    currentPageRange = new List<int>(currentBarcodes);
                    currentBarcodes.Add(nextPage);

                    // Check if next page to add to current pageRange would result in an invalid range
                    // Simply exit loop if condition is met
                    continueLoop = HasSameBarcodes(currentBarcodes);
                    if (continueLoop)
                    {
                        currentPageRange = new List<int>(currentBarcodes);
                        _PagesToHandle.Dequeue();
                    }
                }

                // The page that broke the range is still queued; unless the range already ends on
                // a barcode page, it is dequeued as this range's last page.
                if (_PagesToHandle.Any() && !Contains(currentPageRange.Last()))
                {
                    int removePage = _PagesToHandle.Dequeue();
                    currentPageRange.Add(removePage);
                }
                if (currentPageRange.Any()) pageRanges.Add(currentPageRange);
            }

            // When the last range built ends without a barcode, it lies after the final barcode
            // page and is dropped.
            if (_SplittingSettings.SkipPagesAfterLastValidBarcode && currentPageRange.Any() && !Contains(currentPageRange.Last()))
                pageRanges.Remove(pageRanges.Last());
            
            if (_SplittingSettings.ExcludeSeparationPages)
            {
                foreach (var pageRange in pageRanges)
                    pageRange.RemoveAll(Contains);
                pageRanges.RemoveAll(e => !e.Any());
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        bool Contains(int pageNumber)
        {
            // Barcode PageNumber is one-based, hence the +1 on the zero-based index.
            var all = _Barcodes.Where(e => e.PageNumber == pageNumber + 1).ToList();
            return all.Any();
        }
        
        bool HasSameBarcodes(List<int> pageRange)
        {
            var all = _Barcodes.Where(e => e.PageNumber == pageRange.Last() + 1).ToList();

            // With no reference yet, the page's last barcode becomes it, and only a barcode-free
            // page continues the range.
            if (_FirstValidBarcode == null)
            {
                _FirstValidBarcode = all.LastOrDefault();
                return !all.Any();
            }

            // Pages without barcodes or with only the reference barcode continue the range; a
            // differing format or text becomes the new reference.
            var differentBarcode =
                all.LastOrDefault(e =>
                    e.Format != _FirstValidBarcode.Format || e.Text != _FirstValidBarcode.Text);
            if (differentBarcode != null)
            {
                _FirstValidBarcode = differentBarcode;
                return false;
            }

            return true;
        }
    }
}
