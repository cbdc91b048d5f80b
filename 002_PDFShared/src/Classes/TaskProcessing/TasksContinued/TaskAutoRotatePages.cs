/*
 * Straightens the pages of a PDF by reading each page's required turn and then turning the page
 * content and boxes in place. The turn comes from the page's text layer or, when the page has none
 * and the settings allow it, from an OCR pass over a rendered image. Run resolves the output path
 * and any name clash, opens the source and visits each page. It then saves the document to a
 * temporary file beside the target and moves that file over the target. ApplyRotation does the
 * geometry for one page and can also be reached through RotatePage, while DetectUsingOcr works
 * through its own temporary PNG and PDF and removes them in its finally block.
 */
using System;
using IronOcr;
using static PDFShared.Classes.TaskData;
using static PDFShared.Classes.PDFDataProvider;
using System.IO;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf;
using PDFShared.Classes;
using static PDFShared.Classes.StorageManager;
using System.Drawing;
using System.Drawing.Imaging;
using PDFShared.Classes._Service;

namespace PDFShared.Classes.TaskProcessing.TasksContinued
{
    internal static class TaskAutoRotatePages
    {
        /// <summary>
        /// Returns true only when the output was written; the page counters on data are updated as
        /// pages are processed, and on false the reason is left in ProcessStatus and ErrorMessage.
        /// </summary>
        public static bool Run(TaskObjects d, TaskDataAutoRotatePages data)
        {
            // Starts as Error so that an early return false, other than Cancel, reports a failure;
            // Success is set only after the file has been moved into place.
            data.ProcessStatus = TaskProcessStatus.Error;

            try
            {
                var settings = (TaskSettingsAutoRotatePages)d.Task;

                data.Destination = settings.StorageManager.GetStoragePathCombined(d.StorageManagerConfig);

                var sourcePath = d.PDFInfo.CurrentPath.GetFullPath();

                // Name clashes are handled only when writing to a separate file that already
                // exists. Overwrite keeps the path, the numbering and date/time options change it,
                // and Cancel stops with NotOverwritten before the source is opened.
                if (!settings.StorageManager.OverwriteOriginal && File.Exists(data.Destination))
                {
                    switch (settings.StorageManager.ExistsOption)
                    {
                        case FileExistsOption.Overwrite:
                            break;
                        case FileExistsOption.AddNumbering:
                            data.Destination = GetFilenameWithNumber(data.Destination);
                            break;
                        case FileExistsOption.AddDateProcessed:
                        case FileExistsOption.AddTimeProcessed:
                            data.Destination = GetFilenameWithDateProcessed(data.Destination, settings.StorageManager.ExistsOption, d.ProcessDate);
                            break;
                        case FileExistsOption.Cancel:
                            data.ProcessStatus = TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                var destinationDirectory = Path.GetDirectoryName(data.Destination);
                // GetDirectoryName gives an empty string for a bare file name, and then there is
                // no folder to create.
                if (!string.IsNullOrEmpty(destinationDirectory))
                {
                    Directory.CreateDirectory(destinationDirectory);
                }

                // The document is saved here first and moved over the destination only afterwards,
                // so a failure while saving leaves an existing destination as it was.
                var tempPath = FileHelper.GetTempPathBesideTarget(data.Destination);
                try
                {
                    using (var doc = PDFDataProvider.Instance.GetDocument(sourcePath, out var errorsBuilder))
                    {
                        // A null document means the source could not be opened; the provider's
                        // error text becomes the task message and the status stays Error.
                        if (doc == null)
                        {
                            data.ErrorMessage = errorsBuilder;
                            return false;
                        }

                        data.TotalPageCount = doc.Pages.Count;
                        for (var index = 0; index < doc.Pages.Count; index++)
                        {
                            // Ticked once per page, and again inside the OCR path, so a long run
                            // keeps reporting activity.
                            ProcessingHeartbeat.Tick();

                            var page = doc.Pages[index];
                            try
                            {
                                var rotation = 0;

                                // Pages with a text layer are judged from that text directly.
                                // Pages without one go to OCR only when the setting is on;
                                // otherwise they keep rotation 0 and are skipped.
                                if (page.Text.CountChars > 0)
                                {
                                    rotation = PageOrientationDetector.DetectRequiredRotation(page, 0.33f);
                                }
                                else if (settings.UseOcrForNonSearchablePages)
                                {
                                    rotation = DetectUsingOcr(page, settings.OcrLanguage);
                                    data.OcrAnalyzedPageCount++;
                                }

                                if (rotation == 0)
                                {
                                    continue;
                                }

                                // The detected angle is inverted before it is applied: 90 becomes
                                // 270, 270 becomes 90 and 180 stays 180.
                                var desiredRotation = (360 - rotation) % 360;
                                ApplyRotation(page, desiredRotation);
                                data.RotatedPageCount++;
                            }
                            finally
                            {
                                // Disposed in finally so the page is released on the continue path
                                // and also when detection or rotation throws.
                                page.Dispose();
                            }
                        }

                        // Written as a full rewrite with object streams rather than as an
                        // incremental update of the source.
                        PdfLibraryMark.SaveWithoutLibraryMark(doc, tempPath, SaveFlags.NoIncremental | SaveFlags.ObjectStream);
                    }

                    FileHelper.MoveReplacing(tempPath, data.Destination);
                }
                finally
                {
                    // Removes the temp file whenever it is still present, for example when the
                    // document could not be opened or when saving or moving threw.
                    if (File.Exists(tempPath))
                    {
                        FileHelper.TryDeleteFile(tempPath, out var _);
                    }
                }

                data.ProcessStatus = TaskProcessStatus.Success;
                // Marks are applied to the finished output only after the status has been set to
                // Success.
                UnifiedTaskProcessing.ApplyPdfMarksIfNeeded(data.Destination, d.Profile);
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one from the OCR language-file lookup, returns false
                // with a message and an error-log entry; ProcessStatus keeps whatever value it
                // held when the exception was thrown.
                data.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(e);
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                return false;
            }
        }

        /// <summary>
        /// Entry point for callers outside this task. Only 90, 180 and 270 have an effect; any
        /// other angle leaves the page unchanged.
        /// </summary>
        public static void RotatePage(PdfPage page, int desiredRotation)
        {
            ApplyRotation(page, desiredRotation);
        }

        /// <summary>
        /// Turns the page content with a matrix about a chosen pivot and clips it to the new page
        /// area. For quarter turns it also sets the MediaBox, and a CropBox that matches the old
        /// page, to the turned size.
        /// </summary>
        internal static void ApplyRotation(PdfPage page, int desiredRotation)
        {
            // Degrees to radians, e.g. 90 × π/180 ≈ 1.5708.
            var radians = desiredRotation * (float)(Math.PI / 180.0);
            var width = page.Width;
            var height = page.Height;

            float targetWidth = width;
            float targetHeight = height;
            float pivotX;
            float pivotY;

            // The pivots are chosen so the turned content lands in a box that starts at the
            // origin. For 90 the point (h/2, h/2) is used and for 270 the point (w/2, w/2), so a
            // 600×800 page ends up in an 800×600 area. A 180 turn about the centre keeps the size.
            switch (desiredRotation)
            {
                case 90:
                    pivotX = pivotY = height / 2f;
                    targetWidth = height;
                    targetHeight = width;
                    break;
                case 180:
                    pivotX = width / 2f;
                    pivotY = height / 2f;
                    break;
                case 270:
                    pivotX = pivotY = width / 2f;
                    targetWidth = height;
                    targetHeight = width;
                    break;
                // Any other angle, including 0, leaves the page unchanged.
                default:
                    return;
            }

            // Seiteninhalt um den Drehpunkt drehen und in die neue MediaBox einpassen
            var matrix = new FS_MATRIX();
            matrix.SetIdentity();
            matrix.Rotate(radians, pivotX, pivotY, true);

            // The clip rectangle (left, top, right, bottom) uses the target size, so any content
            // turned outside the new page area is cut off.
            page.TransformWithClip(matrix, new FS_RECTF(0f, targetHeight, targetWidth, 0f));

            // Only quarter turns change the page shape; a 180 turn keeps the existing boxes.
            if (desiredRotation == 90 || desiredRotation == 270)
            {
                page.MediaBox = new FS_RECTF(0f, targetHeight, targetWidth, 0f);

                try
                {
                    var crop = page.CropBox;
                    // The CropBox is replaced only when its right and top edges lie within one
                    // unit of the old page size, that is, when it covered the whole old page. A
                    // CropBox cropped further inward is kept, and any failure while reading or
                    // setting it is ignored.
                    if (Math.Abs(crop.right - width) < 1f && Math.Abs(crop.top - height) < 1f)
                    {
                        page.CropBox = new FS_RECTF(0f, targetHeight, targetWidth, 0f);
                    }
                }
                catch
                {
                    // ignore
                }
            }
        }

        /// <summary>
        /// Returns the angle found through OCR, or 0 when no reliable result was found or any step
        /// inside the try failed. The language-file lookup comes before the try, so its exceptions
        /// reach Run instead.
        /// </summary>
        private static int DetectUsingOcr(PdfPage page, OcrLanguage language)
        {
            string tempImage = null;
            string tempPdf = null;

            ProcessingHeartbeat.Tick();

            var languageFile = OcrLanguagePackInstaller.GetLanguageFile(language, ProcessingHeartbeat.Tick);

            try
            {
                // Seite bei detectionDpi rendern und per IronOCR in eine durchsuchbare PDF
                // schreiben; deren Textlage bestimmt die nötige Drehung
                const int detectionDpi = 225;
                var pdfUnitsPerPixelAtDetectionDpi = 72f / detectionDpi;
                // At 225 dpi there are 72 / 225 = 0.32 PDF units per pixel, so a 612-unit-wide
                // page renders at 612 / 0.32 = 1912.5, which is truncated to 1912 pixels.
                var pageWidthPx = (int)(page.Width / pdfUnitsPerPixelAtDetectionDpi);
                var pageHeightPx = (int)(page.Height / pdfUnitsPerPixelAtDetectionDpi);

                // Separate GUIDs keep the image and PDF names apart from each other and from other
                // runs.
                tempImage = Path.Combine(Path.GetTempPath(), $"pdfshared_autorotate_{Guid.NewGuid()}.png");
                tempPdf = Path.Combine(Path.GetTempPath(), $"pdfshared_autorotate_{Guid.NewGuid()}.pdf");

                using (var bitmap = new PdfBitmap(pageWidthPx, pageHeightPx, true))
                {
                    // The bitmap has an alpha channel, so it is filled white before rendering to
                    // give OCR an opaque background.
                    bitmap.FillRect(0, 0, pageWidthPx, pageHeightPx, FS_COLOR.White);
                    page.Render(bitmap, 0, 0, pageWidthPx, pageHeightPx, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_PRINTING);

                    using (var image = bitmap.GetImage() as Bitmap)
                    {
                        // Stamping 225 dpi into the PNG makes the OCR input's resolution match the
                        // render resolution.
                        image.SetResolution(detectionDpi, detectionDpi);
                        image.Save(tempImage, ImageFormat.Png);
                    }
                }

                WindowsVersionSupport.EnsureTextRecognitionAvailable();
                var ironTesseract = new IronTesseract();
                ironTesseract.UseCustomTesseractLanguageFile(languageFile);

                using (var input = new OcrInput())
                {
                    input.LoadImage(tempImage);
                    // The recognized text is saved as a searchable PDF so the same
                    // PageOrientationDetector that handles text pages can judge it.
                    ironTesseract.Read(input).SaveAsSearchablePdf(tempPdf);
                }

                var bytes = GetPDFFileBytes(tempPdf, out var errorMessage);
                if (bytes == null)
                {
                    // Caught below, which logs the error and returns 0.
                    throw new Exception(errorMessage);
                }

                using (var ocrDoc = PdfDocument.Load(bytes))
                {
                    if (ocrDoc.Pages.Count > 0)
                    {
                        var resultPage = ocrDoc.Pages[0];

                        if (resultPage.Text.CountChars > 0)
                        {
                            var detection = PageOrientationDetector.DetectRequiredRotation(resultPage, 0.33f, out var orientationDetection);

                            // A clear non-zero result is used as is; a 0 falls through to the vote
                            // fallback.
                            if (detection != 0)
                            {
                                return detection;
                            }

                            // keine eindeutige Schriftlage – Stimmenmehrheit entscheidet
                            var votesByRotation = new (int Rotation, float Votes)[]
                            {
                                (0, orientationDetection.Votes0),
                                (90, orientationDetection.Votes90),
                                (180, orientationDetection.Votes180),
                                (270, orientationDetection.Votes270),
                            };
                            // Sorted by votes, highest first, so entry 0 is the leader and entry 1
                            // the runner-up.
                            Array.Sort(votesByRotation, (a, b) => b.Votes.CompareTo(a.Votes));

                            // The leader counts only when there are votes, the confidence is at
                            // least 0.35 and its lead is at least a tenth of all votes. For
                            // example, votes 2, 10, 1, 3 for 0, 90, 180, 270 give (10 − 3) / 16 ≈
                            // 0.44, so 90 is returned if the confidence also passes.
                            if (orientationDetection.TotalVotes > 0 && orientationDetection.Confidence >= 0.35f && (votesByRotation[0].Votes - votesByRotation[1].Votes) / orientationDetection.TotalVotes >= 0.10f)
                            {
                                return votesByRotation[0].Rotation;
                            }
                        }
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, "OCR detection failed in AutoRotatePages"));
                return 0;
            }
            finally
            {
                try
                {
                    // Each temp file is deleted in its own try, so a failure on the image still
                    // lets the PDF be removed, and neither failure can change the method's result.
                    if (tempImage != null && File.Exists(tempImage))
                    {
                        File.Delete(tempImage);
                    }
                }
                catch
                {
                    // ignore
                }

                try
                {
                    if (tempPdf != null && File.Exists(tempPdf))
                    {
                        File.Delete(tempPdf);
                    }
                }
                catch
                {
                    // ignore
                }
            }
        }
    }
}
