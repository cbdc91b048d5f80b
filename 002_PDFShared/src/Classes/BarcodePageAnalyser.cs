/*
 * Groups a PDF's pages into batches using barcodes that are read once, in the constructor, for the
 * whole document. GetPageBatches consumes a queue of zero-based page indices: each page with a
 * barcode opens a new batch, and the barcode-free pages after it join that batch. Barcode page
 * numbers are one-based, hence the +1 in both lookups. Since the queue is emptied, a second call
 * returns no batches.
 */
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
	internal class BarcodePageAnalyser
	{
		private PdfDocument _pdf;
		private Queue<int> _pageIndices;
		private SplittingSettings.BarcodeSettings _barcodeConf;
		private Classes._Data.DataDetermination _dataDetermination;
		private List<PDFBarcodeData> _barcodes = new List<PDFBarcodeData>();

		public BarcodePageAnalyser(PdfDocument pdf, SplittingSettings settings)
		{
			this._pdf = pdf;
			this._pageIndices = new Queue<int> (Enumerable.Range (0, _pdf.Pages.Count));
			this._barcodeConf = settings.BarcodeSplittingSettings;
			this._dataDetermination = new Classes._Data.DataDetermination() {
				BarcodePreprocessing = this._barcodeConf.Preprocessings, 
				BarcodeFormat = settings.BarcodeSplittingSettings.Format
			};

			// If the barcodes cannot be read, construction fails with the provider's message.
			if (!PDFBarcodeProvider.Instance.TryReadBarcodesFromDocument(this._pdf, this._dataDetermination, out var barcodes, out var errorMessage))
			{
				throw new Exception(errorMessage);
			}

			_barcodes = barcodes;
		}

        internal List<PDFBarcodeData> GetPdfDocumentBarcodes()
        {
			return _barcodes;
        }

        public bool GetPageBatches(out List<List<int>> batches, out string errorMessage)
		{
			errorMessage = string.Empty;
			batches = new List<List<int>>();

			// Drops the leading pages up to the first page with a barcode, and drops that page too
			// when separation pages are excluded.
			if (this._barcodeConf.SkipPagesUntilFirstValidBarcode)
			{
				while (this._pageIndices.Any())
				{
					if (!this.IsBarcodeValid(this._pageIndices.Peek()))
					{
						this._pageIndices.Dequeue();
						continue;
					}
					
					if (this._barcodeConf.ExcludeSeparationPages)
					{
						this._pageIndices.Dequeue();
					}

					break;
				}
			}

			while (this._pageIndices.Any())
			{
				var currentBatch = new List<int> { this._pageIndices.Dequeue() };
				var nextBatch = new List<int>(currentBatch);
				var isSameBatch = true;

				while (isSameBatch && this._pageIndices.Any())
				{
					var currentIndex = this._pageIndices.Peek();
					// The snapshot is taken before the peeked page is appended, so a rejected page
					// stays out of currentBatch and remains queued for the next batch.
					currentBatch = nextBatch.ToList();
					nextBatch.Add(currentIndex);
					// This is true when the peeked page has no barcode, so that page joins the
					// batch, while a barcode page ends it. For example, barcodes on pages 0 and 3
					// of five give [0,1,2] and [3,4].
					isSameBatch = this.HasSplittingIndication(nextBatch);

					if (!isSameBatch) continue;

					currentBatch = nextBatch.ToList();
					this._pageIndices.Dequeue();
				}

				if (this._barcodeConf.ExcludeSeparationPages)
				{
					// Removes the barcode pages, which turns the example into [1,2] and [4]; a
					// batch left empty is not added.
					currentBatch.RemoveAll(index => this.IsBarcodeValid(index));
				}

				if (currentBatch.Any())
				{
					batches.Add(currentBatch);
				}
			}

			return string.IsNullOrEmpty(errorMessage);
		}

		private bool IsBarcodeValid(int pageIndex)
		{
			return this._barcodes.Where(barcodeData => barcodeData.PageNumber == pageIndex + 1).ToList().Any();
		}

		private bool HasSplittingIndication(List<int> pageIndices)
		{
			return !this._barcodes.Where(barcodeData => barcodeData.PageNumber == pageIndices.Last() + 1).ToList().Any();
		}
	}
}
