/*
 * Adds a stamp or a watermark to selected pages of a source PDF and writes the result to a storage
 * destination. PerformTask works out the destination, applies the file-exists option, loads the
 * source through a memory stream, picks pages with PageSelector and renders each page before
 * saving. The output is saved to a temporary file beside the destination and then moved into
 * place. Custom stamp and watermark text has its placeholders resolved per page. Plain and
 * Highlight stamps become page content positioned by CalculateAnchorPoint from GDI+ font metrics,
 * while Bordered stamps and watermarks become annotations.
 */
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Annotations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

namespace PDFShared.Classes._Service {
    public static class AnnotationOperator {
        /// <summary>
        /// Runs one add-annotation task and returns true only after the annotated file has been
        /// moved into its destination. On every false return, taskData says why: NotOverwritten for
        /// a cancelled clash, otherwise an ErrorMessage with the status left at Error.
        /// </summary>
        public static bool PerformTask(TaskObjects taskObjects, TaskDataAddAnnotations taskData) {
            // Error is the default outcome, so every early return and every exception leaves it in
            // place. Only the Cancel branch and the final success path overwrite it.
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            try {
                // If the task is not a TaskSettingsAddAnnotations, the cast throws and the outer
                // catch reports it like any other failure.
                TaskSettingsAddAnnotations taskSettings = (TaskSettingsAddAnnotations)taskObjects.Task;
                AnnotationSettings annotation = taskSettings.Annotation;

                // Compute destination path
                taskData.Destination = taskSettings.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);
                string sourcePath = taskObjects.PDFInfo.CurrentPath.GetFullPath();

                // Handle FileExists if needed (overwrite the final output - the annotated copy)
                if (!taskSettings.StorageManager.OverwriteOriginal && File.Exists(taskData.Destination)) {
                    switch (taskSettings.StorageManager.ExistsOption) {
                        case StorageManager.FileExistsOption.Overwrite:
                            break;
                        case StorageManager.FileExistsOption.AddNumbering:
                            // Both renaming branches change the destination before anything is
                            // written, so the temp path below is derived from the new name.
                            taskData.Destination = StorageManager.GetFilenameWithNumber(taskData.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            taskData.Destination = StorageManager.GetFilenameWithDateProcessed(
                                taskData.Destination, taskSettings.StorageManager.ExistsOption, taskObjects.ProcessDate);
                            break;
                        // Cancel stops before any file is created and sets no ErrorMessage; the
                        // status alone tells the caller the output already existed.
                        case StorageManager.FileExistsOption.Cancel:
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                        default:
                            break;
                    }
                }

                // GetDirectoryName gives null or empty for a bare file name, and then there is no
                // directory to create. CreateDirectory does nothing for a folder that already
                // exists.
                string destDirectory = Path.GetDirectoryName(taskData.Destination);
                if (!string.IsNullOrEmpty(destDirectory)) {
                    Directory.CreateDirectory(destDirectory);
                }

                // Write the annotated PDF to a sibling temporary path first, then
                // move it into place, so the destination is only replaced by a
                // fully written file.
                string tempPath = FileHelper.GetTempPathBesideTarget(taskData.Destination);
                // This try/finally wraps every step that may leave the temp file behind, including
                // the early page-selector return. It sits inside the outer try so the cleanup runs
                // before any failure is logged.
                try {
                    // Load document via the in-memory stream helper.
                    using (Stream contentStream = PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out string streamError)) {
                        // A null stream carries its reason in streamError; rethrowing it sends
                        // that text through the outer catch into ErrorMessage and the error log.
                        if (contentStream == null) {
                            throw new Exception(streamError);
                        }

                        // The document is disposed at the end of this using block, after the save,
                        // so all page work and saving must stay inside it.
                        using (PdfDocument document = PdfDocument.Load(contentStream, null, null, true)) {
                            // An invalid page selection returns false with the selector's message.
                            // The status stays Error and nothing is written to the error log,
                            // unlike the exception path.
                            if (!PageSelector.TryGetPageIndices(
                                annotation.PageSelector, document, out List<int> pageIndices, out string pageSelectorError)) {
                                taskData.ErrorMessage = pageSelectorError;
                                return false;
                            }

                            // These report fields are filled before any page is touched, so they
                            // are already set even if rendering fails part way through.
                            taskData.TotalPageCount = document.Pages.Count;
                            taskData.AnnotatedPageCount = pageIndices.Count;
                            taskData.AnnotationType = annotation.AnnotationType;
                            taskData.EmbeddingMode = annotation.EmbeddingMode;
                            // This report text is the configured text without placeholders
                            // resolved. A standard icon reports its upper-cased description, the
                            // same text ApplyStamp draws.
                            taskData.AnnotationText = annotation.AnnotationType == AnnotationSettings.AnnotationTypes.Stamp
                                ? (annotation.Stamp.UseStandardIcon
                                    ? StampSettings.GetStandardIconDescription(annotation.Stamp.StandardIcon).ToUpperInvariant()
                                    : annotation.Stamp.Text)
                                : annotation.Watermark.Text;

                            // Pages are handled in the order PageSelector returned them. Each
                            // index is used as given, so a selector result outside the page range
                            // fails the whole task through the outer catch.
                            foreach (int index in pageIndices) {
                                // Keep the hung-process watchdog alive while annotating long documents.
                                ProcessingHeartbeat.Tick();
                                PdfPage page = document.Pages[index];
                                try {
                                    if (annotation.AnnotationType == AnnotationSettings.AnnotationTypes.Stamp) {
                                        // The zero-based index is passed so the page-number token
                                        // resolves per page.
                                        ApplyStamp(page, annotation.Stamp, taskObjects, index);
                                    } else {
                                        ApplyWatermark(page, annotation.Watermark, taskObjects, index);
                                    }

                                    // Flattening runs on the whole page after this run's
                                    // additions, so the new stamp or watermark annotations are
                                    // merged into the page content.
                                    if (annotation.EmbeddingMode == AnnotationSettings.EmbeddingModes.Flattened) {
                                        page.FlattenPage(FlattenFlags.NormalDisplay);
                                    }
                                }
                                finally {
                                    // Each page object is disposed even when rendering throws; the
                                    // exception then propagates to the outer catch and the task
                                    // fails.
                                    page.Dispose();
                                }
                            }

                            // The document is written to the temp path in full, not as an
                            // incremental update, while it is still open.
                            PdfLibraryMark.SaveWithoutLibraryMark(document, tempPath, SaveFlags.NoIncremental);
                        }
                    }

                    // Swap the fully written temp file into place.
                    FileHelper.MoveReplacing(tempPath, taskData.Destination);

                    // Success is only recorded after the move, so a failed move leaves Error
                    // status and a caught exception.
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    // Any cached info for the destination path is dropped, since the file at that
                    // path has just been replaced.
                    PDFInfoCache.RemovePathFromStorage(taskData.Destination, taskObjects.Profile);

                    return true;
                }
                finally {
                    // Drop the intermediate if it is still there (e.g. after a failure).
                    // No-op when the move succeeded because the temp has already been renamed away.
                    if (File.Exists(tempPath)) {
                        // A failed delete is ignored, because cleanup must not turn a finished
                        // task into a failure or hide the original exception.
                        FileHelper.TryDeleteFile(tempPath, out _);
                    }
                }
            }
            catch (Exception ex) {
                // Every unexpected failure ends here: the message goes to the task data, the
                // exception to the error log, and the status stays Error.
                taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }
        }

