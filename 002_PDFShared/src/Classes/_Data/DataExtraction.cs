using PDFShared.Classes._Data;
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using Patagames.Pdf;

namespace PDFShared.Classes._Data
{
    /// <summary>
    /// Static helpers that locate a value's rectangle next to a keyword on a PDF page. Coordinates
    /// follow PDF page space, where y grows upward, so a box's top is numerically larger than its
    /// bottom.
    /// </summary>
    public class DataExtraction
    {
        /// <summary>
        /// Versucht einen Bereich zu finden, der die Word Areas des angegebenen TextInfo Objekts beinhaltet
        /// </summary>
        public static FS_RECTF GetKeywordAreaFromPdfTextInfo(PdfTextInfo textInfo)
        {
            // The keyword may span several word rectangles, for example when it wraps or has
            // several text runs. They are merged into one enclosing area.
            IEnumerable<FS_RECTF> keywordAreas = textInfo.Rects;
            // With no rectangles there is nothing to enclose. An all-zero rectangle is returned
            // instead of letting Min/Max throw on an empty sequence.
            if (keywordAreas == null || !keywordAreas.Any())
            {
                return new FS_RECTF(0, 0, 0, 0);
            }

            float left = keywordAreas.Min(x => x.left);
            float top = keywordAreas.Max(x => x.top);
            float right = keywordAreas.Max(x => x.right);
            float bottom = keywordAreas.Min(x => x.bottom);

            return new FS_RECTF(left, top, right, bottom);
        }

