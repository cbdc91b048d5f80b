using System;
using System.Linq;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Adds recognized text to a PDF that already has a usable text layer, where its pages carry
    /// images the text layer may not cover.
    /// </summary>
    public static class PDFSearchablePdfService
    {
        public enum enErstelleSearchPdfStatus
        {
            /// <summary>The file is used as it is: its text layer is to be kept, or it has no images.</summary>
            NichtNoetig,
            Erstellt,
            Fehlgeschlagen
        }

        /// <summary>
        /// Whether one of the pages OCR looks at (OcrSupport.GetPageIndices) holds an image.
        /// </summary>
        public static bool GetHasEmbeddedImages(string path, OcrSupport ocrSupport)
        {
            using (PdfDocument document = PDFDataProvider.Instance.GetDocument(path, out string errorMessage))
            {
                if (document == null)
                    throw new Exception(errorMessage);

                foreach (int pageIndex in ocrSupport.GetPageIndices(document.Pages.Count))
                {
                    using (PdfPage page = document.Pages[pageIndex])
                    {
                        if (page.PageObjects.OfType<PdfImageObject>().Any())
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the source with recognized text to the target when the settings ask to add text
        /// from images and the pages hold images; activatingOcr is called right before recognition.
        /// pageCount is the number of pages of the source.
        /// </summary>
        public static enErstelleSearchPdfStatus CreateSearchPdf(string sourcePath, string targetPath, OcrSupport ocrSupport, Action activatingOcr, out int pageCount)
        {
            pageCount = 0;
            try
            {
                if (!PDFDataProvider.Instance.TryGetMetadata(sourcePath, out PDFMetadata metadata, out _))
                    return enErstelleSearchPdfStatus.Fehlgeschlagen;
                pageCount = metadata.PageCount;

                if (ocrSupport.TextLayerHandling != OcrSupport.TextLayerHandlings.AddTextFromImages || !GetHasEmbeddedImages(sourcePath, ocrSupport))
                    return enErstelleSearchPdfStatus.NichtNoetig;

                activatingOcr?.Invoke();
                OcrEngine.RecognizeToSearchablePdf(sourcePath, targetPath, ocrSupport.GetOcrSettings(), null);
                return enErstelleSearchPdfStatus.Erstellt;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return enErstelleSearchPdfStatus.Fehlgeschlagen;
            }
        }
    }
}
