using System;
using Patagames.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.Wrappers;
using Patagames.Pdf.Enums;

namespace PDFShared.Classes
{
    public static class PdfPageGeometry
    {
        public static FS_RECTF GetVisibleBox(PdfPage page)
        {
            // Use MediaBox and CropBox directly, normalized so left < right
            // and bottom < top (raw boxes may have flipped mirror coordinates).
            FS_RECTF? mediaNullable = ((Func<FS_RECTF?>)(() => {
                try {
                    FS_RECTF r = page.MediaBox;
                    FS_RECTF n = new FS_RECTF(
                        Math.Min(r.left, r.right),
                        Math.Max(r.top, r.bottom),
                        Math.Max(r.left, r.right),
                        Math.Min(r.top, r.bottom));
                    // Boxes one unit or less in either direction count as degenerate and are
                    // treated like a missing box.
                    return n.right - n.left > 1 && n.top - n.bottom > 1 ? (FS_RECTF?)n : null;
                } catch { return null; }
            }))();

            FS_RECTF? cropNullable = ((Func<FS_RECTF?>)(() => {
                try {
                    FS_RECTF r = page.CropBox;
                    FS_RECTF n = new FS_RECTF(
                        Math.Min(r.left, r.right),
                        Math.Max(r.top, r.bottom),
                        Math.Max(r.left, r.right),
                        Math.Min(r.top, r.bottom));
                    return n.right - n.left > 1 && n.top - n.bottom > 1 ? (FS_RECTF?)n : null;
                } catch { return null; }
            }))();

            if (cropNullable.HasValue && mediaNullable.HasValue)
            {
                FS_RECTF crop = cropNullable.Value, media = mediaNullable.Value;
                // The visible area is where CropBox and MediaBox overlap. Example: crop 0..700 and
                // media 50..600 on X give 50..600.
                FS_RECTF intersection = new FS_RECTF(Math.Max(crop.left, media.left), Math.Min(crop.top, media.top), Math.Min(crop.right, media.right), Math.Max(crop.bottom, media.bottom));
                // If the boxes do not overlap by more than one unit, the crop box alone is used
                // below.
                if (intersection.right - intersection.left > 1 && intersection.top - intersection.bottom > 1)
                    return intersection;
            }
            // Fallback order is CropBox, then MediaBox, then a box from page width and height
            // anchored at zero.
            return cropNullable ?? mediaNullable ?? new FS_RECTF(0, page.Height, page.Width, 0);
        }

        /// <summary>
        /// Returns the bottom-left corner of the visible area in page coordinates.
        /// This is the origin of the same coordinate space used by the annotation
        /// editors: rectangles are expressed relative to this point.
        /// </summary>
        public static FS_POINTF GetVisibleOrigin(PdfPage page)
        {
            FS_RECTF visibleBox = GetVisibleBox(page);
            return new FS_POINTF(visibleBox.left, visibleBox.bottom);
        }

        /// <summary>
        /// Converts a rectangle in the coordinate space of the annotation editors
        /// (origin at the visible bottom-left, Y up) into a rectangle in raw page
        /// coordinates.
        /// </summary>
        public static FS_RECTF ToPageCoordinates(PdfPage page, FS_RECTF rectRelativeToVisibleOrigin)
        {
            FS_POINTF origin = GetVisibleOrigin(page);
            // Only a shift is applied. Rotation is not considered here, so the input must already
            // be in unrotated visible coordinates.
            return new FS_RECTF(rectRelativeToVisibleOrigin.left + origin.X,
                rectRelativeToVisibleOrigin.top + origin.Y,
                rectRelativeToVisibleOrigin.right + origin.X,
                rectRelativeToVisibleOrigin.bottom + origin.Y);
        }

