/*
 * Converts a PDF rectangle given in points, with y growing upward, into a pixel rectangle on a
 * top-down preview image, padded by cBorderWidth on every side.
 */
using System.Drawing;

using Patagames.Pdf;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Data;

public class DataPreview
{
    public const int cBorderWidth = 5;

    public DataPreview()
    {
    }

    public static Rectangle GetRectangleFromFSRectF( FS_RECTF rectF, int imageHeight )
    {
        return GetRectangleFromFSRectF( rectF, imageHeight, 1f );
    }
    public static Rectangle GetRectangleFromFSRectF( FS_RECTF rectF, int imageHeight, float zoomFactor, float pageYOffset = 0f, float pageXOffset = 0f )
    {
        // Seiten werden im Preview mit einer
        // Auflösung von 0,6 pt pro Pixel dargestellt:

        const float cMaxScaleQuantum = 0.6f;

        // At zoom 1, one pixel covers 0.6 pt, and the offsets are subtracted before scaling. For
        // example, left 60, top 120, right 120 and bottom 60 on a 1000-pixel-high image give x 95,
        // y 795, width 110 and height 110.
        var scaleQuantum = cMaxScaleQuantum / zoomFactor;

        return new(

            x: unchecked( (int) ( ( rectF.left - pageXOffset ) / scaleQuantum ) - DataPreview.cBorderWidth ),
            y: imageHeight - unchecked( (int) ( ( rectF.top - pageYOffset ) / scaleQuantum ) + DataPreview.cBorderWidth ),
            width: unchecked( (int) ( ( rectF.right - rectF.left ) / scaleQuantum ) + DataPreview.cBorderWidth + DataPreview.cBorderWidth ),
            height: unchecked( (int) ( ( rectF.top - rectF.bottom ) / scaleQuantum ) + DataPreview.cBorderWidth + DataPreview.cBorderWidth )
        );

    }


}
