/*
 * Removes pages from a PDF according to the task's removal settings and writes the result to a
 * resolved destination. Run first settles the destination path, including what to do when a file
 * is already there. It then loads the source, asks ApplyPageRemovalCriteria for the 0-based
 * indices to drop, deletes them, and saves to a temporary file beside the target before moving
 * that file into place. The removal criteria combine as a union: page ranges, odd or even pages,
 * and then either barcode-based or text-based filters. Alongside the status, taskData records the
 * original, removed and final page counts and the sorted 1-based numbers of the removed pages.
 */
using Patagames.Pdf.Net;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFCore.Methods._Pages
{
    internal static class DeletePages
    {
        public static bool Run(TaskObjects taskObjects, TaskDataRemovePages taskData)
        {
            // Status starts as Error, so every early return and the catch block report failure
            // unless a branch sets something else; only Cancel sets NotOverwritten, and only the
            // end of the method sets Success.
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            try
            {
                TaskSettingsRemovePages settings = (TaskSettingsRemovePages)taskObjects.Task;
                var pageRemovalSettings = settings.PageRemovalSettings;

                taskData.Destination = settings.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);
                string inputPath = taskObjects.PDFInfo.CurrentPath.GetFullPath();

                // Check if file already exists and handle according to settings
                if (!settings.StorageManager.OverwriteOriginal && File.Exists(taskData.Destination))
                {
                    // Reached only when the original is not being overwritten and the destination
                    // already exists. Overwrite keeps the path, and the final move replaces the
                    // file; an option not listed here also leaves the path unchanged.
                    switch (settings.StorageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Overwrite:
                            // Will overwrite later
                            break;

                        case StorageManager.FileExistsOption.AddNumbering:
                            taskData.Destination = StorageManager.GetFilenameWithNumber(taskData.Destination);
                            break;

                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            taskData.Destination = StorageManager.GetFilenameWithDateProcessed(taskData.Destination, settings.StorageManager.ExistsOption, taskObjects.ProcessDate);
                            break;

                        case StorageManager.FileExistsOption.Cancel:
                            // Returns before the source is opened, so nothing is read or written.
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                // Create output directory if needed
                string outputDir = Path.GetDirectoryName(taskData.Destination);
                // GetDirectoryName yields null or empty for a bare file name or a root path, and
                // Directory.CreateDirectory cannot be called with either, so the step is skipped
                // then.
                if (!string.IsNullOrEmpty(outputDir))
                {
                    Directory.CreateDirectory(outputDir);
                }

                // The document is saved here first and moved onto the destination only after the
                // save has finished, so a failed save never touches the destination path.
                string tempDest = FileHelper.GetTempPathBesideTarget(taskData.Destination);
                try
                {
                    string sError;
                    using (PdfDocument document = PDFDataProvider.Instance.GetDocument(inputPath, out sError))
                    {
                        // GetDocument reports failure by returning null and putting the reason in
                        // sError; the return inside the using block still disposes nothing, and
                        // the finally block below still runs.
                        if (document == null)
                        {
                            taskData.ErrorMessage = sError;
                            return false;
                        }

                        // Store original page count
                        taskData.OriginalPageCount = document.Pages.Count;

                        // Determine which pages to remove
                        var pagesToRemove = ApplyPageRemovalCriteria(document, pageRemovalSettings).ToList();

                        // Remove pages from last to first to avoid index shifting issues
                        var pageIndices = pagesToRemove.OrderByDescending(x => x).ToList();

                        // Deleting from the highest index down keeps the lower indices valid. For
                        // example, removing indices 1 and 3 from five pages deletes index 3 first,
                        // so index 1 still names the same page; in ascending order, the old page 4
                        // would slide into index 3 and be deleted by mistake.
                        foreach (var pageIndex in pageIndices)
                        {
                            document.Pages.DeleteAt(pageIndex);
                            // DeleteAt takes a 0-based index, while RemovedPageNumbers holds
                            // 1-based page numbers for reporting.
                            taskData.RemovedPageNumbers.Add(pageIndex + 1);
                        }

                        // Sort the removed page numbers for better user understanding
                        taskData.RemovedPageNumbers.Sort();

                        // pagesToRemove comes from a HashSet, so a page matched by several
                        // criteria is counted once.
                        taskData.RemovedPageCount = pagesToRemove.Count;
                        taskData.FinalPageCount = document.Pages.Count;

                        // Check if we have any pages left
                        if (document.Pages.Count == 0)
                        {
                            // When nothing would remain, no file is saved and the status stays
                            // Error, although the page counts above are already filled in.
                            taskData.ErrorMessage = SharedGlobalStrings.AlleSeitenWurdenEntfernt;
                            return false;
                        }

                        // Saved as a full (non-incremental) write that drops objects the deleted
                        // pages no longer use.
                        PdfLibraryMark.SaveWithoutLibraryMark(document, tempDest, Patagames.Pdf.Enums.SaveFlags.NoIncremental | Patagames.Pdf.Enums.SaveFlags.RemoveUnusedObjects);
                    }
                    // Runs only after the using block has disposed the document.
                    FileHelper.MoveReplacing(tempDest, taskData.Destination);
                }
                finally
                {
                    // Removes the temporary file whenever it still exists, such as after a failed
                    // save or move; the result of the delete is ignored.
                    if (File.Exists(tempDest))
                        FileHelper.TryDeleteFile(tempDest, out _);
                }

                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;

                // Runs only after a successful write, against the final destination path.
                ProfileScriptHelper.AttachScriptIfProfileWasModified(taskData.Destination, taskObjects.Profile);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends the task with a readable message and a log entry, leaving the
                // status as Error.
                taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }
        }

        /// <summary>
        /// Applies the page removal criteria and returns a list of page indices to remove
        /// </summary>
        private static List<int> ApplyPageRemovalCriteria(PdfDocument document, PageRemovalSettings settings)
        {
            // Every criterion adds into this one set, so the result is the union of all criteria.
            var pagesToRemove = new HashSet<int>();
            int totalPages = document.Pages.Count;

            // Check for page ranges
            if (!string.IsNullOrEmpty(settings.PageRangesToRemove))
            {
                // The returned numbers are 1-based. The page count is passed along with the range
                // text.
                var pageRanges = PageRemovalSettings.ParsePageRanges(settings.PageRangesToRemove, totalPages);
                foreach (var pageNum in pageRanges)
                {
                    pagesToRemove.Add(pageNum - 1); // Convert to 0-based index
                }
            }

            // Check for odd/even pages
            if (settings.PageNumberOption != PageRemovalSettings.PageNumberOptions.None)
            {
                // Example: RemoveEvenPages on a five-page document adds indices 1 and 3, which are
                // pages 2 and 4.
                for (int i = 0; i < totalPages; i++)
                {
                    int pageNumber = i + 1; // Convert to 1-based
                    bool isEven = (pageNumber % 2) == 0;

                    if ((settings.PageNumberOption == PageRemovalSettings.PageNumberOptions.RemoveEvenPages && isEven) ||
                        (settings.PageNumberOption == PageRemovalSettings.PageNumberOptions.RemoveOddPages && !isEven))
                    {
                        pagesToRemove.Add(i);
                    }
                }
            }

            bool hasContainingFilter = !string.IsNullOrEmpty(settings.RemovePagesContaining);
            bool hasNotContainingFilter = !string.IsNullOrEmpty(settings.RemovePagesNotContaining);
            bool hasTextFilters = hasContainingFilter || hasNotContainingFilter;
            // The minimum-character rule is honoured only in PageText mode; in BarcodeValue mode
            // it is ignored.
            bool useMinCharacters = settings.RemovePagesWithLessThanXCharacters && settings.RemovalCriterionType == PageRemovalSettings.RemovalCriterionTypes.PageText;

            // Barcode mode runs only when there is something to test. If the mode is BarcodeValue
            // but no text filter or RemovePagesWithoutBarcode is set, the else-if below finds
            // nothing to do either, because useMinCharacters requires PageText.
            if (settings.RemovalCriterionType == PageRemovalSettings.RemovalCriterionTypes.BarcodeValue && (hasTextFilters || settings.RemovePagesWithoutBarcode))
            {
                // Use barcode data as filter criterion
                try
                {
                    var barcodeDataSettings = new PDFShared.Classes._Data.DataDetermination
                    {
                        BarcodeFormat = settings.BarcodeFormat,
                        BarcodePreprocessing = settings.BarcodePreprocessing
                    };

                    // If reading fails with a message, the message is logged; if it fails without
                    // one, no barcode removals happen. Either way the range and odd/even results
                    // still stand.
                    if (PDFBarcodeProvider.Instance.TryReadBarcodesFromDocument(document, barcodeDataSettings, out var pagesWithBarcodes, out string errorBarcode))
                    {
                        for (int pageIndex = 0; pageIndex < totalPages; pageIndex++)
                        {
                            // Pages already chosen by a range or by odd/even need no barcode
                            // check.
                            if (pagesToRemove.Contains(pageIndex))
                                continue;

                            // Barcode results carry 1-based page numbers, so they are matched
                            // against pageIndex + 1.
                            var barcodesOnPage = pagesWithBarcodes.Where(x => x.PageNumber == pageIndex + 1).ToList();

                            var validBarcodeValues = barcodesOnPage
                                .Select(x => x.Text)
                                .Where(text => !string.IsNullOrWhiteSpace(text))
                                .ToList();

                            // A page whose barcodes decode only to empty or whitespace text counts
                            // as having no barcode.
                            if (settings.RemovePagesWithoutBarcode && !validBarcodeValues.Any())
                            {
                                pagesToRemove.Add(pageIndex);
                                continue;
                            }

                            if (hasTextFilters && IsValidBarcodeForRemoval(validBarcodeValues, settings))
                            {
                                // In barcode mode, a page is removed when any single barcode value
                                // passes both text filters together; see IsValidBarcodeForRemoval.
                                pagesToRemove.Add(pageIndex);
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(errorBarcode))
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorBarcode), string.Empty));
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from barcode reading are logged and swallowed, so Run continues
                    // with whatever was collected before.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
            else if (hasTextFilters || useMinCharacters)
            {
                // Use page text as removal-criterion
                for (int i = 0; i < totalPages; i++)
                {
                    // Skipping pages that are already chosen also avoids extracting their text.
                    if (pagesToRemove.Contains(i))
                        continue;

                    using PdfPage page = document.Pages[i];
                    // A page whose text cannot be read is never removed by the text criteria, not
                    // even by the minimum-character rule.
                    bool hasText = PDFDataProvider.TryGetPageText(page, out string pageText, out string _);

                    if (!hasText)
                        continue;

                    // Counts characters after trimming; for example, "  ab \n" counts as 2.
                    int numberOfCharacters = string.IsNullOrWhiteSpace(pageText) ? 0 : pageText.Trim().Length;

                    // Check if filter properties match
                    if (useMinCharacters && numberOfCharacters < settings.MinNumberOfCharacters)
                    {
                        // The checks are exclusive and tried in order: the character minimum
                        // first, then the "containing" filter, then the "not containing" filter.
                        // In text mode, one matching filter is enough, whereas in barcode mode a
                        // value must pass both.
                        pagesToRemove.Add(i);
                    }
                    else if (!string.IsNullOrEmpty(settings.RemovePagesContaining)
                        && Filter.IsValidProperty(settings.RemovePagesContaining, pageText, Filter.ComparisonOperators.Contains, true))
                    {
                        pagesToRemove.Add(i);
                    }
                    else if (!string.IsNullOrEmpty(settings.RemovePagesNotContaining)
                        && Filter.IsValidProperty(settings.RemovePagesNotContaining, pageText, Filter.ComparisonOperators.DoesNotContain, true))
                    {
                        pagesToRemove.Add(i);
                    }
                }
            }

            // The set has no defined order; Run sorts the indices itself.
            return pagesToRemove.ToList();
        }

        /// <summary>
        /// Returns true when at least one barcode value passes both filters, where an empty filter
        /// counts as passed; with no values it returns false.
        /// </summary>
        private static bool IsValidBarcodeForRemoval(List<string> validBarcodeValues, PageRemovalSettings settings)
        {
            if (!validBarcodeValues.Any())
                return false;

            foreach (var barcodeValue in validBarcodeValues)
            {
                // When both filters are set, a value must pass both checks; passing only one is
                // not enough.
                bool isValid = (string.IsNullOrEmpty(settings.RemovePagesContaining) || Filter.IsValidProperty(settings.RemovePagesContaining, barcodeValue, Filter.ComparisonOperators.Contains, false))
                    && (string.IsNullOrEmpty(settings.RemovePagesNotContaining) || Filter.IsValidProperty(settings.RemovePagesNotContaining, barcodeValue, Filter.ComparisonOperators.DoesNotContain, false));

                if (isValid)
                {
                    return true;
                }
            }

            return false;
        }

    }
}
