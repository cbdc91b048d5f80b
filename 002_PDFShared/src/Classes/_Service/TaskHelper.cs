/*
 * Resolves where a processed PDF task writes its output, handles an existing file at that spot,
 * and runs the file action for the task's settings type. GetTaskDestination starts with the status
 * set to Error and builds the path from the storage manager. On a collision it applies the
 * configured exists-option before dispatching through SetDestinationFileAndMove to one of the
 * Actiontask_ methods. Each action writes, moves or copies the result and then updates the PDF's
 * current path and the file-hash registry. Merging goes through a private builder that appends
 * sources page by page, swaps the growing document to a temp file past a size threshold, and
 * tracks whether every source declared PDF/A.
 */
using DevExpress.XtraRichEdit.Layout;
using Newtonsoft.Json.Linq;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using PDFShared.Controls._MainWindowControls;
using PDFShared.Controls.Statistics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace PDFShared.Classes._Service
{
    internal static class TaskHelper
    {
        /// <summary>
        /// Accumulated source size (200 MiB, 209,715,200 bytes) after which the merge builder saves
        /// its document to disk and reopens it from there.
        /// </summary>
        const long LargeMergeThresholdBytes = 200L * 1024 * 1024;

        /// <summary>
        /// Signature shared by all Actiontask_ methods, so the generic SetDestinationFileAndMove
        /// overload can wrap any of them with the same directory creation, error handling and
        /// existence check.
        /// </summary>
        private delegate void TaskAction(TaskObjects dataToProcess, IGetTaskDestination dataForDestination);

        #region GetTaskDestination
        /// <summary>
        /// Returns true only when the status left by SetTaskDestinationsCore is Success.
        /// Destination, status and any error message are written onto data as side effects.
        /// </summary>
        public static bool GetTaskDestination(TaskObjects dataToProcess, IGetTaskDestination data)
        {
            SetTaskDestinationsCore(dataToProcess, data);

            return data.ProcessStatus == TaskData.TaskProcessStatus.Success;
        }

        /// <summary>
        /// Sets the status to Error first, so only the success branches below can change it; any
        /// exception leaves it at Error and records the innermost message.
        /// </summary>
        static void SetTaskDestinationsCore(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Error;
            var storageManager = dataToProcess.StorageManager;

            try
            {
                dataForDestination.Destination = storageManager.GetStoragePathCombined(dataToProcess.StorageManagerConfig);

                // A template that is not embedded is written as a plain file, so the output takes
                // the template file's extension instead of the one from the storage path.
                if (dataToProcess.Task is TaskSettingsUseTemplate useTemplateTask &&
                    !useTemplateTask.TemplateManager.EmbedFile)
                {
                    string extension = Path.GetExtension(useTemplateTask.TemplateManager.TemplateFilePath);

                    dataForDestination.Destination = Path.ChangeExtension(dataForDestination.Destination, extension);
                }

                // Collision handling is skipped when the original may be overwritten, when an OCR
                // or rename task targets its own source path, or for a collective extract file,
                // which is appended to instead of replaced.
                if (File.Exists(dataForDestination.Destination) &&
                    !dataToProcess.StorageManager.OverwriteOriginal &&
                    !((dataToProcess.Task as TaskSettingsOCR) != null &&
                      dataForDestination.Destination == dataToProcess.PDFInfo.CurrentPath.GetFullPath()) &&
                    !((dataToProcess.Task as TaskSettingsRename) != null &&
                      dataForDestination.Destination == dataToProcess.PDFInfo.CurrentPath.GetFullPath()) &&
                    !((dataToProcess.Task as TaskSettingsSaveExtract) != null &&
                      (dataToProcess.Task as TaskSettingsSaveExtract).ExtractManager.IsCollectiveFile))
                {
                    Exception preparationException;
                    switch (storageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Overwrite:
                            // The original destination path is captured here because the action
                            // can replace Destination (for example with the "ignored" text), and
                            // the restore must target the real file path.
                            var backupFilePath = dataForDestination.Destination;
                            string backupSiblingPath;
                            // The existing file is moved to an "Original" sibling before the
                            // action runs. If that move fails, the action never runs and the
                            // failure is reported instead.
                            if (TryBackupDestinationFamily(
                                    dataForDestination.Destination,
                                    out backupSiblingPath,
                                    out preparationException))
                            {
                                try
                                {
                                    if (SetDestinationFileAndMove(dataToProcess, dataForDestination))
                                        dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                }
                                finally
                                {
                                    // Runs even if the action throws. If a new output exists the
                                    // backup is deleted; otherwise the backup is moved back so the
                                    // earlier file is not lost.
                                    RestoreDestinationFamilyBackup(backupFilePath, backupSiblingPath);
                                }
                                break;
                            }

                            dataForDestination.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(preparationException);
                            dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Error;
                            ErrorLog.Instance.Add(new ErrorLogItem(preparationException));
                            break;
                        case StorageManager.FileExistsOption.AddNumbering:
                            // Writes to a numbered variant of the name instead of touching the
                            // existing file.
                            dataForDestination.Destination = StorageManager.GetFilenameWithNumber(dataForDestination.Destination);

                            if (SetDestinationFileAndMove(dataToProcess, dataForDestination) == false)
                                break;

                            dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                            dataForDestination.Destination = StorageManager.GetFilenameWithDateProcessed(
                                dataForDestination.Destination,
                                storageManager.ExistsOption,
                                dataToProcess.ProcessDate);

                            if (SetDestinationFileAndMove(dataToProcess, dataForDestination) == false)
                                break;

                            dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            break;
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            // Shares the date helper with AddDateProcessed; the current
                            // exists-option is passed along so the helper can tell the two cases
                            // apart.
                            dataForDestination.Destination = StorageManager.GetFilenameWithDateProcessed(
                                dataForDestination.Destination,
                                storageManager.ExistsOption,
                                dataToProcess.ProcessDate);

                            if (SetDestinationFileAndMove(dataToProcess, dataForDestination) == false)
                                break;

                            dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            break;
                        case StorageManager.FileExistsOption.Cancel:
                            // Nothing is written and the status becomes NotOverwritten rather than
                            // Error.
                            dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            break;
                    }
                }
                else
                {
                    if (SetDestinationFileAndMove(dataToProcess, dataForDestination))
                        dataForDestination.ProcessStatus = TaskData.TaskProcessStatus.Success;
                }
            }
            catch (Exception ex)
            {
                dataForDestination.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Returns true with a null backup path when the destination does not exist, so the later
        /// restore does nothing. Otherwise older backup siblings are cleared first, so the move to
        /// the "Original" sibling name does not collide with one.
        /// </summary>
        public static bool TryBackupDestinationFamily(
            string destinationFilePath,
            out string backupSiblingPath,
            out Exception exception
            )
        {
            backupSiblingPath = null;
            exception = null;

            try
            {
                if (File.Exists(destinationFilePath) == false)
                    return true;

                DeleteBackupArtifactsForDestinationFamily(destinationFilePath);

                var directoryPath = Path.GetDirectoryName(destinationFilePath);
                var backupFileName = FileHelper.BuildSiblingFileName(
                    destinationFilePath,
                    SharedGlobalStrings.Original);
                var candidateBackupFilePath = Path.Combine(directoryPath, backupFileName);

                File.Move(destinationFilePath, candidateBackupFilePath);
                backupSiblingPath = candidateBackupFilePath;
                return true;
            }
            catch (Exception ex)
            {
                // Hands back the inner exception when there is one, so the reported message names
                // the underlying cause.
                exception = ex.InnerException ?? ex;
                return false;
            }
        }

        /// <summary>
        /// Deletes every file matching the sibling "Original" pattern next to the destination.
        /// Individual delete failures and enumeration errors are ignored because stale backups only
        /// get in the way of the next backup move.
        /// </summary>
        static void DeleteBackupArtifactsForDestinationFamily(string destinationFilePath)
        {
            try
            {
                var directoryPath = Path.GetDirectoryName(destinationFilePath);
                if (string.IsNullOrEmpty(directoryPath) || Directory.Exists(directoryPath) == false)
                    return;

                var backupSearchPattern = FileHelper.GetSiblingSearchPattern(
                    destinationFilePath,
                    SharedGlobalStrings.Original);

                foreach (var sibling in Directory.EnumerateFiles(directoryPath, backupSearchPattern))
                {
                    Exception ex;
                    FileHelper.TryDeleteFile(sibling, out ex);
                }
            }
            catch
            {
                //no backup cleanup is considered critical at this point
            }
        }

        /// <summary>
        /// Does nothing without an existing backup. Failures are logged rather than thrown because
        /// this runs in a finally block after the action.
        /// </summary>
        public static void RestoreDestinationFamilyBackup(string destinationFilePath, string backupSiblingPath)
        {
            if (string.IsNullOrEmpty(backupSiblingPath) || File.Exists(backupSiblingPath) == false)
                return;

            try
            {
                if (File.Exists(destinationFilePath))
                {
                    Exception ex;
                    FileHelper.TryDeleteFile(backupSiblingPath, out ex);
                }
                else
                    File.Move(backupSiblingPath, destinationFilePath);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Picks the localized error title and action by the task settings type, testing the types
        /// in the order below. A settings type not listed returns false without setting an error
        /// message.
        /// </summary>
        static bool SetDestinationFileAndMove(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            if (dataToProcess.Task is TaskSettingsRename)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimUmbenennen, Actiontask_rename);

            if (dataToProcess.Task is TaskSettingsMove)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimVerschieben, Actiontask_move);

            if (dataToProcess.Task is TaskSettingsCopy)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimKopieren, Actiontask_copy);

            if (dataToProcess.Task is TaskSettingsOCR)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimDurchsuchbarMachen, Actiontask_ocr);

            if (dataToProcess.Task is TaskSettingsSaveAttachments)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimSpeichernDerAnhänge, Actiontask_savingattachments);

            if (dataToProcess.Task is TaskSettingsSaveExtract)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimSpeichern, Actiontask_savingextracts);

            if (dataToProcess.Task is TaskSettingsMerge)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimZusammenfügen, Actiontask_merge);

            if (dataToProcess.Task is TaskSettingsSplit)
                return SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeimAufteilen, Actiontask_split);

            return dataToProcess.Task is TaskSettingsUseTemplate &&
                SetDestinationFileAndMove(dataToProcess, dataForDestination, SharedGlobalStrings.FehlerBeiVerwendungDerVorlage, Actiontask_usetemplate);
        }

        /// <summary>
        /// Creates the destination folder, runs the action, and judges success only by whether a
        /// file exists at Destination afterwards, not by the action itself.
        /// </summary>
        static bool SetDestinationFileAndMove(TaskObjects dataToProcess, IGetTaskDestination dataForDestination, string errorTitle, TaskAction taskAction)
        {
            bool fileMoved = false;

            // The error title gets the current source path appended so a failure message names the
            // file being processed.
            string localizedErrorTitle = string.Format(errorTitle + "\\\"{0}\\\"", dataToProcess.PDFInfo.CurrentPath.GetFullPath());

            try
            {
                // A folder that cannot be created stops the task before the action runs, with that
                // exception as the message.
                Directory.CreateDirectory(Path.GetDirectoryName(dataForDestination.Destination));
            }
            catch (Exception ex)
            {
                dataForDestination.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }

            try
            {
                taskAction(dataToProcess, dataForDestination);
                fileMoved = File.Exists(dataForDestination.Destination);
            }
            catch (_CustomExceptions.IgnoreFileException)
            {
                // An ignored file counts as success. Destination then holds the "file was ignored"
                // text instead of a path, so the existence check is bypassed.
                dataForDestination.Destination = SharedGlobalStrings.DateiWurdeIgnoriert;
                fileMoved = true;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // The exception text is added under the title, and the title becomes the error
                // message because fileMoved is still false.
                localizedErrorTitle += (Environment.NewLine + ExceptionMessageHelper.GetTaskErrorMessage(ex));
            }

            if (fileMoved == false)
            {
                dataForDestination.ErrorMessage = localizedErrorTitle;
            }

            return fileMoved;
        }
        #endregion GetTaskDestination

        #region Actions
        /// <summary>
        /// Renames the source file in place, then moves PDFInfo's file name and modification time
        /// to the new file and updates the hash registry: the old hash is marked moved and the new
        /// path's hash is added.
        /// </summary>
        static void Actiontask_rename(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var oldFilePath = dataToProcess.PDFInfo.CurrentPath.GetFullPath();
            var newFilePath = dataForDestination.Destination;

            FileHelper.RenameFile(
                oldFilePath,
                newFilePath,
                (dataToProcess.Task as TaskSettingsRename).DateManager,
                dataToProcess);

            var oldFileName = Path.GetFileName(oldFilePath);
            var newFileName = Path.GetFileName(newFilePath);

            dataToProcess.PDFInfo.CurrentPath.FileName = newFileName;
            dataToProcess.PDFInfo.DateModifiedUTC = File.GetLastWriteTimeUtc(newFilePath);
            MarkFileHashAsMoved(dataToProcess.PDFInfo);
            AddFileHash(newFilePath, dataToProcess.Profile);

            // Old and new names are recorded only when the result object is the rename-specific
            // type.
            if (dataForDestination is TaskDataRename renameData)
            {
                renameData.OldName = oldFileName;
                renameData.NewName = newFileName;
            }
        }

        /// <summary>
        /// Moves the PDF to Destination, optionally preceded by every other top-level file in its
        /// folder. Afterwards PDFInfo points at the new location so later tasks work on the moved
        /// file.
        /// </summary>
        static void Actiontask_move(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var taskData = dataForDestination as TaskDataMove;
            var taskSettings = dataToProcess.Task as TaskSettingsMove;
            var moveAdditionalFileSettings = taskSettings.MoveAdditionalFilesSettings;
            var sourceDirectoryPath = dataToProcess.PDFInfo.CurrentPath.FolderPath;

            if (moveAdditionalFileSettings.MoveRemainingFiles)
            {
                // Waits in 100 ms steps so the countdown shown to other processes updates. For 5
                // seconds, after the first step the remaining 4900 ms shows as 5 seconds (4.9
                // rounded).
                if (moveAdditionalFileSettings.WaitingTimeInSeconds > 0)
                {
                    int elapsedMilliSeconds = 0;
                    while (elapsedMilliSeconds < (moveAdditionalFileSettings.WaitingTimeInSeconds * 1000))
                    {
                        SleepHelper.Instance.Sleep(100);

                        elapsedMilliSeconds += 100;
                        IPCData.WaitingForAdditionalFilesInfo = "\n" + dataToProcess.Profile.General.Name + "\n" + SharedGlobalStrings.WarteAufWeitereDateien + "\n" + ((int)(Math.Round(((moveAdditionalFileSettings.WaitingTimeInSeconds * 1000) - elapsedMilliSeconds) / 1000.0))).ToString() + " " + SharedGlobalStrings.SekundenMitKlammer + "\n";
                    }
                    // Clears the countdown text once the wait is over.
                    IPCData.ResetWaitingForAdditionalFilesInfo();
                }

                var targetDirectoryPath = Path.GetDirectoryName(dataForDestination.Destination);
                // Lists the source folder only after the wait, so files that arrived during it are
                // included. The PDF itself is excluded and moved last, after its companions.
                foreach (var remainingFilePath in Sorting.GetFileListSorted(Directory.GetFiles(sourceDirectoryPath, "*", SearchOption.TopDirectoryOnly).Except(new[] { dataToProcess.PDFInfo.CurrentPath.GetFullPath() })))
                {
                    var remainingFileName = Path.GetFileName(remainingFilePath);
                    var remainingDestinationFilePath = Path.Combine(targetDirectoryPath, remainingFileName);

                    FileHelper.MoveFile(remainingFilePath, remainingDestinationFilePath, taskSettings.DateManager, dataToProcess);
                    taskData.AdditionalFileNames.Add(remainingFileName);
                }

                FileHelper.MoveFile(dataToProcess.PDFInfo.CurrentPath.GetFullPath(), dataForDestination.Destination, taskSettings.DateManager, dataToProcess);
            }
            else
            {
                FileHelper.MoveFile(dataToProcess.PDFInfo.CurrentPath.GetFullPath(), dataForDestination.Destination, taskSettings.DateManager, dataToProcess);
            }

            //delete parent directory, if it is empty
            if (moveAdditionalFileSettings.DeleteParentDirectoryIfEmpty && Directory.GetFileSystemEntries(sourceDirectoryPath).Any() == false)
            {
                try
                {
                    Directory.Delete(sourceDirectoryPath);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }

            // Folder and file name are taken from the final Destination, which may carry numbering
            // or a date suffix from the collision handling.
            dataToProcess.PDFInfo.CurrentPath.FolderPath = Path.GetDirectoryName(dataForDestination.Destination);
            dataToProcess.PDFInfo.CurrentPath.FileName = Path.GetFileName(dataForDestination.Destination);
            MarkFileHashAsMoved(dataToProcess.PDFInfo);
            AddFileHash(dataForDestination.Destination, dataToProcess.Profile);
        }

        /// <summary>
        /// Same flow as the move action but with copies: the source stays where it is, so PDFInfo's
        /// path is left unchanged and only the copy's hash is added.
        /// </summary>
        static void Actiontask_copy(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var taskData = dataForDestination as TaskDataCopy;
            var taskSettings = dataToProcess.Task as TaskSettingsCopy;
            var copyAdditionalFileSettings = taskSettings.CopyAdditionalFilesSettings;

            if (copyAdditionalFileSettings.CopyRemainingFiles)
            {
                if (copyAdditionalFileSettings.WaitingTimeInSeconds > 0)
                {
                    //Looking for remaining files
                    int elapsedMilliSeconds = 0;
                    while (elapsedMilliSeconds < copyAdditionalFileSettings.WaitingTimeInSeconds * 1000)
                    {
                        SleepHelper.Instance.Sleep(100);

                        elapsedMilliSeconds += 100;
                        IPCData.WaitingForAdditionalFilesInfo = "\n" + dataToProcess.Profile.General.Name + "\n" + SharedGlobalStrings.WarteAufWeitereDateien + "\n" + ((int)(Math.Round((copyAdditionalFileSettings.WaitingTimeInSeconds * 1000 - elapsedMilliSeconds) / 1000.0))).ToString() + " " + SharedGlobalStrings.SekundenMitKlammer + "\n";
                    }
                    IPCData.ResetWaitingForAdditionalFilesInfo();
                }

                var targetDirectoryPath = Path.GetDirectoryName(dataForDestination.Destination);
                foreach (var remainingFilePath in Sorting.GetFileListSorted(Directory.GetFiles(dataToProcess.PDFInfo.CurrentPath.FolderPath, "*", SearchOption.TopDirectoryOnly).Except(new[] { dataToProcess.PDFInfo.CurrentPath.GetFullPath() })))
                {
                    var remainingFileName = Path.GetFileName(remainingFilePath);
                    var remainingDestinationFilePath = Path.Combine(targetDirectoryPath, remainingFileName);

                    FileHelper.CopyFile(remainingFilePath, remainingDestinationFilePath, taskSettings.DateManager, dataToProcess);
                    taskData.AdditionalFileNames.Add(remainingFileName);
                }

                FileHelper.CopyFile(dataToProcess.PDFInfo.CurrentPath.GetFullPath(), dataForDestination.Destination, taskSettings.DateManager, dataToProcess);
            }
            else
            {
                FileHelper.CopyFile(dataToProcess.PDFInfo.CurrentPath.GetFullPath(), dataForDestination.Destination, taskSettings.DateManager, dataToProcess);
            }

            AddFileHash(dataForDestination.Destination, dataToProcess.Profile);
        }

        static void Actiontask_ocr(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            OCRProcess.PerformOCR(dataToProcess, dataForDestination);
        }

        /// <summary>
        /// Writes the attachment bytes held by the result object. If the result is not attachment
        /// data nothing is written, and the caller's existence check then reports failure.
        /// </summary>
        static void Actiontask_savingattachments(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var attachmentData = dataForDestination as IGetAttachmentData;
            if (attachmentData == null)
                return;

            FileHelper.WriteFile(attachmentData.Content, dataForDestination.Destination, (dataToProcess.Task as TaskSettingsSaveAttachments).DateManager, dataToProcess);
        }

        /// <summary>
        /// Builds one PDF at Destination from the configured merge sources, then optionally from
        /// all PDFs and supported images in the parent folder, and tries to keep PDF/A conformance
        /// when every PDF source declared it.
        /// </summary>
        static void Actiontask_merge(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var merger = new MergeDocumentBuilder();
            var taskSettings = dataToProcess.Task as TaskSettingsMerge;
            if (taskSettings == null)
                return;

            Directory.CreateDirectory(Path.GetDirectoryName(dataForDestination.Destination));

            var mergeSourceFiles = MergeSourceHelper.GetMergeSourceFiles(taskSettings, dataToProcess.Profile, dataToProcess.SubgroupInfos, dataToProcess.PDFInfo.CurrentPath.GetFullPath(), false);
            // Removes duplicates that point to the same file through different drive mappings,
            // comparing resolved paths case-insensitively and keeping the first.
            mergeSourceFiles = mergeSourceFiles
                .GroupBy(x => DriveMappingResolver.Instance.Resolve(x), StringComparer.OrdinalIgnoreCase)
                .Select(x => x.First())
                .ToList();

            // Excluded paths are the resolved merge sources plus the current PDF and the
            // destination, so the parent-folder scans below never append any of these.
            merger.ExcludedFilePaths = new HashSet<string>(mergeSourceFiles.Select(x => DriveMappingResolver.Instance.Resolve(x)), StringComparer.OrdinalIgnoreCase)
            {
                DriveMappingResolver.Instance.Resolve(dataToProcess.PDFInfo.CurrentPath.GetFullPath()),
                DriveMappingResolver.Instance.Resolve(dataForDestination.Destination)
            };

            PdfiumRuntime.EnsureInitialized();
            merger.Document = PdfDocument.CreateNew(null);
            merger.SwapStream = null;
            merger.AccumulatedSize = 0;
            merger.SourceCount = 0;
            // Starts at int.MaxValue so the first PDF/A source sets the minimum. With parts 3 and
            // 2 it ends at 2.
            merger.MinimumPdfAPart = int.MaxValue;
            merger.AllSourcesArePdfA = true;

            try
            {
                foreach (var sourceFilePath in mergeSourceFiles)
                {
                    ProcessingHeartbeat.Tick();
                    merger.RegisterSource(sourceFilePath);
                    merger.AppendDocument(sourceFilePath);
                }

                var parentFolderPath = dataToProcess.PDFInfo.CurrentPath.FolderPath;

                if (taskSettings.MergeSettings.AddAllPDFsFromParentFolder)
                {
                    // Parent-folder PDFs are appended in path order and registered, so they also
                    // count toward the PDF/A check.
                    foreach (var pdfFilePath in Directory.GetFiles(parentFolderPath, "*.pdf").Where(merger.IsNotExcluded).OrderBy(x => x))
                    {
                        ProcessingHeartbeat.Tick();
                        merger.RegisterSource(pdfFilePath);
                        merger.AppendDocument(pdfFilePath);
                    }
                }

                if (taskSettings.MergeSettings.AddAllImagesFromParentFolder)
                {
                    foreach (var imageFilePath in Directory.GetFiles(parentFolderPath).Where(x => PDFImageConverter.GetIsSupportedFileType(Path.GetExtension(x))).OrderBy(x => x))
                    {
                        ProcessingHeartbeat.Tick();
                        // Converted images cannot keep PDF/A, so one image turns off conformance
                        // restoration for the whole result.
                        merger.AllSourcesArePdfA = false;

                        // GetTempFileName creates an empty file at its own path; that file and the
                        // ".pdf" sibling are both deleted after appending.
                        var tempFilePath = Path.GetTempFileName();
                        var convertedFilePath = tempFilePath + ".pdf";
                        try
                        {
                            // Images are converted to a temporary PDF and appended, but not
                            // registered, so they do not raise SourceCount.
                            PDFImageConverter.ConvertImage(imageFilePath, convertedFilePath, false);
                            merger.AppendDocument(convertedFilePath);
                        }
                        finally
                        {
                            FileHelper.TryDeleteFile(convertedFilePath);
                            FileHelper.TryDeleteFile(tempFilePath);
                        }
                    }
                }

                merger.Document.Producer = "PDFShared";
                PdfLibraryMark.SaveWithoutLibraryMark(merger.Document, dataForDestination.Destination, SaveFlags.NoIncremental);
            }
            finally
            {
                // The document may be loaded from the swap stream, so it is disposed first;
                // disposing the stream then also deletes the swap file.
                merger.Document.Dispose();
                merger.SwapStream?.Dispose();
            }

            // Restoration runs only if at least one PDF was registered and all of them declared
            // PDF/A. It targets the lowest part found.
            if (merger.SourceCount > 0 && merger.AllSourcesArePdfA)
            {
                // A failure becomes a "PDF/A not kept" note; a restored level becomes an
                // information note. Either one is added to the result's message without marking
                // the task as failed.
                var conformanceFailure = PdfAConformanceHelper.RestoreConformance(dataForDestination.Destination, merger.MinimumPdfAPart, out var restoredLevel);
                var conformanceNote = conformanceFailure != null
                    ? string.Format(SharedGlobalStrings.HinweisPdfANichtErhalten, conformanceFailure).Trim()
                    : restoredLevel.Length > 0
                        ? string.Format(SharedGlobalStrings.HinweisPdfAStufeWiederhergestellt, restoredLevel)
                        : null;

                if (conformanceNote != null && dataForDestination is TaskData taskData)
                {
                    taskData.ErrorMessage = (string.IsNullOrEmpty(taskData.ErrorMessage) ? string.Empty : taskData.ErrorMessage + " ") + conformanceNote;
                }
            }

            // Both dates of the merged file are set to the processing date through the task's date
            // settings.
            FileHelper.SetFileDate(dataForDestination.Destination, dataToProcess.ProcessDate, dataToProcess.ProcessDate, taskSettings.DateManager, dataToProcess);
            AddFileHash(dataForDestination.Destination, dataToProcess.Profile);
        }

        /// <summary>
        /// Moves the split part's content from the temp path prepared earlier onto Destination,
        /// then records its hash; without splitting data nothing is written.
        /// </summary>
        static void Actiontask_split(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var splittingData = dataForDestination as IGetSplittingData;
            if (splittingData == null)
                return;

            FileHelper.WriteFileFromTempFile(splittingData.ContentTempPath, dataForDestination.Destination, (dataToProcess.Task as TaskSettingsSplit).DateManager, dataToProcess);
            AddFileHash(dataForDestination.Destination, dataToProcess.Profile);
        }

        /// <summary>
        /// Writes the values of the checked extraction rules as CSV, XML or JSON. For a collective
        /// file it appends to the existing file instead of replacing it.
        /// </summary>
        static void Actiontask_savingextracts(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var taskSettings = dataToProcess.Task as TaskSettingsSaveExtract;
            if (taskSettings == null)
                return;

            Directory.CreateDirectory(Path.GetDirectoryName(dataForDestination.Destination));
            var em = taskSettings.ExtractManager;

            // Rule order follows the checked rule list, so columns and elements keep the
            // configured order. Results for unchecked rules are dropped.
            var ruleNamesWithResults = em.CheckedRuleInfos.Select(x => x.Name).ToList();

            var dataForWriting = dataToProcess.ExtractionResults
                .Where(x => ruleNamesWithResults.Contains(x.Rule.General.Name))
                .OrderBy(x => ruleNamesWithResults.IndexOf(x.Rule.General.Name))
                .Select(x => (RuleName: x.Rule.General.Name, RuleId: x.Rule.General.Id, Value: x.Value))
                .ToList();

            // An ".eml" sibling of the collective file serves as a copy of its last content.
            var collectiveExportPath = Path.ChangeExtension(dataForDestination.Destination, ".eml");
            var encoding = em.GetEncoding();
            var existingContentLength = 0;

            if (em.IsCollectiveFile)
            {
                // If the sibling copy is longer than the current file, or the file is missing but
                // the copy exists, the copy is restored over the file before appending.
                var promoteToNewerSeed = false;
                if (File.Exists(dataForDestination.Destination) && File.Exists(collectiveExportPath))
                {
                    var currentOutputLength = new FileInfo(dataForDestination.Destination).Length;
                    promoteToNewerSeed = new FileInfo(collectiveExportPath).Length > currentOutputLength;
                }
                else if (File.Exists(dataForDestination.Destination) == false &&
                    File.Exists(collectiveExportPath))
                {
                    promoteToNewerSeed = true;
                }

                if (promoteToNewerSeed)
                    File.Copy(collectiveExportPath, dataForDestination.Destination, true);

                if (File.Exists(dataForDestination.Destination))
                {
                    // The file is copied to the sibling before writing, so a later run can recover
                    // the content if this write leaves a shorter file.
                    File.Copy(dataForDestination.Destination, collectiveExportPath, true);
                    // The character count only matters as zero versus non-zero: zero means the
                    // file is new or empty, so a CSV header is needed.
                    existingContentLength = File.ReadAllText(dataForDestination.Destination, encoding).Length;
                }
            }

            // The second argument opens in append mode for collective files; otherwise the file is
            // overwritten.
            using (var sw = new StreamWriter(dataForDestination.Destination, em.IsCollectiveFile, encoding))
            {
                switch (em.FileFormat)
                {
                    case ExtractManager.FileFormats.CSV:
                        var writingConfigurationForCSV = new CsvHelper.Configuration.CsvConfiguration(AppData.OriginalCulture)
                        {
                            Delimiter = em.CSVDelimiter,
                            IgnoreBlankLines = true,
                            HasHeaderRecord = em.CSVColumnHeader && existingContentLength == 0,
                        };

                        using (var csv = new CsvHelper.CsvWriter(sw, writingConfigurationForCSV, false))
                        {
                            // The header row is written straight to the stream. Each record below
                            // starts with NextRecord, which puts the line break after the header
                            // or after earlier content.
                            if (existingContentLength == 0 && em.CSVColumnHeader)
                            {
                                sw.Write(string.Join(em.CSVDelimiter, dataForWriting.Select(x => x.RuleName)));
                            }

                            int multiLineRuleIndex = -1;
                            // Maps the expansion rule ID to its name via the checked rules, then
                            // to its column in dataForWriting. If either lookup fails, the index
                            // stays -1.
                            if (em.MultiLineExpansionRuleID != null)
                            {
                                for (var i = 0; i < em.CheckedRuleInfos.Count; i++)
                                {
                                    if (em.CheckedRuleInfos[i].ID == em.MultiLineExpansionRuleID)
                                    {
                                        var expansionRuleName = em.CheckedRuleInfos[i].Name;
                                        multiLineRuleIndex = dataForWriting.FindIndex(x => x.RuleName == expansionRuleName);
                                        break;
                                    }
                                }
                            }

                            // The expansion index is the position of the expansion rule's name
                            // in dataForWriting, and it is applied only while it stays within
                            // range.
                            if (multiLineRuleIndex >= 0 && multiLineRuleIndex < dataForWriting.Count)
                            {
                                // Each line of the expansion value becomes its own record, and the
                                // other columns repeat. A value "A\r\nB" gives two rows, one with
                                // "A" and one with "B".
                                var listValues = (dataForWriting[multiLineRuleIndex].Value ?? string.Empty)
                                    .Replace("\r\n", "\n")
                                    .Split('\n');

                                // An empty or null expansion value still produces one row with an
                                // empty field.
                                if (listValues.Length == 0 || (listValues.Length == 1 && string.IsNullOrEmpty(listValues[0])))
                                    listValues = new[] { string.Empty };

                                foreach (var listValue in listValues)
                                {
                                    csv.NextRecord();
                                    for (var i = 0; i < dataForWriting.Count; i++)
                                    {
                                        if (i == multiLineRuleIndex)
                                            csv.WriteField(listValue.Trim());
                                        else
                                            csv.WriteField(dataForWriting[i].Value);
                                    }
                                }
                            }
                            else
                            {
                                csv.NextRecord();
                                dataForWriting.ForEach(x => csv.WriteField(x.Value));
                            }

                            csv.Flush();
                        }

                        // Only the CSV branch removes the sibling copy once the new content is
                        // flushed.
                        FileHelper.TryDeleteFile(collectiveExportPath);

                        break;

                    case ExtractManager.FileFormats.XML:
                        var ruleXmlSettings = new XmlWriterSettings()
                        {
                            Indent = true,
                            IndentChars = "    ",
                            OmitXmlDeclaration = false,
                            Encoding = sw.Encoding,
                        };
                        // In append mode each run adds a complete document with its own
                        // declaration and root element after the existing content.
                        using (var writer = XmlWriter.Create(sw, ruleXmlSettings))
                        {
                            writer.WriteStartDocument();
                            writer.WriteStartElement("root");

                            foreach (var ruleData in dataForWriting)
                            {
                                var ruleName = ruleData.RuleName;
                                var ruleId = ruleData.RuleId;
                                var ruleValue = ruleData.Value;
                                // In element-name mode the rule name becomes the tag, encoded to a
                                // valid XML name ("Net Amount" becomes "Net_x0020_Amount"). An
                                // empty name, or any other mode, uses the fixed tag "Regel".
                                var elementName = em.XMLRuleNameMode == ExtractManager.XMLRuleNameModes.ElementName
                                    ? (string.IsNullOrEmpty(ruleName) ? "Regel" : XmlConvert.EncodeLocalName(ruleName))
                                    : "Regel";

                                writer.WriteStartElement(elementName);
                                if (em.XMLRuleNameMode == ExtractManager.XMLRuleNameModes.Attribute)
                                {
                                    writer.WriteAttributeString("Name", ruleName ?? string.Empty);
                                }

                                // Rules configured for list output write one child element per
                                // line of the value; an empty value gives no children.
                                if (em.ListOutputRuleIDs.Contains(ruleId))
                                {
                                    foreach (var listValue in SplitMultiValue(ruleValue))
                                    {
                                        writer.WriteElementString(GetXmlListElementName(em), listValue);
                                    }
                                }
                                else
                                {
                                    writer.WriteString(ruleValue ?? string.Empty);
                                }

                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                            writer.Flush();
                        }
                        break;

                    case ExtractManager.FileFormats.JSON:
                        var dataForJson = new JObject();
                        foreach (var ruleData in dataForWriting)
                        {
                            var ruleName = ruleData.RuleName;
                            var ruleId = ruleData.RuleId;
                            var ruleValue = ruleData.Value;
                            // Duplicate rule names get a numbered key: a second "Total" becomes
                            // "Total.2.", a third "Total.3.".
                            var jsonKey = string.IsNullOrEmpty(ruleName) ? "Regel" : ruleName;
                            var duplicateIndex = 2;
                            while (dataForJson.ContainsKey(jsonKey))
                                jsonKey = ruleName + "." + (duplicateIndex++) + ".";

                            // List-output rules become a JSON array of the value's lines, and
                            // other rules a string with null turned into an empty string.
                            if (em.ListOutputRuleIDs.Contains(ruleId))
                                dataForJson[jsonKey] = new JArray(SplitMultiValue(ruleValue));
                            else
                                dataForJson[jsonKey] = ruleValue ?? string.Empty;
                        }

                        sw.Write(dataForJson.ToString(Newtonsoft.Json.Formatting.Indented));
                        sw.Flush();
                        break;
                }
            }

            FileHelper.SetFileDate(dataForDestination.Destination, dataToProcess.ProcessDate, dataToProcess.ProcessDate, (dataToProcess.Task as TaskSettingsSaveExtract).DateManager, dataToProcess);
        }

        /// <summary>
        /// Splits on line breaks after normalizing CRLF to LF. Unlike the CSV expansion, null or
        /// empty input returns no items at all.
        /// </summary>
        static string[] SplitMultiValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return Array.Empty<string>();

            return value
                .Replace("\r\n", "\n")
                .Split('\n');
        }

        /// <summary>
        /// Uses the configured list element name encoded as a valid XML name, or "Item" when it is
        /// blank.
        /// </summary>
        static string GetXmlListElementName(ExtractManager extractManager)
        {
            var configuredName = extractManager.XMLListElementName?.Trim();
            if (string.IsNullOrEmpty(configuredName))
                return "Item";

            return XmlConvert.EncodeLocalName(configuredName);
        }

        /// <summary>
        /// Fills the template file by replacing each search term with its rule's extracted value.
        /// The result is either attached to a saved copy of the current PDF or written as its own
        /// file.
        /// </summary>
        static void Actiontask_usetemplate(TaskObjects dataToProcess, IGetTaskDestination dataForDestination)
        {
            var taskSettings = dataToProcess.Task as TaskSettingsUseTemplate;
            if (taskSettings == null)
                return;

            var tm = taskSettings.TemplateManager;
            var tmEncoding = EncodingUtils.GetEncoding(tm.EncodingType, tm.Codepage);

            // A missing template throws, so the task fails with the template path in its message.
            if (File.Exists(tm.TemplateFilePath) == false)
            {
                throw new Exception(SharedGlobalStrings.VorlagendateiNichtGefunden + "\n" + Environment.NewLine + tm.TemplateFilePath);
            }

            var templatedContentText = File.ReadAllText(tm.TemplateFilePath, tmEncoding);
            var extractionResults = dataToProcess.ExtractionResults;
            foreach (var replacementPair in tm.Items)
            {
                // Takes the first extraction result whose rule name matches. With no match First
                // throws and the task fails.
                var extractedValue = extractionResults.First(x => x.Rule.General.Name == replacementPair.RuleInfo.Name).Value;
                templatedContentText = templatedContentText.Replace(replacementPair.SearchTerm, extractedValue);
            }

            var templatedContentBytes = tmEncoding.GetBytes(templatedContentText);

            Directory.CreateDirectory(Path.GetDirectoryName(dataForDestination.Destination));
            if (tm.EmbedFile)
            {
                // The attachment is added to the source PDF, and the PDF is saved at Destination;
                // a PDF that fails to open throws with the provider's error text.
                using (var doc = PDFDataProvider.Instance.GetDocument(dataToProcess.PDFInfo.CurrentPath.GetFullPath(), out var errorText) ?? throw new Exception(errorText))
                {
                    // Without a configured embedding name, the attachment is named after the
                    // destination file.
                    var attachmentName = string.IsNullOrWhiteSpace(tm.EmbeddingFileName) ? Path.GetFileName(dataForDestination.Destination) : tm.EmbeddingFileName;
                    var attachment = new PdfAttachment(doc, attachmentName, templatedContentBytes);
                    attachment.FileSpecification.EmbeddedFile.ModificationDate = DateTime.Now.ToString();
                    attachment.FileSpecification.Description = attachmentName;

                    doc.Attachments.Add(attachment);
                    PdfLibraryMark.SaveWithoutLibraryMark(doc, dataForDestination.Destination, SaveFlags.NoIncremental);
                }

                FileHelper.SetFileDate(dataForDestination.Destination, dataToProcess.ProcessDate, dataToProcess.ProcessDate, taskSettings.DateManager, dataToProcess);
            }
            else
            {
                FileHelper.WriteFile(templatedContentBytes, dataForDestination.Destination, taskSettings.DateManager, dataToProcess);
            }
        }

        /// <summary>
        /// Records the file's hash under the profile's ID only when tracking is enabled, the file
        /// exists, and its folder is monitored by the profile. The hash is derived from path,
        /// length and last write time.
        /// </summary>
        public static void AddFileHash(string path, Profile profile)
        {
            if (_Options.Options.Instance.Processing.EnableFileHashTracking == false)
                return;

            if (File.Exists(path) == false)
                return;

            if (SubFolderHelper.GetIsFolderMonitored(Path.GetDirectoryName(path), profile) == false)
                return;

            try
            {
                var fileInfo = new FileInfo(path);
                var hash = FileHashes.GetHash(path, fileInfo.Length, fileInfo.LastWriteTimeUtc);
                if (string.IsNullOrEmpty(hash) == false)
                {
                    FileHashes.Instance.AddHash(hash, profile.General.Id);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Marks the hash of the file at its original location as moved. It is skipped when the
        /// file has not moved, meaning the paths match case-insensitively and the original still
        /// exists.
        /// </summary>
        public static void MarkFileHashAsMoved(PDFInfo pdfInfo)
        {
            if (_Options.Options.Instance.Processing.EnableFileHashTracking == false)
                return;

            var originalPath = pdfInfo.OriginalPath.GetFullPath();
            if (string.Equals(originalPath, pdfInfo.CurrentPath.GetFullPath(), StringComparison.OrdinalIgnoreCase) &&
                File.Exists(originalPath))
                return; //no movement

            // Uses the size and date stored in PDFInfo rather than reading the file, since it may
            // no longer be at the original path.
            var hash = FileHashes.GetHash(originalPath, pdfInfo.FileSize, pdfInfo.DateModifiedUTC);
            if (string.IsNullOrEmpty(hash) == false)
            {
                FileHashes.Instance.MarkAsMoved(hash);
            }
        }
        #endregion Actions

        /// <summary>
        /// Holds the state of one merge: the document being built, the optional swap stream it was
        /// reloaded from, the bytes appended since the last swap, and the PDF/A tracking.
        /// Actiontask_merge sets every field before the first append.
        /// </summary>
        private sealed class MergeDocumentBuilder
        {
            public int SourceCount;
            public bool AllSourcesArePdfA;
            public int MinimumPdfAPart;
            public PdfDocument Document;
            /// <summary>
            /// File bytes appended since the last swap. The swap resets it, so each swap covers
            /// roughly the next 200 MiB of sources.
            /// </summary>
            public long AccumulatedSize;
            public Stream SwapStream;
            /// <summary>
            /// Resolved paths compared case-insensitively; IsNotExcluded resolves its input the
            /// same way before checking.
            /// </summary>
            public HashSet<string> ExcludedFilePaths;

            /// <summary>
            /// Counts the source and reads its PDF/A part; a part of 0 turns off conformance
            /// restoration, and any other part lowers the minimum.
            /// </summary>
            public void RegisterSource(string filePath)
            {
                SourceCount++;

                var pdfAPart = PdfFileMarkers.Scan(filePath).PdfAPart;
                if (pdfAPart == 0)
                {
                    AllSourcesArePdfA = false;
                    return;
                }

                MinimumPdfAPart = Math.Min(MinimumPdfAPart, pdfAPart);
            }

            /// <summary>
            /// Imports every page of the source after the pages already in the document, then adds
            /// the source's file size toward the swap threshold.
            /// </summary>
            public void AppendDocument(string filePath)
            {
                using (var sourceStream = PDFDataProvider.OpenContentStreamMemorySafe(filePath, out var errorText))
                {
                    if (sourceStream == null)
                        throw new Exception(errorText);

                    using (var sourceDocument = PdfDocument.Load(sourceStream, null, null, true))
                    {
                        Document.Pages.ImportPages(sourceDocument, string.Format("1-{0}", sourceDocument.Pages.Count), Document.Pages.Count);
                    }
                }

                try
                {
                    // A size that cannot be read is skipped; the append itself has already
                    // succeeded.
                    AccumulatedSize += new FileInfo(filePath).Length;
                }
                catch
                {
                }

                // Example: sources of 150 MB and then 80 MB reach 230 MB, so the swap happens
                // after the second one.
                if (AccumulatedSize >= LargeMergeThresholdBytes)
                {
                    var swapFilePath = PDFDataProvider.CreateLargeFileTempPath();
                    PdfLibraryMark.SaveWithoutLibraryMark(Document, swapFilePath, SaveFlags.NoIncremental);

                    try
                    {
                        HealthLogger.Info($"Merge: intermediate document swapped to disk ({new FileInfo(swapFilePath).Length / 1048576L} MB, {Document.Pages.Count} pages)");
                    }
                    catch
                    {
                    }

                    Document.Dispose();
                    SwapStream?.Dispose();
                    // DeleteOnClose removes the swap file once this stream is disposed, which
                    // happens on the next swap or when the merge finishes.
                    SwapStream = new FileStream(swapFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 81920, FileOptions.DeleteOnClose);
                    Document = PdfDocument.Load(SwapStream, null, null, true);
                    AccumulatedSize = 0;
                }
            }

            public bool IsNotExcluded(string filePath)
            {
                return !ExcludedFilePaths.Contains(DriveMappingResolver.Instance.Resolve(filePath));
            }
        }
    }
}
