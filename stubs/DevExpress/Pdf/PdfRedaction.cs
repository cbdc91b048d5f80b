// Stand-in for DevExpress.Pdf's facade, redaction and text-search types, with the members the code
// calls. A redaction is handed to PDFsharp 6.2.4, which paints the box (and its overlay text) over
// the page; the content under the box is covered, not removed, since no served package can cut it
// out (README).
using System.Collections.Generic;
using System.Text;
using Sharp = PdfSharp.Pdf;

namespace DevExpress.Pdf
{
    public class PdfDocumentFacade
    {
        internal PdfDocumentFacade(Sharp.PdfDocument pdf)
        {
            Pages = pdf.Pages.Cast<Sharp.PdfPage>().Select(p => new PdfPageFacade(pdf, p)).ToList();
        }

        public IList<PdfPageFacade> Pages { get; }

        public void ApplyRedactAnnotations(PdfClearContentOptions options)
        {
            foreach (PdfPageFacade page in Pages)
            {
                foreach (PdfRedactAnnotationFacade annotation in page.Pending.ToList())
                    annotation.Apply(options);
            }
        }
    }

    public class PdfPageFacade
    {
        private readonly Sharp.PdfDocument _pdf;
        private readonly Sharp.PdfPage _page;
        internal readonly List<PdfRedactAnnotationFacade> Pending = new List<PdfRedactAnnotationFacade>();

        internal PdfPageFacade(Sharp.PdfDocument pdf, Sharp.PdfPage page)
        {
            _pdf = pdf;
            _page = page;
        }

        public PdfRedactAnnotationFacade AddRedactAnnotation(PdfRectangle rect)
        {
            var annotation = new PdfRedactAnnotationFacade(this, rect);
            Pending.Add(annotation);
            return annotation;
        }

        // Paints the box and its text over the page; the page's own content is wrapped in q/Q so its
        // graphics state does not reach the box.
        internal void Paint(PdfRedactAnnotationFacade annotation)
        {
            PdfRectangle r = annotation.Rectangle;
            var content = new StringBuilder("\nQ q ");
            content.Append(Color(annotation.FillColor)).Append(" rg ")
                .Append(TextPdf.Num(r.Left)).Append(' ').Append(TextPdf.Num(r.Bottom)).Append(' ')
                .Append(TextPdf.Num(r.Right - r.Left)).Append(' ').Append(TextPdf.Num(r.Top - r.Bottom)).Append(" re f");
            if (!string.IsNullOrEmpty(annotation.OverlayText))
            {
                double size = annotation.FontSize > 0 ? annotation.FontSize : Math.Max(1, (r.Top - r.Bottom) * 0.7);
                content.Append(" BT /FRedact ").Append(TextPdf.Num(size)).Append(" Tf ").Append(Color(annotation.FontColor)).Append(" rg ")
                    .Append(TextPdf.Num(r.Left + 1)).Append(' ').Append(TextPdf.Num(r.Bottom + ((r.Top - r.Bottom) - size * 0.7) / 2))
                    .Append(" Td (").Append(TextPdf.Escape(annotation.OverlayText)).Append(") Tj ET");
                var fonts = _page.Resources.Elements.GetDictionary("/Font");
                if (fonts == null)
                    _page.Resources.Elements["/Font"] = fonts = new Sharp.PdfDictionary(_pdf);
                var font = new Sharp.PdfDictionary(_pdf);
                font.Elements.SetName("/Type", "/Font");
                font.Elements.SetName("/Subtype", "/Type1");
                font.Elements.SetName("/BaseFont", "/Helvetica");
                font.Elements.SetName("/Encoding", "/WinAnsiEncoding");
                fonts.Elements["/FRedact"] = font;
            }
            _page.Contents.PrependContent().CreateStream(TextPdf.Latin.GetBytes("q\n"));
            _page.Contents.AppendContent().CreateStream(TextPdf.Latin.GetBytes(content.Append(" Q").ToString()));
            Pending.Remove(annotation);
        }

        private static string Color(PdfRGBColor color)
        {
            color = color ?? new PdfRGBColor(0, 0, 0);
            return TextPdf.Num(color.R) + " " + TextPdf.Num(color.G) + " " + TextPdf.Num(color.B);
        }
    }

    public class PdfRedactAnnotationFacade
    {
        private readonly PdfPageFacade _page;

        internal PdfRedactAnnotationFacade(PdfPageFacade page, PdfRectangle rectangle)
        {
            _page = page;
            Rectangle = rectangle;
        }

        internal PdfRectangle Rectangle { get; }

        public PdfRGBColor FillColor { get; set; }

        public PdfRGBColor FontColor { get; set; }

        public double FontSize { get; set; }

        public string OverlayText { get; set; }

        public void Apply(PdfClearContentOptions options)
        {
            if (_page.Pending.Contains(this))
                _page.Paint(this);
        }
    }

    public class PdfClearContentOptions
    {
    }

    public class PdfRGBColor
    {
        public PdfRGBColor(double r, double g, double b)
        {
            R = r;
            G = g;
            B = b;
        }

        internal double R { get; }

        internal double G { get; }

        internal double B { get; }
    }

    // A rectangle in page space; the corners may come in either order.
    public class PdfRectangle
    {
        public PdfRectangle(double left, double bottom, double right, double top)
        {
            Left = Math.Min(left, right);
            Right = Math.Max(left, right);
            Bottom = Math.Min(bottom, top);
            Top = Math.Max(bottom, top);
        }

        public double Left { get; }

        public double Bottom { get; }

        public double Right { get; }

        public double Top { get; }
    }

    public class PdfOrientedRectangle
    {
        internal PdfOrientedRectangle(PdfRectangle bounds)
        {
            BoundingRectangle = bounds;
        }

        public PdfRectangle BoundingRectangle { get; }
    }

    public class PdfTextSearchParameters
    {
    }

    public enum PdfTextSearchStatus
    {
        NotFound,
        Found
    }

    public class PdfTextSearchResults
    {
        internal PdfTextSearchResults(PdfProcessorPage page, IList<PdfOrientedRectangle> rectangles)
        {
            Page = page;
            Rectangles = rectangles;
        }

        public PdfTextSearchStatus Status => Page == null ? PdfTextSearchStatus.NotFound : PdfTextSearchStatus.Found;

        public PdfProcessorPage Page { get; }

        public IList<PdfOrientedRectangle> Rectangles { get; }
    }
}
