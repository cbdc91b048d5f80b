/*
 * Stamps a barcode or QR code, with an optional text label, onto selected pages of a PDF and saves
 * the result to a destination path worked out by the task's storage manager. PerformTask resolves
 * that path and the existing-file option, fills placeholders in the content, renders a PNG through
 * IronBarCode and then loads the source PDF. For each selected page it fills the placeholders
 * again with that page's number and hands the image to PlaceBarcodeOnPdfPage, which measures the
 * label, lays out label and image, picks the position and adds the page objects. The document is
 * saved to a temporary file beside the target, which is then moved onto the destination. The
 * preview methods reuse the same rendering and placement code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Linq;
using System.IO;
using PDFShared._Helpers;
using Patagames.Pdf.Net;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using IronBarCode;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Fügt Barcodes oder QR-Codes in Standard-PDF-Dokumente ein.
    /// </summary>
    public static class InsertBarcodeOperator
    {
        /// <summary>
        /// Hauptmethode für die Barcode-Einfügung.
        /// </summary>
        public static bool PerformTask(TaskObjects taskObjects, TaskDataInsertBarcode taskData)
        {
            // Status starts as Error, so every early return and every exception leaves a failure
            // recorded unless the run reaches the Success assignment near the end.
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
            BarcodeSettings settings;
            PdfDocument dt_t_pdfDoc = null;
            TaskSettingsInsertBarcode dt_t_task;
            
            try
            {
                dt_t_task = (TaskSettingsInsertBarcode)taskObjects.Task;
                settings = dt_t_task.Barcode;
                // The destination is resolved before the existence check because the options below
                // may rename it.
                taskData.Destination = dt_t_task.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);

                string dt_t_sourcePath = taskObjects.PDFInfo.CurrentPath.GetFullPath();

                // Option: Vorhandene Datei
                if (!dt_t_task.StorageManager.OverwriteOriginal && File.Exists(taskData.Destination))
                {
                    // Reached only when the original is not being overwritten and the target
                    // already exists. Overwrite keeps the path, the numbering and date/time
                    // options derive a new name, and Cancel records NotOverwritten and stops
                    // before any PDF work. Any option not listed leaves the path unchanged.
                    switch (dt_t_task.StorageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Overwrite:
                            break;
                        case StorageManager.FileExistsOption.AddNumbering:
                            taskData.Destination = StorageManager.GetFilenameWithNumber(taskData.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            taskData.Destination = StorageManager.GetFilenameWithDateProcessed(
                                taskData.Destination, dt_t_task.StorageManager.ExistsOption, taskObjects.ProcessDate);
                            break;
                        case StorageManager.FileExistsOption.Cancel:
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                // Verzeichnis sicherstellen
                string dt_t_destDir = Path.GetDirectoryName(taskData.Destination);
                // GetDirectoryName gives null or empty for a root or bare file name, and creation
                // is skipped then.
                if (!string.IsNullOrEmpty(dt_t_destDir))
                {
                    Directory.CreateDirectory(dt_t_destDir);
                }

                // Barcode-Content ersetzen (Platzhalter)
                string dt_t_content = ReplacePlaceholders(settings.Content, taskObjects, 0);
                taskData.BarcodeContent = dt_t_content;
                taskData.BarcodeFormat = settings.BarcodeFormat;

                // Barcode generieren
                byte[] dt_t_barcodeImageData = GenerateBarcodeImage(settings, dt_t_content);
                // GenerateBarcodeImage returns null for empty content and for any rendering error.
                if (dt_t_barcodeImageData == null || dt_t_barcodeImageData.Length == 0)
                {
                    taskData.ErrorMessage = SharedGlobalStrings.BarcodeKonnteNichtErstelltWerden;
                    return false;
                }

                // PDF laden und Barcode einfügen
                string dt_t_tempPath = FileHelper.GetTempPathBesideTarget(taskData.Destination);
                try
                {
                    string dt_t_errMsg;
                    // A null stream comes with an error message, and it is rethrown as an
                    // exception so that the outer catch logs it.
                    using (var dt_t_srcStream = PDFDataProvider.OpenContentStreamMemorySafe(dt_t_sourcePath, out dt_t_errMsg))
                    {
                        if (dt_t_srcStream == null)
                            throw new Exception(dt_t_errMsg);

                        // The using block owns the document, so the early returns inside it still
                        // dispose it.
                        using (dt_t_pdfDoc = PdfDocument.Load(dt_t_srcStream, null, null, true))
                        {
                            List<int> dt_t_pageIndices;
                            string dt_t_selError;
                            // When selection fails, the selector's message is returned with status
                            // Error and no file is written.
                            if (!PageSelector.TryGetPageIndices(
                                dt_t_task.PageSelector, dt_t_pdfDoc, out dt_t_pageIndices, out dt_t_selError))
                            {
                                taskData.ErrorMessage = dt_t_selError;
                                return false;
                            }

                            taskData.TotalPageCount = dt_t_pdfDoc.Pages.Count;
                            // Both counts come from the document and the selection before any page
                            // is processed.
                            taskData.InsertedPageCount = dt_t_pageIndices.Count;

                            foreach (int dt_t_pageIdx in dt_t_pageIndices)
                            {
                                ProcessingHeartbeat.Tick();
                                var dt_t_page = dt_t_pdfDoc.Pages[dt_t_pageIdx];
                                try
                                {
                                    // Placeholders are resolved per page because the page number
                                    // differs. When the text matches the reference content, for
                                    // example when it has no page placeholder, the existing bytes
                                    // are reused instead of rendering again.
                                    string dt_t_pageContent = ReplacePlaceholders(settings.Content, taskObjects, dt_t_pageIdx);
                                    byte[] dt_t_pageImageData = dt_t_pageContent == dt_t_content
                                        ? dt_t_barcodeImageData
                                        : GenerateBarcodeImage(settings, dt_t_pageContent);
                                    // Returning here leaves both using blocks and runs the finally
                                    // block, so nothing is saved.
                                    if (dt_t_pageImageData == null || dt_t_pageImageData.Length == 0)
                                    {
                                        taskData.ErrorMessage = SharedGlobalStrings.BarcodeKonnteNichtErstelltWerden;
                                        return false;
                                    }
                                    // Label-Text vorbereiten: an empty label text falls back to
                                    // the page's resolved barcode content.
                                    string dt_t_pageLabelText = !settings.ShowLabel
                                        ? null
                                        : string.IsNullOrEmpty(settings.LabelText)
                                            ? dt_t_pageContent
                                            : ReplacePlaceholders(settings.LabelText, taskObjects, dt_t_pageIdx);
                                    // The label is null when ShowLabel is off, and the placement
                                    // step treats that as no label.
                                    PlaceBarcodeOnPdfPage(dt_t_pdfDoc, dt_t_page, settings, dt_t_pageImageData, dt_t_pageLabelText);
                                }
                                finally
                                {
                                    // Each page is disposed after it is processed, even when
                                    // placement throws.
                                    dt_t_page.Dispose();
                                }
                            }

                            // NoIncremental writes the whole document rather than appending an
                            // update section.
                            PdfLibraryMark.SaveWithoutLibraryMark(dt_t_pdfDoc, dt_t_tempPath, SaveFlags.NoIncremental);
                        }
                    }

                    // The move happens only after the document and the source stream have been
                    // closed by their using blocks.
                    FileHelper.MoveReplacing(dt_t_tempPath, taskData.Destination);

                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    // Sorting runs on the final destination path, which may have been renamed
                    // above.
                    StorageAutoSort.ProcessSorting(taskData.Destination, taskObjects.Profile);
                    return true;
                }
                finally
                {
                    // Runs on every exit from the inner block, including early returns and
                    // exceptions. Deletion errors are captured in the out parameter and not
                    // rethrown.
                    if (File.Exists(dt_t_tempPath))
                    {
                        Exception dt_t_delEx;
                        FileHelper.TryDeleteFile(dt_t_tempPath, out dt_t_delEx);
                    }
                }
            }
            catch (Exception dt_t_ex)
            {
                // The user-facing message is derived from the exception, the full exception is
                // logged, and the status stays Error.
                taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(dt_t_ex);
                ErrorLog.Instance.Add(new ErrorLogItem(dt_t_ex, string.Empty));
                return false;
            }
        }
        
        /// <summary>
        /// Erstellt ein PNG-Barcode-Bild.
        /// </summary>
        public static byte[] GenerateBarcodeImage(BarcodeSettings settings, string content)
        {
            // Null or empty content yields null, which every caller in this class treats as
            // failure.
            if (string.IsNullOrEmpty(content))
                return null;

            try
            {
                int dt_t_width = settings.Width;
                // The effective height is used only by the non-square linear formats below.
                int dt_t_height = settings.GetEffectiveHeight();

                GeneratedBarcode dt_t_barcode;

                // QR codes take Width as the size argument with high error correction and are not
                // resized, so the height setting has no effect here.
                if (settings.BarcodeFormat == BarcodeSettings.BarcodeFormats.QRCode)
                {
                    dt_t_barcode = QRCodeWriter.CreateQrCode(content, dt_t_width, QRCodeWriter.QrErrorCorrectionLevel.High);
                }
                else
                {
                    BarcodeEncoding dt_t_encoding = MapBarcodeEncoding(settings.BarcodeFormat);
                    dt_t_barcode = BarcodeWriter.CreateBarcode(content, dt_t_encoding);

                    // Quadratische Formate: Breite = Höhe
                    if (BarcodeSettings.IsSquareFormat(settings.BarcodeFormat))
                    {
                        dt_t_barcode.ResizeTo(dt_t_width, dt_t_width);
                    }
                    else
                    {
                        dt_t_barcode.ResizeTo(dt_t_width, dt_t_height);
                    }
                }

                // The PNG bytes are returned. Any exception from encoding or rendering is logged
                // and turned into null.
                return dt_t_barcode.ToPngBinaryData();
            }
            catch (Exception dt_t_ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(dt_t_ex, string.Empty));
                return null;
            }
        }

        /// <summary>
        /// Maps each listed format to the IronBarCode encoding of the same name. Any other value
        /// falls to the QRCode encoding, though QRCode itself is handled separately by the caller.
        /// </summary>
        private static BarcodeEncoding MapBarcodeEncoding(BarcodeSettings.BarcodeFormats dt_t_format)
        {
            switch (dt_t_format)
            {
                case BarcodeSettings.BarcodeFormats.Code128: return BarcodeEncoding.Code128;
                case BarcodeSettings.BarcodeFormats.Code39: return BarcodeEncoding.Code39;
                case BarcodeSettings.BarcodeFormats.EAN13: return BarcodeEncoding.EAN13;
                case BarcodeSettings.BarcodeFormats.EAN8: return BarcodeEncoding.EAN8;
                case BarcodeSettings.BarcodeFormats.DataMatrix: return BarcodeEncoding.DataMatrix;
                case BarcodeSettings.BarcodeFormats.PDF417: return BarcodeEncoding.PDF417;
                case BarcodeSettings.BarcodeFormats.Aztec: return BarcodeEncoding.Aztec;
                case BarcodeSettings.BarcodeFormats.UPCA: return BarcodeEncoding.UPCA;
                case BarcodeSettings.BarcodeFormats.UPCE: return BarcodeEncoding.UPCE;
                default: return BarcodeEncoding.QRCode;
            }
        }

        /// <summary>
        /// Fügt einen Barcode auf einer PDF-Seite zur Vorschau hinzu.
        /// </summary>
        public static void AddBarcodeToPageForPreview(PdfDocument pdfDoc, PdfPage page, BarcodeSettings settings, byte[] imageData, string labelText)
        {
            // Exposes the private placement step so that preview and task output are drawn by the
            // same code.
            PlaceBarcodeOnPdfPage(pdfDoc, page, settings, imageData, labelText);
        }

        /// <summary>
        /// Platziert Barcode-Bild und optionalen Label-Text auf einer PDF-Seite.
        /// </summary>
        private static void PlaceBarcodeOnPdfPage(PdfDocument pdfDoc, PdfPage page,
            BarcodeSettings settings, byte[] imageData, string labelText)
        {
            // Barcode-Bild als PdfImageObject
            using (var ms = new MemoryStream(imageData))
            using (var bmp = new Bitmap(ms))
            {
                // The placed size comes from the settings, not from the bitmap's pixel size, so
                // the image is scaled to Width by effective height in page units, including for QR
                // codes.
                float dt_t_barcodeW = settings.Width;
                float dt_t_barcodeH = settings.GetEffectiveHeight();

                // Gesamtdimensionen inkl. Label
                float dt_t_totalW = dt_t_barcodeW, dt_t_totalH = dt_t_barcodeH;
                // With no label, all offsets stay zero and the block size equals the barcode size,
                // so the image sits exactly at the computed position.
                float dt_t_textOffsetX = 0, dt_t_textOffsetY = 0;
                float dt_t_imgOffsetX = 0, dt_t_imgOffsetY = 0;

                if (!string.IsNullOrEmpty(labelText))
                {
                    var (measuredW, measuredH) = MeasureText(labelText, settings.LabelFontFamily, settings.LabelFontSize);

                    CalculateLabelLayout(settings, dt_t_barcodeW, dt_t_barcodeH,
                        measuredW, measuredH,
                        out dt_t_totalW, out dt_t_totalH,
                        out dt_t_textOffsetX, out dt_t_textOffsetY,
                        out dt_t_imgOffsetX, out dt_t_imgOffsetY);
                }

                // Position berechnen
                var (posX, posY) = CalculateBarcodePosition(page, settings, dt_t_totalW, dt_t_totalH);

                // posX and posY are the lower-left corner of the whole block in PDF coordinates,
                // where y grows upward, and the image offset moves the barcode within it.
                float dt_t_barcodeDrawX = posX + dt_t_imgOffsetX;
                float dt_t_barcodeDrawY = posY + dt_t_imgOffsetY;

                // Barcode-Bild zeichnen
                var imgObj = PdfImageObject.Create(pdfDoc);
                // The PNG is redrawn onto an opaque 24-bit bitmap cleared to white, because JPEG
                // has no alpha channel. Nearest-neighbour sampling at the same size keeps module
                // edges hard.
                using (var bitmap2 = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb))
                {
                    bitmap2.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                    using (var g = Graphics.FromImage(bitmap2))
                    {
                        g.InterpolationMode = InterpolationMode.NearestNeighbor;
                        g.PixelOffsetMode = PixelOffsetMode.Half;
                        g.Clear(Color.White);
                        g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height),
                                   new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                    }

                    using (var jpegMs = new MemoryStream())
                    {
                        // First throws if no JPEG encoder is registered, and the outer catch of
                        // the caller handles that.
                        var jpegEncoder = ImageCodecInfo.GetImageEncoders()
                            .First(e => e.FormatID == ImageFormat.Jpeg.Guid);
                        using (var encoderParams = new EncoderParameters(1))
                        {
                            // Quality 100 keeps compression artefacts on the bar edges as small as
                            // JPEG allows.
                            encoderParams.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                            bitmap2.Save(jpegMs, jpegEncoder, encoderParams);
                        }
                        imgObj.LoadJpegFile(jpegMs.ToArray());
                    }
                }

                // A PDF image fills a unit square, so a matrix with a as width, d as height and e,
                // f as position stretches it to the barcode size at the draw point.
                page.PageObjects.Add(imgObj);
                imgObj.Matrix = new FS_MATRIX(dt_t_barcodeW, 0, 0, dt_t_barcodeH, dt_t_barcodeDrawX, dt_t_barcodeDrawY);
                PdfPageGeometry.PlaceOnDisplayedPage(page, imgObj);

                // Label-Text zeichnen
                if (!string.IsNullOrEmpty(labelText))
                {
                    // A font is created per call from the family name with the default character
                    // set.
                    var font = PdfFont.CreateFont(pdfDoc, settings.LabelFontFamily, FontCharSet.DEFAULT_CHARSET);
                    // The text baseline point is the block origin plus the text offset from the
                    // layout.
                    var textObj = PdfTextObject.Create(
                        labelText,
                        posX + dt_t_textOffsetX,
                        posY + dt_t_textOffsetY,
                        font,
                        settings.LabelFontSize);

                    // Opaque black fill, with alpha first and red, green and blue at zero.
                    textObj.FillColor = new FS_COLOR(255, 0, 0, 0);
                    page.PageObjects.Add(textObj);
                    PdfPageGeometry.PlaceOnDisplayedPage(page, textObj);
                }

                // GenerateContent writes the added objects into the page content stream, and
                // without it they would not appear in the saved file.
                page.GenerateContent();
            }
        }

        /// <summary>
        /// Berechnet die Position des Barcode basierend auf den Einstellungen.
        /// </summary>
        private static (float x, float y) CalculateBarcodePosition(PdfPage page, BarcodeSettings settings, float barcodeW, float barcodeH)
        {
            // The origin is bottom-left, so top positions subtract margin and block height from
            // the page height. Example: page 595x842, margin 20, block 100x50, TopRight gives
            // x=475, y=772. Centered axes ignore the margin.
            float dt_t_pageW = page.Width;
            float dt_t_pageH = page.Height;
            float dt_t_margin = settings.Margin;

            float dt_t_x, dt_t_y;

            switch (settings.Position)
            {
                case BarcodeSettings.PositionTypes.TopLeft:
                    dt_t_x = dt_t_margin;
                    dt_t_y = dt_t_pageH - dt_t_margin - barcodeH;
                    break;
                case BarcodeSettings.PositionTypes.TopCenter:
                    dt_t_x = (dt_t_pageW - barcodeW) / 2;
                    dt_t_y = dt_t_pageH - dt_t_margin - barcodeH;
                    break;
                case BarcodeSettings.PositionTypes.TopRight:
                    dt_t_x = dt_t_pageW - dt_t_margin - barcodeW;
                    dt_t_y = dt_t_pageH - dt_t_margin - barcodeH;
                    break;
                case BarcodeSettings.PositionTypes.MiddleLeft:
                    dt_t_x = dt_t_margin;
                    dt_t_y = (dt_t_pageH - barcodeH) / 2;
                    break;
                case BarcodeSettings.PositionTypes.MiddleCenter:
                    dt_t_x = (dt_t_pageW - barcodeW) / 2;
                    dt_t_y = (dt_t_pageH - barcodeH) / 2;
                    break;
                case BarcodeSettings.PositionTypes.MiddleRight:
                    dt_t_x = dt_t_pageW - dt_t_margin - barcodeW;
                    dt_t_y = (dt_t_pageH - barcodeH) / 2;
                    break;
                case BarcodeSettings.PositionTypes.BottomLeft:
                    dt_t_x = dt_t_margin;
                    dt_t_y = dt_t_margin;
                    break;
                case BarcodeSettings.PositionTypes.BottomCenter:
                    dt_t_x = (dt_t_pageW - barcodeW) / 2;
                    dt_t_y = dt_t_margin;
                    break;
                case BarcodeSettings.PositionTypes.BottomRight:
                    dt_t_x = dt_t_pageW - dt_t_margin - barcodeW;
                    dt_t_y = dt_t_margin;
                    break;
                // CustomX and CustomY are percentages for the block centre, with Y counted from
                // the top. Example: 50 and 10 on 595x842 with a 100x50 block give x=247.5,
                // y=732.8.
                case BarcodeSettings.PositionTypes.Custom:
                    dt_t_x = dt_t_pageW * settings.CustomX / 100f - barcodeW / 2;
                    dt_t_y = dt_t_pageH * (100f - settings.CustomY) / 100f - barcodeH / 2;
                    break;
                // Unknown positions fall back to the BottomRight placement.
                default:
                    dt_t_x = dt_t_pageW - dt_t_margin - barcodeW;
                    dt_t_y = dt_t_margin;
                    break;
            }

            return (dt_t_x, dt_t_y);
        }

        private static (float width, float height) MeasureText(
            string text,
            string fontFamily,
            float fontSize)
        {
            using (var bmp = new Bitmap(1, 1))
            {
                // At 72 dpi a point-sized font measures in points, which match PDF user units.
                // MeasureString includes GDI+ padding, so the size is slightly larger than the
                // glyphs.
                bmp.SetResolution(72, 72);
                using (var g = Graphics.FromImage(bmp))
                using (var font = new Font(fontFamily, fontSize, FontStyle.Regular, GraphicsUnit.Point))
                {
                    var size = g.MeasureString(text, font);
                    return (size.Width, size.Height);
                }
            }
        }

        /// <summary>
        /// Computes the block size and the offsets of image and text from the block's lower-left
        /// corner, with y upward.
        /// </summary>
        private static void CalculateLabelLayout(
            BarcodeSettings settings,
            float barcodeW,
            float barcodeH,
            float labelW,
            float labelH,
            out float totalW,
            out float totalH,
            out float textOffsetX,
            out float textOffsetY,
            out float imgOffsetX,
            out float imgOffsetY)
        {
            float dt_t_spacing = settings.LabelSpacing;

            switch (settings.LabelPosition)
            {
                // The label sits at the bottom and the image is raised above it. Example: barcode
                // 100x50, label 80x12, spacing 4 give a 100x66 block, image offset (0,16) and text
                // offset (10,0).
                case BarcodeSettings.BarcodeLabelPositions.Below:
                    totalW = Math.Max(barcodeW, labelW);
                    totalH = barcodeH + dt_t_spacing + labelH;
                    imgOffsetX = (totalW - barcodeW) / 2;
                    imgOffsetY = labelH + dt_t_spacing;
                    textOffsetX = (totalW - labelW) / 2;
                    textOffsetY = 0;
                    break;
                // Mirror of Below: the image is at the bottom and the text starts at barcode
                // height plus spacing, 54 in the same example.
                case BarcodeSettings.BarcodeLabelPositions.Above:
                    totalW = Math.Max(barcodeW, labelW);
                    totalH = barcodeH + dt_t_spacing + labelH;
                    imgOffsetX = (totalW - barcodeW) / 2;
                    imgOffsetY = 0;
                    textOffsetX = (totalW - labelW) / 2;
                    textOffsetY = barcodeH + dt_t_spacing;
                    break;
                // Side-by-side layouts use the taller height and align the upper edges, so the
                // shorter item is shifted up by the height difference.
                case BarcodeSettings.BarcodeLabelPositions.Left:
                    totalW = labelW + dt_t_spacing + barcodeW;
                    totalH = Math.Max(barcodeH, labelH);
                    imgOffsetX = labelW + dt_t_spacing;
                    imgOffsetY = totalH - barcodeH;
                    textOffsetX = 0;
                    textOffsetY = totalH - labelH;
                    break;
                // Right is also the fallback for unknown label positions.
                case BarcodeSettings.BarcodeLabelPositions.Right:
                default:
                    totalW = barcodeW + dt_t_spacing + labelW;
                    totalH = Math.Max(barcodeH, labelH);
                    imgOffsetX = 0;
                    imgOffsetY = totalH - barcodeH;
                    textOffsetX = barcodeW + dt_t_spacing;
                    textOffsetY = totalH - labelH;
                    break;
            }
        }

        /// <summary>
        /// Null or empty text is returned unchanged. Otherwise document properties are filled
        /// first, then extraction data, then page number and page count.
        /// </summary>
        private static string ReplacePlaceholders(string text, TaskObjects taskObjects, int pageIndex)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            text = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, taskObjects.PDFInfo, taskObjects.ProcessDate);
            text = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, taskObjects.ExtractionResults);

            // Seitenzahl und Seitenanzahl
            text = text.Replace(GlobalStrings.PlaceholderPageNumber, (pageIndex + 1).ToString());
            text = text.Replace(GlobalStrings.PlaceholderPageCount, taskObjects.PDFInfo.Metadata.PageCount.ToString());

            return text;
        }

        /// <summary>
        /// Erstellt nur die Barcode-Bitmap (für Vorschau).
        /// </summary>
        public static Bitmap GeneratePreviewBitmap(BarcodeSettings settings, string content)
        {
            // Shares GenerateBarcodeImage, so the preview uses the same sizing and format rules as
            // the inserted barcode.
            if (string.IsNullOrEmpty(content))
                return null;

            try
            {
                byte[] imgData = GenerateBarcodeImage(settings, content);
                if (imgData == null || imgData.Length == 0)
                    return null;

                using (var ms = new MemoryStream(imgData))
                {
                    return new Bitmap(ms);
                }
            }
            catch
            {
                // Any failure here gives null without an extra log entry, though rendering errors
                // are already logged inside GenerateBarcodeImage.
                return null;
            }
        }

    }
}
