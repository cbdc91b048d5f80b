/*
 * Redacts text values taken from earlier data-extraction steps out of a PDF and writes the result
 * to the configured destination. PerformTask resolves the target path and how an existing file is
 * handled, then gets the texts to remove from CollectTextsToRedact. It loads the source into a
 * DevExpress processor and lets ApplyRedactions find each text and cover it with per-line
 * redaction rectangles. The result is saved to a temporary file, moved over the destination, and
 * then handed to PDFSignHelper. GetScannedPageIndices uses Pdfium to mark pages that are mostly
 * one image, and those pages get enlarged rather than shrunk redaction boxes.
 */
using DevExpress.Pdf;
using PDFShared.Classes._Data;
using PDFShared.Classes._TaskSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes.StorageManager;

namespace PDFShared.Classes._Service
{
    public static class RedactTextOperator
    {
        public static bool PerformTask(TaskObjects taskObjects, TaskDataRedactText taskData, Profile profile)
        {
            // Status starts as Error, so every early return and every exception leaves it there
            // unless a branch sets another value (Cancel sets NotOverwritten).
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
            try
            {
                var taskSettings = (TaskSettingsRedactText)taskObjects.Task;
                if (taskSettings.Items == null || taskSettings.Items.Count == 0)
                {
                    taskData.ErrorMessage = SharedGlobalStrings.KeineSchwärzungenKonfiguriert;
                    return false;
                }

                // The path comes from the storage settings and may still be renamed by the
                // ExistsOption handling below.
                taskData.Destination = taskSettings.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);

                string sourcePath = taskObjects.PDFInfo.CurrentPath.GetFullPath();

                // Datei-Existenz-Behandlung
                if (!taskSettings.StorageManager.OverwriteOriginal && File.Exists(taskData.Destination))
                {
                    // ExistsOption is only checked when the original is not being overwritten and
                    // the target already exists. Overwrite and any option not listed keep the path
                    // unchanged, and Cancel returns false.
                    switch (taskSettings.StorageManager.ExistsOption)
                    {
                        case FileExistsOption.Overwrite:
                            break;

                        case FileExistsOption.AddNumbering:
                            taskData.Destination = GetFilenameWithNumber(taskData.Destination);
                            break;

                        case FileExistsOption.AddDateProcessed:
                        case FileExistsOption.AddTimeProcessed:
                            taskData.Destination = GetFilenameWithDateProcessed(
                                taskData.Destination,
                                taskSettings.StorageManager.ExistsOption,
                                taskObjects.ProcessDate);
                            break;

                        case FileExistsOption.Cancel:
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                string targetDir = Path.GetDirectoryName(taskData.Destination);
                // GetDirectoryName yields null or empty for a bare file name or a root path, so
                // the directory is only created when there is one.
                if (!string.IsNullOrEmpty(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }

                // Schwärzungs-Texte aus vorherigen Datenextraktions-Schritten holen
                var redactList = CollectTextsToRedact(
                    taskSettings.Items,
                    profile,
                    taskObjects.ExtractionResults,
                    out _);

                // Items whose rule id is not in the profile, or whose extraction gave no usable
                // value, are dropped and the failed rule names are discarded. If nothing remains,
                // the task fails with the same message as an empty configuration.
                if (redactList.Count == 0)
                {
                    taskData.ErrorMessage = SharedGlobalStrings.KeineSchwärzungenKonfiguriert;
                    return false;
                }

                // Saving goes to a temporary file beside the target, so the destination is only
                // replaced by MoveReplacing after SaveDocument has completed.
                string tempDest = FileHelper.GetTempPathBesideTarget(taskData.Destination);

                try
                {
                    string contentErr;
                    using (var contentStream = PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out contentErr))
                    using (var processor = new PdfDocumentProcessor())
                    {
                        // A null stream means opening failed and contentErr holds the reason. The
                        // exception is caught by the outer catch, which records the message as the
                        // task error.
                        if (contentStream == null)
                        {
                            throw new Exception(contentErr);
                        }

                        processor.LoadDocument(contentStream);
                        // The source path is passed on so that scanned-page detection can reopen
                        // the original file.
                        taskData.RedactedAreaCount = ApplyRedactions(processor, redactList, sourcePath);
                        processor.SaveDocument(tempDest);
                    }

                    FileHelper.MoveReplacing(tempDest, taskData.Destination);
                }
                finally
                {
                    // This removes a leftover temporary file when loading, saving or moving threw.
                    // When the move succeeded and the file is gone, nothing happens.
                    if (File.Exists(tempDest))
                    {
                        FileHelper.TryDeleteFile(tempDest, out _);
                    }
                }

                // Success is set before signing, so an exception from signing returns false while
                // the status stays Success.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                PDFSignHelper.SignIfConfigured(taskData.Destination, profile);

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
        /// Pairs a found text value with the configured item that supplies its fill color, overlay
        /// text and font color.
        /// </summary>
        public class RedactTextEntry
        {
            public string Text { get; set; }
            public RedactTextItem Item { get; set; }
        }

        /// <summary>
        /// For each item, the rule is looked up by Id in the profile, then the first extraction
        /// result with the same rule name (case-insensitive), no error message and Verification
        /// None is taken. Blank values put the rule name into failedRuleNames. Items with an
        /// unknown rule id are skipped without being reported. Item order is kept, and duplicate
        /// items give duplicate entries.
        /// </summary>
        public static List<RedactTextEntry> CollectTextsToRedact(
            List<RedactTextItem> items,
            Profile profile,
            List<DataExtractionResult> extractionResults,
            out List<string> failedRuleNames)
        {
            var result = new List<RedactTextEntry>();
            failedRuleNames = new List<string>();

            // With no items or no profile rules, both the result and the failed list are empty.
            if (items == null || profile?.ExtractionRules?.Items == null)
            {
                return result;
            }

            foreach (var item in items)
            {
                var rule = profile.ExtractionRules.Items.FirstOrDefault(r => r.General.Id == item.RuleId);
                if (rule == null)
                {
                    continue;
                }

                // Rules are matched by Id but extraction results by Name. A null extractionResults
                // leaves extraction null, so the text is empty and the rule counts as failed.
                var extraction = extractionResults?.FirstOrDefault(er =>
                    string.Equals(er.Rule?.General?.Name, rule?.General?.Name, StringComparison.OrdinalIgnoreCase)
                    && string.IsNullOrEmpty(er.ErrorMessage)
                    && er.Verification == Verifier.Verifications.None);

                string text = extraction?.Value ?? string.Empty;
                if (string.IsNullOrWhiteSpace(text))
                {
                    failedRuleNames.Add(rule.General.Name);
                    continue;
                }

                result.Add(new RedactTextEntry { Text = text, Item = item });
            }

            return result;
        }

        /// <summary>
        /// Wendet die gesammelten Schwärzungs-Einträge auf den übergebenen PDF-Processor an.
        /// Liefert die Anzahl tatsächlich angewandter Schwärzungsbereiche.
        /// </summary>
        /// <summary>
        /// sourcePathForScanDetection: bei Background-Prozess wird von dort nachgemessen, wo die
        /// Seite nur aus einem Bild besteht. Building-Block-Aufrufer geben null (haben kein Pfad).
        /// </summary>
        public static int ApplyRedactions(
            PdfDocumentProcessor processor,
            IEnumerable<RedactTextEntry> entries,
            string sourcePathForScanDetection = null)
        {
            // Counts search hits, not rectangles. A match spanning two text lines adds two
            // annotations but raises the count by one.
            int applied = 0;

            PdfDocumentFacade facade = processor.DocumentFacade;

            // Scan detection runs at most once, on the first hit, so the source file is never
            // reopened when no text is found.
            HashSet<int> scanPages = null;
            bool scanDetected = false;
            foreach (var entry in entries)
            {
                // nach jedem Redaction-Eintrag
                ProcessingHeartbeat.Tick();

                if (entry == null || string.IsNullOrWhiteSpace(entry.Text))
                {
                    continue;
                }

                PdfTextSearchParameters searchParams = new PdfTextSearchParameters();

                PdfTextSearchResults results;
                // FindText is called repeatedly for the same text until its status is no longer
                // Found, and each Found result is one occurrence.
                while ((results = processor.FindText(entry.Text, searchParams)).Status == PdfTextSearchStatus.Found)
                {
                    int pageIndex = results.Page.GetPageIndex();
                    if (!scanDetected)
                    {
                        scanPages = sourcePathForScanDetection != null ? GetScannedPageIndices(sourcePathForScanDetection) : null;
                        scanDetected = true;
                    }
                    double verticalInset = (scanPages != null && scanPages.Contains(pageIndex)) ? -0.075 : 0.2;
                    foreach (PdfRectangle rect in ComputeTightBoundingRects(results.Rectangles, verticalInset))
                    {
                        PdfRedactAnnotationFacade redactAnnotation = facade.Pages[pageIndex].AddRedactAnnotation(rect);
                        // Item colors are 0–255 integers and are scaled to the 0–1 range: 255
                        // gives 1.0 and 128 gives about 0.502.
                        redactAnnotation.FillColor = new PdfRGBColor(
                            entry.Item.FillColorR / 255.0,
                            entry.Item.FillColorG / 255.0,
                            entry.Item.FillColorB / 255.0);
                        if (!string.IsNullOrEmpty(entry.Item.OverlayText))
                        {
                            redactAnnotation.OverlayText = entry.Item.OverlayText;
                            redactAnnotation.FontColor = new PdfRGBColor(
                                entry.Item.FontColorR / 255.0,
                                entry.Item.FontColorG / 255.0,
                                entry.Item.FontColorB / 255.0);
                            redactAnnotation.FontSize = 0;
                        }
                    }
                    applied++;
                }
            }

            // Redactions are only applied when at least one annotation was added. Applying removes
            // the covered content from the document instead of only overlaying it.
            if (applied > 0)
            {
                // Redaction-Anotationen anwenden, originale Inhalte werden aus der PDF-Datei physikalisch entfernt
                facade.ApplyRedactAnnotations(null);
            }

            return applied;
        }

        /// <summary>
        /// If loading fails, the error is logged and an empty set is returned, so every page is
        /// then treated as a text page.
        /// </summary>
        public static HashSet<int> GetScannedPageIndices(byte[] pdfBytes)
        {
            try
            {
                using var doc = Patagames.Pdf.Net.PdfDocument.Load(pdfBytes);
                return GetScannedPageIndices(doc);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetScannedPageIndex(byte[]) failed"));
                return new HashSet<int>();
            }
        }

        /// <summary>
        /// Same fallback as the byte overload: a failed open or load is logged and gives an empty
        /// set.
        /// </summary>
        public static HashSet<int> GetScannedPageIndices(string sourcePath)
        {
            try
            {
                using var contentStream = PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out string contentErr)
                                          ?? throw new Exception(contentErr);

                using var doc = Patagames.Pdf.Net.PdfDocument.Load(contentStream, null, null, true);
                return GetScannedPageIndices(doc);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "GetScannedPageIndex(byte[]) failed"));
                return new HashSet<int>();
            }
        }

