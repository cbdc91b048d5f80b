/*
 * Works out how a PDF's pages split into parts, using the barcodes found on them. The constructor
 * reads every page's barcodes once and queues all page indices. TrySplitPdfDocument drains that
 * queue, growing each part page by page until ReadyForOutputFile sees a barcode that differs in
 * format or text from the one in force; that page then opens the next part. _structureBarcode
 * carries the barcode in force from call to call. The queue is filled only in the constructor, so
 * a second split on the same instance finds no pages.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    internal class PDFBarcodeDocumentSplitter
    {
        private PdfDocument _pdfDocument;
        private Queue<int> _pageIndexQueue;
        private SplittingSettings.BarcodeSettings _barcodeSettings;
        private DataDetermination _dataDetermination;
        /// <summary>
        /// The barcode that opened the current part; it stays null until a page with a barcode is
        /// seen.
        /// </summary>
        private PDFBarcodeData _structureBarcode;
        /// <summary>
        /// PageNumber is always compared with page index + 1, so it is one-based.
        /// </summary>
        private List<PDFBarcodeData> _pdfBarcodeData = new List<PDFBarcodeData>();

        public PDFBarcodeDocumentSplitter(PdfDocument pdfDocument, SplittingSettings splittingSettings)
        {
            _pdfDocument = pdfDocument;
            _pageIndexQueue = new Queue<int>(Enumerable.Range(0, _pdfDocument.Pages.Count));
            _barcodeSettings = splittingSettings.BarcodeSplittingSettings;
            _dataDetermination = new()
            {
                BarcodePreprocessing = _barcodeSettings.Preprocessings,
                BarcodeFormat = splittingSettings.BarcodeSplittingSettings.Format
            };

            // Throws with the provider's message when reading fails, so no instance exists without
            // barcode data.
            if (!PDFBarcodeProvider.Instance.TryReadBarcodesFromDocument(_pdfDocument, _dataDetermination, out var pdfBarcodeData, out string sErrMessage))
            {
                throw new Exception(sErrMessage);
            }

            _pdfBarcodeData = pdfBarcodeData;
        }

        internal List<PDFBarcodeData> GetPDFBarcodeDatum()
        {
            return _pdfBarcodeData;
        }

        public bool TrySplitPdfDocument(out List<List<int>> partsPageIndices, out string sErrMessage)
        {
            sErrMessage = string.Empty;
            partsPageIndices = new List<List<int>>();

            // Reset so the first page dequeued sets the barcode in force instead of being compared
            // with one from an earlier run.
            _structureBarcode = null;

            // skip pages until first valid barcode
            if (_barcodeSettings.SkipPagesUntilFirstValidBarcode)
            {

                // Stops at the first page with any barcode and leaves it queued. If no page has a
                // barcode, the queue empties and no parts are made.
                while (_pageIndexQueue.Any())
                {
                    if (PageContainsValidBarcode(_pageIndexQueue.Peek()))
                    {
                        break;
                    }
                    else
                    {
                        _pageIndexQueue.Dequeue();
                    }
                }
            }

            while (_pageIndexQueue.Any())
            {
                var currentPageIndices = new List<int>
                {
                    _pageIndexQueue.Dequeue()
                };

                var testedPageIndices = new List<int>(currentPageIndices);

                bool first = ReadyForOutputFile(currentPageIndices);
                while (first && _pageIndexQueue.Any())
                {
                    int peek = _pageIndexQueue.Peek();
                    // Snapshot taken before the peeked page is added, so a rejected page stays
                    // queued and opens the next part. Example: barcode X on page 0, none on page
                    // 1, Y on page 2. Pages 0 and 1 form one part, then page 2 starts a new part
                    // under Y.
                    currentPageIndices = testedPageIndices.ToList();
                    testedPageIndices.Add(peek);

                    first = ReadyForOutputFile(testedPageIndices);
                    if (first)
                    {
                        currentPageIndices = testedPageIndices.ToList();
                        _ = _pageIndexQueue.Dequeue();
                    }
                }

                if (_barcodeSettings.ExcludeSeparationPages)
                {
                    // Drops every page with a barcode, so a part made only of a separator page
                    // becomes empty and is skipped below.
                    currentPageIndices.RemoveAll(p => PageContainsValidBarcode(p));
                }

                if (currentPageIndices.Any())
                {
                    partsPageIndices.Add(currentPageIndices);
                }
            }

            return string.IsNullOrEmpty(sErrMessage);
        }

        /// <summary>
        /// Each part's value is the text of its first barcode; when separation pages are left out,
        /// the barcode page just before the part is looked at first.
        /// </summary>
        public List<string> GetSplittingValues(List<List<int>> partsPageIndices)
        {
            // Example with exclusion on: part [3, 4] looks at indices 2, 3 and 4, that is
            // PageNumber 3, 4 and 5. A part with no barcode gives an empty string.
            return partsPageIndices
                .Select(part => (_barcodeSettings.ExcludeSeparationPages ? new[] { part.First() - 1 } : new int[0]).Concat(part)
                    .Select(pageIndex => _pdfBarcodeData.FirstOrDefault(x => x.PageNumber == pageIndex + 1))
                    .FirstOrDefault(x => x != null)?.Text ?? string.Empty)
                .ToList();
        }

        private bool PageContainsValidBarcode(int pageIndex)
        {
            return _pdfBarcodeData.Where(x => x.PageNumber == pageIndex + 1).ToList().Any();
        }

        private bool ReadyForOutputFile(List<int> pageNumbers)
        {
            var pdfBarcodeDatum = _pdfBarcodeData.Where(x => x.PageNumber == pageNumbers.Last() + 1).ToList();
            if (_structureBarcode == null)
            {
                // A page without barcodes leaves this null, so the next page with any barcode
                // becomes the barcode in force without a split.
                _structureBarcode = pdfBarcodeDatum.LastOrDefault();
            }
            else
            {
                // Picks the last barcode on the page that differs from the one in force. A
                // repeated identical barcode does not split, so the part goes on.
                var nextMatchingStructureBarcode = pdfBarcodeDatum.LastOrDefault(x => x.Format != _structureBarcode.Format || x.Text != _structureBarcode.Text);
                if (nextMatchingStructureBarcode == null)
                {
                    return true;
                }
                else
                {
                    _structureBarcode = nextMatchingStructureBarcode;
                    return false;
                }
            }

            return true;
        }
    }
}
