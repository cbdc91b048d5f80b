/*
 * Works out where a PDF is split by barcodes and then which barcode text names each resulting
 * part. DetermineSplittingPages picks one of six splitter classes from the trigger and
 * document-creation settings, runs it, and keeps the barcode data it collected. GetOutputFileNames
 * depends on that stored data, so it must be called afterwards; before that the collection is
 * empty and every name comes back empty. Pages are handled as zero-based indexes, while barcode
 * data stores one-based page numbers.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes._Service;
using PDFShared.Classes._Service.ClassExtensions;
using PDFShared.Classes.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes;

internal sealed class BarcodeSplittingHelper
{
	private PdfDocument _document;

	private SplittingSettings _splittingSettings;

	/// <summary>
	/// Filled by DetermineSplittingPages and read by the naming methods; each entry's PageNumber is
	/// one-based.
	/// </summary>
	private List<PDFBarcodeData> _barcodeDataCollection = new List<PDFBarcodeData>();

	public BarcodeSplittingHelper(PdfDocument document, SplittingSettings splittingSettings)
	{
		_document = document;
		_splittingSettings = splittingSettings;
	}

	/// <summary>
	/// The chosen splitter produces the page groups, the file name and the result, and this method
	/// copies its barcode data into the field.
	/// </summary>
	public bool DetermineSplittingPages(out List<List<int>> splittingPageNumbers, out string outputFileName)
	{
		SplittingSettings.BarcodeSettings barcodeSettings = _splittingSettings.BarcodeSplittingSettings;
		bool result;
		switch (barcodeSettings.Trigger)
		{
		case SplittingSettings.BarcodeSettings.Triggers.NewOccurrence:
			if (barcodeSettings.DocumentCreationType == SplittingSettings.BarcodeSettings.DocumentCreationTypes.BeginNewDocument)
			{
				SplitPageBarcodeNewOccurrenceBeginNewDoc splitPageBarcodeNewOccurrenceBeginNewDoc = new SplitPageBarcodeNewOccurrenceBeginNewDoc(_document, _splittingSettings);
				result = splitPageBarcodeNewOccurrenceBeginNewDoc.DetermineSplittingPages(out splittingPageNumbers, out outputFileName);
				_barcodeDataCollection = splitPageBarcodeNewOccurrenceBeginNewDoc.GetBarcodeData();
			}
			else
			{
				SplitPageBarcodeNewOccurrenceEndDoc splitPageBarcodeNewOccurrenceEndDoc = new SplitPageBarcodeNewOccurrenceEndDoc(_document, _splittingSettings);
				result = splitPageBarcodeNewOccurrenceEndDoc.DetermineSplittingPages(out splittingPageNumbers, out outputFileName);
				_barcodeDataCollection = splitPageBarcodeNewOccurrenceEndDoc.GetBarcodeData();
			}
			break;
		case SplittingSettings.BarcodeSettings.Triggers.ValueHasChanged:
			if (barcodeSettings.DocumentCreationType == SplittingSettings.BarcodeSettings.DocumentCreationTypes.BeginNewDocument)
			{
				SplitPageBarcodeValueHasChangedBeginNewDoc splitPageBarcodeValueHasChangedBeginNewDoc = new SplitPageBarcodeValueHasChangedBeginNewDoc(_document, _splittingSettings);
				result = splitPageBarcodeValueHasChangedBeginNewDoc.DetermineSplittingPages(out splittingPageNumbers, out outputFileName);
				_barcodeDataCollection = splitPageBarcodeValueHasChangedBeginNewDoc.GetBarcodeData();
			}
			else
			{
				SplitPageBarcodeValueHasChangedEndDoc splitPageBarcodeValueHasChangedEndDoc = new SplitPageBarcodeValueHasChangedEndDoc(_document, _splittingSettings);
				result = splitPageBarcodeValueHasChangedEndDoc.DetermineSplittingPages(out splittingPageNumbers, out outputFileName);
				_barcodeDataCollection = splitPageBarcodeValueHasChangedEndDoc.GetBarcodeData();
			}
			break;
		case SplittingSettings.BarcodeSettings.Triggers.ValueContainsText:
			if (barcodeSettings.DocumentCreationType == SplittingSettings.BarcodeSettings.DocumentCreationTypes.BeginNewDocument)
			{
				SplitPageBarcodeValueContainsTxtBeginNewDoc splitPageBarcodeValueContainsTxtBeginNewDoc = new SplitPageBarcodeValueContainsTxtBeginNewDoc(_document, _splittingSettings);
				result = splitPageBarcodeValueContainsTxtBeginNewDoc.DetermineSplittingPages(out splittingPageNumbers, out outputFileName);
				_barcodeDataCollection = splitPageBarcodeValueContainsTxtBeginNewDoc.GetBarcodeData();
			}
			else
			{
				SplitPageBarcodeValueContainsTxtEndDoc splitPageBarcodeValueContainsTxtEndDoc = new SplitPageBarcodeValueContainsTxtEndDoc(_document, _splittingSettings);
				result = splitPageBarcodeValueContainsTxtEndDoc.DetermineSplittingPages(out splittingPageNumbers, out outputFileName);
				_barcodeDataCollection = splitPageBarcodeValueContainsTxtEndDoc.GetBarcodeData();
			}
			break;
		default:
			// An unrecognised trigger ends the call before any barcode data is stored.
			throw new Exception("Unknown trigger.");
		}
		// A splitter may return null, so this keeps later LINQ calls on the field from failing.
		_barcodeDataCollection = _barcodeDataCollection ?? new List<PDFBarcodeData>();
		return result;
	}

	/// <summary>
	/// Returns one name per page group, in the same order, with an empty string for a null or empty
	/// group.
	/// </summary>
	public List<string> GetOutputFileNames(List<List<int>> splittingPageNumbers)
	{
		int num;
		List<string> list = new List<string>();
		if (splittingPageNumbers == null)
		{
			return list;
		}
		// In begin-new-document mode a group's name comes from the first barcode at or before the
		// group. Otherwise it comes from the last barcode at or after the group's start.
		bool flag = _splittingSettings.BarcodeSplittingSettings.DocumentCreationType == SplittingSettings.BarcodeSettings.DocumentCreationTypes.BeginNewDocument;
		for (num = 0; num < splittingPageNumbers.Count; num++)
		{
			List<int> list2 = splittingPageNumbers[num];
			if (list2 == null || list2.Count == 0)
			{
				list.Add(string.Empty);
				continue;
			}
			IEnumerable<int> source;
			if (flag)
			{
				// Scans forward from just after the previous group up to this group's last page.
				// For example, previous [0,1,2] and current [3,4,5] give pages 3 to 5.
				int num2 = ((num == 0 || splittingPageNumbers[num - 1] == null || splittingPageNumbers[num - 1].Count == 0) ? 0 : (splittingPageNumbers[num - 1].Max() + 1));
				int val = list2.Max();
				// Math.Max keeps the count non-negative, because Enumerable.Range throws on a
				// negative count.
				source = Enumerable.Range(num2, Math.Max(0, val - num2 + 1));
			}
			else
			{
				int num3 = list2.Min();
				// The scan ends just before the next group starts. For the last group it ends at
				// the highest barcode page, or at the group's start if there is no barcode data.
				// For example, current [3,4] and next [7] give pages 3 to 6, scanned as 6, 5, 4,
				// 3.
				int num4 = ((num == splittingPageNumbers.Count - 1 || splittingPageNumbers[num + 1] == null || splittingPageNumbers[num + 1].Count == 0) ? _barcodeDataCollection.Select((PDFBarcodeData p) => p.PageNumber - 1).DefaultIfEmpty(num3).Max() : (splittingPageNumbers[num + 1].Min() - 1));
				source = Enumerable.Range(num3, Math.Max(0, num4 - num3 + 1)).Reverse();
			}
			string text = string.Empty;
			foreach (int item in source)
			{
				// A null result means the page has no usable barcode, so the scan moves on. An
				// empty string still stops it.
				string text2 = GetBarcodeText(item);
				if (text2 != null)
				{
					text = text2;
					break;
				}
			}
			// The name stays empty when no page in the range yields text.
			list.Add(text);
		}
		return list;
	}

	/// <summary>
	/// Compares against PageNumber minus one because barcode pages are one-based.
	/// </summary>
	private string GetBarcodeText(int pageIndex)
	{
		List<PDFBarcodeData> list = _barcodeDataCollection.Where((PDFBarcodeData barcodeData) => barcodeData.PageNumber == pageIndex + 1).ToList();
		if (list.Count == 0)
		{
			return null;
		}
		SplittingSettings.BarcodeSettings barcodeSettings = _splittingSettings.BarcodeSplittingSettings;
		switch (barcodeSettings.Trigger)
		{
		case SplittingSettings.BarcodeSettings.Triggers.ValueHasChanged:
			// For a changed value, the page's last barcode decides, and an empty text still counts
			// as found.
			return list.Last().Text ?? string.Empty;
		case SplittingSettings.BarcodeSettings.Triggers.ValueContainsText:
			// Returns null when no barcode on the page passes the phrase checks, which lets the
			// caller keep scanning other pages.
			return (from barcodeData in list
				select barcodeData.Text).FirstOrDefault((string text) => !string.IsNullOrWhiteSpace(text) && IsTriggerTextValid(barcodeSettings, text));
		default:
			return (from barcodeData in list
				select barcodeData.Text).FirstOrDefault((string text) => !string.IsNullOrWhiteSpace(text)) ?? string.Empty;
		}
	}

	/// <summary>
	/// A blank search phrase places no restriction. The text must both contain the "contains"
	/// phrase and not contain the "does not contain" phrase.
	/// </summary>
	private static bool IsTriggerTextValid(SplittingSettings.BarcodeSettings barcodeSettings, string text)
	{
		bool flag = string.IsNullOrWhiteSpace(barcodeSettings.SearchPhraseC) || Filter.IsValidProperty(barcodeSettings.SearchPhraseC, text, Filter.ComparisonOperators.Contains, false);
		bool flag2 = string.IsNullOrWhiteSpace(barcodeSettings.SearchPhraseDNC) || Filter.IsValidProperty(barcodeSettings.SearchPhraseDNC, text, Filter.ComparisonOperators.DoesNotContain, false);
		return flag && flag2;
	}
}
