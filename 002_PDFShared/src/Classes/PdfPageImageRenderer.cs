using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Renders the pages of a PDF to image files, one PNG a page, for OCR of the pages as images.
    /// </summary>
    public static class PdfPageImageRenderer
    {
        /// <summary>
        /// The image files are in the temp folder and the caller deletes them; on failure those
        /// written so far are handed back with the reason.
        /// </summary>
        public static bool TryRenderPagesToImageFiles(Stream stream, int dpi, out List<string> imagePaths, out string errorMessage)
        {
            imagePaths = new List<string>();
            errorMessage = null;
            if (dpi <= 0)
                dpi = 200;

            try
            {
                using (PdfDocument document = PdfDocument.Load(stream, null, null, true))
                {
                    for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
                    {
                        using (PdfPage page = document.Pages[pageIndex])
                        {
                            int width = (int)(page.Width * dpi / 72f);
                            int height = (int)(page.Height * dpi / 72f);
                            string imagePath = Path.Combine(Path.GetTempPath(), "ocr_page_" + Guid.NewGuid().ToString("N") + ".png");

                            using (var pdfBitmap = new PdfBitmap(width, height, false, false))
                            {
                                pdfBitmap.FillRect(0, 0, width, height, FS_COLOR.White);
                                page.Render(pdfBitmap, 0, 0, width, height, PageRotate.Normal, RenderFlags.FPDF_ANNOT);
                                using (var image = pdfBitmap.GetImage() as Bitmap)
                                {
                                    image.SetResolution(dpi, dpi);
                                    image.Save(imagePath, ImageFormat.Png);
                                }
                            }
                            imagePaths.Add(imagePath);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = (ex.InnerException ?? ex).Message;
                return false;
            }
        }
    }
}
