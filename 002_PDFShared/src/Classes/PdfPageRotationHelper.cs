using Patagames.Pdf.Net;
using PDFShared.Classes.TaskProcessing.TasksContinued;

namespace PDFShared.Classes
{
    /// <summary>
    /// Turns the content of a page clockwise by a quarter or half turn, as the Auto-rotate task
    /// does, so OCR can correct the pages it found turned.
    /// </summary>
    public static class PdfPageRotationHelper
    {
        public static void ApplyHorizontalRotation(PdfPage page, int rotation)
        {
            TaskAutoRotatePages.ApplyRotation(page, rotation);
        }
    }
}