        // ---------------------------------------------------------------
        // Stamp
        // ---------------------------------------------------------------

        private static void AddAnnotationToPage(PdfPage page, PdfAnnotation annotation) {
            // A page without an annotation list has null Annots, so one is created before the
            // first Add.
            if (page.Annots == null) {
                page.CreateAnnotations();
            }
            page.Annots.Add(annotation);
        }

        private static void ApplyStamp(PdfPage page, StampSettings stamp, TaskObjects taskObjects, int pageIndex) {
            string stampText;
            // Standard icons use their upper-cased description and skip placeholder resolution;
            // only custom text is resolved for the page.
            if (stamp.UseStandardIcon) {
                stampText = StampSettings.GetStandardIconDescription(stamp.StandardIcon).ToUpperInvariant();
            }
            else {
                stampText = ResolvePlaceholders(stamp.Text, taskObjects, pageIndex);
            }
            RenderStamp(page, stamp, stampText);
        }

        /// <summary>
        /// Draws a stamp's text for the chosen rendering style.
        ///
        /// Plain and Highlight add text (and, for Highlight, a filled background
        /// rectangle) as page objects. Bordered - always used for the standard
        /// stamp icons - adds a stamp annotation.
        /// </summary>
        public static void RenderStamp(PdfPage page, StampSettings stamp, string resolvedText) {
            // Standard icons are always drawn Bordered, whatever RenderingStyle holds.
            StampSettings.RenderingStyles style = stamp.UseStandardIcon
                ? StampSettings.RenderingStyles.Bordered
                : stamp.RenderingStyle;

            switch (style) {
                case StampSettings.RenderingStyles.Plain:
                    RenderPlainStamp(page.Document, page, stamp, resolvedText);
                    break;
                case StampSettings.RenderingStyles.Highlight:
                    RenderHighlightStamp(page.Document, page, stamp, resolvedText);
                    break;
                // Bordered and any value not listed above both end here.
                default:
                    RenderBorderedStamp(page, stamp, resolvedText);
                    break;
            }
        }

