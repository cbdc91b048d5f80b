using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronBarCode;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    /// <summary>
    /// Reads the barcodes of every page of a PDF: each page is rendered at 225 DPI on white (as
    /// DataReader does for a selected area) and handed to the barcode reader.
    /// </summary>
    public static class PDFBarcodeReader
    {
        private const int cTargetDpi = 225;

        /// <summary>
        /// How many files are read for barcodes at the same time: one per processor.
        /// </summary>
        public static int GetMaxThreads()
        {
            return Math.Max(1, Environment.ProcessorCount);
        }

        public static bool TryReadBarcodesFromFile(string path, DataDetermination dataDetermination, out List<PDFBarcodeData> barcodes, out string errorMessage)
        {
            barcodes = new List<PDFBarcodeData>();
            using (PdfDocument document = PDFDataProvider.Instance.GetDocument(path, out errorMessage))
            {
                if (document == null)
                    return false;

                return TryReadBarcodesFromPDFDocument(document, dataDetermination, out barcodes, out errorMessage);
            }
        }

        /// <summary>
        /// The barcodes with text of all pages, numbered per page (PageNumber counts from 1).
        /// </summary>
        public static bool TryReadBarcodesFromPDFDocument(PdfDocument document, DataDetermination dataDetermination, out List<PDFBarcodeData> barcodes, out string errorMessage)
        {
            barcodes = new List<PDFBarcodeData>();
            errorMessage = string.Empty;

            try
            {
                for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
                {
                    using (PdfPage page = document.Pages[pageIndex])
                    {
                        int barcodeIndex = 0;
                        foreach (string text in ReadPage(page, dataDetermination))
                        {
                            barcodes.Add(new PDFBarcodeData
                            {
                                PageNumber = pageIndex + 1,
                                BarcodeIndex = barcodeIndex++,
                                Format = dataDetermination.BarcodeFormat,
                                Text = text
                            });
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

        private static List<string> ReadPage(PdfPage page, DataDetermination dataDetermination)
        {
            float multiplier = 72f / cTargetDpi;
            int width = (int)(page.Width / multiplier);
            int height = (int)(page.Height / multiplier);

            using (PdfBitmap pdfBitmap = new PdfBitmap(width, height, false, false))
            {
                pdfBitmap.FillRect(0, 0, width, height, FS_COLOR.White);
                page.Render(pdfBitmap, 0, 0, width, height, PageRotate.Normal, RenderFlags.FPDF_ANNOT);

                using (var image = pdfBitmap.GetImage() as Bitmap)
                {
                    image.SetResolution(cTargetDpi, cTargetDpi);

                    var options = new BarcodeReaderOptions()
                    {
                        ExpectMultipleBarcodes = true,
                        ExpectBarcodeTypes = Barcode.GetBarcodeEncodingFromFormat(dataDetermination.BarcodeFormat),
                        Speed = Barcode.GetBarcodeReadingSpeedFromPreprocessing(dataDetermination.BarcodePreprocessing)
                    };
                    if (!Options.Instance.Processing.ActivateMLForBarcodeDetection)
                        options.ScanMode = BarcodeScanMode.OnlyBasicScan;

                    return BarcodeReader.Read((IronSoftware.Drawing.AnyBitmap)image, options)
                        .Where(result => !string.IsNullOrEmpty(result.Text))
                        .Select(result => result.Text)
                        .ToList();
                }
            }
        }
    }
}
