/*
 * Turns a raster image file into PDF pages, one page per frame of a multi-page image, and writes
 * them to a new PDF or puts them into an existing one. ConvertImage does the work: it loads or
 * creates the document, then for each frame it flattens the frame onto a white canvas, encodes it
 * as JPEG, and inserts a page sized from the frame's pixel size and resolution. After the last
 * frame it saves the document. ConvertToPdfBitmap, GetPdfFormat and GetPalette turn a
 * System.Drawing bitmap into a PdfBitmap, and GetPageSize takes that bitmap's width and height.
 * PdfiumRuntime.EnsureInitialized runs before any document is opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes._Service
{
    public class PDFImageConverter
    {
        /// <summary>
        /// Holds the accepted extensions as normalized strings, which are the only values
        /// GetIsSupportedFileType compares against.
        /// </summary>
        private static List<string> SupportedFileExtensions = new List<string> { StringTable.Get(-839522804), StringTable.Get(-839522713), StringTable.Get(-839518974), StringTable.Get(-839518954), StringTable.Get(-839518933), StringTable.Get(-839522749), 
            StringTable.Get(-839523905), StringTable.Get(-839612377), StringTable.Get(-839522764), StringTable.Get(-839522799) };

        /// <summary>
        /// List.Contains compares strings exactly, so a match depends on
        /// FileHelper.GetFileExtensionFormatted returning the same form as the entries in
        /// SupportedFileExtensions.
        /// </summary>
        public static bool GetIsSupportedFileType(string fileExtension) => PDFImageConverter.SupportedFileExtensions.Contains(FileHelper.GetFileExtensionFormatted(fileExtension));

        public static void ConvertImage(string imagePath, string pdfPath, bool appendPages = false)
        {
            // Index where the next new page goes, starting at the front. When appending to a
            // 2-page PDF from a 3-frame image, the new pages become pages 0–2 and the old pages
            // move to 3–4.
            int num1 = 0;
            PdfiumRuntime.EnsureInitialized();
            Stream stream = (Stream) null;
            // An existing document is loaded only when appendPages is true and pdfPath exists. In
            // every other case a new, empty document is created.
            if (appendPages && File.Exists(pdfPath))
            {
                // A null stream means opening failed, and the provider's error text becomes the
                // exception message.
                stream = PDFDataProvider.OpenContentStreamMemorySafe(pdfPath, out string errorMessage) ?? throw new Exception(errorMessage);
            }
            // A using block accepts a null stream, so both paths share this block. A loaded stream
            // stays open until the document using it is disposed.
            using (stream)
            {
                using (PdfDocument pdfDocument = stream != null ? PdfDocument.Load(stream, (PdfForms) null, (string) null, true) : PdfDocument.CreateNew((PdfForms) null))
                {
                    using (System.Drawing.Bitmap source = System.Drawing.Image.FromFile(imagePath, true) as System.Drawing.Bitmap)
                    {
                        // Defaults to one frame, so an image whose frame count can't be read still
                        // gives a single page. The exception is logged and not rethrown.
                        int num2 = 1;
                        try
                        {
                            num2 = ((System.Drawing.Image) source).GetFrameCount(FrameDimension.Page);
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                        }
                        // Each pass first selects frame dimensionIndex, so every later read of
                        // source in that pass sees that frame's pixels.
                        for (int dimensionIndex = 0; dimensionIndex < num2; dimensionIndex++)
                        {
                            ((System.Drawing.Image) source).SelectActiveFrame(FrameDimension.Page, dimensionIndex);
                            // Only this bitmap's Width and Height are read below, and they size
                            // the page.
                            PdfBitmap bitmap = PDFImageConverter.ConvertToPdfBitmap(source);
                            PdfImageObject pageObject = PdfImageObject.Create(pdfDocument);
                            // Copying the source resolution makes DrawImageUnscaled draw pixel for
                            // pixel at (0,0), with no rescaling.
                            using (System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(((System.Drawing.Image) source).Width, ((System.Drawing.Image) source).Height))
                            {
                                canvas.SetResolution(((System.Drawing.Image) source).HorizontalResolution, ((System.Drawing.Image) source).VerticalResolution);
                                using (Graphics graphics = Graphics.FromImage((System.Drawing.Image) canvas))
                                {
                                    // The white fill goes under any transparent areas, because
                                    // JPEG can't store alpha.
                                    graphics.Clear(System.Drawing.Color.White);
                                    graphics.DrawImageUnscaled((System.Drawing.Image) source, 0, 0);
                                    using (MemoryStream memoryStream = new MemoryStream())
                                    {
                                        ((System.Drawing.Image) canvas).Save((Stream) memoryStream, ImageFormat.Jpeg);
                                        pageObject.LoadJpegFile(memoryStream.ToArray());
                                        // Page size is in PDF points, worked out from the pixel
                                        // size and the source DPI.
                                        SizeF size = PDFImageConverter.GetPageSize((int) bitmap.Width, (int) bitmap.Height, ((System.Drawing.Image) source).HorizontalResolution, ((System.Drawing.Image) source).VerticalResolution);
                                        pdfDocument.Pages.InsertPageAt(num1, size.Width, size.Height);
                                        pdfDocument.Pages[num1].PageObjects.Add((PdfPageObject) pageObject);
                                        ((PdfPageObject) pageObject).Matrix = new Patagames.Pdf.FS_MATRIX(size.Width, 0.0f, 0.0f, size.Height, 0.0f, 0.0f);
                                        // Writes the added page object into the page content,
                                        // which has to happen before saving.
                                        pdfDocument.Pages[num1].GenerateContent(false);
                                        ++num1;
                                    }
                                }
                            }
                        }
                    }
                    // Saved once, after every frame is on a page, as a complete file.
                    PdfLibraryMark.SaveWithoutLibraryMark(pdfDocument, pdfPath, SaveFlags.NoIncremental);
                }
            }
        }

        /// <summary>
        /// Builds a PdfBitmap over the locked pixel data and adds a palette for indexed formats.
        /// </summary>
        private static PdfBitmap ConvertToPdfBitmap(System.Drawing.Bitmap image)
        {
            // The format is matched by its name string, and that one format is cloned to 24bpp RGB
            // first so GetPdfFormat can map it.
            if (((System.Drawing.Image) image).PixelFormat.ToString() == StringTable.Get(-839518944))
            {
                RectangleF srcRect = new RectangleF(0.0f, 0.0f, (float) ((System.Drawing.Image) image).Width, (float) ((System.Drawing.Image) image).Height);
                image = image.Clone(srcRect, PixelFormat.Format24bppRgb);
            }
            BitmapFormats pdfFormat;
            int[] palette;
            PDFImageConverter.GetPdfFormat(image, out pdfFormat, out palette);
            // Locking in the image's own pixel format makes Scan0 and Stride describe exactly the
            // layout that pdfFormat was chosen for.
            System.Drawing.Imaging.BitmapData bitmapdata = image.LockBits(new Rectangle(0, 0, ((System.Drawing.Image) image).Width, ((System.Drawing.Image) image).Height), ImageLockMode.ReadOnly, ((System.Drawing.Image) image).PixelFormat);
            PdfBitmap pdfBitmap = new PdfBitmap(((System.Drawing.Image) image).Width, ((System.Drawing.Image) image).Height, pdfFormat, bitmapdata.Scan0, bitmapdata.Stride);
            image.UnlockBits(bitmapdata);
            if (palette != null)
                pdfBitmap.Palette = palette;
            return pdfBitmap;
        }

        /// <summary>
        /// Maps a GDI+ pixel format to the matching Pdfium bitmap format. Only indexed formats get
        /// a palette, and any format not listed throws.
        /// </summary>
        public static void GetPdfFormat(System.Drawing.Bitmap image, out BitmapFormats pdfFormat, out int[] palette)
        {
            palette = (int[]) null;
            switch (((System.Drawing.Image) image).PixelFormat)
            {
                case PixelFormat.Format1bppIndexed:
                    pdfFormat = BitmapFormats.FXDIB_1bppRgb;
                    palette = PDFImageConverter.GetPalette(image);
                    break;
                case PixelFormat.Format8bppIndexed:
                    pdfFormat = BitmapFormats.FXDIB_8bppRgb;
                    palette = PDFImageConverter.GetPalette(image);
                    break;
                case PixelFormat.Format24bppRgb:
                    pdfFormat = BitmapFormats.FXDIB_Rgb;
                    break;
                // Premultiplied and straight ARGB both map to the same Pdfium ARGB format.
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    pdfFormat = BitmapFormats.FXDIB_Argb;
                    break;
                case PixelFormat.Format32bppRgb:
                    pdfFormat = BitmapFormats.FXDIB_Rgb32;
                    break;
                default:
                    throw new Exception(StringTable.Get(-839518923));
            }
        }

        /// <summary>
        /// Copies each palette entry as an ARGB int, in palette order. A 1bpp image normally gives
        /// a two-entry array.
        /// </summary>
        public static int[] GetPalette(System.Drawing.Bitmap image)
        {
            int[] palette = new int[((System.Drawing.Image) image).Palette.Entries.Length];
            for (int index = 0; index < palette.Length; ++index)
                palette[index] = ((System.Drawing.Color) ((System.Drawing.Image) image).Palette.Entries.GetValue(index)).ToArgb();
            return palette;
        }

        /// <summary>
        /// Converts pixels to points at 72 points per inch. For example, 2480 px at 300 DPI gives
        /// 2480 × 72 / 300 = 595.2 pt.
        /// </summary>
        private static SizeF GetPageSize(int width, int height, float horizontalResolution, float verticalResolution) => new SizeF()
        {
            Width = (float) width * 72f / horizontalResolution,
            Height = (float) height * 72f / verticalResolution
        };
    }
}
