// Stand-in for DevExpress.Pdf's PdfGraphics as the code uses it: measuring text only, which is handed
// to System.Drawing (libgdiplus under Mono).
using System.Drawing;

namespace DevExpress.Pdf
{
    public class PdfStringFormat
    {
    }

    public class PdfGraphics : IDisposable
    {
        private readonly Bitmap _bitmap = new Bitmap(1, 1);
        private readonly Graphics _graphics;

        internal PdfGraphics()
        {
            _graphics = Graphics.FromImage(_bitmap);
            _graphics.PageUnit = GraphicsUnit.Point;
        }

        // The size in points, scaled to the resolution given.
        public SizeF MeasureString(string text, Font font, PdfStringFormat format, double dpiX, double dpiY)
        {
            SizeF size = _graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
            return new SizeF((float)(size.Width * dpiX / 72), (float)(size.Height * dpiY / 72));
        }

        public void Dispose()
        {
            _graphics.Dispose();
            _bitmap.Dispose();
        }
    }
}
