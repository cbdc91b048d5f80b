/*
 * Makes an upright copy of a rotated PDF page, maps rectangles measured on that copy back to the
 * original page, and reads text from a rectangle. GetHasCorrectedRotation imports the page into a
 * new one-page document, shifts its visible box to start at zero, then turns its content about a
 * pivot chosen from the page's Rotation. ConvertRotatedRectToOriginal uses the same angle and
 * pivot table in reverse and adds the visible origin back. The two switch tables must stay
 * identical, or rectangles found on the copy land in the wrong place on the original.
 */
using System;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System.Linq;

namespace PDFShared.Classes
{
    public class PDFPageRotator
    {
        public PDFPageRotator()
        {

        }

        /// <summary>
        /// Returns false with both outs null for Normal or an unknown rotation; otherwise returns
        /// TransformWithClip's result, and the new document in pdfDocumentForRotation belongs to
        /// the caller.
        /// </summary>
        public static bool GetHasCorrectedRotation(PdfPage originalPdfPage, out PdfDocument pdfDocumentForRotation, out PdfPage rotatedPdfPage)
        {
            {
                pdfDocumentForRotation = null;
                rotatedPdfPage = null;
                // Degrees-to-radians factor (π/180); each case multiplies it by its angle in
                // degrees, e.g. 270 gives about 4.712 radians.
                var angle = 0.017453292f;

                float originX, originY;

                switch (originalPdfPage.Rotation)
                {
                    case PageRotate.Normal:
                        return false;

                    case PageRotate.Rotate90:
                        angle *= 270f;
                        // The quarter-turn cases use the same half side for both pivot
                        // coordinates, so they turn about a point on the diagonal rather than
                        // about the page centre.
                        originX = originY = originalPdfPage.Height / 2f;
                        break;

                    case PageRotate.Rotate180:
                        angle *= 180f;
                        // A half turn about the true centre keeps the content in place: with w×h,
                        // the point (0,0) moves to (w,h).
                        originX = originalPdfPage.Width / 2f;
                        originY = originalPdfPage.Height / 2f;
                        break;

                    case PageRotate.Rotate270:
                        angle *= 90f;
                        originX = originY = originalPdfPage.Width / 2f;
                        break;

                    default:
                        return false;
                }

                pdfDocumentForRotation = PdfDocument.CreateNew();
                // The page range string is 1-based, so PageIndex 0 becomes "1". The page is
                // inserted at index 0, which is why Pages[0] is the copy.
                pdfDocumentForRotation.Pages.ImportPages(originalPdfPage.Document, $"{1 + originalPdfPage.PageIndex}", 0);
                rotatedPdfPage = pdfDocumentForRotation.Pages[0];

                var origin = PdfPageGeometry.GetVisibleOrigin(rotatedPdfPage);
                // If the visible box starts away from (0,0), the content is shifted by -origin and
                // clipped to the box's size. For example, a box of 10..610 × 20..820 becomes
                // 0..600 × 0..800. The pivots are computed from page sizes and assume a box at
                // zero.
                if (origin.X != 0f || origin.Y != 0f)
                {
                    var visibleBox = PdfPageGeometry.GetVisibleBox(rotatedPdfPage);
                    rotatedPdfPage.TransformWithClip(
                        matrix: new FS_MATRIX(1, 0, 0, 1, -origin.X, -origin.Y),
                        clipRect: new FS_RECTF(0, visibleBox.top - visibleBox.bottom, visibleBox.right - visibleBox.left, 0));
                }

                // Built after the shift, so the clip matches the copy's current width and height.
                var clipRect = new FS_RECTF(0, rotatedPdfPage.Height, rotatedPdfPage.Width, 0);

                var transformMatrix = new FS_MATRIX();
                transformMatrix.SetIdentity();
                transformMatrix.Rotate(angle, originX, originY, true);

                var result = rotatedPdfPage.TransformWithClip(transformMatrix, clipRect);

                try { rotatedPdfPage?.Dispose(); } catch { }

                return result;
            }
        }

        public static FS_RECTF ConvertRotatedRectToOriginal(PdfPage originalPdfPage, FS_RECTF rotatedRect)
        {
            var angle = 0.017453292f;

            float originX, originY;

            switch (originalPdfPage.Rotation)
            {
                case PageRotate.Normal:
                    return rotatedRect;

                case PageRotate.Rotate90:
                    angle *= 270f;
                    originX = originY = originalPdfPage.Height / 2f;
                    break;

                case PageRotate.Rotate180:
                    angle *= 180f;
                    originX = originalPdfPage.Width / 2f;
                    originY = originalPdfPage.Height / 2f;
                    break;

                case PageRotate.Rotate270:
                    angle *= 90f;
                    originX = originY = originalPdfPage.Width / 2f;
                    break;

                default:
                    return rotatedRect;
            }

            // The negative angle undoes the turn applied to the copy. Float sin(π) is not exactly
            // zero, so results carry tiny rounding noise.
            var cos = (float)Math.Cos(-angle);
            var sin = (float)Math.Sin(-angle);

            var rotatedPoints = new[] 
            {
                RotatePoint(rotatedRect.left, rotatedRect.top, originX, originY, cos, sin),
                RotatePoint(rotatedRect.right, rotatedRect.top, originX, originY, cos, sin),
                RotatePoint(rotatedRect.left, rotatedRect.bottom, originX, originY, cos, sin),
                RotatePoint(rotatedRect.right, rotatedRect.bottom, originX, originY, cos, sin)
            };

            var originalPosition = PdfPageGeometry.GetVisibleOrigin(originalPdfPage);

            // The bounding box is taken as min and max over all four corners because a turn swaps
            // which corner is which. For Rotate180 on a 600×800 page with zero origin, the rect
            // left 100, top 700, right 200, bottom 600 becomes left 400, top 200, right 500,
            // bottom 100.
            return new FS_RECTF
                (
                    left: rotatedPoints.Min(point => point.x) + originalPosition.X,
                    top: rotatedPoints.Max(point => point.y) + originalPosition.Y,
                    right: rotatedPoints.Max(point => point.x) + originalPosition.X,
                    bottom: rotatedPoints.Min(point => point.y) + originalPosition.Y
                );

            // Standard counter-clockwise rotation of (x, y) about the pivot, using the precomputed
            // cos and sin.
            static (float x, float y) RotatePoint(float x, float y, float originX, float originY, float cos, float sin)
            {
                return (
                    originX + (x - originX) * cos - (y - originY) * sin,
                    originY + (x - originX) * sin + (y - originY) * cos
                );
            }
        }

        /// <summary>
        /// Reads from the upright copy when one is given, else from the original; null text becomes
        /// empty.
        /// </summary>
        public static string GetTextFromRect(PdfPage originalPdfPage, PdfPage rotatedPdfPage, FS_RECTF adjustedRectF)
        {
            var result = (rotatedPdfPage ?? originalPdfPage).Text.GetBoundedText(adjustedRectF) ?? string.Empty;

            if (originalPdfPage.Rotation == PageRotate.Rotate180)
            {
                // Splits only on Environment.NewLine. Each line's words are reversed for
                // half-turned pages, e.g. "world hello" becomes "hello world".
                var splittedLines = result.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                for (int i = 0; i < splittedLines.Length; i++)
                {
                    var words = splittedLines[i].Split(' ');
                    Array.Reverse(words);
                    // Words of a line are rejoined with spaces, so each line stays whole.
                    splittedLines[i] = string.Join(" ", words);
                }

                result = string.Join(Environment.NewLine, splittedLines);
            }

            return result ?? string.Empty;
        }
    }
}