        /// <summary>
        /// CalculateStampRect returns the top-left corner, with Y as the top edge. Its width and
        /// height outputs are discarded because the rectangle below reads them from the settings
        /// directly.
        /// </summary>
        private static void RenderBorderedStamp(PdfPage page, StampSettings stamp, string resolvedText) {
            (float stampX, float stampY, float _, float _) = CalculateStampRect(
                page, stamp.Position, stamp.CustomX, stamp.CustomY,
                stamp.Width, stamp.Height, stamp.Margin);

            // The colour parts are cast from int to byte, so only the low eight bits of each value
            // reach the colour.
            FS_COLOR textColor = new FS_COLOR((byte)stamp.TextColorR, (byte)stamp.TextColorG, (byte)stamp.TextColorB);
            PdfStampAnnotation stampAnnotation = new PdfStampAnnotation(page, resolvedText, stampX, stampY, textColor);
            // The rectangle is given as left, top, right, bottom with bottom = top - height. For
            // BottomLeft with margin 20 and height 50, stampY is 70 and the box spans 70 down to
            // 20.
            stampAnnotation.Rectangle = new FS_RECTF(stampX, stampY, stampX + stamp.Width, stampY - stamp.Height);
            AddAnnotationToPage(page, stampAnnotation);

            PdfPageGeometry.PlaceOnDisplayedPage(page, stampAnnotation);
        }

        /// <summary>
        /// Plain style: bare text as a text page object, with no border or background.
        /// </summary>
        private static void RenderPlainStamp(PdfDocument document, PdfPage page, StampSettings stamp, string resolvedText) {
            // The box height is ascent plus descent, not the font size, so a font whose metrics
            // give a tall cell gets a taller box.
            float textWidth = MeasureStringWidth(resolvedText, stamp.FontFamily, stamp.FontSize, stamp.Bold);
            (float ascent, float descent) = MeasureFontMetrics(stamp.FontFamily, stamp.FontSize, stamp.Bold);
            float textHeight = ascent + descent;

            (float textX, float bottomY) = CalculateAnchorPoint(page, stamp, textWidth, textHeight);

            // CalculateAnchorPoint returns the bottom-left corner; the text object is
            // positioned by its baseline, so lift it by the descent.
            float x = textX;
            // With fallback metrics at size 12 (ascent 9, descent 3) and BottomLeft at margin 20,
            // the box bottom is 20 and the baseline lands at 23.
            float y = bottomY + descent;

            PdfFont font = PdfFont.CreateFont(
                document, stamp.FontFamily, FontCharSet.DEFAULT_CHARSET, stamp.Bold, false, false);

            PdfTextObject textObject = PdfTextObject.Create(resolvedText, x, y, font, stamp.FontSize);
            // Alpha 255 makes the stamp text fully opaque; only watermarks use partial alpha.
            textObject.FillColor = new FS_COLOR(255, (byte)stamp.TextColorR, (byte)stamp.TextColorG, (byte)stamp.TextColorB);
            page.PageObjects.Add(textObject);
            PdfPageGeometry.PlaceOnDisplayedPage(page, textObject);
            // The page's content stream is rebuilt so the newly added page objects are part of
            // what is saved.
            page.GenerateContent(false);
        }