        /// <summary>
        /// Converts a rectangle in raw page coordinates into the coordinate space of
        /// the annotation editors (origin at the visible bottom-left, Y up).
        /// </summary>
        public static FS_RECTF ToVisibleCoordinates(PdfPage page, FS_RECTF pageRect)
        {
            FS_POINTF origin = GetVisibleOrigin(page);
            // This is the exact inverse of ToPageCoordinates for the same page.
            return new FS_RECTF(pageRect.left - origin.X,
                pageRect.top - origin.Y,
                pageRect.right - origin.X,
                pageRect.bottom - origin.Y);
        }

        public static FS_MATRIX GetDisplayToPageMatrix(PdfPage page)
        {
            // Rotation matrices work on a box-relative system (origin at bottom-left,
            // Y up) and map positions into the visible area in raw page coordinates.
            // The translation of each matrix positions the rotated result: e.g. for
            // rotation 90 the page height is swapped with the width, so the translation
            // is based on the right/bottom of the visible box (which is the displayed
            // width/height).
            FS_RECTF visibleBox = GetVisibleBox(page);

            switch (page.Rotation)
            {
                case PageRotate.Rotate90:
                    // A display point (x, y) maps to (right - y, bottom + x). Example: visible box
                    // 0..600 by 0..800 turns display (0, 0) into page (600, 0) and display (800,
                    // 600) into page (0, 800).
                    return new FS_MATRIX(0.0f, 1f, -1f, 0.0f, visibleBox.right, visibleBox.bottom);
                case PageRotate.Rotate180:
                    // A display point (x, y) maps to (right - x, top - y), so the displayed
                    // bottom-left lands on the page's top-right.
                    return new FS_MATRIX(-1f, 0.0f, 0.0f, -1f, visibleBox.right, visibleBox.top);
                case PageRotate.Rotate270:
                    // A display point (x, y) maps to (left + y, top - x).
                    return new FS_MATRIX(0.0f, -1f, 1f, 0.0f, visibleBox.left, visibleBox.top);
                default:
                    // The translation alone moves a display point from the visible origin into raw
                    // page coordinates.
                    return new FS_MATRIX(1f, 0.0f, 0.0f, 1f, visibleBox.left, visibleBox.bottom);
            }
        }

        /// <summary>
        /// Transforms an element coordinates to draw it on the displayed page
        /// </summary>
        /// <param name="page">Page to draw the element on</param>
        /// <param name="pageObject">Element to draw on the page</param>
        public static void PlaceOnDisplayedPage(PdfPage page, PdfPageObject pageObject)
        {
            FS_MATRIX displayMatrix = GetDisplayToPageMatrix(page);

            // An identity matrix means rotation Normal with the visible origin at zero, so the
            // object already sits correctly.
            if (!displayMatrix.IsIdentity())
                pageObject.Transform(displayMatrix);
        }

        /// <summary>
        /// Transforms an annotation coordinates to draw it on the displayed page
        /// </summary>
        /// <param name="page">Page on which the annotaiton should be added</param>
        /// <param name="annotation">Annotation to draw on the page</param>
        public static void PlaceOnDisplayedPage(PdfPage page, PdfAnnotation annotation)
        {
            FS_MATRIX displayMatrix = GetDisplayToPageMatrix(page);

            // Nothing to change, and the appearance stream is left untouched.
            if (displayMatrix.IsIdentity())
                return;

            FS_RECTF pageRect = annotation.Rectangle;

            annotation.Rectangle = DisplayedToPageRect(page, pageRect.left, pageRect.top, pageRect.right, pageRect.bottom);

            // With Normal rotation the matrix is only a shift to a visible origin that is not at
            // zero. Moving the Rect is enough, since the appearance is fitted to the Rect anyway.
            if (page.Rotation == PageRotate.Normal)
                return;

            // Annotations without an appearance dictionary are drawn from their properties, so
            // only the Rect needed moving.
            if (!annotation.Dictionary.TryGetValue("AP", out PdfTypeBase appBase))
                return;

            PdfTypeDictionary appearanceDictionary = appBase.As<PdfTypeDictionary>(true);

            if (appearanceDictionary == null ||
                !appearanceDictionary.TryGetValue("N", out PdfTypeBase nBase))
                return;

            // Only a single normal appearance stream is handled. If N is a dictionary of states,
            // As returns null and the method stops.
            PdfTypeStream xObject = nBase.As<PdfTypeStream>(true);

            if (xObject == null)
                return;

            FS_MATRIX xObjectMatrix;

            if (xObject.Dictionary.TryGetValue("Matrix", out PdfTypeBase mBase))
            {
                PdfTypeArray mArray = mBase.As<PdfTypeArray>(true);

                // A Matrix entry that is not an array is treated like an absent one, using the
                // identity.
                xObjectMatrix = mArray != null ? new FS_MATRIX(mArray) : new FS_MATRIX(1, 0, 0, 1, 0, 0);
            }
            else
                xObjectMatrix = new FS_MATRIX(1, 0, 0, 1, 0, 0);

            // Only the rotation part is appended; the translation is dropped because the Rect was
            // already moved. A PDF viewer fits the transformed BBox into Rect, so the stream needs
            // rotating but not shifting.
            xObjectMatrix.Concat(new FS_MATRIX(displayMatrix.a, displayMatrix.b, displayMatrix.c, displayMatrix.d, 0, 0), false);

            xObject.Dictionary["Matrix"] = xObjectMatrix.ToArray();
        }

