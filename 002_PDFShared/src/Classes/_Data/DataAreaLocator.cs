/*
 * Finds where a keyword-based extraction rule's data sits on one PDF page, looking in page text,
 * annotations or barcodes, and returns the hit picked by the rule's occurrence setting.
 * TryGetAreaLocation stores the path, rule and data determination in fields and corrects the
 * page's rotation if needed. It then calls FindAreaLocations, which sends the search to the
 * barcode, date or phrase search. Each of these appends its hits to the shared _areaLocations
 * list. TryGetAreaLocation never clears that list; only Reset does, so hits from earlier calls
 * still count toward the occurrence index until Reset is called.
 */
using System.Text.RegularExpressions;

namespace PDFShared.Classes._Data;

public class DataAreaLocator
{
	/// <summary>
	/// Hits in the order they were found; TryGetAreaLocation picks one of them by position.
	/// </summary>
	private List<DataPageAreaLocation> _areaLocations = new List<DataPageAreaLocation>();
	private DataExtractionRule _rule = new DataExtractionRule();
	private DataDetermination _dataDetermination = new DataDetermination();
	/// <summary>
	/// When empty, barcodes are read from the in-memory document instead of from a file.
	/// </summary>
	private string _path = string.Empty;

	public DataAreaLocator()
	{
	}

	public void Reset()
	{
		_areaLocations.Clear();
	}