        /// <summary>
        /// Highlight style: a text page object on an opaque background rectangle
        /// that is padded around the text on every side.
        /// </summary>
        private static void RenderHighlightStamp(PdfDocument document, PdfPage page, StampSettings stamp, string resolvedText) {
            float textWidth = MeasureStringWidth(resolvedText, stamp.FontFamily, stamp.FontSize, stamp.Bold);
            (float ascent, float descent) = MeasureFontMetrics(stamp.FontFamily, stamp.FontSize, stamp.Bold);
            float textHeight = ascent + descent;

            // Padding is added on both sides: text 100 wide and 12 tall with padding 4 gives a 108
            // by 20 box.
            float rectWidth = textWidth + (2 * stamp.Padding);
            float rectHeight = textHeight + (2 * stamp.Padding);

            (float rectX, float rectY) = CalculateAnchorPoint(page, stamp, rectWidth, rectHeight);

            // Opaque fill rectangle: the anchor is the bottom-left corner, FS_RECTF
            // takes left, top, right, bottom.
            PdfPathObject rect = PdfPathObject.Create(FillModes.Winding, false);
            // The anchor is the bottom edge, so the top is rectY + rectHeight. The rectangle is
            // added before the text so the text is drawn over it.
            rect.Path.AppendRect(new FS_RECTF(
                rectX, rectY + rectHeight, rectX + rectWidth, rectY));
            rect.FillColor = new FS_COLOR(255, (byte)stamp.BackgroundColorR, (byte)stamp.BackgroundColorG, (byte)stamp.BackgroundColorB);
            page.PageObjects.Add(rect);
            PdfPageGeometry.PlaceOnDisplayedPage(page, rect);

            // Text over it, positioned by its baseline: inset by the padding and
            // lifted by the descent.
            float x = rectX + stamp.Padding;
            // Continuing the example with rectY 20, padding 4 and descent 3, the baseline sits at
            // 27.
            float y = rectY + stamp.Padding + descent;

            PdfFont font = PdfFont.CreateFont(
                document, stamp.FontFamily, FontCharSet.DEFAULT_CHARSET, stamp.Bold, false, false);

            PdfTextObject textObject = PdfTextObject.Create(resolvedText, x, y, font, stamp.FontSize);
            textObject.FillColor = new FS_COLOR(255, (byte)stamp.TextColorR, (byte)stamp.TextColorG, (byte)stamp.TextColorB);
            page.PageObjects.Add(textObject);
            PdfPageGeometry.PlaceOnDisplayedPage(page, textObject);
            page.GenerateContent(false);
        }

