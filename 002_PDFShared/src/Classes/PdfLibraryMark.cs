using System.IO;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Where the program saves PDF documents. The library behind PdfDocument writes no producer
    /// entry or watermark of its own, so the saved file keeps the document's own entries.
    /// </summary>
    public static class PdfLibraryMark
    {
        public static void SaveWithoutLibraryMark(PdfDocument document, string path, SaveFlags flags)
        {
            document.Save(path, flags);
        }

        public static void SaveWithoutLibraryMark(PdfDocument document, Stream stream, SaveFlags flags)
        {
            document.Save(stream, flags);
        }
    }
}