	/// <summary>
	/// Returns false when nothing matches, when the chosen occurrence is out of range, or when any
	/// search throws; areaLocation is then a new empty location.
	/// </summary>
	public bool TryGetAreaLocation(string path, DataExtractionRule rule, DataExtractionRuleDeterminationByKeyword determination, Patagames.Pdf.Net.PdfDocument doc, int pageNumber, out DataPageAreaLocation areaLocation)
	{
		_path = path;
		_rule = rule;
		_dataDetermination = rule.General.DataDetermination;
		areaLocation = new DataPageAreaLocation();
		// With document text as the source, no phrase and no date search, there is nothing to look
		// for.
		if (_dataDetermination.Source == DataDetermination.Sources.DocumentText && string.IsNullOrWhiteSpace(determination.AreaDetermination.Search.Phrase) && !_rule.General.DataType.GetHasActiveSearchForDates())
		{
			return false;
		}
		try
		{
			Patagames.Pdf.Net.PdfPage pdfPage = doc.Pages[pageNumber];
			Patagames.Pdf.Net.PdfPage? correctedPage;
			bool rotated = PDFPageRotator.GetHasCorrectedRotation(pdfPage, out var correctedDocument, out correctedPage);
			// The corrected page is searched when rotation was corrected, falling back to the
			// original page if the corrected one is null.
			FindAreaLocations(rotated ? (correctedPage ?? pdfPage) : pdfPage, pageNumber, determination);
			if (rotated)
			{
				try
				{
					// The corrected document is disposed after the search; any error while
					// disposing is ignored.
					correctedDocument?.Dispose();
				}
				catch
				{
				}
			}
			// Begin counts from the first hit, otherwise from the last: Begin with Number 1 gives
			// index 0, End with Number 1 and 5 hits gives index 4. Number 0 with Begin gives -1,
			// which the range check rejects.
			int occurrence = ((determination.AreaDetermination.Search.Occurrence.Relation == DataIndex.Relations.Begin) ? (determination.AreaDetermination.Search.Occurrence.Number - 1) : (_areaLocations.Count - determination.AreaDetermination.Search.Occurrence.Number));
			if (occurrence >= 0 && occurrence < _areaLocations.Count)
			{
				areaLocation = _areaLocations[occurrence];
				return true;
			}
		}
		catch (Exception ex)
		{
			// Exceptions thrown by the barcode and annotation searches land here too, so a failed
			// read yields false, not a crash.
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
		return false;
	}

	private void FindAreaLocations(Patagames.Pdf.Net.PdfPage page, int pageIndex, DataExtractionRuleDeterminationByKeyword determination)
	{
		DataAreaDeterminationByKeyword areaDetermination = determination.AreaDetermination;
		// A barcode source skips this guard, since barcodes are searched even without a phrase.
		if (_dataDetermination.Source == DataDetermination.Sources.DocumentText && string.IsNullOrEmpty(areaDetermination.Search.Phrase) && !_rule.General.DataType.GetHasActiveSearchForDates())
		{
			return;
		}
		if (_dataDetermination.Source == DataDetermination.Sources.Barcode)
		{
			FindInBarcodes(page.Document, pageIndex, determination);
			return;
		}
		// The date search runs only when the phrase is empty; with a phrase, date rules fall
		// through to the plain phrase search.
		if (_rule.General.DataType.GetHasActiveSearchForDates() && string.IsNullOrEmpty(areaDetermination.Search.Phrase))
		{
			if (areaDetermination.Search.SearchInPageText)
			{
				FindDatesInPageText(page, pageIndex, areaDetermination.Search);
			}
			if (areaDetermination.Search.SearchInPageAnnotations)
			{
				FindDatesInPageAnnotations(page, pageIndex, areaDetermination.Search);
			}
		}
		else
		{
			if (areaDetermination.Search.SearchInPageText)
			{
				FindInPageText(page, pageIndex, areaDetermination.Search);
			}
			if (areaDetermination.Search.SearchInPageAnnotations)
			{
				FindInPageAnnotations(page, pageIndex, areaDetermination.Search);
			}
		}
	}

	private void FindInBarcodes(Patagames.Pdf.Net.PdfDocument document, int pageIndex, DataExtractionRuleDeterminationByKeyword determination)
	{
		// For a file path whose barcodes are not yet held by the provider, they are read now; a
		// failed read throws with the provider's message.
		if (!string.IsNullOrEmpty(_path) && !PDFBarcodeProvider.Instance.GetContainsBarcodesFromFile(_path, _dataDetermination) && !PDFBarcodeProvider.Instance.TryReadBarcodesFromFile(_path, _dataDetermination, out string error))
		{
			throw new Exception(error);
		}
		// Reads barcodes from the file or from the document, for the whole document when the page
		// type is UseDataAreaKeyword and otherwise for this page only. The provider takes a
		// 1-based page number, hence pageIndex + 1.
		List<PDFBarcodeData> barcodes = (string.IsNullOrEmpty(_path) ? ((determination.PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword) ? PDFBarcodeProvider.Instance.GetBarcodesFromPdfDocument(document, _dataDetermination.BarcodeFormat, _dataDetermination) : PDFBarcodeProvider.Instance.GetBarcodesFromPdfPage(document, pageIndex + 1, _dataDetermination.BarcodeFormat, _dataDetermination)) : ((determination.PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword) ? PDFBarcodeProvider.Instance.GetBarcodesFromPdfDocument(_path, _dataDetermination.BarcodeFormat, _dataDetermination) : PDFBarcodeProvider.Instance.GetBarcodesFromPdfPage(_path, pageIndex + 1, _dataDetermination.BarcodeFormat, _dataDetermination)));
		DataSearch areaSearch = determination.AreaDetermination.Search;
		StringComparison sc = ((!areaSearch.CaseSensitive) ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
		int index = 0;
		while (true)
		{
			if (index >= barcodes.Count)
			{
				return;
			}
			PDFBarcodeData barcode = barcodes[index];
			string barcodeText = barcode.Text ?? string.Empty;
			if (HasBarcodeText(barcodeText))
			{
				string phrase = areaSearch.Phrase ?? string.Empty;
				DateTime dateTime = DateTime.MinValue;
				// For a date search with no phrase, the first date text found in the barcode
				// becomes the phrase and its parsed value is stored.
				if (string.IsNullOrEmpty(phrase) && _rule.General.DataType.GetHasActiveSearchForDates())
				{
					DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(barcodeText, _rule, out dateTime, out phrase);
				}
				// An empty phrase, because no date was found or no date search is active, accepts
				// every non-empty barcode.
				if (string.IsNullOrEmpty(phrase) || barcodeText.IndexOf(phrase, 0, sc) > -1)
				{
					DataPageAreaLocation item = new DataPageAreaLocation
					{
						SearchLocation = DataPageAreaLocation.SearchLocations.PageBarcodes,
						SearchMode = DataPageAreaLocation.SearchModes.Text,
						PageIndex = pageIndex,
						BarcodeIndex = index + 1,
						BarcodeText = barcodeText,
						BarcodeRect = barcode.Rect,
						DateTime = dateTime
					};
					_areaLocations.Add(item);
				}
				else
				{
					try
					{
						// Regex fallback: each barcode adds at most its first non-empty match, and
						// an invalid pattern is ignored.
						foreach (Match match in new Regex(phrase, areaSearch.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase).Matches(barcodeText))
						{
							if (match.Success && !string.IsNullOrEmpty(match.Value) && barcodeText.IndexOf(match.Value, 0, StringComparison.CurrentCulture) > -1)
							{
								DataPageAreaLocation item2 = new DataPageAreaLocation
								{
									SearchLocation = DataPageAreaLocation.SearchLocations.PageBarcodes,
									SearchMode = DataPageAreaLocation.SearchModes.Regex,
									PageIndex = pageIndex,
									SearchPhrase = match.Value,
									BarcodeIndex = index + 1,
									BarcodeText = barcodeText,
									BarcodeRect = barcode.Rect,
									DateTime = dateTime
								};
								_areaLocations.Add(item2);
								break;
							}
						}
					}
					catch
					{
					}
				}
			}
			index++;
		}
	}

	private void FindDatesInPageText(Patagames.Pdf.Net.PdfPage page, int pageIndex, DataSearch search)
	{
		string text = PdfiumPageText.GetText(page);
		// Every date found in the page text becomes its own location with its character index.
		if (DateRegexBuilder.Instance.TryGetDateTimeFromText(text, _rule, out var foundDates))
		{
			foreach (var (result, foundDate, charIndex) in foundDates)
			{
				DataPageAreaLocation item = new DataPageAreaLocation
				{
					SearchLocation = DataPageAreaLocation.SearchLocations.PageText,
					SearchMode = DataPageAreaLocation.SearchModes.Text,
					PageIndex = pageIndex,
					CharIndex = charIndex,
					SearchPhrase = foundDate,
					DateTime = result
				};
				_areaLocations.Add(item);
			}
		}
	}

	private void FindDatesInPageAnnotations(Patagames.Pdf.Net.PdfPage page, int pageIndex, DataSearch search)
	{
		if (!PDFAnnotationProvider.TryGetPageAnnotations(page, out var annotations, out var error))
		{
			throw new Exception(error);
		}
		foreach (PDFAnnotationInfo annotation in annotations)
		{
			string text = annotation.GetAsString(includeLabels: false);
			// Only the first date in each annotation is taken, with CharIndex fixed at 0.
			if (!string.IsNullOrEmpty(text) && DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(text, _rule, out var result, out var foundDate))
			{
				DataPageAreaLocation item = new DataPageAreaLocation
				{
					SearchLocation = DataPageAreaLocation.SearchLocations.PageAnnotations,
					SearchMode = DataPageAreaLocation.SearchModes.Text,
					PageIndex = pageIndex,
					CharIndex = 0,
					SearchPhrase = foundDate,
					AnnotationInfo = annotation,
					DateTime = result
				};
				_areaLocations.Add(item);
			}
		}
	}

	private void FindInPageText(Patagames.Pdf.Net.PdfPage page, int pageIndex, DataSearch search)
	{
		Patagames.Pdf.Net.PdfFind pdfFind = null;
		int num = 0;
		int charIndex = 0;
		bool found = false;
		Patagames.Pdf.Enums.FindFlags flags = (search.CaseSensitive ? Patagames.Pdf.Enums.FindFlags.MatchCase : Patagames.Pdf.Enums.FindFlags.None);
		// Turns the phrase into the form it has on the page; if that comes back empty, the page is
		// not searched.
		string text = PdfiumPageText.GetSearchPhraseAsOnPage(page, search.Phrase, flags);
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		while (true)
		{
			pdfFind = page.Text.Find(text, flags, charIndex);
			if (pdfFind == null)
			{
				break;
			}
			num = pdfFind.CharIndex;
			// Steps num back while a search starting at num finds nothing, never further than the
			// phrase length and never below 0. For a hit at 40 with a 5-character phrase, num
			// stays between 35 and 40.
			for (int start = Math.Max(num - text.Length, 0); num > start && page.Text.Find(text, flags, num) == null; num--)
			{
			}
			DataPageAreaLocation item = new DataPageAreaLocation
			{
				SearchLocation = DataPageAreaLocation.SearchLocations.PageText,
				SearchMode = DataPageAreaLocation.SearchModes.Text,
				PageIndex = pageIndex,
				CharIndex = num,
				SearchPhrase = text
			};
			_areaLocations.Add(item);
			// Resuming after the hit finds later, non-overlapping occurrences until Find returns
			// null.
			charIndex = num + text.Length;
			found = true;
		}
		// The regex fallback runs only when the literal search found nothing.
		if (found)
		{
			return;
		}
		try
		{
			charIndex = 0;
			string pageText = PdfiumPageText.GetText(page);
			// Each non-empty regex match is located again on the page so it gets a character index
			// usable by the text API.
			foreach (Match item2 in new Regex(text, search.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase).Matches(pageText))
			{
				if (!item2.Success || string.IsNullOrEmpty(item2.Value))
				{
					continue;
				}
				while (true)
				{
					// MatchCase is used because the regex already applied the case rule, and the
					// matched value is the exact page text.
					pdfFind = page.Text.Find(item2.Value, Patagames.Pdf.Enums.FindFlags.MatchCase, charIndex);
					if (pdfFind == null)
					{
						break;
					}
					num = pdfFind.CharIndex;
					for (int start = Math.Max(num - item2.Value.Length, 0); num > start && page.Text.Find(item2.Value, flags, num) == null; num--)
					{
					}
					DataPageAreaLocation item3 = new DataPageAreaLocation
					{
						SearchLocation = DataPageAreaLocation.SearchLocations.PageText,
						SearchMode = DataPageAreaLocation.SearchModes.Regex,
						PageIndex = pageIndex,
						CharIndex = num,
						SearchPhrase = item2.Value
					};
					_areaLocations.Add(item3);
					charIndex = num + item2.Value.Length;
				}
			}
		}
		catch
		{
		}
	}

	private void FindInPageAnnotations(Patagames.Pdf.Net.PdfPage page, int pageIndex, DataSearch search)
	{
		int num = 0;
		bool flag = false;
		// The literal search uses culture-aware comparison, not ordinal.
		StringComparison comparison = (search.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
		string phrase = search.Phrase;
		if (string.IsNullOrEmpty(phrase))
		{
			return;
		}
		if (!PDFAnnotationProvider.TryGetPageAnnotations(page, out var annotations, out var error))
		{
			throw new Exception(error);
		}
		foreach (PDFAnnotationInfo item in annotations)
		{
			// The search offset starts again at 0 for each annotation.
			num = 0;
			string text = item.GetAsString(includeLabels: false);
			if (string.IsNullOrEmpty(text))
			{
				continue;
			}
			while (true)
			{
				// Collects all non-overlapping occurrences; "ab" in "abab" gives hits at 0 and 2.
				int num2 = text.IndexOf(phrase, num, comparison);
				if (num2 <= -1)
				{
					break;
				}
				DataPageAreaLocation item2 = new DataPageAreaLocation
				{
					SearchLocation = DataPageAreaLocation.SearchLocations.PageAnnotations,
					SearchMode = DataPageAreaLocation.SearchModes.Text,
					PageIndex = pageIndex,
					CharIndex = num2,
					SearchPhrase = phrase,
					AnnotationInfo = item
				};
				_areaLocations.Add(item2);
				num = num2 + phrase.Length;
				flag = true;
			}
			// Regex fallback runs only while no literal hit has been found in the annotations
			// searched so far.
			if (flag)
			{
				continue;
			}
			try
			{
				num = 0;
				// Each regex match value is located again in the annotation text to record every
				// position where it appears; an invalid pattern is ignored.
				foreach (Match item3 in new Regex(phrase, search.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase).Matches(text))
				{
					if (!item3.Success || string.IsNullOrEmpty(item3.Value))
					{
						continue;
					}
					while (true)
					{
						int num3 = text.IndexOf(item3.Value, num, StringComparison.CurrentCulture);
						if (num3 <= -1)
						{
							break;
						}
						DataPageAreaLocation item4 = new DataPageAreaLocation
						{
							SearchLocation = DataPageAreaLocation.SearchLocations.PageAnnotations,
							SearchMode = DataPageAreaLocation.SearchModes.Regex,
							PageIndex = pageIndex,
							CharIndex = num3,
							SearchPhrase = item3.Value,
							AnnotationInfo = item
						};
						_areaLocations.Add(item4);
						num = num3 + item3.Value.Length;
					}
				}
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Empty or null barcode text is skipped by FindInBarcodes.
	/// </summary>
	internal static bool HasBarcodeText(string text)
	{
		return !string.IsNullOrEmpty(text);
	}
}