        private static float MeasureStringWidth(string text, string fontFamily, float fontSize, bool bold) {
            // Empty text measures 0, so the box reduces to its padding, or to a zero-width anchor
            // for Plain.
            if (string.IsNullOrEmpty(text)) {
                return 0f;
            }
            // A 1x1 bitmap exists only to obtain a Graphics. Point units make the result directly
            // usable as PDF points, which are also 1/72 inch.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp)) {
                g.PageUnit = System.Drawing.GraphicsUnit.Point;
                FontStyle style = bold ? FontStyle.Bold : FontStyle.Regular;
                SizeF size;
                // If the configured font cannot be built or measured, the default family is tried
                // once; a failure there propagates to PerformTask.
                try {
                    using (Font font = new Font(fontFamily, fontSize, style, System.Drawing.GraphicsUnit.Point))
                    using (StringFormat format = StringFormat.GenericTypographic) {
                        // GenericTypographic drops the extra padding GDI+ normally adds, and an
                        // int.MaxValue layout width keeps the text on one line.
                        size = g.MeasureString(text, font, int.MaxValue, format);
                    }
                }
                catch {
                    using (Font font = new Font(AnnotationStrings.DefaultFontFamily, fontSize, style, System.Drawing.GraphicsUnit.Point))
                    using (StringFormat format = StringFormat.GenericTypographic) {
                        size = g.MeasureString(text, font, int.MaxValue, format);
                    }
                }
                return size.Width;
            }
        }

        /// <summary>
        /// Ascent/descent of the chosen font, in PDF points. Falls back to 75%/25%
        /// of the font size when the font cannot be created.
        /// </summary>
        private static (float Ascent, float Descent) MeasureFontMetrics(string fontFamily, float fontSize, bool bold) {
            FontStyle style = bold ? FontStyle.Bold : FontStyle.Regular;
            try {
                using (Font font = new Font(fontFamily, fontSize, style, System.Drawing.GraphicsUnit.Point)) {
                    // The family metrics are in design units and are scaled by size over em
                    // height. For example, em 2048, ascent 1854 and descent 434 at size 12 give
                    // about 10.86 and 2.54 points.
                    int emHeight = font.FontFamily.GetEmHeight(style);
                    int cellAscent = font.FontFamily.GetCellAscent(style);
                    int cellDescent = font.FontFamily.GetCellDescent(style);
                    return (cellAscent * fontSize / emHeight, cellDescent * fontSize / emHeight);
                }
            }
            catch {
                // The fallback split keeps ascent plus descent equal to the font size.
                return (fontSize * 0.75f, fontSize * 0.25f);
            }
        }

        /// <summary>
        /// Returns the bottom-left corner of a box of the given size placed at the
        /// stamp's configured <see cref="StampSettings.PositionTypes"/> corner or edge.
        /// </summary>
        /// <param name="page">Target page (sized in PDF points).</param>
        /// <param name="stamp">Stamp settings providing position, custom percentages
        /// (custom Y measured from the top edge) and margin.</param>
        /// <param name="width">Box width in PDF points.</param>
        /// <param name="height">Box height in PDF points.</param>
        /// <returns>Bottom-left corner of the box (PDF space).</returns>
        private static (float X, float Y) CalculateAnchorPoint(PdfPage page, StampSettings stamp,
                                                                float width, float height) {
            // Horizontal centring and vertical middle ignore the margin, and Custom ignores it
            // entirely; only edge-aligned sides are inset.
            float pageWidth = page.Width;
            float pageHeight = page.Height;
            float margin = stamp.Margin;

            // The box is anchored inside `margin` of the nearest preset edge. Custom
            // takes its origin from the user percentages of the page size.
            float x, y;
            float totalWidth = width;
            float totalHeight = height;
            // On a 612 by 792 page with margin 20, a 108 by 20 box at TopRight gets x = 484 and y
            // = 752.
            switch (stamp.Position) {
                case StampSettings.PositionTypes.TopLeft:
                    x = margin;
                    y = pageHeight - margin - totalHeight;
                    break;
                case StampSettings.PositionTypes.TopCenter:
                    x = (pageWidth - totalWidth) / 2f;
                    y = pageHeight - margin - totalHeight;
                    break;
                case StampSettings.PositionTypes.TopRight:
                    x = pageWidth - margin - totalWidth;
                    y = pageHeight - margin - totalHeight;
                    break;
                case StampSettings.PositionTypes.MiddleLeft:
                    x = margin;
                    y = (pageHeight - totalHeight) / 2f;
                    break;
                case StampSettings.PositionTypes.MiddleCenter:
                    x = (pageWidth - totalWidth) / 2f;
                    y = (pageHeight - totalHeight) / 2f;
                    break;
                case StampSettings.PositionTypes.MiddleRight:
                    x = pageWidth - margin - totalWidth;
                    y = (pageHeight - totalHeight) / 2f;
                    break;
                case StampSettings.PositionTypes.BottomLeft:
                    x = margin;
                    y = margin;
                    break;
                case StampSettings.PositionTypes.BottomCenter:
                    x = (pageWidth - totalWidth) / 2f;
                    y = margin;
                    break;
                case StampSettings.PositionTypes.BottomRight:
                    x = pageWidth - margin - totalWidth;
                    y = margin;
                    break;
                case StampSettings.PositionTypes.Custom:
                    // Custom X is the left edge as a percentage of page width from the left.
                    // Custom Y is the top edge as a percentage from the top, so the height is
                    // subtracted to reach the bottom. CustomY 10 with height 20 on a 792-high page
                    // gives 692.8.
                    x = (pageWidth * stamp.CustomX / 100f);
                    y = pageHeight * (100f - stamp.CustomY) / 100f - totalHeight;
                    break;
                // Unknown positions are placed like TopRight.
                default:
                    x = pageWidth - margin - totalWidth;
                    y = pageHeight - margin - totalHeight;
                    break;
            }

            return (x, y);
        }

        // ---------------------------------------------------------------
        // Watermark
        // ---------------------------------------------------------------

        private static void ApplyWatermark(PdfPage page, WatermarkSettings watermark, TaskObjects taskObjects, int pageIndex) {
            // Placeholders are resolved for every page, so page tokens differ per tile set while
            // all tiles on one page share the same text.
            string watermarkText = ResolvePlaceholders(watermark.Text, taskObjects, pageIndex);

            RenderWatermark(page, watermark, watermarkText);
        }

        /// <summary>
        /// Draws the watermark according to its mode.
        ///
        /// Single draws it once with no offset; otherwise the page is covered
        /// with a grid of watermarks spaced by the tile spacing.
        /// </summary>
        public static void RenderWatermark(PdfPage page, WatermarkSettings watermark, string resolvedText) {
            // Center draws a single watermark with zero offset; every other position tiles the
            // page.
            if (watermark.Position == WatermarkSettings.PositionTypes.Center) {
                DrawWatermarkText(page, watermark, resolvedText, 0f, 0f);
                return;
            }

            float pageWidth = page.Width;
            float pageHeight = page.Height;
            float spacingX = watermark.TileSpacingX;
            float spacingY = watermark.TileSpacingY;
            // A spacing of zero or less would never advance the loops below, so it falls back to
            // one centred watermark.
            if (spacingX <= 0f || spacingY <= 0f) {
                DrawWatermarkText(page, watermark, resolvedText, 0f, 0f);
                return;
            }

            // Walk the grid starting half a spacing in from the lower-left corner;
            // each tile's offset is passed relative to the page centre.
            for (float localY = spacingY / 2f; localY < pageHeight; localY += spacingY) {
                // A spacing of 0 or below is drawn once above, so both loops always advance.
                for (float localX = spacingX / 2f; localX < pageWidth; localX += spacingX) {
                    // On a 612 by 792 page with 200 spacing, columns sit at 100, 300 and 500 and
                    // rows at 100, 300, 500 and 700. That gives 12 tiles with X offsets -206, -6
                    // and 194.
                    DrawWatermarkText(page, watermark, resolvedText,
                        localX - (pageWidth / 2f), localY - (pageHeight / 2f));
                }
            }
        }

        /// <summary>
        /// One centred watermark annotation at the given offset.
        /// </summary>
        private static void DrawWatermarkText(PdfPage page, WatermarkSettings watermark, string text,
                                               float centerX, float centerY) {
            // A font and text object are created for every tile, so a dense grid adds one
            // annotation per tile.
            PdfFont font = PdfFont.CreateFont(
                page.Document, watermark.FontFamily, FontCharSet.DEFAULT_CHARSET, watermark.Bold, false, false);
            // The text object is created at the origin; its placement comes from the alignment,
            // offsets and rotation given to the annotation.
            PdfTextObject textObject = PdfTextObject.Create(text, 0f, 0f, font, watermark.FontSize);

            // Opacity is carried by the alpha of the fill colour.
            byte alpha = (byte)(watermark.Opacity * 255);
            textObject.FillColor = new FS_COLOR(alpha, (byte)watermark.TextColorR, (byte)watermark.TextColorG, (byte)watermark.TextColorB);

            PdfWatermarkAnnotation watermarkAnnotation = new PdfWatermarkAnnotation(
                page, textObject, PdfContentAlignment.MiddleCenter,
                centerY, centerX, watermark.Rotation,
                1f, true, true);
            AddAnnotationToPage(page, watermarkAnnotation);

            PdfPageGeometry.PlaceOnDisplayedPage(page, watermarkAnnotation);
        }

        // ---------------------------------------------------------------
        // Helpers
        // ---------------------------------------------------------------

        private static (float X, float Y, float Width, float Height) CalculateStampRect(PdfPage page,
            StampSettings.PositionTypes position,
            float customX, float customY,
            int width, int height, int margin) {
            // Unlike CalculateAnchorPoint, this returns the top-left corner, with Y as the top
            // edge, as the bordered stamp rectangle needs.
            float pageWidth = page.Width;
            float pageHeight = page.Height;

            float x, y;
            float stampWidth = width;
            float stampHeight = height;

            // BottomCenter on a 612-wide page with width 200, margin 20 and height 50 gives x =
            // 206 and a top edge of 70.
            switch (position) {
                case StampSettings.PositionTypes.TopLeft:
                    x = margin;
                    y = pageHeight - margin;
                    break;
                case StampSettings.PositionTypes.TopCenter:
                    x = (pageWidth - stampWidth) / 2f;
                    y = pageHeight - margin;
                    break;
                case StampSettings.PositionTypes.TopRight:
                    x = pageWidth - margin - stampWidth;
                    y = pageHeight - margin;
                    break;
                case StampSettings.PositionTypes.MiddleLeft:
                    x = margin;
                    y = (pageHeight + stampHeight) / 2f;
                    break;
                case StampSettings.PositionTypes.MiddleCenter:
                    x = (pageWidth - stampWidth) / 2f;
                    y = (pageHeight + stampHeight) / 2f;
                    break;
                case StampSettings.PositionTypes.MiddleRight:
                    x = pageWidth - margin - stampWidth;
                    y = (pageHeight + stampHeight) / 2f;
                    break;
                case StampSettings.PositionTypes.BottomLeft:
                    x = margin;
                    y = margin + stampHeight;
                    break;
                case StampSettings.PositionTypes.BottomCenter:
                    x = (pageWidth - stampWidth) / 2f;
                    y = margin + stampHeight;
                    break;
                case StampSettings.PositionTypes.BottomRight:
                    x = pageWidth - margin - stampWidth;
                    y = margin + stampHeight;
                    break;
                case StampSettings.PositionTypes.Custom:
                    x = (pageWidth * customX / 100f);
                    // Custom Y is used directly as the top edge, so no height is subtracted here.
                    y = pageHeight * (100f - customY) / 100f;
                    break;
                default:
                    // Unknown positions fall back to the TopRight placement.
                    x = pageWidth - margin - stampWidth;
                    y = pageHeight - margin;
                    break;
            }

            return (x, y, stampWidth, stampHeight);
        }

        private static string ResolvePlaceholders(string text, TaskObjects taskObjects, int pageIndex) {
            // Null or empty text is returned as is, so a null custom text reaches the renderer
            // unchanged.
            if (string.IsNullOrEmpty(text)) {
                return text;
            }

            // Property placeholders are replaced first, then extracted-data placeholders, and the
            // page tokens last.
            text = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, taskObjects.PDFInfo, taskObjects.ProcessDate);
            text = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, taskObjects.ExtractionResults);
            // The page number is one-based, so index 0 renders as 1.
            text = text.Replace(AnnotationStrings.PageNumberToken, (pageIndex + 1).ToString());
            // The total comes from the cached PDF metadata, not from the document loaded for this
            // task.
            text = text.Replace(AnnotationStrings.TotalPageCountToken, taskObjects.PDFInfo.Metadata.PageCount.ToString());
            return text;
        }
    }
}
