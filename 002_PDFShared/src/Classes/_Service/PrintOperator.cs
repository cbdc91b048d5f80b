using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using static PDFShared.Classes.StorageManager;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Prints the selected pages of the file on the task's printer, or into its print-to-file
    /// target. Each page is rendered by the PDF library and drawn on a print page; the system's
    /// spooler (CUPS on Linux) makes the job.
    /// </summary>
    internal static class PrintOperator
    {
        private const int RenderDpi = 300;

        public static bool PerformTask(TaskObjects taskObjects, TaskDataPrint taskData)
        {
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
            try
            {
                var settings = ((TaskSettingsPrint)taskObjects.Task).PrintSettings;
                string sourcePath = taskObjects.PDFInfo.CurrentPath.GetFullPath();
                using var document = PDFDataProvider.Instance.GetDocument(sourcePath, out var error);
                if (document == null)
                {
                    taskData.ErrorMessage = error;
                    return false;
                }

                var pageNumbers = GetPageNumbers(settings.PageRange, document);
                if (pageNumbers.Count == 0)
                {
                    taskData.ErrorMessage = string.Format(SharedGlobalStrings.SeitenbereichNichtAnwendbarX, document.Pages.Count);
                    return false;
                }

                string destination = null;
                if (settings.PrintToFile)
                {
                    destination = settings.PrintToFileStorage.GetStoragePathCombined(new StorageManagerConfig
                    {
                        DataExtractionResults = taskObjects.ExtractionResults,
                        PDFInfo = taskObjects.PDFInfo,
                        ProcessedDate = taskObjects.ProcessDate
                    });

                    if (!settings.PrintToFileStorage.OverwriteOriginal && File.Exists(destination))
                    {
                        switch (settings.PrintToFileStorage.ExistsOption)
                        {
                            case FileExistsOption.AddNumbering:
                                destination = GetFilenameWithNumber(destination);
                                break;
                            case FileExistsOption.AddDateProcessed:
                            case FileExistsOption.AddTimeProcessed:
                                destination = GetFilenameWithDateProcessed(destination, settings.PrintToFileStorage.ExistsOption, taskObjects.ProcessDate);
                                break;
                            case FileExistsOption.Cancel:
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                                return false;
                        }
                    }

                    Directory.CreateDirectory(Path.GetDirectoryName(destination));
                }

                // Large jobs go out in parts when batching is on; a print file takes the whole job.
                int batchSize = settings.EnableBatchSplitting && destination == null && settings.BatchPageCount > 0 && pageNumbers.Count >= settings.MinPagesForBatching
                    ? settings.BatchPageCount : pageNumbers.Count;
                for (int start = 0; start < pageNumbers.Count; start += batchSize)
                {
                    taskData.PrinterName = PrintPages(document, pageNumbers.Skip(start).Take(batchSize).ToList(), settings, Path.GetFileName(sourcePath), destination);
                }

                if (destination != null)
                {
                    taskData.PrintToFileDestination = destination;
                    taskData.FileName = Path.GetFileName(destination);
                }

                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                return true;
            }
            catch (Exception ex)
            {
                taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
        }

        /// <summary>
        /// 1-based numbers of the pages the page range selects.
        /// </summary>
        private static List<int> GetPageNumbers(PageRange pageRange, PdfDocument document)
        {
            int pageCount = document.Pages.Count;
            switch (pageRange?.Range)
            {
                case PageRange.Ranges.SomePages:
                    return pageRange.GetPageRange(pageCount, out int fromPage, out int toPage)
                        ? Enumerable.Range(fromPage, toPage - fromPage + 1).ToList() : new List<int>();
                case PageRange.Ranges.PagesOfFormats:
                    return PageFormats.SelectPages(document, pageRange.Formats);
                default:
                    return Enumerable.Range(1, pageCount).ToList();
            }
        }

        /// <summary>
        /// Prints one job and returns the printer it went to.
        /// </summary>
        private static string PrintPages(PdfDocument document, List<int> pageNumbers, PagePrintSettings settings, string documentName, string destination)
        {
            using var printDocument = new PrintDocument { DocumentName = documentName };
            var printerSettings = printDocument.PrinterSettings;
            if (!settings.UsePrintersDefaultPrintSettings)
                settings.AssignToPrinterSettings(printerSettings);
            printerSettings.PrinterName = settings.UseDefaultPrinter ? new PrinterSettings().PrinterName : settings.PrinterName;
            if (!settings.UsePrintersDefaultPrintSettings)
                settings.AssignToPageSettings(printDocument.DefaultPageSettings);

            printerSettings.PrintToFile = destination != null;
            if (destination != null)
                printerSettings.PrintFileName = destination;

            int index = 0;
            printDocument.PrintPage += (sender, e) =>
            {
                using (var page = document.Pages[pageNumbers[index] - 1])
                    DrawPage(page, e, settings);
                e.HasMorePages = ++index < pageNumbers.Count;
            };
            printDocument.Print();
            return printerSettings.PrinterName;
        }

        /// <summary>
        /// Draws the page into the printable area in hundredths of an inch: turned to the paper's
        /// orientation, scaled by the size mode and, when set, centred.
        /// </summary>
        private static void DrawPage(PdfPage page, PrintPageEventArgs e, PagePrintSettings settings)
        {
            var area = e.MarginBounds;
            float width = page.Width / 72f * 100f;
            float height = page.Height / 72f * 100f;
            bool rotate = settings.AutoRotateOption != PagePrintSettings.AutoRotateOptions.DoNotAutoRotate && (width > height) != (area.Width > area.Height);
            if (rotate)
                (width, height) = (height, width);

            float scale = settings.PrintSizeModeOption switch
            {
                PagePrintSettings.PrintSizeModeOptions.ActualSize => 1f,
                PagePrintSettings.PrintSizeModeOptions.CustomScale => settings.ScalingInPercent / 100f,
                _ => Math.Min(area.Width / width, area.Height / height)
            };
            width *= scale;
            height *= scale;

            float x = area.Left;
            float y = area.Top;
            if (settings.AutoCenterOption == PagePrintSettings.AutoCenterOptions.DoAutoCenter)
            {
                x += (area.Width - width) / 2;
                y += (area.Height - height) / 2;
            }

            int pixelWidth = Math.Max(1, (int)(width / 100f * RenderDpi));
            int pixelHeight = Math.Max(1, (int)(height / 100f * RenderDpi));
            using (var bitmap = new PdfBitmap(pixelWidth, pixelHeight, true))
            {
                bitmap.FillRect(0, 0, pixelWidth, pixelHeight, FS_COLOR.White);
                page.Render(bitmap, 0, 0, pixelWidth, pixelHeight, rotate ? PageRotate.Rotate90 : PageRotate.Normal, RenderFlags.FPDF_PRINTING | RenderFlags.FPDF_ANNOT);
                using (var image = bitmap.GetImage() as Bitmap)
                    e.Graphics.DrawImage(image, x, y, width, height);
            }
        }
    }
}
