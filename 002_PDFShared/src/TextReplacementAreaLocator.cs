/*
 * Works out where a data extraction rule's value sits on a PDF page, so the value can be replaced
 * or removed. Each result carries a 1-based page number, the data area, the text found there, the
 * search phrase, an optional delete area and tight bounds around the text. The public entry points
 * check their input, load the document through PDFDataProvider and dispatch on the rule's text
 * determination. Position rules turn a stored top-left-origin rectangle into page coordinates.
 * Keyword rules find the keyword, on a rotation-corrected copy of the page when one is produced,
 * and derive the data area from the keyword's box. Problems come back as failure results, and
 * caught exceptions are also written to ErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Helper;

namespace PDFShared
{
    /// <summary>
    /// Ermittelt den geometrischen Textersetzungsbereich einer Datenextraktionsregel.
    /// Identifiziert Seitennummer, Rechteck, Textbereich und Löschbereich für Positions- und Schlüsselwortbestimmungen.
    /// </summary>
    public class TextReplacementAreaLocator
    {
        /// <summary>
        /// Scale factor between the rule's rectangle units and page units:
        /// ConvertRectangleToFSRectF multiplies by it and ConvertFSRectFToRectangle divides by it,
        /// so both must keep using the same value.
        /// </summary>
        public const float DPIAdjustment = 0.6f;
        /// <summary>
        /// Inset in rectangle units. ConvertRectangleToFSRectF shrinks each side by it when asked,
        /// and ConvertFSRectFToRectangle grows each side by it, which undoes that shrink.
        /// </summary>
        public const int BorderWidth = 5;

        /// <summary>
        /// Every member is static, so an instance carries no state.
        /// </summary>
        public TextReplacementAreaLocator()
        {

        }

        /// <summary>
        /// Ermittelt den Textersetzungsbereich für eine Regel in einer PDF-Datei per Dateipfad.
        /// </summary>
        public static TextReplacementAreaResult? TryGetReplacementArea(string pdfPath, DataExtractionRule? rule, int? pageNumberOverride = null)
        {
            // Rule and path are checked before any document is loaded, so these failures cost no
            // file access; both are reported with the Position determination type.
            if (rule == null)
            {
                return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.RegelIstNull, DataDetermination.TextDeterminations.Position);
            }

            if (string.IsNullOrEmpty(pdfPath))
            {
                return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.PDFPfadIstLeer, DataDetermination.TextDeterminations.Position);
            }

            // Dokument über den PDFDataProvider-Cache laden (erspart wiederholtes Öffnen im Batch-Durchlauf)
            try
            {
                // A non-empty load result string counts as failure even when a document object
                // comes back, and its text goes into the failure message.
                var pdfDocument = PDFDataProvider.Instance.GetDocument(pdfPath, out var pdfLoadResult);

                // using accepts a null reference, which lets the null check sit inside the block;
                // the document is disposed once the inner overload returns.
                using (pdfDocument)
                {
                    if (pdfDocument == null || !string.IsNullOrEmpty(pdfLoadResult))
                    {
                        return TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.PDFKonnteNichtGeladenWerden, pdfLoadResult), DataDetermination.TextDeterminations.Position);
                    }

                    // All further validation and the dispatch on the determination type happen in
                    // the overload that takes an open document.
                    return TryGetReplacementArea(pdfDocument, pdfPath, rule, pageNumberOverride);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from loading or from the inner overload are logged and become a
                // failure result, so callers only have to check the result.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, SharedGlobalStrings.Fehler));
                return TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.FehlerMitNachricht, ex.Message), DataDetermination.TextDeterminations.Position);
            }
        }

        /// <summary>
        /// Ermittelt den Textersetzungsbereich für eine Regel in einer bereits geöffneten PDF-Datei.
        /// </summary>
        public static TextReplacementAreaResult? TryGetReplacementArea(PdfDocument pdfDocument, string pdfPath, DataExtractionRule? rule, int? pageNumberOverride = null)
        {
            // Same null-rule check as the path overload, because this overload is public and can
            // be called directly with an open document.
            if (pdfDocument == null)
            {
                return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.PDFDokumentIstNull, DataDetermination.TextDeterminations.Position);
            }

            if (rule == null)
            {
                return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.RegelIstNull, DataDetermination.TextDeterminations.Position);
            }

            // Read before the try block so the catch can report the failure under the rule's real
            // determination type.
            DataDetermination.TextDeterminations textDetermination = rule.General.DataDetermination.TextDetermination;

            try
            {
                // Only Position and Keyword produce an area; TextOfPages has no single region and
                // is refused, and any other value is reported as unknown but typed as Position.
                TextReplacementAreaResult result = textDetermination switch
                {
                    DataDetermination.TextDeterminations.Position => GetReplacementAreaByPosition(pdfDocument, pdfPath, rule, pageNumberOverride),
                    DataDetermination.TextDeterminations.Keyword => GetReplacementAreaByKeyword(pdfDocument, pdfPath, rule, pageNumberOverride),
                    DataDetermination.TextDeterminations.TextOfPages => TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.TextOfPagesNichtGeeignet, DataDetermination.TextDeterminations.TextOfPages),
                    _ => TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.UnbekannterBestimmungstyp, textDetermination), DataDetermination.TextDeterminations.Position)
                };

                // Rule id, name and determination type are stamped here, on successes and failures
                // alike, so the private builders do not need to know them.
                if (result != null)
                {
                    result.RuleId = rule.General.Id;
                    result.RuleName = rule.General.Name;
                    result.DeterminationType = textDetermination;
                }

                return result;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, SharedGlobalStrings.Fehler));
                return TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.FehlerMitNachricht, ex.Message), textDetermination);
            }
        }

        /// <summary>
        /// Ermittelt alle möglichen Textersetzungsbereiche für eine Regel.
        /// Bei positionsbasierten Regeln ist das Ergebnis eindeutig.
        /// Bei schlüsselwortbasierten Regeln können mehrere Vorkommen auftreten — alle werden zurückgegeben.
        /// </summary>
        public static List<TextReplacementAreaResult> GetAllReplacementAreas(string pdfPath, DataExtractionRule? rule)
        {
            // Every path below adds at least one entry before returning, so callers get a
            // non-empty list and a single failure entry explains why nothing was found.
            List<TextReplacementAreaResult> results = new();

            if (rule == null)
            {
                results.Add(TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.RegelIstNull, DataDetermination.TextDeterminations.Position));
                return results;
            }

            if (string.IsNullOrEmpty(pdfPath))
            {
                results.Add(TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.PDFPfadIstLeer, DataDetermination.TextDeterminations.Position));
                return results;
            }

            // Regel-Typ prüfen: TextOfPages ist nicht geeignet
            if (rule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages)
            {
                results.Add(TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.TextOfPagesNichtGeeignetKurz, DataDetermination.TextDeterminations.TextOfPages));
                return results;
            }

            // Dokument über den PDFDataProvider-Cache laden (erspart wiederholtes Öffnen im Batch-Durchlauf)
            try
            {
                // Loaded the same way as in the single-result overload, with the same rule that a
                // non-empty load result means failure.
                var pdfDocument = PDFDataProvider.Instance.GetDocument(pdfPath, out var pdfLoadResult);

                using (pdfDocument)
                {
                    if (pdfDocument == null || !string.IsNullOrEmpty(pdfLoadResult))
                    {
                        results.Add(TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.PDFKonnteNichtGeladenWerden, pdfLoadResult), DataDetermination.TextDeterminations.Position));
                        return results;
                    }

                    // Positionsbasiert: nur ein Ergebnis
                    if (rule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Position)
                    {
                        TextReplacementAreaResult? result = TryGetReplacementArea(pdfDocument, pdfPath, rule, null);
                        results.Add(result);
                        return results;
                    }

                    // Schlüsselwortbasiert: alle Vorkommen
                    return GetAllReplacementAreasByKeyword(pdfDocument, pdfPath, rule);
                }
            }
            catch (Exception ex)
            {
                // Logged and turned into a one-entry failure list, typed as Position whatever the
                // rule's determination.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, SharedGlobalStrings.Fehler));
                results.Add(TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.FehlerMitNachricht, ex.Message), DataDetermination.TextDeterminations.Position));
                return results;
            }
        }

        /// <summary>
        /// Ermittelt den Textersetzungsbereich auf Basis der Positionsbestimmung.
        /// </summary>
        private static TextReplacementAreaResult GetReplacementAreaByPosition(PdfDocument pdfDocument, string pdfPath, DataExtractionRule rule, int? pageNumberOverride = null)
        {
            // The page comes either from an explicit 1-based override or from the rule's page
            // determination; the rectangle always comes from the rule.
            DataExtractionRuleDeterminationByPosition determination = rule.DeterminationByPosition;

            // Seitenindex ermitteln
            int pageIndex;

            if (pageNumberOverride.HasValue)
            {
                // The override is 1-based, so page 1 becomes index 0; an override of 0 or below
                // gives a negative index that the range check rejects.
                pageIndex = pageNumberOverride.Value - 1;
            }
            else
            {
                DataPageLocator pageLocator = new();
                if (!pageLocator.TryGetPageNumber(pdfPath, rule, determination.PageDetermination, pdfDocument, out DataPageAreaLocation pageAreaLocation))
                {
                    return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.SeitennummerNichtErmittelt, DataDetermination.TextDeterminations.Position);
                }
                // The locator already returns a 0-based index, so no conversion is needed here.
                pageIndex = pageAreaLocation.PageIndex;
            }

            // Both the override and the locator result are range-checked; the message shows the
            // 1-based number and the page count, e.g. index 5 on a 3-page file is reported as page
            // 6 of 3.
            if (pageIndex < 0 || pageIndex >= pdfDocument.Pages.Count)
            {
                return TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.UngueltigeSeitennummerMitAnzahl, pageIndex + 1, pdfDocument.Pages.Count), DataDetermination.TextDeterminations.Position);
            }

            PdfPage currentPage = pdfDocument.Pages[pageIndex];

            // Rechteck aus Regel in PDF-Koordinaten konvertieren
            Rectangle rect = determination.AreaDetermination.Rect;

            // Ersetzungsbereich konvertieren (mit Border-Offset für Text-Extraktion)
            FS_RECTF replacementArea = ConvertRectangleToFSRectF(rect, currentPage, includeBorderOffset: true);

            // Löschbereich konvertieren (ohne Border-Offset für visuelle Entfernung)
            FS_RECTF deleteArea = ConvertRectangleToFSRectF(rect, currentPage, includeBorderOffset: false);

            // Text im Bereich extrahieren
            string searchedText = ExtractTextInArea(currentPage, replacementArea);

            // The replacement area, inset by the border, is used for extracting text and for the
            // text bounds, while the full-size delete area is what gets removed visually.
            return TextReplacementAreaResult.CreateSuccess(
                pageIndex + 1,
                replacementArea,
                searchedText,
                DataDetermination.TextDeterminations.Position,
                string.Empty,
                deleteArea,
                GetTextBoundsInRect(currentPage, replacementArea));
        }

        /// <summary>
        /// Konvertiert ein Rectangle (Bildschirmkoordinaten, Ursprung oben links) in FS_RECTF (PDF-Koordinaten, Ursprung unten links).
        /// </summary>
        public static FS_RECTF ConvertRectangleToFSRectF(Rectangle rect, PdfPage pdfPage, bool includeBorderOffset = true)
        {
            // Height of the page as ConvertRectangleToFSRectF sees it, used to flip the y axis
            // from a top-left origin to a bottom-left origin.
            float pageHeight = pdfPage.Height;
            int border = includeBorderOffset ? BorderWidth : 0;

            // Example with page height 792 and rectangle Left 100, Top 50, Right 300, Bottom 150:
            // with the border this gives left 63, top 759, right 177, bottom 705; without it, left
            // 60, top 762, right 180, bottom 702. So the bordered area sits 3 units inside on
            // every side.
            FS_RECTF visibleRect = new(
                (rect.Left + border) * DPIAdjustment,
                pageHeight - (rect.Top + border) * DPIAdjustment,
                (rect.Right - border) * DPIAdjustment,
                pageHeight - (rect.Bottom - border) * DPIAdjustment);

            // The flipped rectangle is in visible-page terms; PdfPageGeometry.ToPageCoordinates
            // maps it onto the page with the page's own geometry, and ConvertFSRectFToRectangle
            // applies the reverse mapping first.
            return PdfPageGeometry.ToPageCoordinates(pdfPage, visibleRect);
        }

        /// <summary>
        /// Konvertiert FS_RECTF (PDF-Koordinaten, Ursprung unten links) in Rectangle (Bildschirmkoordinaten, Ursprung oben links).
        /// </summary>
        public static Rectangle ConvertFSRectFToRectangle(FS_RECTF rectF, PdfPage pdfPage)
        {
            float pageHeight = pdfPage.Height;

            // The reverse mapping of ToPageCoordinates is applied before the y flip, mirroring the
            // order used in ConvertRectangleToFSRectF.
            rectF = PdfPageGeometry.ToVisibleCoordinates(pdfPage, rectF);

            // Dividing by DPIAdjustment and then subtracting and adding BorderWidth widens the
            // rectangle outward. For page height 792, the rectangle 63/759/177/705 becomes Left
            // 100, Top 50, Right 300, Bottom 150 again, except where float rounding before the int
            // truncation loses one unit.
            int left = (int)(rectF.left / DPIAdjustment) - BorderWidth;
            int top = (int)((pageHeight - rectF.top) / DPIAdjustment) - BorderWidth;
            int right = (int)(rectF.right / DPIAdjustment) + BorderWidth;
            int bottom = (int)((pageHeight - rectF.bottom) / DPIAdjustment) + BorderWidth;

            // Rectangle takes a width and a height, so they are derived from the four edges
            // computed above.
            return new Rectangle(left, top, right - left, bottom - top);
        }
        #region Private Helper-Methoden für Schlüsselwort-Bestimmung

        /// <summary>
        /// Ermittelt den Textersetzungsbereich auf Basis der Schlüsselwortbestimmung.
        /// </summary>
        private static TextReplacementAreaResult GetReplacementAreaByKeyword(PdfDocument pdfDocument, string pdfPath, DataExtractionRule rule, int? pageNumberOverride = null)
        {
            DataExtractionRuleDeterminationByKeyword determination = rule.DeterminationByKeyword;
            // With UseDataAreaKeyword, the page is found through the data area's own keyword;
            // otherwise the rule's separate page determination is used.
            DataPageDetermination pageDetermination = determination.PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword
                ? DataPageLocator.GetPageDeterminationFromAreaDetermination(determination.AreaDetermination, rule.General.DataDetermination)
                : determination.PageDetermination;

            // Seitenindex ermitteln
            int pageIndex;

            if (pageNumberOverride.HasValue)
            {
                // 1-based override turned into a 0-based index, as in the position path.
                pageIndex = pageNumberOverride.Value - 1;
            }
            else
            {
                DataPageLocator pageLocator = new();
                if (!pageLocator.TryGetPageNumber(pdfPath, rule, pageDetermination, pdfDocument, out DataPageAreaLocation pageAreaLocation))
                {
                    return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.SeitennummerNichtErmittelt, DataDetermination.TextDeterminations.Keyword);
                }
                pageIndex = pageAreaLocation.PageIndex;
            }

            if (pageIndex < 0 || pageIndex >= pdfDocument.Pages.Count)
            {
                // Unlike the position path, this message carries only the 1-based page number, not
                // the page count.
                return TextReplacementAreaResult.CreateFailure(string.Format(SharedGlobalStrings.UngueltigeSeitennummer, pageIndex + 1), DataDetermination.TextDeterminations.Keyword);
            }

            PdfPage currentPage = pdfDocument.Pages[pageIndex];

            // Prüfen ob Schlüsselwort gesetzt ist (nur bei Text, nicht bei Barcodes/Annotations)
            if (rule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText
                && string.IsNullOrWhiteSpace(determination.AreaDetermination.Search.Phrase)
                && !rule.General.DataType.GetHasActiveSearchForDates())
            {
                return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.SchluesselwortIstLeer, DataDetermination.TextDeterminations.Keyword);
            }

            // Datenbereich anhand Schlüsselwort ermitteln
            DataAreaLocator locator = new();
            // DataAreaLocator finds the keyword occurrence on the chosen page and returns where it
            // was found: page text, barcodes or annotations, together with the character index or
            // barcode/annotation details used below.
            if (!locator.TryGetAreaLocation(pdfPath, rule, determination, pdfDocument, pageIndex, out DataPageAreaLocation areaLocation))
            {
                // The failure text depends on the source, so the user learns whether the keyword
                // was missing from the text or from the barcodes.
                return TextReplacementAreaResult.CreateFailure(
                    rule.General.DataDetermination.Source == DataDetermination.Sources.DocumentText
                    ? SharedGlobalStrings.SchluesselwortImTextNichtEnthalten
                    : SharedGlobalStrings.SchluesselwortInBarcodesNichtEnthalten,
                    DataDetermination.TextDeterminations.Keyword);
            }

            // Textersetzungsbereich anhand gefundenem Bereich bestimmen
            return CreateReplacementAreaFromLocation(currentPage, pdfPath, rule, determination, areaLocation);
        }

        /// <summary>
        /// Erstellt das Ergebnis aus einem gefundenen Datenbereich.
        /// </summary>
        private static TextReplacementAreaResult CreateReplacementAreaFromLocation(PdfPage page, string pdfPath, DataExtractionRule rule, DataExtractionRuleDeterminationByKeyword determination, DataPageAreaLocation areaLocation)
        {
            // Kept for the result even when empty, so success results always carry a non-null
            // search phrase.
            string keySearch = areaLocation.SearchPhrase ?? string.Empty;

            // Spezialfall: Barcodes-Bereich direkt verwenden
            if (areaLocation.SearchLocation == DataPageAreaLocation.SearchLocations.PageBarcodes)
            {
                // Barcode rectangles use their own scale factor and no border inset, unlike
                // ConvertRectangleToFSRectF; no text is extracted from the page, and no delete
                // area or text bounds are returned for this case.
                const float dpiAdjustment = 0.32f;
                float pageHeight = page.Height;
                Rectangle barcodeRect = areaLocation.BarcodeRect;

                // Same y flip as ConvertRectangleToFSRectF: with page height 792 and barcode Top
                // 100, the top becomes 792 - 32 = 760.
                FS_RECTF replacementArea = PdfPageGeometry.ToPageCoordinates(
                    page,
                    new FS_RECTF(
                        barcodeRect.Left * dpiAdjustment,
                        pageHeight - (barcodeRect.Top * dpiAdjustment),
                        barcodeRect.Right * dpiAdjustment,
                        pageHeight - (barcodeRect.Bottom * dpiAdjustment)));

                return TextReplacementAreaResult.CreateSuccess(
                    areaLocation.PageIndex + 1,
                    replacementArea,
                    areaLocation.BarcodeText ?? string.Empty,
                    DataDetermination.TextDeterminations.Keyword,
                    keySearch);
            }

            // Spezialfall: Annotations
            if (areaLocation.SearchLocation == DataPageAreaLocation.SearchLocations.PageAnnotations && areaLocation.AnnotationInfo != null)
            {
                // For annotations the annotation's rectangle plays the role of the keyword box,
                // and the data area is placed relative to it according to the rule's data
                // position.
                FS_RECTF annotBounds = areaLocation.AnnotationInfo.Rectangle;
                FS_RECTF rotatedArea = DataExtraction.GetDataArea(determination.AreaDetermination.DataPosition, page, annotBounds);

                // A data area whose four coordinates sum to zero is treated as none, and the
                // annotation's own bounds are used instead.
                if (rotatedArea.left + rotatedArea.right + rotatedArea.top + rotatedArea.bottom == 0)
                {
                    rotatedArea = annotBounds;
                }

                string annotSearchedText = ExtractTextInArea(page, rotatedArea);
                return TextReplacementAreaResult.CreateSuccess(
                    areaLocation.PageIndex + 1,
                    rotatedArea,
                    annotSearchedText,
                    DataDetermination.TextDeterminations.Keyword,
                    keySearch,
                    null,
                    GetTextBoundsInRect(page, rotatedArea));
            }

            // Text-basierte Suche
            PDFPageRotator.GetHasCorrectedRotation(page, out PdfDocument? correctionDoc, out PdfPage? correctionPage);

            try
            {
                // Only a plain text search honours the rule's case-sensitivity setting; every
                // other search mode always matches case.
                FindFlags searchFlags = areaLocation.SearchMode == DataPageAreaLocation.SearchModes.Text
                    ? (determination.AreaDetermination.Search.CaseSensitive ? FindFlags.MatchCase : 0)
                    : FindFlags.MatchCase;

                // Searching from the locator's character index finds the same occurrence
                // DataAreaLocator chose, not the first one on the page.
                PdfTextInfo? textInfo = (correctionPage ?? page).Text.Find(areaLocation.SearchPhrase, searchFlags, areaLocation.CharIndex)?.FoundText;

                if (textInfo != null)
                {
                    // Original-Bereiche für Datenbereich und Löschbereich berechnen
                    FS_RECTF keywordArea = DataExtraction.GetKeywordAreaFromPdfTextInfo(textInfo);
                    FS_RECTF originalDataArea = DataExtraction.GetDataArea(determination.AreaDetermination.DataPosition, correctionPage ?? page, keywordArea);

                    // Both extension steps run only when the data area is non-zero. The area
                    // changes only when both report success; if either fails, the unextended area
                    // is kept.
                    if (originalDataArea.left + originalDataArea.right + originalDataArea.top + originalDataArea.bottom != 0)
                    {
                        if (determination.AreaExtensions1.TryGetExtendedArea(page, correctionPage, originalDataArea, out FS_RECTF extended))
                        {
                            if (determination.AreaExtensions2.TryGetExtendedArea(page, correctionPage, extended, out FS_RECTF extended2))
                            {
                                originalDataArea = extended2;
                            }
                        }
                    }
                    else
                    {
                        return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.DatenbereichIstUngueltig, DataDetermination.TextDeterminations.Keyword);
                    }

                    // Prüfung: Ungültiger oder leerer Bereich
                    if (!IsValidRect(originalDataArea))
                    {
                        return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.DatenbereichIstUngueltig, DataDetermination.TextDeterminations.Keyword);
                    }

                    // Text extrahieren mit dem korrigierten Bereich (für korrekte Zeichenprüfung)
                    string newExtractedText = ExtractTextInArea(correctionPage ?? page, originalDataArea);

                    // Ziel-Bereich vor der Rotation-Konversion berechnen (für korrekte Zeichenprüfung)
                    FS_RECTF boundsInCorrectedPage = GetTextBoundsInRect(correctionPage ?? page, originalDataArea);

                    // Bereiche für Löschung in Originalkoordinaten umrechnen
                    if (correctionPage != null)
                    {
                        // Converted back so that the area used for display and deletion fits the
                        // page actually drawn, not the corrected copy.
                        originalDataArea = PDFPageRotator.ConvertRotatedRectToOriginal(page, originalDataArea);

                        // Auch Textgrenze in Originalkoordinaten konvertieren (falls ermittelt)
                        if (IsValidRect(boundsInCorrectedPage))
                        {
                            boundsInCorrectedPage = PDFPageRotator.ConvertRotatedRectToOriginal(page, boundsInCorrectedPage);
                        }
                    }

                    // No separate delete area is passed for keyword results, unlike the position
                    // path.
                    return TextReplacementAreaResult.CreateSuccess(
                        areaLocation.PageIndex + 1,
                        originalDataArea,
                        newExtractedText,
                        DataDetermination.TextDeterminations.Keyword,
                        keySearch,
                        null,
                        boundsInCorrectedPage);
                }
                else
                {
                    return TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.KeywordNichtGefunden, DataDetermination.TextDeterminations.Keyword);
                }
            }
            finally
            {
                // Korrektur-Dokument immer bereinigen
                try { correctionDoc?.Dispose(); } catch { }
            }
        }

        /// <summary>
        /// Ermittelt alle Textersetzungsbereiche bei Schlüsselwortbestimmung (mehrere Vorkommen).
        /// </summary>
        private static List<TextReplacementAreaResult> GetAllReplacementAreasByKeyword(PdfDocument pdfDocument, string pdfPath, DataExtractionRule rule)
        {
            List<TextReplacementAreaResult> results = new();
            DataExtractionRuleDeterminationByKeyword determination = rule.DeterminationByKeyword;

            // Each page is searched on its own and in order, so results come back ordered by page
            // and then by position within the page.
            for (int pageIdx = 0; pageIdx < pdfDocument.Pages.Count; pageIdx++)
            {
                PdfPage page = pdfDocument.Pages[pageIdx];

                // Suche nach Keyword in diesem Page
                string searchPhrase = determination.AreaDetermination.Search.Phrase;
                // An empty phrase skips every page, so the method ends with the single
                // no-occurrence failure.
                if (!string.IsNullOrEmpty(searchPhrase))
                {
                    // Case sensitivity comes only from the rule here; the search-mode distinction
                    // of the single-result path does not apply.
                    FindFlags searchFlags = determination.AreaDetermination.Search.CaseSensitive
                        ? FindFlags.MatchCase
                        : 0;

                    // Seite einmalig korrigiert laden (erspart doppeltes Prüfen/Klonen/Rotieren je Vorkommen)
                    PDFPageRotator.GetHasCorrectedRotation(page, out PdfDocument? correctionDoc, out PdfPage? correctionPage);

                    try
                    {
                        PdfPage searchPage = correctionPage ?? page;

                        // Suchphrase an das Begradigungsergebnis anpassen (Whitespace-Normalisierung)
                        searchPhrase = PdfiumPageText.GetSearchPhraseAsOnPage(searchPage, searchPhrase, searchFlags);

                        // Springt von einem Treffer direkt zum nächsten weiter; eine Trefferliste pro Seite entfällt
                        int charIndex = 0;
                        while (true)
                        {
                            // A null result ends the search on this page.
                            PdfFind? search = searchPage.Text.Find(searchPhrase, searchFlags, charIndex);
                            if (search == null)
                            {
                                break;
                            }

                            int searchedCharIndex1 = search.CharIndex;
                            PdfTextInfo? textInfo = search.FoundText;

                            if (textInfo != null)
                            {
                                // korrigiert geprüfter Bereich direkt nutzen (statt TryGetAreaLocation nochmals zu öffnen)
                                FS_RECTF keywordArea = DataExtraction.GetKeywordAreaFromPdfTextInfo(textInfo);
                                FS_RECTF dataArea = DataExtraction.GetDataArea(determination.AreaDetermination.DataPosition, searchPage, keywordArea);

                                // Occurrences whose data area sums to zero are skipped without a
                                // failure entry, unlike the single-result path.
                                if (dataArea.left + dataArea.right + dataArea.top + dataArea.bottom != 0)
                                {
                                    if (determination.AreaExtensions1.TryGetExtendedArea(page, correctionPage, dataArea, out FS_RECTF ext1))
                                    {
                                        if (determination.AreaExtensions2.TryGetExtendedArea(page, correctionPage, ext1, out FS_RECTF ext2))
                                        {
                                            dataArea = ext2;
                                        }
                                    }

                                    if (!IsValidRect(dataArea))
                                    {
                                        // Needed here because continue skips the index step at the
                                        // end of the loop; without it the same occurrence would be
                                        // found again endlessly.
                                        charIndex = searchedCharIndex1 + searchPhrase.Length;
                                        continue;
                                    }

                                    // Für Anzeige und Löschung auf den Originalbereich zurückrechnen (mit Bounds-Erfassung)
                                    FS_RECTF originalDataArea = dataArea;
                                    // Text and bounds are taken from the search page, which is the
                                    // corrected copy when one exists, before any mapping back.
                                    string newExtractedText = ExtractTextInArea(searchPage, originalDataArea);
                                    FS_RECTF boundsInCorrectedPage = GetTextBoundsInRect(searchPage, originalDataArea);

                                    if (correctionPage != null)
                                    {
                                        originalDataArea = PDFPageRotator.ConvertRotatedRectToOriginal(page, originalDataArea);

                                        if (IsValidRect(boundsInCorrectedPage))
                                        {
                                            boundsInCorrectedPage = PDFPageRotator.ConvertRotatedRectToOriginal(page, boundsInCorrectedPage);
                                        }
                                    }

                                    TextReplacementAreaResult result = TextReplacementAreaResult.CreateSuccess(
                                        pageIdx + 1,
                                        originalDataArea,
                                        newExtractedText,
                                        DataDetermination.TextDeterminations.Keyword,
                                        searchPhrase,
                                        null,
                                        boundsInCorrectedPage);
                                    // Set here because GetAllReplacementAreas does not stamp rule
                                    // data on keyword results the way TryGetReplacementArea does.
                                    result.RuleId = rule.General.Id;
                                    result.RuleName = rule.General.Name;

                                    results.Add(result);
                                }
                            }

                            // Nächste Suche nach diesem Zeichenindex fortsetzen
                            charIndex = searchedCharIndex1 + searchPhrase.Length;
                        }
                    }
                    finally
                    {
                        // Disposed once per page, after all occurrences on that page are handled;
                        // disposal errors are ignored.
                        try { correctionDoc?.Dispose(); } catch { }
                    }
                }
            }

            // Falls kein Vorkommen gefunden wurde, ein Failure-Ergebnis zurückgeben
            if (results.Count == 0)
            {
                // Ensures the list is never empty, so callers can tell no occurrence apart from
                // nothing having been searched.
                results.Add(TextReplacementAreaResult.CreateFailure(SharedGlobalStrings.KeineKeywordVorkommenGefunden, DataDetermination.TextDeterminations.Keyword));
            }

            return results;
        }
        #endregion

        #region Text-Extraktion

        /// <summary>
        /// Extrahiert den Text in einem PDF-Bereich.
        /// </summary>
        private static string ExtractTextInArea(PdfPage pdfPage, FS_RECTF rect)
        {
            try
            {
                // Text inside the rectangle as the PDF library extracts it; null becomes an empty
                // string.
                return pdfPage.Text.GetBoundedText(rect) ?? string.Empty;
            }
            catch (Exception ex)
            {
                // Errors are logged and give an empty string, so a failed extraction still lets a
                // result be built.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, SharedGlobalStrings.Fehler));
                return string.Empty;
            }
        }

        /// <summary>
        /// Berechnet das kleinste Textbound das den gesamten Bereich umfasst.
        /// </summary>
        public static FS_RECTF GetTextBoundsInRect(PdfPage pdfPage, FS_RECTF rect)
        {
            try
            {
                // Start values that any real character box replaces on the first match.
                float minLeft = float.MaxValue;
                float maxRight = float.MinValue;
                float minBottom = float.MaxValue;
                float maxTop = float.MinValue;
                bool foundAny = false;

                // Durchsuche alle Zeichen
                int charCount = pdfPage.Text.CountChars;
                for (int i = 0; i < charCount; i++)
                {
                    char c = pdfPage.Text.GetCharacter(i);

                    // Whitespace überspringen
                    if (char.IsWhiteSpace(c))
                        continue;

                    FS_RECTF charBox = pdfPage.Text.GetCharBox(i);

                    // Prüfe ob Zeichen-Mittelpunkt im rect liegt
                    float centerX = (charBox.left + charBox.right) / 2f;
                    float centerY = (charBox.top + charBox.bottom) / 2f;

                    // A character counts when its centre lies inside the rectangle, so one that
                    // only partly overlaps the edge is included or left out as a whole. Example:
                    // box x 10..20, y 100..112 has centre (15, 106).
                    if (centerX >= rect.left && centerX <= rect.right &&
                        centerY >= rect.bottom && centerY <= rect.top)
                    {
                        minLeft = Math.Min(minLeft, charBox.left);
                        maxRight = Math.Max(maxRight, charBox.right);
                        minBottom = Math.Min(minBottom, charBox.bottom);
                        maxTop = Math.Max(maxTop, charBox.top);
                        foundAny = true;
                    }
                }

                // All zeros means no character was found; IsValidRect rejects that value because
                // the coordinates sum to zero.
                return foundAny
                    ? new FS_RECTF(minLeft, maxTop, maxRight, minBottom)
                    : new FS_RECTF(0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                // A failure returns the same all-zero value as no match, so callers need only one
                // check.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, SharedGlobalStrings.Fehler));
                return new FS_RECTF(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Prüft ob das Rechteck gültig ist.
        /// </summary>
        public static bool IsValidRect(FS_RECTF rect)
        {
            // Three conditions: an all-zero rectangle, the marker for none used throughout this
            // class, is invalid, and width and height must both be positive in bottom-left-origin
            // terms.
            return (rect.left + rect.right + rect.top + rect.bottom != 0) &&
                   (rect.right > rect.left) &&
                   (rect.top > rect.bottom);
        }
        #endregion
    }
}