        /// <summary>
        /// A page counts as scanned when any image object covers at least 60% of both page width
        /// and height. Example: on a 595×842 page the thresholds are 357 and 505.2.
        /// </summary>
        private static HashSet<int> GetScannedPageIndices(Patagames.Pdf.Net.PdfDocument doc)
        {
            var result = new HashSet<int>();
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                using var page = doc.Pages[i];
                var pageWidth = page.Width * 0.6;
                var pageHeight = page.Height * 0.6;
                foreach (var obj in page.PageObjects)
                {
                    if (obj is Patagames.Pdf.Net.PdfImageObject)
                    {
                        var matrix = obj.Matrix;
                        // |a|+|c| and |b|+|d| are the width and height of the box that the image's
                        // unit square maps to under its transform matrix, so rotated images are
                        // measured by their bounding box.
                        var imageWidth = Math.Abs(matrix.a) + Math.Abs(matrix.c);
                        var imageHeight = Math.Abs(matrix.b) + Math.Abs(matrix.d);
                        if (imageWidth >= pageWidth && imageHeight >= pageHeight)
                        {
                            result.Add(i);
                            // One qualifying image is enough, so the rest of the page's objects
                            // are skipped.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Bildet aus PdfTextSearchResults-Rechtecken enge Bounding-Rechtecke, indem die
        /// einzelnen Rechtecke pro vertikaler Zeile zusammengefasst und jede Zeile
        /// um verticalInsetFactor x Zeilenhöhe von oben/unten gestaucht wird.
        /// </summary>
        public static List<PdfRectangle> ComputeTightBoundingRects(
            IList<PdfOrientedRectangle> rectangles,
            double verticalInsetFactor = 0.2)
        {
            var result = new List<PdfRectangle>();
            if (rectangles == null || rectangles.Count == 0)
            {
                return result;
            }

            // bb der zugehörigen Zeile (left, bottom, right, top)
            List<(double left, double bottom, double right, double top)> lines = new();
            // Each rectangle joins the first existing line whose vertical overlap with it exceeds
            // half the smaller of the two heights. Otherwise it starts a new line.
            foreach (PdfOrientedRectangle orientedRect in rectangles)
            {
                PdfRectangle rect = orientedRect.BoundingRectangle;
                int lineIndex = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    double overlap = Math.Min(lines[i].top, rect.Top) - Math.Max(lines[i].bottom, rect.Bottom);
                    double minHeight = Math.Min(lines[i].top - lines[i].bottom, rect.Top - rect.Bottom);
                    // A zero-height line or rectangle gives minHeight 0, so it never merges and
                    // always forms its own line.
                    if (minHeight > 0 && overlap > minHeight * 0.5)
                    {
                        lineIndex = i;
                        break;
                    }
                }

                if (lineIndex < 0)
                {
                    lines.Add((rect.Left, rect.Bottom, rect.Right, rect.Top));
                }
                else
                {
                    var line = lines[lineIndex];
                    lines[lineIndex] = (
                        Math.Min(line.left, rect.Left),
                        Math.Min(line.bottom, rect.Bottom),
                        Math.Max(line.right, rect.Right),
                        Math.Max(line.top, rect.Top));
                }
            }

            // Jede Zeile stauchen
            foreach (var line in lines)
            {
                double bottom = line.bottom;
                double top = line.top;
                double height = top - bottom;
                // Zero or negative heights are kept as they are. A negative factor moves the edges
                // outward and enlarges the box.
                if (height > 0)
                {
                    bottom += height * verticalInsetFactor;
                    top -= height * verticalInsetFactor;
                }

                result.Add(new PdfRectangle(line.left, bottom, line.right, top));
            }

            return result;
        }

        /// <summary>
        /// Uses the default 0.2 inset and returns the union of all line rectangles. Empty input
        /// gives an all-zero rectangle.
        /// </summary>
        public static PdfRectangle ComputeTightBoundingRect(IList<PdfOrientedRectangle> rectangles)
        {
            List<PdfRectangle> lineRects = ComputeTightBoundingRects(rectangles);
            if (lineRects.Count == 0)
            {
                return new PdfRectangle(0, 0, 0, 0);
            }

            double left = lineRects.Min(r => r.Left);
            double bottom = lineRects.Min(r => r.Bottom);
            double right = lineRects.Max(r => r.Right);
            double top = lineRects.Max(r => r.Top);
            return new PdfRectangle(left, bottom, right, top);
        }
    }
}
