/*
 * Embeds files into a copy of the current PDF and writes that copy to a configured destination.
 * TryRun works out the destination and what to do if it already exists. If the source is PDF/A-1
 * or PDF/A-2, it first converts the source to PDF/A-3b in a temp file, then calls RunEmbed.
 * RunEmbed loads the working copy, collects the attachment names already in it, and attaches each
 * configured item and, optionally, the other files in the source folder. A shared name set and the
 * data object carry state across these calls, and RunEmbed resets the data object's lists and
 * counters each time it runs. Output is saved to a temp file and moved to the destination only
 * after the failure checks pass.
 */
using System;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    internal static class EmbedAttachmentsTaskRunner
    {
        public static bool TryRun(_Service.TaskObjects obj, TaskDataEmbedAttachments data)
        {
            // Status starts as Error, so every exception or failure return leaves it that way;
            // only the success path and the Cancel branch replace it.
            data.ProcessStatus = TaskData.TaskProcessStatus.Error;

            try
            {
                var task = (TaskSettingsEmbedAttachments)obj.Task;
                data.Destination = task.StorageManager.GetStoragePathCombined(obj.StorageManagerConfig);

                string sourcePath = obj.PDFInfo.CurrentPath.GetFullPath();

                // Collision handling applies only when the original is not being overwritten and
                // the destination already exists. Overwrite, and any option not listed here, keep
                // the path unchanged.
                if (!task.StorageManager.OverwriteOriginal && File.Exists(data.Destination))
                {
                    switch (task.StorageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Overwrite:
                            break;
                        case StorageManager.FileExistsOption.AddNumbering:
                            data.Destination = StorageManager.GetFilenameWithNumber(data.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            data.Destination = StorageManager.GetFilenameWithDateProcessed(
                                data.Destination, task.StorageManager.ExistsOption, obj.ProcessDate);
                            break;
                        // Cancel returns before anything is created or written.
                        case StorageManager.FileExistsOption.Cancel:
                            data.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                // GetDirectoryName gives null or empty for a bare file name or a root path; in
                // that case no directory is created.
                string dir = Path.GetDirectoryName(data.Destination);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The processor saves to this temp path, so the destination itself is only touched
                // by the final move.
                string tempOut = FileHelper.GetTempPathBesideTarget(data.Destination);
                string tempA3 = null;

                try
                {
                    bool convertedA3 = false;
                    // Only PDF/A parts 1 and 2 trigger a conversion; any other value embeds
                    // straight into the source.
                    int sourcePdf = PdfFileMarkers.Scan(sourcePath).PdfAPart;
                    if (sourcePdf == 1 || sourcePdf == 2)
                    {
                        // The GUID in "N" format adds 32 hex digits, so concurrent runs get
                        // distinct temp names.
                        tempA3 = Path.Combine(Path.GetTempPath(), "OCRmyPDF_EAT_" + Guid.NewGuid().ToString("N") + ".pdf");
                        // convertedA3 is true only when the conversion reports success; otherwise
                        // the source file is used as the working copy.
                        convertedA3 = PdfAConverter.CallConversion(sourcePath, tempA3, DevExpress.Pdf.PdfCompatibility.PdfA3b).IsSuccess();
                    }

                    // The source path is passed separately from the working path, so the
                    // parent-folder scan uses the original file's folder and name even when the
                    // document comes from the PDF/A-3 temp file.
                    RunEmbed(sourcePath, convertedA3 ? tempA3 : sourcePath, tempOut, task, obj, data);

                    // If the converted copy ended up with no embedded attachments, the run is
                    // repeated on the original. Because RunEmbed clears the lists and counters,
                    // the second pass's results replace the first, and it saves to the same
                    // tempOut.
                    if (convertedA3 && data.EmbeddedAttachments.Count == 0)
                    {
                        convertedA3 = false;
                        RunEmbed(sourcePath, sourcePath, tempOut, task, obj, data);
                    }

                    var noteParts = new System.Collections.Generic.List<string>();
                    if (data.FailedFiles.Count > 0)
                    {
                        // Failed names are de-duplicated case-insensitively, so "a.txt" and
                        // "A.TXT" appear once, keeping whichever was added first.
                        string failNote = string.Format(
                            SharedGlobalStrings.AnlagenNichtEingebettet,
                            string.Join(", ", data.FailedFiles.Distinct(System.StringComparer.OrdinalIgnoreCase)));
                        // Failures with nothing embedded end the run: the note becomes the error,
                        // status stays Error and the destination is not written. With no embeds
                        // and no failures (all items missing or skipped), the run still succeeds.
                        if (data.EmbeddedAttachments.Count == 0)
                        {
                            data.ErrorMessage = failNote;
                            return false;
                        }
                        noteParts.Add(failNote);
                    }

                    if (convertedA3)
                    {
                        noteParts.Add(SharedGlobalStrings.HinweisPdfA3WegenAnlagen);
                    }

                    // After a successful move tempOut no longer exists, so the cleanup in finally
                    // only removes it if an earlier step failed.
                    FileHelper.MoveReplacing(tempOut, data.Destination);
                    data.ProcessStatus = TaskData.TaskProcessStatus.Success;

                    // On success ErrorMessage carries the notes joined by " | ", or an empty
                    // string when there are none.
                    data.ErrorMessage = string.Join(" | ", noteParts);

                    // Receives the final destination, which may already carry a numbering or date
                    // suffix.
                    PDFFile.HandleFileMove(data.Destination, obj.Profile);

                    return true;
                }
                finally
                {
                    // Runs on every exit from the inner block, including exceptions and the
                    // failure return; delete errors are discarded.
                    if (File.Exists(tempOut))
                    {
                        FileHelper.TryDeleteFile(tempOut, out _);
                    }
                    if (tempA3 != null && File.Exists(tempA3))
                    {
                        FileHelper.TryDeleteFile(tempA3, out _);
                    }
                }
            }
            catch (Exception ex)
            {
                // Also receives exceptions from the inner block after its cleanup has run; status
                // remains Error.
                data.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }
        }

        private static void RunEmbed(
           string sourcePath,
           string workingPath,
           string outputTemp,
           TaskSettingsEmbedAttachments task,
           _Service.TaskObjects obj,
           TaskDataEmbedAttachments data)
        {
            // Resetting here keeps a second pass from adding to the counts and lists of the first.
            data.EmbeddedAttachments.Clear();
            data.FailedFiles.Clear();
            data.SkippedCount = 0;
            data.OverwrittenCount = 0;

            using (Stream content = PDFDataProvider.OpenContentStreamMemorySafe(workingPath, out string openError))
            using (var processor = new DevExpress.Pdf.PdfDocumentProcessor())
            {
                // A null stream means the open failed; the message is rethrown so TryRun's catch
                // records it.
                if (content == null)
                {
                    throw new Exception(openError);
                }
                processor.LoadDocument(content);

                // Read once per load and then kept current by the helpers, which add and remove
                // names as they attach or delete.
                var existingNames = GetExistingAttachmentFileNames(processor);

                // Configured items are attached before folder files, so an item claims its name
                // first and a folder file with the same name goes through the collision rule.
                foreach (EmbedAttachmentItem item in task.Items)
                {
                    EmbedAttachmentSingle(processor, existingNames, item.FilePath, item.Description,
                        task.AttachmentExistsOption, obj, data);
                }

                if (task.IncludeAllFilesFromParentFolder)
                {
                    EmbedAllFilesFromParentFolder(processor, existingNames, sourcePath,
                        task.AttachmentExistsOption, obj, data);
                }

                // Saved while the processor and the content stream are still open.
                processor.SaveDocument(outputTemp);
            }
        }

        private static void EmbedAttachmentSingle(DevExpress.Pdf.PdfDocumentProcessor processor, System.Collections.Generic.HashSet<string> existingNames,
            string relativeFilePath, string description, AttachmentExistsOptions attachmentExistsOption,
            _Service.TaskObjects obj, TaskDataEmbedAttachments data)
        {
            try
            {
                // Property placeholders are replaced first, then extraction-data placeholders in
                // that result.
                string relativeOrAbsoluteFile = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(relativeFilePath, obj.PDFInfo, obj.ProcessDate);
                relativeOrAbsoluteFile = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(relativeOrAbsoluteFile, obj.ExtractionResults);

                // A path that does not resolve to an existing file is dropped silently: it is
                // neither counted as skipped nor listed as failed.
                if (!File.Exists(relativeOrAbsoluteFile))
                {
                    return;
                }

                EmbedAttachmentFromFile(processor, existingNames, relativeOrAbsoluteFile, description,
                    attachmentExistsOption, obj, data);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "EmbedAttachmentSingle: " + relativeFilePath));
                // The failure is listed under the unresolved template's file name, placeholders
                // included.
                data.FailedFiles.Add(Path.GetFileName(relativeFilePath));
            }
        }

        private static void EmbedAttachmentFromFile(DevExpress.Pdf.PdfDocumentProcessor processor, System.Collections.Generic.HashSet<string> existingNames, string sourceFile,
            string description, AttachmentExistsOptions attachmentExistsOption, _Service.TaskObjects obj,
            TaskDataEmbedAttachments data)
        {
            string displayName = Path.GetFileName(sourceFile);
            // A null name means the Skip option hit a name conflict.
            string fileNameToUse = ResolveEmbedFileName(processor, existingNames, displayName, attachmentExistsOption, data);

            if (fileNameToUse == null)
            {
                data.SkippedCount++;
                return;
            }

            string mimeType = GetMimeTypeFromExtension(displayName);
            string descriptionWithPlaceholders = string.Empty;
            if (!string.IsNullOrEmpty(description))
            {
                descriptionWithPlaceholders = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                    description, obj.PDFInfo, obj.ProcessDate);
                descriptionWithPlaceholders = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                    descriptionWithPlaceholders, obj.ExtractionResults);
            }

            // The whole file is read into memory; CreationDate is local time at embedding, and the
            // relationship is marked Supplement.
            var pdfAttach = new DevExpress.Pdf.PdfFileAttachment
            {
                FileName = fileNameToUse,
                Data = File.ReadAllBytes(sourceFile),
                MimeType = mimeType,
                Description = descriptionWithPlaceholders,
                CreationDate = DateTime.Now,
                Relationship = DevExpress.Pdf.PdfAssociatedFileRelationship.Supplement
            };

            processor.AttachFile(pdfAttach);

            // The record keeps both names, so a renamed embed such as "a-1.txt" still shows it
            // came from "a.txt".
            data.EmbeddedAttachments.Add(new EmbeddedAttachmentInfo
            {
                OriginalFileName = displayName,
                EmbeddedFileName = fileNameToUse,
                FileSize = new FileInfo(sourceFile).Length,
                MimeType = mimeType
            });

            // Recording the used name makes later files with the same name collide with this one.
            existingNames.Add(fileNameToUse);
        }

        private static void EmbedAllFilesFromParentFolder(DevExpress.Pdf.PdfDocumentProcessor processor, System.Collections.Generic.HashSet<string> existingAttachmentNames,
            string currentPdfPath, AttachmentExistsOptions attachmentExistsOption, _Service.TaskObjects obj,
            TaskDataEmbedAttachments data)
        {
            try
            {
                // This is the original source's folder, not the temp folder of a converted copy.
                string folder = Path.GetDirectoryName(currentPdfPath);
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                {
                    return;
                }

                string currentFileName = Path.GetFileName(currentPdfPath);
                // Only top-level files are taken, of every extension, including other PDFs.
                foreach (string filePath in Directory.GetFiles(folder, "*.*", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        // Skips the source PDF by name, compared case-insensitively.
                        if (string.Equals(Path.GetFileName(filePath), currentFileName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        EmbedAttachmentFromFile(processor, existingAttachmentNames, filePath, string.Empty,
                            attachmentExistsOption, obj, data);
                    }
                    catch (Exception fileErrorException)
                    {
                        // A failing file is logged and listed, and the loop moves on to the next
                        // file.
                        ErrorLog.Instance.Add(new ErrorLogItem(fileErrorException, "EmbedAllFilesFromParentFolder: " + filePath));
                        data.FailedFiles.Add(Path.GetFileName(filePath));
                    }
                }
            }
            catch (Exception exception)
            {
                // A folder-level failure, such as enumeration throwing, is only logged and adds no
                // entry to FailedFiles.
                ErrorLog.Instance.Add(new ErrorLogItem(exception, "EmbedAllFilesFromParentFolder"));
            }
        }

        private static System.Collections.Generic.HashSet<string> GetExistingAttachmentFileNames(DevExpress.Pdf.PdfDocumentProcessor processor)
        {
            // Case-insensitive, so "Report.pdf" and "report.pdf" count as the same attachment
            // name.
            var result = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            // If reading the attachments throws, the names gathered so far are returned, possibly
            // none, and conflicts with the rest go undetected.
            try
            {
                System.Collections.Generic.IEnumerable<DevExpress.Pdf.PdfFileAttachment> attachments = processor.Document.FileAttachments;
                if (attachments != null)
                {
                    foreach (DevExpress.Pdf.PdfFileAttachment pdfFileAttachment in attachments)
                    {
                        if (!string.IsNullOrEmpty(pdfFileAttachment.FileName))
                        {
                            result.Add(pdfFileAttachment.FileName);
                        }
                    }
                }
            }
            catch
            {
                // ignore
            }

            return result;
        }

        private static string ResolveEmbedFileName(DevExpress.Pdf.PdfDocumentProcessor processor, System.Collections.Generic.HashSet<string> existingNames,
            string desiredName, AttachmentExistsOptions attachmentExistsOption, TaskDataEmbedAttachments data)
        {
            // With no conflict the desired name is used whatever the option is.
            if (!existingNames.Contains(desiredName))
            {
                return desiredName;
            }

            switch (attachmentExistsOption)
            {
                case AttachmentExistsOptions.Skip:
                    return null;

                case AttachmentExistsOptions.Overwrite:
                    {
                        try
                        {
                            // Deletes the first existing attachment whose name matches
                            // case-insensitively. If none is found, the name is still returned but
                            // OverwrittenCount is not raised.
                            DevExpress.Pdf.PdfFileAttachment pdfFileAttachment = processor.Document.FileAttachments.FirstOrDefault(
                                delegate (DevExpress.Pdf.PdfFileAttachment a)
                                {
                                    return string.Equals(a.FileName, desiredName, StringComparison.OrdinalIgnoreCase);
                                });
                            if (pdfFileAttachment != null)
                            {
                                processor.DeleteAttachment(pdfFileAttachment);
                                existingNames.Remove(desiredName);
                                data.OverwrittenCount++;
                            }
                        }
                        catch
                        {
                            // If the lookup or delete throws, the file is added under a numbered
                            // name instead of replacing the old one.
                            return GetUniqueAttachmentFileName(desiredName, existingNames);
                        }
                        return desiredName;
                    }

                case AttachmentExistsOptions.AddWithNumbering:
                // Unrecognised option values also fall back to numbering.
                default:
                    return GetUniqueAttachmentFileName(desiredName, existingNames);
            }
        }

        /// <summary>
        /// Tries name-1, name-2 and so on before the extension. For example, "report.pdf" with
        /// "report.pdf" and "report-1.pdf" used yields "report-2.pdf", and "notes" yields
        /// "notes-1". The check is case-insensitive through the set's comparer.
        /// </summary>
        private static string GetUniqueAttachmentFileName(string preferredName, System.Collections.Generic.HashSet<string> used)
        {
            string baseName = Path.GetFileNameWithoutExtension(preferredName);
            string extension = Path.GetExtension(preferredName);
            int counter = 1;
            string newName;
            do
            {
                newName = $"{baseName}-{counter}{extension}";
                counter++;
            } while (used.Contains(newName));

            return newName;
        }

        private static string GetMimeTypeFromExtension(string fileName)
        {
            // The table is rebuilt on every call; lookups ignore case, so ".PDF" matches ".pdf".
            var dict = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
                { ".pdf", "application/pdf" },
                { ".zip", "application/zip" },
                { ".rar", "application/vnd.rar" },
                { ".7z", "application/x-7z-compressed" },

                { ".jpg", "image/jpeg" },
                { ".jpeg", "image/jpeg" },
                { ".png", "image/png" },
                { ".gif", "image/gif" },
                { ".bmp", "image/bmp" },
                { ".tif", "image/tiff" },
                { ".tiff", "image/tiff" },

                { ".htm", "text/html" },
                { ".html", "text/html" },
                { ".txt", "text/plain" },
                { ".csv", "text/csv" },
                { ".json", "application/json" },
                { ".xml", "application/xml" },

                { ".doc", "application/msword" },
                { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
                { ".xls", "application/vnd.ms-excel" },
                { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
                { ".ppt", "application/vnd.ms-powerpoint" },
                { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" },

                { ".eml", "message/rfc822" },
                { ".msg", "application/octet-stream" }
            };

            string ext = Path.GetExtension(fileName);
            // A name with no extension gives an empty key, which is not in the table, so it falls
            // back to application/octet-stream.
            if (!dict.TryGetValue(ext, out string mime))
            {
                return "application/octet-stream";
            }
            return mime;
        }
    }
}
