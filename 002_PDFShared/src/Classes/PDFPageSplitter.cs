using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
	sealed class PDFPageSplitter
	{
		PdfDocument _pdfDocument;
		Queue<Int32> _availablePages;

		/// <summary>
		/// Stores the settings required to determine barcodes
		/// </summary>
		SplittingSettings.BarcodeSettings _barcodeSettings = null;

		/// <summary>
		/// Internal datastructure to save properties. We assume that all pages use the same settings,
		/// therefore it is enough to give these barcode settings only once before reading the barcodes per page.
		/// </summary>
		Classes._Data.DataDetermination _dataDetermination;

		/// <summary>
		/// Saves all barcodes to pages in this collection
		/// </summary>
		List<PDFBarcodeData> _pdfBarcodeData = new List<PDFBarcodeData>();

		/// <summary>
		/// Expensive operation to pre-read all barcodes for all pages
		/// </summary>
		/// <param name="pdfDocument"></param>
		/// <param name="settings"></param>
		public PDFPageSplitter(PdfDocument pdfDocument, PDFShared.Classes.SplittingSettings settings)
		{
			_pdfDocument = pdfDocument;
			// Page indexes are zero-based and are consumed as ranges are built, so a second call
			// to SplitDocument on the same instance finds the queue empty and returns no ranges.
			_availablePages = new Queue<int>(Enumerable.Range(0, _pdfDocument.Pages.Count));
			_barcodeSettings = settings.BarcodeSplittingSettings;
			_dataDetermination = new Classes._Data.DataDetermination()
			{				
				BarcodePreprocessing = _barcodeSettings.Preprocessings,
				BarcodeFormat = settings.BarcodeSplittingSettings.Format
			};

			// Use pluggable provider to read barcodes
			List<PDFBarcodeData> provided;
			string errors;
			// All barcodes are read once here, so the checks during splitting are only lookups
			// against this list.
			if (!PDFShared.Classes.PDFBarcodeProvider.Instance.TryReadBarcodesFromDocument(_pdfDocument, _dataDetermination, out provided, out errors))
			{			
                throw new Exception(errors);
			}
            _pdfBarcodeData = provided;
		}

		/// <summary>
		/// Starts the splitting process. If splitting rules require to start at page XYZ instead of the beginning,
		/// we dequeue the list accordingly. 
		/// </summary>
		/// <param name="pageRangesToSplit"></param>
		/// <param name="pageSplittingFailureReason"></param>
		public bool SplitDocument(out List<List<int>> pageRangesToSplit, out string pageSplittingFailureReason)
		{
			pageSplittingFailureReason = String.Empty;
			pageRangesToSplit = new List<List<int>>();
			List<int> currentPageList = new List<int>();

			// SkipPagesUntilFirstValidBarcode:
			// Skip pages from the beginning, until the first page contains a barcode that matches our conditions
			if (_barcodeSettings.SkipPagesUntilFirstValidBarcode)
			{
				// If no page has a valid barcode, the queue empties here and no ranges are
				// returned.
				while (_availablePages.Any() && !DoesPageContainValidBarcode(_availablePages.Peek()))
				{
					_availablePages.Dequeue();
				}
			}
			while (_availablePages.Any())
			{
				currentPageList = new List<int>();
				List<int> tmpList = new List<int>(currentPageList);
				Boolean split = true;
				// Pages are added while they carry no valid barcode. The first page with one stops
				// the loop without being dequeued, and it is appended below as the last page of
				// the range. With pages 0–4 and valid barcodes on 2 and 4, this gives [0,1,2] and
				// [3,4].
				while (split && _availablePages.Any())
				{
					Int32 nextPage = _availablePages.Peek();
					// Keeps currentPageList one page behind tmpList, so the page that stopped the
					// loop is not yet counted.
					currentPageList = tmpList.ToList();
					tmpList.Add(nextPage);
					split = ShouldYouSplit(tmpList);
					if (split)
					{
						currentPageList = tmpList.ToList();
						_availablePages.Dequeue();
					}
				}
				// The queue empties without this step only when the final range ends on a page
				// with no valid barcode.
				if (_availablePages.Any())
				{
					Int32 nextPage = _availablePages.Dequeue();
					currentPageList.Add(nextPage);
				}
				if (currentPageList.Any())
				{
					pageRangesToSplit.Add(currentPageList);
				}
			}

			// SkipPagesAfterLastValidBarcode:
			// If the last page is not valid for whatever review, we remove the last range from the list of ranges
			if (_barcodeSettings.SkipPagesAfterLastValidBarcode && currentPageList.Any() && !DoesPageContainValidBarcode(currentPageList.Last()))
			{
				pageRangesToSplit.Remove(pageRangesToSplit.Last());
			}

			// ExcludeSeparationPages:
			if (_barcodeSettings.ExcludeSeparationPages)
			{
				foreach (List<int> listy in pageRangesToSplit)
				{
					// Removes separation pages from the list
					listy.RemoveAll(x => DoesPageContainValidBarcode(x));
				}
				// If being a valid separation page that occurs multiple times in sequence, we have an empty list in between two intentionally empty lists!
				// Remove empty lists accordingly.
				pageRangesToSplit.RemoveAll(s => !s.Any());
			}

			return string.IsNullOrEmpty(pageSplittingFailureReason);
		}

		private bool DoesPageContainValidBarcode(int pageIndex)
		{
			// PageNumber is one-based while pageIndex is zero-based, hence the +1.
			IEnumerable<string> pageResult = _pdfBarcodeData.Where(x => x.PageNumber == pageIndex + 1).ToList().Select(x => x.Text).Where(x => !String.IsNullOrWhiteSpace(x));
			foreach (string text in pageResult)
			{
				// An empty or whitespace search phrase imposes no condition. A page is valid if
				// any one of its non-blank barcode texts satisfies both phrases.
				bool contains = String.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseC, text, Filter.ComparisonOperators.Contains, false);
				bool doesNotContain = String.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseDNC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseDNC, text, Filter.ComparisonOperators.DoesNotContain, false);
				if (contains && doesNotContain)
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// This returns true when the last page in the list has no valid barcode, so the range
		/// keeps growing. It is the negation of DoesPageContainValidBarcode for that page.
		/// </summary>
		private bool ShouldYouSplit(List<int> pageList)
		{
			IEnumerable<PDFBarcodeData> pdfBarcodeData = _pdfBarcodeData.Where(x => x.PageNumber == (pageList.Last() + 1));						
			IEnumerable<string> pageResult = pdfBarcodeData.ToList().Select(x => x.Text).Where(x => !String.IsNullOrWhiteSpace(x));

			foreach (string text in pageResult)
			{
				bool contains = String.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseC, text, Filter.ComparisonOperators.Contains, false);
				bool doesNotContain = String.IsNullOrWhiteSpace(_barcodeSettings.SearchPhraseDNC) || Filter.IsValidProperty(_barcodeSettings.SearchPhraseDNC, text, Filter.ComparisonOperators.DoesNotContain, false);
				if (contains && doesNotContain)
				{
					return false;
				}
			}
			return true;
		}
		internal List<PDFBarcodeData> GetSplittingBarcodes()
		{
			return _pdfBarcodeData;
		}
	}
}
