/*
 * Finds the zero-based page, and where possible the exact spot on it, from which an extraction
 * rule reads its data in a PDF. TryGetPageNumber either turns a fixed index straight into a page,
 * or walks the pages in order and lets SearchPage collect hits from page text, annotations or
 * barcodes into the shared _pageLocations list. The requested occurrence is then picked from that
 * list, counted from its start or its end. The outcome is kept in LastFailure, and
 * GetFailureMessage turns it into a message using the rule and phrase stored by that same call.
 * _pageLocations is emptied only by Reset, so hits from an earlier search stay in the list and
 * shift occurrence counting unless Reset runs first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Data;

public class DataPageLocator
{
    #region internal Members und Enums

    /// <summary>
    /// Outcome of the last TryGetPageNumber call: None after success, and NotFound when the search
    /// ran without an exception but the wanted occurrence wasn't in the hit list.
    /// </summary>
    public enum Failures
    {
        None,
        PageIndexOutOfRange,
        SearchPhraseEmpty,
        NotFound,
        Error,
    }

    #endregion internal Members und Enums
    #region Member

    /// <summary>
    /// Every hit found by the page searches, appended in page order and then in search order within
    /// a page; the occurrence number refers to positions in this list.
    /// </summary>
    private readonly List<DataPageAreaLocation> _pageLocations = [];
    /// <summary>
    /// _rule, _dataDetermination, _path and _searchPhrase are set at the start of each
    /// TryGetPageNumber call and are read later by the search helpers and by GetFailureMessage.
    /// </summary>
    private DataExtractionRule _rule = new();
    private DataDetermination _dataDetermination = new();
    /// <summary>
    /// An empty path makes the barcode search read barcodes from the in-memory document instead of
    /// the file.
    /// </summary>
    private string _path = string.Empty;
    private string _searchPhrase = string.Empty;
    private Failures _lastFailure;

    #endregion Member
    #region Ctor

    public DataPageLocator()
    {
    }

    #endregion Ctor
    #region Properties

    public Failures LastFailure => _lastFailure;

    #endregion Properties

    #region internal members

    private void SetLastFailure( Failures lastFailure )
    {
        _lastFailure = lastFailure;
    }

    /// <summary>
    /// Depends on the values stored by the last TryGetPageNumber call, so it must be read after
    /// that call; None and any unlisted value give an empty string.
    /// </summary>
    public string GetFailureMessage()
    {
        switch( LastFailure )
        {
            case Failures.PageIndexOutOfRange:
                return SharedGlobalStrings.SeitenangabeAusserhalbDesDokuments;

            case Failures.SearchPhraseEmpty:
                return SharedGlobalStrings.SchlüsselwortZumBestimmenDesDatenbereichsIstLeer;

            case Failures.NotFound:
                if ( _dataDetermination.Source == DataDetermination.Sources.Barcode )
                {
                    return SharedGlobalStrings.BarcodeAufKeinerSeiteVorhanden;
                }
                // With no phrase, an active date search means the lookup was for a date, so the
                // date message is chosen over the keyword message.
                if ( string.IsNullOrEmpty( _searchPhrase ) && _rule.General.DataType.GetHasActiveSearchForDates() )
                {
                    return SharedGlobalStrings.KeinDatumImTextGefunden;
                }
                return SharedGlobalStrings.SchluesselwortAufKeinerSeiteVorhanden;

            case Failures.Error:
                return SharedGlobalStrings.FehlerBeimErmittelnDerSeitennummer;

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Clears only the hit list; LastFailure and the stored rule, path and phrase stay until the
    /// next search.
    /// </summary>
    public void Reset()
    {
        _pageLocations.Clear();
    }

    /// <summary>
    /// Erstellt ein Objekt der Klasse DataPageDetermination aus einem Objekt der Klasse DataAreaDeterminationByKeyword.
    /// </summary>
    public static DataPageDetermination GetPageDeterminationFromAreaDetermination( DataAreaDeterminationByKeyword dataAreaDeterminationByKeyword, DataDetermination dataDetermination )
    {
        // The result searches by keyword with the area determination's search settings, keeps the
        // barcode format, and gets a fresh default index.
        return new DataPageDetermination
        {
            Index = new DataIndex(),
            Search = dataAreaDeterminationByKeyword.Search,
            Type = DataPageDetermination.Types.Keyword,
            BarcodeFormat = dataDetermination.BarcodeFormat
        };
    }

    /// <summary>
    /// Ermittelt die Seitennummer der Seite der Datei aufgrund der in "determination" definierten Parameter.
    /// </summary>
    /// <param name="doc">Objekt der Klasse PdfDocument.</param>
    public bool TryGetPageNumber( string path, DataExtractionRule rule, DataPageDetermination? determination, PdfDocument doc, out DataPageAreaLocation pageLocation )
    {
        var dataPageDetermination = determination!;

        _path = path;
        _rule = rule;
        _dataDetermination = rule.General.DataDetermination;

        // pageLocation is always assigned, so callers get a default object when the method returns
        // false.
        pageLocation = new();
        SetLastFailure( Failures.None );

        _searchPhrase = dataPageDetermination?.Search?.Phrase ?? string.Empty;

        // Index type needs no search; for example Begin with Number 3 gives page index 2.
        if( dataPageDetermination!.Type == DataPageDetermination.Types.Index )
        {
            if( TryGetPageNumberByIndex( dataPageDetermination.Index, doc, out var pageIndex ) )
            {
                pageLocation.PageIndex = pageIndex;
                return true;
            }
            SetLastFailure( Failures.PageIndexOutOfRange );
            return false;
        }

        // A keyword search over whole page text without a date search needs no page hit: page
        // index 0 is returned at once, and the phrase is never checked.
        if( dataPageDetermination.Type == DataPageDetermination.Types.Keyword &&
            _dataDetermination.Source == DataDetermination.Sources.DocumentText &&
            _dataDetermination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages &&
            !_rule.General.DataType.GetHasActiveSearchForDates() )
        {
            pageLocation.PageIndex = 0;
            return true;
        }

        // For document text outside whole-page mode, an empty phrase fails early unless an active
        // date search can stand in for it.
        if( _dataDetermination.Source == DataDetermination.Sources.DocumentText &&
            string.IsNullOrWhiteSpace( dataPageDetermination.Search.Phrase ) &&
            _dataDetermination.TextDetermination != DataDetermination.TextDeterminations.TextOfPages &&
            !_rule.General.DataType.GetHasActiveSearchForDates() )
        {
            SetLastFailure( Failures.SearchPhraseEmpty );
            return false;
        }

        try
        {
            // Pages are still iterated after the wanted occurrence is reached, but SearchPage is
            // skipped for them.
            for( var pageIndex = 0; pageIndex < doc.Pages.Count; pageIndex++ )
            {
                if( !GetIsOccurrenceReached( dataPageDetermination ) )
                {
                    SearchPage( doc.Pages[pageIndex], pageIndex, dataPageDetermination );
                }
            }
            // Picks the occurrence from the combined hit list. With 5 hits, Begin with Number 2
            // gives row 1, and End with Number 1 gives row 4, the last hit. Number 0, or a Number
            // above the hit count, gives a row outside the list, which ends as NotFound.
            var rowIndex = dataPageDetermination.Search.Occurrence.Relation == DataIndex.Relations.Begin
                ? dataPageDetermination.Search.Occurrence.Number - 1
                : _pageLocations.Count - dataPageDetermination.Search.Occurrence.Number;
            if( rowIndex >= 0 && rowIndex < _pageLocations.Count )
            {
                pageLocation = _pageLocations[rowIndex];
                return true;
            }
        }
        catch( Exception ex )
        {
            // Exceptions thrown by the helpers, such as a failed barcode or annotation read, end
            // here; they are logged and reported as Error.
            SetLastFailure( Failures.Error );
            ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
        }

        // Keeps an Error that was already set from being overwritten by NotFound.
        if( LastFailure == Failures.None )
        {
            SetLastFailure( Failures.NotFound );
        }

        return false;
    }

    /// <summary>
    /// Sucht auf der Seite bzw. im Text nach den in der Klasse DataPageDetermination definierten Suchparametern und fügt dem Feld "_pageLocations" Einträge hinzu.
    /// </summary>
    private void SearchPage( PdfPage page, int pageIndex, DataPageDetermination dataPageDetermination )
    {
        // Document text with no phrase and no date search has nothing to look for, so this page
        // adds no hits.
        if( _dataDetermination.Source == DataDetermination.Sources.DocumentText &&
            string.IsNullOrEmpty( dataPageDetermination.Search.Phrase ) &&
            !_rule.General.DataType.GetHasActiveSearchForDates() )
        {
            return;
        }

        // tmpDoc and tmpPage may be null, and then the original page is used. The
        // rotation-corrected page is used only for phrase searches; barcode and date searches read
        // the original page.
        PDFPageRotator.GetHasCorrectedRotation( page, out var tmpDoc, out var tmpPage );

        if( _dataDetermination.Source == DataDetermination.Sources.Barcode )
        {
            SearchBarcodes( page.Document, pageIndex, dataPageDetermination );
        }
        else
        {
            // With no phrase, an active date search looks for dates instead, in the page text, the
            // annotations or both, as the search settings allow.
            if( _rule.General.DataType.GetHasActiveSearchForDates() && string.IsNullOrEmpty( dataPageDetermination.Search.Phrase ) )
            {
                if( dataPageDetermination.Search.SearchInPageText )
                {
                    SearchDatesInPageText( page, pageIndex, dataPageDetermination.Search );
                }
                if( dataPageDetermination.Search.SearchInPageAnnotations )
                {
                    SearchDatesInAnnotations( page, pageIndex, dataPageDetermination.Search );
                }
            }
            else
            {
                if( dataPageDetermination.Search.SearchInPageText )
                {
                    SearchPageText( tmpPage ?? page, pageIndex, dataPageDetermination.Search );
                }
                if( dataPageDetermination.Search.SearchInPageAnnotations )
                {
                    SearchAnnotations( tmpPage ?? page, pageIndex, dataPageDetermination.Search );
                }
            }
        }

        try
        {
            // Releases the temporary document; errors while disposing it are ignored.
            tmpDoc?.Dispose();
        }
        catch
        {
        }
    }

    private void SearchBarcodes( PdfDocument doc, int pageIndex, DataPageDetermination dataPageDetermination )
    {
        // When reading from a file, the provider reads the file's barcodes first if it doesn't
        // hold them yet; a failed read throws, so TryGetPageNumber reports Error.
        if( !string.IsNullOrEmpty( _path ) &&
            !PDFBarcodeProvider.Instance.GetContainsBarcodesFromFile( _path, _dataDetermination ) )
        {
            if( !PDFBarcodeProvider.Instance.TryReadBarcodesFromFile( _path, _dataDetermination, out var errorMessage ) )
            {
                throw new Exception( errorMessage );
            }
        }

        // The provider takes 1-based page numbers, hence pageIndex + 1.
        var barcodeDataItems = !string.IsNullOrEmpty( _path )
            ? PDFBarcodeProvider.Instance.GetBarcodesFromPdfPage( _path, pageIndex + 1, dataPageDetermination.BarcodeFormat, _dataDetermination )
            : PDFBarcodeProvider.Instance.GetBarcodesFromPdfPage( doc, pageIndex + 1, dataPageDetermination.BarcodeFormat, _dataDetermination );

        var dataSearch = dataPageDetermination.Search;
        var stringComparison = dataSearch.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

        for( var barcodeIndex = 0; barcodeIndex < barcodeDataItems.Count; barcodeIndex++ )
        {
            var barcodeItem = barcodeDataItems[barcodeIndex];
            var pageText = barcodeItem.Text ?? string.Empty;

            if( GetHasText( pageText ) )
            {
                var searchPhrase = dataSearch.Phrase;

                var dateTimeFound = DateTime.MinValue;

                // With no phrase but an active date search, the text of the first date found in
                // the barcode becomes the phrase for this barcode.
                if(
                    string.IsNullOrEmpty( searchPhrase ) &&
                    _rule.General.DataType.GetHasActiveSearchForDates() )
                {
                    DateRegexBuilder.Instance.TryGetFirstDateTimeFromText( pageText, _rule, out dateTimeFound, out searchPhrase );
                }

                // An empty phrase accepts every barcode that has text; otherwise a literal match
                // adds a Text hit. For example, phrase "INV" with barcodes "INV-1" and "X" adds
                // one hit, with the 1-based BarcodeIndex 1.
                if( string.IsNullOrEmpty( searchPhrase ) ||
                    pageText.IndexOf( searchPhrase, 0, stringComparison ) > -1
                    )
                {
                    DataPageAreaLocation pageLocation = new()
                    {
                        SearchLocation = DataPageAreaLocation.SearchLocations.PageBarcodes,
                        SearchMode = DataPageAreaLocation.SearchModes.Text,
                        PageIndex = pageIndex,
                        BarcodeIndex = barcodeIndex + 1,
                        BarcodeText = pageText,
                        BarcodeRect = barcodeItem.Rect
                    };

                    _pageLocations.Add( pageLocation );
                }
                else
                {
                    try
                    {
                        // Without a literal match, the phrase is tried as a regular expression.
                        // Only the first non-empty match per barcode is recorded, and an invalid
                        // pattern is ignored, leaving no hit.
                        var re = new Regex( searchPhrase, dataSearch.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase );

                        foreach( Match m in re.Matches( pageText ) )
                        {
                            if( m.Success &&
                                !string.IsNullOrEmpty( m.Value ) &&
                                pageText.IndexOf( m.Value, 0, StringComparison.CurrentCulture ) > -1 )
                            {
                                DataPageAreaLocation pageLocation = new()
                                {
                                    SearchLocation = DataPageAreaLocation.SearchLocations.PageBarcodes,
                                    SearchMode = DataPageAreaLocation.SearchModes.Regex,
                                    PageIndex = pageIndex,
                                    SearchPhrase = m.Value,
                                    BarcodeIndex = barcodeIndex + 1,
                                    BarcodeText = pageText,
                                    BarcodeRect = barcodeItem.Rect
                                };
                                _pageLocations.Add( pageLocation );
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    private void SearchDatesInPageText( PdfPage page, int pageIndex, DataSearch dataSearch )
    {
        var pageText = PdfiumPageText.GetText( page );
        // Every date found in the page text is added, each with its character index and matched
        // text; if no date is found, the page adds nothing.
        if( !DateRegexBuilder.Instance.TryGetDateTimeFromText( pageText, _rule, out var dateTimesFound ) )
        {
            return;
        }

        foreach( var (_, searchPhrase, charIndex) in dateTimesFound )
        {
            DataPageAreaLocation newPageLocation = new()
            {
                SearchLocation = DataPageAreaLocation.SearchLocations.PageText,
                SearchMode = DataPageAreaLocation.SearchModes.Text,
                PageIndex = pageIndex,
                CharIndex = charIndex,
                SearchPhrase = searchPhrase,
            };
            _pageLocations.Add( newPageLocation );
        }
    }

    private void SearchDatesInAnnotations( PdfPage page, int pageIndex, DataSearch dataSearch )
    {
        // A failed annotation read throws, which TryGetPageNumber reports as Error.
        if( !PDFAnnotationProvider.TryGetPageAnnotations( page, out var pageAnnotations, out var errorMessage ) )
        {
            throw new Exception( errorMessage );
        }

        foreach( var pageAnnotation in pageAnnotations )
        {
            var annotationText = pageAnnotation.GetAsString(false);

            if( !string.IsNullOrEmpty( annotationText ) &&
                DateRegexBuilder.Instance.TryGetFirstDateTimeFromText( annotationText, _rule, out _, out var searchPhrase ) )
            {
                // Only the first date of each annotation is recorded, and CharIndex is set to 0
                // rather than to the date's offset.
                DataPageAreaLocation newPageLocation = new()
                {
                    SearchLocation = DataPageAreaLocation.SearchLocations.PageAnnotations,
                    SearchMode = DataPageAreaLocation.SearchModes.Text,
                    PageIndex = pageIndex,
                    CharIndex = 0,
                    SearchPhrase = searchPhrase,
                    AnnotationInfo = pageAnnotation
                };
                _pageLocations.Add( newPageLocation );
            }
        }
    }

    /// <summary>
    /// Sucht im Seitentext nach dem in "dataSearch.Phrase" definierten Text bzw. Regulären Ausdruck und fügt dem
    /// Feld "_pageLocations" Einträge mit den Informationen hinzu.
    /// </summary>
    private void SearchPageText( PdfPage page, int pageIndex, DataSearch dataSearch )
    {
        var findFlags = dataSearch.CaseSensitive ? FindFlags.MatchCase : FindFlags.None;
        var position = 0;
        var found = false;

        // The phrase is first converted to the form in which it occurs on the page; an empty
        // result ends the search for this page.
        var phrase = PdfiumPageText.GetSearchPhraseAsOnPage( page, dataSearch.Phrase, findFlags );

        if( string.IsNullOrEmpty( phrase ) )
        {
            return;
        }

        while( true )
        {
            // Find returns null when no further occurrence follows position, which ends the loop.
            var pdfFind = page.Text.Find( phrase, findFlags, position );

            if( pdfFind is null )
            {
                break;
            }

            var charIndex = pdfFind.CharIndex;
            // Steps the found index back, by at most the phrase length, until a Find started there
            // locates the phrase again. For example, index 50 with a 6-character phrase is tried
            // at 50, 49 and so on down to 45, and otherwise settles at 44.
            var minCharIndex = Math.Max( charIndex - phrase.Length, 0 );

            while( charIndex > minCharIndex && page.Text.Find( phrase, findFlags, charIndex ) is null )
            {
                charIndex--;
            }

            DataPageAreaLocation newPageLocation = new()
            {
                SearchLocation = DataPageAreaLocation.SearchLocations.PageText,
                SearchMode = DataPageAreaLocation.SearchModes.Text,
                PageIndex = pageIndex,
                CharIndex = charIndex,
                SearchPhrase = phrase
            };
            _pageLocations.Add( newPageLocation );

            // The next search continues behind this hit.
            position = charIndex + phrase.Length;
            found = true;
        }

        // The regex fallback runs only when the literal search found nothing on this page.
        if( !found )
        {
            try
            {
                position = 0;
                var pageText = PdfiumPageText.GetText( page );
                // Each non-empty regex match of the extracted page text is then located in the
                // page's own text, case-sensitively, starting from the end of the previous located
                // match. The inner loop exits after one hit, so each match yields at most one
                // location, and a match that Find can't locate yields none. An invalid pattern or
                // any other error here is ignored.
                var re = new Regex( phrase, dataSearch.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase );

                foreach( Match m in re.Matches( pageText ) )
                {
                    if( m.Success && !string.IsNullOrEmpty( m.Value ) )
                    {
                        while( true )
                        {
                            var pdfFind = page.Text.Find( m.Value, FindFlags.MatchCase, position );

                            if( pdfFind is null )
                            {
                                break;
                            }

                            var charIndex = pdfFind.CharIndex;
                            var minCharIndex = Math.Max( charIndex - m.Value.Length, 0 );

                            while( charIndex > minCharIndex && page.Text.Find( m.Value, findFlags, charIndex ) is null )
                            {
                                charIndex--;
                            }

                            DataPageAreaLocation newPageLocation = new()
                            {
                                SearchLocation = DataPageAreaLocation.SearchLocations.PageText,
                                SearchMode = DataPageAreaLocation.SearchModes.Regex,
                                PageIndex = pageIndex,
                                CharIndex = charIndex,
                                SearchPhrase = m.Value
                            };
                            _pageLocations.Add( newPageLocation );

                            position = charIndex + m.Value.Length;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Sucht in den Anmerkungen der Seite nach dem in "dataSearch.Phrase" definierten Text bzw. Regulären Ausdruck und fügt dem
    /// Feld "_pageLocations" Einträge mit den Informationen hinzu.
    /// </summary>
    private void SearchAnnotations( PdfPage page, int pageIndex, DataSearch dataSearch )
    {
        var stringComparison = dataSearch.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
        var position = 0;
        var found = false;
        var phrase = dataSearch.Phrase;

        if( string.IsNullOrEmpty( phrase ) )
        {
            return;
        }

        // A failed annotation read throws, which TryGetPageNumber reports as Error.
        if( !PDFAnnotationProvider.TryGetPageAnnotations( page, out var pageAnnotations, out var errorMessage ) )
        {
            throw new Exception( errorMessage );
        }

        foreach( var pageAnnotation in pageAnnotations )
        {
            // Offsets are counted per annotation, so the search restarts at 0 for each one.
            position = 0;
            var annotationText = pageAnnotation.GetAsString(false);

            if( !string.IsNullOrEmpty( annotationText ) )
            {
                while( true )
                {
                    // Each occurrence adds a hit; for example, "ab" in "xxabab" gives character
                    // indexes 2 and 4.
                    var charIndex = annotationText.IndexOf( phrase, position, stringComparison );
                    if( charIndex <= -1 )
                    {
                        break;
                    }

                    DataPageAreaLocation pageLocation = new()
                    {
                        SearchLocation = DataPageAreaLocation.SearchLocations.PageAnnotations,
                        SearchMode = DataPageAreaLocation.SearchModes.Text,
                        PageIndex = pageIndex,
                        CharIndex = charIndex,
                        SearchPhrase = phrase,
                        AnnotationInfo = pageAnnotation
                    };
                    _pageLocations.Add( pageLocation );
                    position = charIndex + phrase.Length;
                    found = true;
                }

                if( !found )
                {
                    try
                    {
                        position = 0;
                        // Without a literal hit, the phrase is tried as a regular expression. Each
                        // non-empty match is looked up case-sensitively from the end of the
                        // previous one and adds one Regex hit; an invalid pattern is ignored.
                        var re = new Regex( phrase, dataSearch.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase );

                        foreach( Match m in re.Matches( annotationText ) )
                        {
                            if( m.Success && !string.IsNullOrEmpty( m.Value ) )
                            {
                                while( true )
                                {
                                    var charIndex = annotationText.IndexOf( m.Value, position, StringComparison.CurrentCulture );
                                    if( charIndex <= -1 )
                                    {
                                        break;
                                    }

                                    DataPageAreaLocation pageLocation = new()
                                    {
                                        SearchLocation = DataPageAreaLocation.SearchLocations.PageAnnotations,
                                        SearchMode = DataPageAreaLocation.SearchModes.Regex,
                                        PageIndex = pageIndex,
                                        CharIndex = charIndex,
                                        SearchPhrase = m.Value,
                                        AnnotationInfo = pageAnnotation
                                    };
                                    _pageLocations.Add( pageLocation );
                                    position = charIndex + m.Value.Length;
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    #endregion internal members
    #region Static

    public static bool TryGetPageNumberByIndex( DataIndex index, PdfDocument doc, out int pageNumber )
    {
        // Yields a zero-based index despite the out name. Begin counts from the front (Number 1
        // gives 0); otherwise it counts from the back (10 pages with Number 1 gives 9). Number 0,
        // or a Number above the page count, is out of range and returns false.
        pageNumber = index.Relation == DataIndex.Relations.Begin ? index.Number - 1 : doc.Pages.Count - index.Number;
        return pageNumber >= 0 && pageNumber < doc.Pages.Count;
    }

    private bool GetIsOccurrenceReached( DataPageDetermination dataPageDetermination )
    {
        // True once counting from the start has collected at least Number hits, for example 2 hits
        // for Number 2, so later pages are skipped. Counting from the end never stops early,
        // because the last hits are known only after all pages are searched.
        return dataPageDetermination.Search.Occurrence.Relation == DataIndex.Relations.Begin && _pageLocations.Count > dataPageDetermination.Search.Occurrence.Number - 1;
    }

    internal static bool GetHasText( string pageText )
    {
        return !string.IsNullOrEmpty( pageText );
    }

    #endregion Static
}
