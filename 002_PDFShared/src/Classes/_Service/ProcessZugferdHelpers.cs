/*
 * Renders every page of a PDF to a separate PNG file in the system temp folder, returning the file
 * paths in page order. Failures are logged and reported through the error output rather than
 * thrown. The caller takes ownership of the temporary files.
 */
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;

namespace PDFShared.Classes._Service
{
    internal sealed class ProcessZugferdHelpers
    {
        public ProcessZugferdHelpers() { }

        public static bool ConvertPdfToImages(byte[] inputPdfBytes, int dpi, out List<string> tempImagePaths, out string error)
        {
            // A null array is turned into an empty read-only stream, so it reaches the loader
            // instead of failing at this point.
            using (var inputPdfStream = new MemoryStream(inputPdfBytes ?? Array.Empty<byte>(), false))
            {
                return ConvertPdfToImages(inputPdfStream, dpi, out tempImagePaths, out error);
            }
        }

        public static bool ConvertPdfToImages(System.IO.Stream inputPdfStream, int dpi, out List<string> tempImagePaths, out string error)
        {
            error = string.Empty;
            tempImagePaths = new List<string>();

            try
            {
                int scale = 72;
                // Any requested dpi below 150 is replaced by 225.
                if (dpi < 150) dpi = 225;

                // The zoom maps PDF points (72 per inch) to pixels. Dividing by it multiplies by
                // dpi/72. For example, an A4 page 595 points wide at dpi 300 gives zoom 0.24 and a
                // width of 2479 pixels.
                float zoom = (float)scale / dpi;
                using (var doc = PdfDocument.Load(inputPdfStream, null, null, true))
                {
                    for (int pageIndex = 0; pageIndex < doc.Pages.Count; pageIndex++)
                    {
                        ProcessingHeartbeat.Tick();
                        var page = doc.Pages[pageIndex];

                        int width = (int)((float)page.Width / zoom);
                        int height = (int)((float)page.Height / zoom);

                        using (var bitmap = new PdfBitmap(width, height, true))
                        {
                            // The bitmap is created with an alpha channel and cleared to
                            // transparent, so areas the page does not paint stay transparent in
                            // the PNG.
                            bitmap.FillRect(0, 0, width, height, Patagames.Pdf.FS_COLOR.Transparent);
                            // Renders in printing mode and includes annotations.
                            page.Render(bitmap, 0, 0, width, height, Patagames.Pdf.Enums.PageRotate.Normal, Patagames.Pdf.Enums.RenderFlags.FPDF_PRINTING | Patagames.Pdf.Enums.RenderFlags.FPDF_ANNOT);
                            {
                                using (System.Drawing.Bitmap bmp = bitmap.GetImage() as System.Drawing.Bitmap)
                                {
                                    bmp.SetResolution(dpi, dpi);

                                    string tempPath = Path.GetTempPath();
                                    // Every file gets the same suffix. Uniqueness comes from the
                                    // GUID.
                                    string tempFileName = $"{Guid.NewGuid()}_page1.png";
                                    string tempFilePath = Path.Combine(tempPath, tempFileName);

                                    // Paths are recorded before saving and are not cleared on
                                    // error. After a failure, the list can hold files from earlier
                                    // pages, plus a path whose save did not complete.
                                    tempImagePaths.Add(tempFilePath);

                                    bmp.Save(tempFilePath, ImageFormat.Png); // Save in PNG
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // The inner exception's message is preferred when there is one. A non-empty error
                // makes the method return false.
                error = (ex.InnerException ?? ex).Message;
            }

            return string.IsNullOrEmpty(error);
        }
    }
}
