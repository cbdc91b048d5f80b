// TaskHelper calls the same step PdfAConformanceHelper.RestoreConformance.
global using PdfAConformanceHelper = PDFShared.Classes.Pdf.PdfAOutputVerdict;

namespace PDFShared.Classes.Pdf
{
    /// <summary>
    /// After a task rewrote a PDF/A file: the output is converted to the source's PDF/A part again
    /// where it lost its marker, so it does not claim or lose conformance by accident.
    /// </summary>
    public static class PdfAOutputVerdict
    {
        /// <summary>
        /// Null when the output carries the PDF/A part (again); restoredLevel then names the level
        /// converted to, or is empty when the output kept its marker. Otherwise the reason the
        /// conversion failed.
        /// </summary>
        public static string MarkOrClear(string path, int pdfAPart, out string restoredLevel)
        {
            restoredLevel = string.Empty;
            if (PdfFileMarkers.Scan(path).PdfAPart == pdfAPart)
                return null;

            string failure = PdfAConverter.ConvertToPdfA(path, pdfAPart);
            if (failure != null)
                return failure;

            restoredLevel = "PDF/A-" + pdfAPart + "b";
            return null;
        }

        public static string RestoreConformance(string path, int pdfAPart, out string restoredLevel)
        {
            return MarkOrClear(path, pdfAPart, out restoredLevel);
        }
    }
}