        /// <summary>
        /// Returns the data area depending on the specified position.
        /// </summary>
        /// <param name="dataPosition">
        /// <see cref="DataPosition"/> used for this analysis.
        /// </param>
        /// <param name="pdfPage">
        /// <see cref="Patagames.Pdf.Net.PdfPage"/> used for analysis.
        /// </param>
        /// <param name="keywordArea">
        /// <see cref="FS_RECTF"/> for the keyword area.
        /// </param>
        public static FS_RECTF GetDataArea(DataPosition dataPosition, PdfPage pdfPage, FS_RECTF keywordArea)
        {
            // Stays all-zero when the position is not one of the handled cases or when a helper
            // throws. Callers get an empty rectangle rather than an exception.
            FS_RECTF dataArea = new(0, 0, 0, 0);
            try
            {
                switch (dataPosition.Position)
                {
                    case DataPosition.Positions.Left:
                        dataArea = GetDataAreaLeft(pdfPage, dataPosition.Area, keywordArea);
                        break;
                    case DataPosition.Positions.Right:
                        dataArea = GetDataAreaRight(pdfPage, dataPosition.Area, keywordArea);
                        break;
                    case DataPosition.Positions.Above:
                        dataArea = GetDataAreaAbove(pdfPage, dataPosition.Area, keywordArea);
                        break;
                    case DataPosition.Positions.Below:
                        dataArea = GetDataAreaBelow(pdfPage, dataPosition.Area, keywordArea);
                        break;
                    case DataPosition.Positions.KeywordArea:
                        dataArea = keywordArea;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the search is logged and swallowed. The zero rectangle
                // initialised above is then returned.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return dataArea;
        }

        /// <summary>
        /// Returns the adjacent bounds of the first line to the left of the keyword area
        /// or the entire first line to the left of the keyword area if no whitespace occurrences were collected.
        /// </summary>
        /// <param name="pdfPage"></param>
        /// <param name="dataAreaMode"></param>
        /// <param name="keywordArea"></param>
        /// <returns></returns>
        private static FS_RECTF GetDataAreaLeft(PdfPage pdfPage, DataPosition.Areas dataAreaMode, FS_RECTF keywordArea)
        {
            FS_RECTF dataArea = new(0, 0, 0, 0);
            // Widens the search band vertically so words on the keyword's line that sit slightly
            // higher or lower are still included.
            float verticalRowTolerance = GetVerticalTolerance(keywordArea);

            // Das ganze Datenfeld setzt sich aus dem visible PdfPage.Origin.X + 10, das keyword Feld oben und unten und das left keyword Feld zusammen
            var getAreaResult = PdfPageGeometry.GetVisibleOrigin(pdfPage);
            // The band runs from 10 units inside the visible left edge to 1 unit left of the
            // keyword. It is tolerance-widened above and below the keyword. Example: keyword top
            // 700, bottom 688 gives a tolerance of 6, so the band spans y 706 down to 682.
            FS_RECTF extendedDataArea = new(getAreaResult.X + 10, keywordArea.top + verticalRowTolerance, keywordArea.left - 1, keywordArea.bottom - verticalRowTolerance);            

            List<List<FS_RECTF>> pdfPageWordBoundaries = DataRowManager.GetIntersectingRows(pdfPage, extendedDataArea, out var _);
            // Regroups the rows returned for the band by vertical overlap, so each group is one
            // visual line.
            pdfPageWordBoundaries = SortAndGroupRowsByHorizontalProximity(pdfPageWordBoundaries);

            if (!pdfPageWordBoundaries.Any())
            {
                return dataArea;
            }

            // Of all lines in the band, the one whose center is nearest the keyword is treated as
            // the keyword's own line.
            var targetRow = DataRowManager.GetRowWithNearestCenter(pdfPageWordBoundaries, keywordArea);
            var whitespaceBounds = GetWhitespaceBoundsPdfPage(pdfPage);
            // Strips space boxes on the side facing the keyword, so the chosen word is real text
            // and not a gap.
            targetRow = CleanUpDetectedLines(targetRow, whitespaceBounds, true, false, out bool isRowReassembled);

            if (!targetRow.Any())
            {
                return dataArea;
            }

            if (dataAreaMode == DataPosition.Areas.TextBlock)
            {
                // Starts at the word nearest the keyword's left edge and extends outward while
                // gaps stay small. The result is that word cluster merged into one rectangle.
                dataArea = CellSafeAreaPDFShared(GetRowClosestToTargetVerticalAxis(targetRow, keywordArea.left, false));
            }
            else
            {
                // Darf nur der WordRegion zugewiesen werden, da sonst die Selektion an der falschen Stelle im Text erfolgt.
                dataArea = targetRow.OrderByDescending(_ => _.right).First();
            }

            // der rechte Rand der dataArea darf nicht über den Keyword Bereich hinaus ragen
            if (dataArea.right >= keywordArea.left)
            {
                // Pulls the right edge to 0.1 units before the keyword, so the returned area never
                // overlaps the keyword itself.
                dataArea = new FS_RECTF(dataArea.left, dataArea.top, keywordArea.left - 0.1f, dataArea.bottom);
            }
            return dataArea;
        }

        /// <summary>
        /// Returns the adjacent bounds of the first line to the right of the keyword area
        /// or the entire first line to the right of the keyword area if no whitespace occurrences were collected.
        /// </summary>
        /// <param name="pdfPage"></param>
        /// <param name="dataAreaMode"></param>
        /// <param name="keywordArea"></param>
        /// <returns></returns>
        private static FS_RECTF GetDataAreaRight(PdfPage pdfPage, DataPosition.Areas dataAreaMode, FS_RECTF keywordArea)
        {
            FS_RECTF dataArea = new(0, 0, 0, 0);
            // Same vertical widening as for the left search. The minimum of 2 still applies to
            // very flat keywords.
            float verticalRowTolerance = GetVerticalTolerance(keywordArea);

            // Das ganze Datenfeld setzt sich aus dem keyword Feld right + 1, das keyword Feld oben und unten und dem visible PdfPage.Origin.X + Width - 10 zusammen
            float left = keywordArea.right + 1;
            float top = keywordArea.top + verticalRowTolerance;
            var getAreaResult = PdfPageGeometry.GetVisibleOrigin(pdfPage);
            // The band runs from 1 unit right of the keyword to 10 units inside the visible right
            // edge of the page.
            FS_RECTF extendedDataArea = new(left, top, getAreaResult.X + pdfPage.Width - 10, keywordArea.bottom - verticalRowTolerance);            

            List<List<FS_RECTF>> pdfPageWordBoundaries = DataRowManager.GetIntersectingRows(pdfPage, extendedDataArea, out var _);
            pdfPageWordBoundaries = SortAndGroupRowsByHorizontalProximity(pdfPageWordBoundaries);

            if (!pdfPageWordBoundaries.Any())
            {
                return dataArea;
            }

            var targetRow = DataRowManager.GetRowWithNearestCenter(pdfPageWordBoundaries, keywordArea);
            var whitespaceBounds = GetWhitespaceBoundsPdfPage(pdfPage);
            // The final true orders by left edge ascending, so leading spaces are trimmed from the
            // side nearest the keyword.
            targetRow = CleanUpDetectedLines(targetRow, whitespaceBounds, true, true, out bool isRowReassembled);

            if (!targetRow.Any())
            {
                return dataArea;
            }

            if (dataAreaMode == DataPosition.Areas.TextBlock)
            {
                // The cluster starts at the leftmost word and grows rightward until a gap exceeds
                // the threshold.
                dataArea = CellSafeAreaPDFShared(GetRowClosestToTargetVerticalAxis(targetRow, keywordArea.right, true));
            }
            else
            {
                // Sonstige Bereiche können fälschlicherweise (wohl ein Locator-Fehler) als closestNeighbour wahrgenommen werden, weshalb der First bereich einem rechts neben dem
                // Keyword gefundenen Wert entsprechen kann, der näher am Keyword liegt, als der eigentliche rechts neben dem Keyword platzierte Wert. Hierdurch wird ein falscher Wert
                // genommen, der eventuell auch außerhalb des für diese Suche vorgesehenen Bereichs liegt (bspw. die [Rechnungsadresse] anstatt des [Lieferadresse: ] - Wert wenn kein
                // bounding box graph und die Suche nicht im WordRegion verläuft)
                dataArea = targetRow.OrderBy(_ => _.left).First();
            }

            // der linke Rand der dataArea darf nicht in den Keyword Bereich hineinragen
            if (dataArea.left <= keywordArea.right)
            {
                // Moves the left edge to 0.1 units past the keyword, so the area starts strictly
                // to its right.
                dataArea = new FS_RECTF(keywordArea.right + 0.1f, dataArea.top, dataArea.right, dataArea.bottom);
            }
            return dataArea;
        }

        /// <summary>
        /// Returns the adjacent bounds of the first set above the keyword area
        /// or the entire first set above the keyword area if no whitespace occurrences were collected.
        /// </summary>
        /// <param name="pdfPage"></param>
        /// <param name="dataAreaMode"></param>
        /// <param name="keywordArea"></param>
        /// <returns></returns>
        private static FS_RECTF GetDataAreaAbove(PdfPage pdfPage, DataPosition.Areas dataAreaMode, FS_RECTF keywordArea)
        {
            FS_RECTF dataArea = new FS_RECTF(0, 0, 0, 0);
            // The search column is 5 units wider than the keyword on each side, to catch values
            // that are not exactly aligned.
            float left = keywordArea.left - 5;

            // Das ganze Datenfeld setzt sich aus dem keywordField left -5, bottom keyword Feld, right keyword field +5 und
            // dem Bereich zwischen oberstem keyword field top und dem visible PdfPage.Origin.Y + Height - 10 zusammen
            var getAreaResult = PdfPageGeometry.GetVisibleOrigin(pdfPage);
            // The band reaches from 1 unit above the keyword's top up to 10 units below the
            // visible top of the page.
            FS_RECTF extendedDataArea = new(left, getAreaResult.Y + pdfPage.Height - 10, keywordArea.right + 5, keywordArea.top + 1);            

            List<List<FS_RECTF>> pdfPageWordBoundaries = DataRowManager.GetIntersectingRows(pdfPage, extendedDataArea, out var _);
            pdfPageWordBoundaries = SortAndGroupRowsByHorizontalProximity(pdfPageWordBoundaries);
            // Keeps only boxes whose vertical center lies above the keyword's top. Lines left
            // empty are dropped, so the emptiness check below also covers "nothing above".
            pdfPageWordBoundaries = SortAndGroupLinesByVerticalProximity(pdfPageWordBoundaries, keywordArea, true);

            if (!pdfPageWordBoundaries.Any())
            {
                return dataArea;
            }

            // Chooses the line whose lowest bottom edge is smallest among the remaining lines.
            var targetRow = GetRowClosestToTargetAxis(pdfPageWordBoundaries, keywordArea.top, true);

            if (dataAreaMode == DataPosition.Areas.TextBlock)
            {
                dataArea = CellSafeAreaPDFShared(targetRow);
            }
            else
            {
                // Target is the keyword's horizontal center. Example: left 100 and right 160 give
                // 130.
                var horizontalInter = new HorizontalIndexData
                {
                    target = keywordArea.right - (keywordArea.right - keywordArea.left) / 2
                };

                // Horizontal center of each word box in the chosen line, in the same order as the
                // line.
                var minRowLength = targetRow.Select(_ => _.right - (_.right - _.left) / 2).ToList();
                horizontalInter.minMaxAllowableDistance = minRowLength.Min(_ => Math.Abs(_ - horizontalInter.target));
                // On a tie the first word in line order wins. IndexOf also returns the first equal
                // center, so both steps agree on the same word.
                var closestIndex = minRowLength.Where(_ => Math.Abs(_ - horizontalInter.target) == horizontalInter.minMaxAllowableDistance).First();
                var selectedIndex = minRowLength.IndexOf(closestIndex);
                dataArea = targetRow[selectedIndex];
            }

            // der untere Rand der dataArea darf nicht in den Keyword Bereich hineinragen
            if (dataArea.bottom <= keywordArea.top)
            {
                // Adjusts the bottom edge to 0.1 units under the keyword's top.
                dataArea = new FS_RECTF(dataArea.left, dataArea.top, dataArea.right, keywordArea.top - 0.1f);
            }
            return dataArea;
        }

        /// <summary>
        /// Returns the adjacent bounds of the first set below the keyword area
        /// or the entire first set below the keyword area if no whitespace occurrences were collected.
        /// </summary>
        /// <param name="pdfPage"></param>
        /// <param name="dataAreaMode"></param>
        /// <param name="keywordArea"></param>
        /// <returns></returns>
        private static FS_RECTF GetDataAreaBelow(PdfPage pdfPage, DataPosition.Areas dataAreaMode, FS_RECTF keywordArea)
        {
            FS_RECTF dataArea = new FS_RECTF(0, 0, 0, 0);
            float left = keywordArea.left - 5;
            // Starts 1 unit below the keyword, so the keyword's own line is not picked up.
            float bottom = keywordArea.bottom - 1;
            float right = keywordArea.right + 5;

            // Das ganze Datenfeld setzt sich aus dem keywordField left -5, und bottom keyword Feld -1, right keyword field + 5 und
            // dem Bereich zwischen untersten keyword field bottom und visible PdfPage.Origin.Y + 10 zusammen
            var getAreaResult = PdfPageGeometry.GetVisibleOrigin(pdfPage);
            // The band extends down to 10 units above the visible bottom of the page.
            FS_RECTF extDataArea = new(left, bottom, right, getAreaResult.Y + 10);            

            List<List<FS_RECTF>> pdfPageWordBoundaries = DataRowManager.GetIntersectingRows(pdfPage, extDataArea, out var _);
            pdfPageWordBoundaries = SortAndGroupRowsByHorizontalProximity(pdfPageWordBoundaries);
            // Keeps only boxes whose center lies below the keyword's bottom. Lines left empty are
            // dropped.
            pdfPageWordBoundaries = SortAndGroupLinesByVerticalProximity(pdfPageWordBoundaries, keywordArea, false);

            if (!pdfPageWordBoundaries.Any())
            {
                return dataArea;
            }

            // Chooses the line with the highest top edge, which is the first line under the
            // keyword.
            var targetRow = GetRowClosestToTargetAxis(pdfPageWordBoundaries, keywordArea.bottom, false);

            if (dataAreaMode == DataPosition.Areas.TextBlock)
            {
                dataArea = CellSafeAreaPDFShared(targetRow);
            }
            else
            {
                var horizontalInter = new HorizontalIndexData();
                // Same horizontal-center matching as the above search. Example: a keyword spanning
                // x 100 to 160 targets 130, and the word whose center is nearest 130 is taken.
                horizontalInter.target = keywordArea.right - (keywordArea.right - keywordArea.left) / 2;
                var minRowLength = targetRow.Select(_ => _.right - (_.right - _.left) / 2).ToList();
                horizontalInter.minMaxAllowableDistance = minRowLength.Min(_ => Math.Abs(_ - horizontalInter.target));
                var closestIndex = minRowLength.Where(_ => Math.Abs(_ - horizontalInter.target) == horizontalInter.minMaxAllowableDistance).First();
                var selectedIndex = minRowLength.IndexOf(closestIndex);
                dataArea = targetRow[selectedIndex];
            }

            // der obere Rand der dataArea darf nicht in den Keyword Bereich hineinragen
            if (dataArea.top >= keywordArea.bottom)
            {
                // Adjusts the top edge to 0.1 units above the keyword's bottom.
                dataArea = new FS_RECTF(dataArea.left, keywordArea.bottom + 0.1f, dataArea.right, dataArea.bottom);
            }
            return dataArea;
        }

        /// <summary>
        /// Calculates the vertical tolerance value based on the specified keyword area.
        /// </summary>
        /// <remarks>The vertical tolerance is calculated as half the height of the keyword area.
        /// A minimum value is enforced to ensure the tolerance is not less than 2 units.</remarks>
        /// <param name="keywordArea">The keyword area for which the vertical tolerance is to be determined.</param>
        /// <returns>The vertical tolerance value, which is the absolute difference between the top and bottom of the keyword area,
        /// divided by two, with a minimum value of 2 units.</returns>
        private static float GetVerticalTolerance(FS_RECTF keywordArea)
        {
            // Half the keyword height, but at least 2. Example: a 12-unit keyword gives 6, and a
            // 3-unit keyword gives 2 rather than 1.5.
            float verticalRowTolerance = Math.Max(Math.Abs(keywordArea.top - keywordArea.bottom) / 2, 2);
            return verticalRowTolerance;
        }

        /// <summary>
        /// Sorts and groups rows by their vertical position on the PDF page.
        /// </summary>
        /// <remarks>Use this method to organize detected text regions for further processing or analysis,
        /// such as reading order determination or layout reconstruction.</remarks>
        /// <param name="wordRows">A list of lists, where each inner list represents a group of rectangles corresponding to a row of detected text
        /// on the PDF page. Each rectangle defines the bounds of a word or detected text region.</param>
        /// <returns>A new list of lists, where each inner list represents a group of rectangles that belong to the same line.</returns>
        private static List<List<FS_RECTF>> SortAndGroupRowsByHorizontalProximity(List<List<FS_RECTF>> wordRows)
        {
            // Input grouping is discarded. All boxes are flattened and regrouped from scratch.
            var allRects = wordRows.SelectMany(_ => _).ToList();
            // Zero or one box cannot be regrouped, so the input is returned unchanged.
            if (allRects.Count <= 1)
            {
                return wordRows;
            }

            // Sorts by top descending, so the topmost box on the page comes first.
            allRects.Sort((first, second) => second.top.CompareTo(first.top));

            List<List<FS_RECTF>> rows = new();
            List<FS_RECTF> currentRow = [allRects[0]];

            for (int i = 1; i < allRects.Count; i++)
            {
                var prev = allRects[i - 1];
                var curr = allRects[i];

                // A new line starts only when the current box lies entirely below the previous
                // one. Example: previous bottom 688 and current top 680 start a new line, while a
                // current top of 690 joins the previous line.
                if (curr.top < prev.bottom)
                {
                    rows.Add(currentRow);
                    currentRow = new List<FS_RECTF> { curr };
                }
                else
                {
                    currentRow.Add(curr);
                }
            }

            rows.Add(currentRow);
            return rows;
        }

        /// <summary>
        /// Filters lines of text by their vertical position relative to a specified keyword area.
        /// </summary>
        /// <remarks>This method is typically used to organize detected text regions relative to a
        /// specific area of interest in a document.</remarks>
        /// <param name="rows">A list of groups, where each group contains rectangles representing detected lines or elements on the PDF
        /// page.</param>
        /// <param name="keywordArea">The rectangle defining the keyword area to use as the reference for the vertical position.</param>
        /// <param name="isAbove">true to keep rectangles whose center lies above the top of the keyword area; otherwise, false to keep
        /// rectangles whose center lies below the bottom of the keyword area.</param>
        /// <returns>A new list of groups, with each group containing the rectangles filtered according to the specified alignment.
        /// Groups without remaining rectangles are left out.</returns>
        private static List<List<FS_RECTF>> SortAndGroupLinesByVerticalProximity(List<List<FS_RECTF>> rows, FS_RECTF keywordArea, bool isAbove)
        {
            List<List<FS_RECTF>> rowList = new();
            foreach (var row in rows)
            {
                List<FS_RECTF> filteredRow;
                if (isAbove)
                {
                    filteredRow = row.Where(_ =>
                            {
                                // Center is the midpoint of top and bottom. Only the center is
                                // compared, so a box partly overlapping the keyword can still
                                // pass.
                                var pdfRowCenter = (_.top + _.bottom) / 2;

                                return pdfRowCenter > keywordArea.top;
                            }).ToList();
                }
                else
                {
                    filteredRow = row.Where(_ =>
                            {
                                var pdfRowCenter = (_.top + _.bottom) / 2;
                                return pdfRowCenter < keywordArea.bottom;
                            }).ToList();
                }

                if (filteredRow.Any())
                {
                    rowList.Add(filteredRow);
                }
            }

            return rowList;
        }

        /// <summary>
        /// Determines which row in a collection is closest to a specified target axis position.
        /// </summary>
        /// <remarks>The method considers only the bounding boxes' vertical alignment and does not evaluate
        /// horizontal positioning or row height. This method is commonly used for spatial analysis in document
        /// processing scenarios.</remarks>
        /// <param name="rows">A list of rows, where each row is represented as a list of bounding box rectangles corresponding to lines of
        /// text.</param>
        /// <param name="targetAxis">The target axis position (such as a y-coordinate) used to find the closest row.</param>
        /// <param name="isAbove">true to prefer the row with the lowest bottom edge; false to prefer the row with the highest top
        /// edge.</param>
        /// <returns>The list representing the row closest to the specified target axis. If multiple rows are equally close, the
        /// first matching row in the input list is returned.</returns>
        private static List<FS_RECTF> GetRowClosestToTargetAxis(List<List<FS_RECTF>> rows, float targetAxis, bool isAbove)
        {
            // Find set of bounding boxes with closest set edge vertically, does not have horizontal or height check
            if (isAbove)
            {
                // Only edges are compared. Line height and horizontal position play no part.
                return rows.OrderBy(row => row.Select(rect => rect.bottom).Min()).First();
            }

            return rows.OrderByDescending(row => row.Select(rect => rect.top).Max()).First();
        }

        /// <summary>
        /// Filters and selects a row of bounding box rectangles that best matches the horizontal position of a specified target axis.
        /// </summary>
        /// <remarks>Use this method to identify the row of detected text or elements that is most closely
        /// aligned with a specific horizontal coordinate, which is useful for analyzing document layouts or reading
        /// order.</remarks>
        /// <param name="row">A list of bounding box rectangles representing detected words or lines on a page. Each rectangle must define its
        /// position and size in floating-point coordinates.</param>
        /// <param name="targetAxis">The horizontal axis (x-coordinate) used as the reference for proximity. Rectangles are evaluated based on their
        /// distance to this value.</param>
        /// <param name="isProximityRight">true to prioritize proximity to the right edge of each rectangle; false to prioritize proximity to the left
        /// edge.</param>
        /// <returns>A list of rectangles that are nearest to the specified horizontal axis, ordered from closest to farthest from
        /// the starting rectangle. Returns an empty list if no rectangles are provided.</returns>
        private static List<FS_RECTF> GetRowClosestToTargetVerticalAxis(List<FS_RECTF> row, float targetAxis, bool isProximityRight)
        {
            // A single word or an empty row has no neighbours to cluster, so it is returned as is.
            if (row.Count <= 1)
            {
                return row;
            }

            // Descending if proximity is to the left of the bounding box
            // Ascending if proximity is to the right of the bounding box
            List<FS_RECTF> orderedRow = isProximityRight ? row.OrderBy(rect => rect.left).ToList() : row.OrderByDescending(rect => rect.right).ToList();

            // Find bounding box closest to target axis and gather other bounding boxes with a similar distance
            float threshold = Math.Max(row.Average(rect => Math.Abs(rect.right - rect.left)) * 3, 5); // Maximum gap allowed between bounding boxes before breaking
            // The nearest word always belongs to the result, even if it is far from the keyword.
            var result = new List<FS_RECTF> { orderedRow[0] };
            for (int i = 1; i < orderedRow.Count; i++)
            {
                // Gap to the previous word in walking order. Negative gaps from overlapping boxes
                // never break the cluster. Example: with an average width of 20 the threshold is
                // 60, and with tiny boxes the floor of 5 applies.
                float gap = isProximityRight ? orderedRow[i].left - orderedRow[i - 1].right : orderedRow[i - 1].left - orderedRow[i].right;
                if (gap > threshold)
                {
                    break;
                }

                result.Add(orderedRow[i]);
            }

            if (!isProximityRight)
            {
                // Reverses a left-side walk, so the result reads left to right.
                result.Reverse();
            }

            return result;
        }

        /// <summary>
        /// Retrieves the bounding boxes of all whitespace characters on the specified PDF page.
        /// </summary>
        /// <remarks>Use this method to identify gaps between words or characters on a PDF page. The
        /// method examines each character and collects the bounding boxes for spaces, which can be useful for text
        /// analysis or extraction scenarios.</remarks>
        /// <param name="pdfPage">The PDF page from which to extract whitespace character bounding boxes.</param>
        /// <returns>A set of rectangles, where each rectangle represents the bounds of a whitespace character on the page. The
        /// set will be empty if no whitespace characters are found.</returns>
        private static HashSet<(float left, float top, float right, float bottom)> GetWhitespaceBoundsPdfPage(PdfPage pdfPage)
        {
            // The goal of this function is to gather all whitespace occurrences on the PdfPage to help clean up detected rows
            // Performed on each pdf page because each use case utilizes a page, invokes all instances of PdfPage instead of redundantly performing for each set
            HashSet<(float left, float top, float right, float bottom)> whitespaceBounds = new();
            // Scans every character on the page. The cost grows with page length and is paid once
            // per search.
            int numberOfChars = pdfPage.Text.CountChars;
            for (int i = 0; i < numberOfChars; i++)
            {
                char text = pdfPage.Text.GetCharacter(i);
                if (text == ' ')
                {
                    FS_RECTF bounds = pdfPage.Text.GetCharBox(i);
                    // A set removes duplicate space boxes with identical coordinates.
                    whitespaceBounds.Add((bounds.left, bounds.top, bounds.right, bounds.bottom));
                }
            }

            return whitespaceBounds;
        }

        /// <summary>
        /// Removes leading elements from a sequence of rectangles when their positions correspond to known whitespace
        /// boundaries.
        /// </summary>
        /// <remarks>Use this method to trim rectangles that match whitespace areas, such as those
        /// representing spaces or gaps in a layout. This is useful for preparing rectangle sequences for further
        /// processing by ensuring that leading whitespace does not interfere with subsequent operations.</remarks>
        /// <param name="row">The list of rectangles to process. Each rectangle defines the left, top, right, and bottom boundaries.</param>
        /// <param name="whitespaceBounds">A collection of boundary tuples representing known whitespace areas to be removed from the start of the list.</param>
        /// <param name="cleanUpLeadingWhitespace">true to perform cleanup accounting for leading whitespace; otherwise, false.</param>
        /// <param name="isProximityRight">true to order the list by the left edge ascending; otherwise, by the right edge descending.</param>
        /// <param name="isRowReassembled">true if any leading whitespace was removed; otherwise, false.</param>
        /// <returns>A list of rectangles with leading elements removed if their bounding boxes match known whitespace areas; otherwise, the
        /// original list.</returns>
        private static List<FS_RECTF> CleanUpDetectedLines(List<FS_RECTF> row, HashSet<(float left, float top, float right, float bottom)> whitespaceBounds, bool cleanUpLeadingWhitespace, bool isProximityRight, out bool isRowReassembled)
        {
            // Reset first so the out value is defined on every return path.
            isRowReassembled = false;
            if (row.Count == 0)
            {
                return row;
            }

            // Descending if proximity is to the left of the bounding box
            // Ascending if proximity is to the right of the bounding box
            List<FS_RECTF> orderedRow = isProximityRight ? row.OrderBy(rect => rect.left).ToList() : row.OrderByDescending(rect => rect.right).ToList();
            int skipAmount = 0;
            // Only exact float matches of all four coordinates count as whitespace. Only
            // consecutive matches from the start of the ordered row are removed, and the first
            // non-space stops the scan.
            while (skipAmount < orderedRow.Count && whitespaceBounds.Contains((orderedRow[skipAmount].left, orderedRow[skipAmount].top, orderedRow[skipAmount].right, orderedRow[skipAmount].bottom)))
            {
                skipAmount++;
            }

            isRowReassembled = skipAmount > 0;
            if (skipAmount <= 0)
            {
                // When nothing was trimmed, the original row is returned in its original order,
                // not the sorted order.
                return row;
            }

            // When trimming happened, the result is in sorted order starting after the skipped
            // spaces.
            return orderedRow.Skip(skipAmount).ToList();
        }

        /// <summary>
        /// Calculates the bounding rectangle that encloses all specified rectangles.
        /// </summary>
        /// <param name="rects">A collection of rectangles from which to compute the containing area. Each rectangle is defined by its left,
        /// top, right, and bottom coordinates.</param>
        /// <returns>A rectangle that fully contains all input rectangles. The returned rectangle's left edge is the minimum left
        /// of all input rectangles, its top edge is the maximum top, its right edge is the maximum right, and its bottom edge
        /// is the minimum bottom.</returns>
        private static FS_RECTF CellSafeAreaPDFShared(List<FS_RECTF> rects)
        {
            // The list must not be empty, otherwise Min/Max throw. Callers reach this only after
            // checking for empty rows.
            float left = rects.Min(rect => rect.left);
            float bottom = rects.Min(rect => rect.bottom);
            float right = rects.Max(rect => rect.right);
            float top = rects.Max(rect => rect.top);
            return new FS_RECTF(left, top, right, bottom);
        }
        

        /// <summary>
        /// Holds the keyword's horizontal center and the smallest center distance found in the
        /// chosen row.
        /// </summary>
        private sealed class HorizontalIndexData
        {
            public float target;
            public float minMaxAllowableDistance;
        }
    }
}