        /// <summary>
        /// Transforms a rectangle in page coordinates into coordinates relative to the displayed page.
        /// </summary>
        /// <param name="page">Page for the recalculation</param>
        /// <param name="pageRect">Rectangle to recalculate the coords for</param>
        /// <returns>Recalculated rectangle</returns>
        public static FS_RECTF PageToDisplayedRect(PdfPage page, FS_RECTF pageRect)
        {
            return TransformRect(GetPageToDisplayMatrix(page), pageRect);
        }

        public static FS_MATRIX GetPageToDisplayMatrix(PdfPage page)
        {
            // The inverse is exact for these matrices, since each is a 90-degree rotation plus a
            // shift.
            return GetDisplayToPageMatrix(page).GetReverse();
        }

        public static FS_RECTF TransformRect(FS_MATRIX matrix, FS_RECTF pageRect)
        {
            float left = pageRect.left;
            float top = pageRect.top;
            float right = pageRect.right;
            float bottom = pageRect.bottom;

            matrix.TransformPoint(ref left, ref top);
            matrix.TransformPoint(ref right, ref bottom);

            // Only two opposite corners are transformed. For multiples of 90 degrees they stay
            // opposite corners, but rotation can swap which one is top or left, so min/max
            // restores left < right and bottom < top.
            return new FS_RECTF(Math.Min(left, right), Math.Max(top, bottom), Math.Max(left, right), Math.Min(top, bottom));
        }

        /// <summary>
        /// Transforms a rectangle (relative to the page with the rotation applied) into page coordinates.
        /// </summary>
        /// <param name="page">Page for the recalculation</param>
        /// <param name="right">rectangle's right border coordinate (relative to the displayed page)</param>
        /// <param name="left">rectangle's left border coordinate (relative to the displayed page)</param>
        /// <param name="top">rectangle's top border coordinate (relative to the displayed page)</param>
        /// <param name="bottom">rectangle's bottom border coordinate (relative to the displayed page)</param>
        /// <returns>Recalculated rectangle</returns>
        public static FS_RECTF DisplayedToPageRect(PdfPage page, float left, float top, float right, float bottom)
        {
            FS_MATRIX displayMatrix = GetDisplayToPageMatrix(page);

            float displayedLeft = left;
            float displayedTop = top;
            float displayedRight = right;
            float displayedBottom = bottom;

            displayMatrix.TransformPoint(ref displayedLeft, ref displayedTop);
            displayMatrix.TransformPoint(ref displayedRight, ref displayedBottom);

            // Same normalization as in TransformRect. After rotation the transformed "top-left"
            // may be any corner.
            return new FS_RECTF(Math.Min(displayedLeft, displayedRight), Math.Max(displayedTop, displayedBottom),
                Math.Max(displayedLeft, displayedRight), Math.Min(displayedTop, displayedBottom));
        }
    }
}
