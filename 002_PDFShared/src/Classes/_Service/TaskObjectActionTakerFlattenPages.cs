/*
 * Flattens every page of a task's input PDF with Pdfium, merging annotations and form fields into
 * the page content, and stores the result at the storage manager's destination. The destination is
 * resolved first, including clash handling. The document is then loaded, each page flattened, and
 * the whole file saved to a temporary file beside the target, which is moved over the destination.
 * Finally the destination is evicted from the PDF info cache. Status starts as Error and becomes
 * Success only after the move.
 */
using System;
using Patagames.Pdf.Net;
using Patagames.Pdf.Enums;
using DevExpress.Data.Linq.Helpers;
using PDFShared.Classes;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Class to take the "FlattenPages" action on a TaskObject.
    /// </summary>
    /// <remarks>
    /// This class is thread-safe, as long as the underlying TaskObject and ProcessData is not shared between threads.
    /// </remarks>
    static class TaskObjectActionTakerFlattenPages
    {
        public static bool TryProcessOneFile(TaskObjects taskObjects, TaskDataFlattenPages ourTaskData)
        {
            ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            PdfDocument? pdfDoc = null;
            // Declared outside the try so the finally block can delete it; File.Exists returns
            // false for a null path, so an early failure needs no extra check.
            string tempPath = null;

            try
            {
                TaskSettingsFlattenPages taskSettings = (TaskSettingsFlattenPages)taskObjects.Task;
                ourTaskData.Destination = taskSettings.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);
                string inputPath = taskObjects.PDFInfo.CurrentPath.GetFullPath();

                if (taskSettings.StorageManager.OverwriteOriginal == false && System.IO.File.Exists(ourTaskData.Destination))
                {
                    switch (taskSettings.StorageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Cancel:
                            ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                        case StorageManager.FileExistsOption.AddNumbering:
                            ourTaskData.Destination = PDFShared.Classes.StorageManager.GetFilenameWithNumber(ourTaskData.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            ourTaskData.Destination = PDFShared.Classes.StorageManager.GetFilenameWithDateProcessed(ourTaskData.Destination, taskSettings.StorageManager.ExistsOption, taskObjects.ProcessDate);
                            break;
                        case StorageManager.FileExistsOption.Overwrite:
                        default:
                            break;
                    }
                }

                string destinationDir = System.IO.Path.GetDirectoryName(ourTaskData.Destination);

                if (!string.IsNullOrEmpty(destinationDir))
                {
                    System.IO.Directory.CreateDirectory(destinationDir);
                }

                tempPath = FileHelper.GetTempPathBesideTarget(ourTaskData.Destination);

                pdfDoc = PDFDataProvider.Instance.GetDocument(inputPath, out string error);

                // A null document means the provider could not open the file, and its error text
                // becomes the task message.
                if (pdfDoc == null)
                {
                    ourTaskData.ErrorMessage = error;
                    return false;
                }

                ourTaskData.PageCount = pdfDoc.Pages.Count;

                for (int i = 0; i < pdfDoc.Pages.Count; i++)
                {
                    ProcessingHeartbeat.Tick();

                    using PdfPage page = pdfDoc.Pages[i];
                    // The using declaration disposes each page object at the end of its iteration.
                    page.FlattenPage(FlattenFlags.NormalDisplay);
                }

                // NoIncremental writes the whole file instead of appending an update, and
                // RemoveUnused drops objects no longer referenced after flattening.
                PdfLibraryMark.SaveWithoutLibraryMark(pdfDoc, tempPath, SaveFlags.NoIncremental | SaveFlags.RemoveUnused);

                // The document is closed before the move replaces the destination; setting it to
                // null stops the finally block from disposing it a second time.
                pdfDoc.Dispose();
                pdfDoc = null;

                FileHelper.MoveReplacing(tempPath, ourTaskData.Destination);

                ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.Success;

                // Remove from current PDF info, because a new file has to be read
                PDFInfoCache.RemovePathFromStorage(ourTaskData.Destination, taskObjects.Profile);

                return true;
            }
            catch (Exception ex)
            {
                ourTaskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
            finally
            {
                // Cleans up on every exit: disposes a document left open by an exception and
                // deletes any leftover temporary file.
                pdfDoc?.Dispose();

                if (System.IO.File.Exists(tempPath))
                {
                    FileHelper.TryDeleteFile(tempPath, out _);
                }
            }
        }
    }
}
