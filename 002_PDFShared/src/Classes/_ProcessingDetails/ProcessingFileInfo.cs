/*
 * Keeps a per-file history of processing tasks as a list of ProcessingTaskInfo entries, and builds
 * the localized detail text stored on each entry. A caller records a task with
 * AddStartingTaskInfo, which puts a new entry at the front of the list. It later calls
 * AddFinishedTaskInfo with the same profile and task data, which writes the end time, status,
 * error and finished details onto the matching open entry. An entry counts as open while its
 * EndTime equals DateTime.MinValue, and CloseOpenTasks ends every such entry as an error with a
 * given reason. Detail text comes from SharedGlobalStrings resources chosen by task type, joined
 * with strings returned by StringDecryptor.Decrypt.
 */
using System;
using System.Linq;

namespace PDFShared.Classes._ProcessingDetails
{
    public class ProcessingFileInfo
    {
        private string filePath = String.Empty;
        private string finalFilePath = String.Empty;
        private DateTime processedDate = DateTime.MinValue;
        /// <summary>
        /// Kept newest first, because AddStartingTaskInfo inserts at index 0, so list order is the
        /// reverse of start order.
        /// </summary>
        private System.Collections.Generic.List<ProcessingTaskInfo> taskInfos = new System.Collections.Generic.List<ProcessingTaskInfo>();

        public string FilePath { get => filePath; set => filePath = value; }
        public string FinalFilePath { get => finalFilePath; set => finalFilePath = value; }
        public DateTime ProcessedDate { get => processedDate; set => processedDate = value; }
        /// <summary>
        /// Every method below dereferences this list without a null check, so a replacement list
        /// must not be null.
        /// </summary>
        public System.Collections.Generic.List<ProcessingTaskInfo> TaskInfos { get => taskInfos; set => taskInfos = value; }

        /// <summary>
        /// Adds a record for a task that has just begun, with status None and the task's start
        /// description. The matching logic in AddFinishedTaskInfo and CloseOpenTasks expects the
        /// new entry's EndTime to be DateTime.MinValue.
        /// </summary>
        public void AddStartingTaskInfo(Profile profile, TaskData taskData)
        {
            var info = new ProcessingTaskInfo
            {
                ProfileId = profile.General.Id,
                ProfileName = profile.General.Name,
                Details = GetStartingDetails(taskData),
                ProcessStatus = TaskData.TaskProcessStatus.None,
                TaskType = taskData.GetTaskType(),
            };
            // Inserting at the front means the FirstOrDefault search in AddFinishedTaskInfo finds
            // the most recently started open entry first. For example, if the same profile starts
            // two Copy tasks and neither has finished, the later one is closed first.
            TaskInfos.Insert(0, info);
        }

        /// <summary>
        /// Completes the open entry whose profile id and task type match the arguments. If no open
        /// entry matches, nothing is changed and no error is raised.
        /// </summary>
        public void AddFinishedTaskInfo(Profile profile, TaskData taskData, ProcessedItem processedItem)
        {
            // Only entries still open (EndTime equal to DateTime.MinValue) qualify, so an entry
            // that was already finished or force-closed is never overwritten by a later finish.
            var openInfo = TaskInfos.FirstOrDefault(info => info.ProfileId == profile.General.Id 
                                                           && info.TaskType == taskData.GetTaskType()
                                                           && info.EndTime == DateTime.MinValue);
            if (openInfo != null)
            {
                // End times are recorded in UTC.
                openInfo.EndTime = DateTime.UtcNow;
                openInfo.Details = GetFinishedDetails(taskData, processedItem);
                openInfo.ProcessStatus = processedItem.GetProcessStatus();
                openInfo.ErrorMessage = processedItem.ErrorMsg;
            }
        }

        /// <summary>
        /// Marks every still-open entry as failed, for example when processing stops before the
        /// tasks report back. Returns true if at least one entry was closed, and false for an empty
        /// list or one with no open entries.
        /// </summary>
        public bool CloseOpenTasks(string reason)
        {
            bool wasTaskClosed = false;
            // Only properties of the entries change, not the list itself, so changing entries
            // while enumerating the Where result is allowed.
            foreach (var taskInfo in TaskInfos.Where(info => info.EndTime == DateTime.MinValue))
            {
                taskInfo.EndTime = DateTime.UtcNow;
                taskInfo.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskInfo.ErrorMessage = reason;
                // Keeps the existing description and adds the reason after it, joined by the
                // decrypted string. If there is no prior description, the reason alone is stored.
                taskInfo.Details = string.IsNullOrEmpty(taskInfo.Details) ? reason : taskInfo.Details + StringDecryptor.Decrypt(-839587830) + reason;
                wasTaskClosed = true;
            }
            return wasTaskClosed;
        }

        /// <summary>
        /// Starting details are just the task-type description.
        /// </summary>
        private string GetStartingDetails(TaskData taskData)
        {
            return GetTaskDescription(taskData);
        }

        /// <summary>
        /// Maps each task type to its present-tense resource string. The finished wording is chosen
        /// separately in GetFinishedDetails.
        /// </summary>
        private static string GetTaskDescription(TaskData taskData)
        {
            switch (taskData.GetTaskType())
            {
                case TaskSettings.Types.Rename:
                    return SharedGlobalStrings.DateiUmbenennen;
                case TaskSettings.Types.Move:
                    return SharedGlobalStrings.DateiVerschieben;
                case TaskSettings.Types.Copy:
                    return SharedGlobalStrings.DateiKopieren;
                case TaskSettings.Types.SaveAttachments:
                    return SharedGlobalStrings.AnhaengeSpeichern;
                case TaskSettings.Types.SaveExtract:
                    return SharedGlobalStrings.ExtraktSpeichern;
                case TaskSettings.Types.Print:
                    return SharedGlobalStrings.DateiDrucken;
                case TaskSettings.Types.Merge:
                    return SharedGlobalStrings.DateienZusammenfügen;
                case TaskSettings.Types.Split:
                    return SharedGlobalStrings.DateiAufteilen;
                case TaskSettings.Types.SendEmail:
                    return SharedGlobalStrings.DateiVersenden;
                case TaskSettings.Types.OCR:
                    return SharedGlobalStrings.DateiDurchsuchbarMachen;
                case TaskSettings.Types.Delete:
                    return SharedGlobalStrings.DateiLöschen;
                case TaskSettings.Types.UseTemplate:
                    return SharedGlobalStrings.VorlageVerwenden;
                case TaskSettings.Types.Compress:
                    return SharedGlobalStrings.DateiKomprimieren;
                case TaskSettings.Types.AddAnnotations:
                    return SharedGlobalStrings.AnnotationHinzufügen;
                case TaskSettings.Types.InsertBarcode:
                    return SharedGlobalStrings.BarcodeEinfügen;
                case TaskSettings.Types.FlattenPages:
                    return SharedGlobalStrings.SeitenGlätten;
                case TaskSettings.Types.ChangeFileProtection:
                    return SharedGlobalStrings.DateischutzÄndern;
                case TaskSettings.Types.EmbedAttachments:
                    return SharedGlobalStrings.AnhängeEinbetten;
                case TaskSettings.Types.CreateZugferd:
                    return SharedGlobalStrings.ZUGFeRDDateiErzeugen;
                case TaskSettings.Types.ConvertToPdfA:
                    return SharedGlobalStrings.InPdfAUmwandeln;
                case TaskSettings.Types.RemovePages:
                    return SharedGlobalStrings.SeitenEntfernen;
                case TaskSettings.Types.ReplaceContent:
                    return SharedGlobalStrings.InhaltErsetzen;
                case TaskSettings.Types.AutoRotatePages:
                    return SharedGlobalStrings.SeitenAutomatischDrehen;
                case TaskSettings.Types.RedactText:
                    return SharedGlobalStrings.TextSchwärzen;
                case TaskSettings.Types.SaveToDatabase:
                    return SharedGlobalStrings.InDatenbankSpeichern;
                // None and any unlisted type give an empty description, so callers get no text
                // rather than an exception.
                case TaskSettings.Types.None:
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Builds the finished text by checking in a fixed order, where the first match wins: group
        /// failures, metadata failure or timeout, text-reading failure, missing text, an item
        /// error, a non-success task message, and finally the success wording plus type-specific
        /// target text.
        /// </summary>
        private string GetFinishedDetails(TaskData taskData, ProcessedItem processedItem)
        {
            // Both group failures produce the same grouping-prefixed text, and either one takes
            // precedence over every later check.
            if (processedItem.GroupBuildingFailed)
            {
                return SharedGlobalStrings.Dateigruppierung + StringDecryptor.Decrypt(-839589672) + processedItem.ErrorMsg;
            }
            else if (processedItem.GroupDataExtractionFailed)
            {
                return SharedGlobalStrings.Dateigruppierung + StringDecryptor.Decrypt(-839589672) + processedItem.ErrorMsg;
            }
            if (processedItem.ReadingMetadataFailed)
            {
                // A timeout is only reported when it came with a metadata read failure. It then
                // uses the time-limit prefix instead of the metadata prefix.
                if (processedItem.FileProcessingTimedOut)
                {
                    return SharedGlobalStrings.Zeitlimit + StringDecryptor.Decrypt(-839589672) + processedItem.ErrorMsg;
                }
                else
                {
                    return SharedGlobalStrings.MetadatenLesen + StringDecryptor.Decrypt(-839589672) + processedItem.ErrorMsg;
                }
            }
            else if (processedItem.ReadingDocumentTextFailed)
            {
                return SharedGlobalStrings.DokumententextLesen + StringDecryptor.Decrypt(-839589672) + processedItem.ErrorMsg;
            }
            else if (processedItem.HasNoText)
            {
                // Here the fixed no-text resource is used instead of ErrorMsg.
                return SharedGlobalStrings.DateiÜberprüfen + StringDecryptor.Decrypt(-839589672) + SharedGlobalStrings.PDFDateiEnthältKeinenText;
            }
            else if (!String.IsNullOrEmpty(processedItem.ErrorMsg))
            {
                // Any other item-level error is shown after the task description.
                return GetTaskDescription(taskData) + StringDecryptor.Decrypt(-839587830) + processedItem.ErrorMsg;
            }
            // A non-blank ErrorMessage on a successful task is treated as an extra note rather
            // than an error. Leading and trailing '|' and spaces are stripped, so "| done |"
            // becomes "done". The note is appended at the end of the method.
            string successMessage = (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success 
                                                && !String.IsNullOrWhiteSpace(taskData.ErrorMessage))
                                                    ? taskData.ErrorMessage.Trim(new char[] { '|', ' ' }) : null;
            // A non-empty ErrorMessage on a task that did not succeed becomes the failure text,
            // trimmed the same way.
            if (!String.IsNullOrEmpty(taskData.ErrorMessage) && successMessage == null)
            {
                return GetTaskDescription(taskData) + StringDecryptor.Decrypt(-839587830) + taskData.ErrorMessage.Trim(new char[] { '|', ' ' });
            }
            // Past this point the task counts as successful, and the text starts with the
            // past-tense resource for its type.
            string details = String.Empty;
            switch (taskData.GetTaskType())
            {
                case TaskSettings.Types.Rename:
                    details = SharedGlobalStrings.DateiUmbenanntIn;
                    break;
                case TaskSettings.Types.Move:
                    details = SharedGlobalStrings.DateiVerschoben;
                    break;
                case TaskSettings.Types.Copy:
                    details = SharedGlobalStrings.DateiKopiert;
                    break;
                case TaskSettings.Types.SaveAttachments:
                    details = SharedGlobalStrings.AnlageGespeichert;
                    break;
                case TaskSettings.Types.SaveExtract:
                    details = SharedGlobalStrings.ExtraktGespeichert;
                    break;
                case TaskSettings.Types.Print:
                    details = SharedGlobalStrings.DateiGedruckt;
                    break;
                case TaskSettings.Types.Merge:
                    details = SharedGlobalStrings.DateienZusammengefügt;
                    break;
                case TaskSettings.Types.Split:
                    details = SharedGlobalStrings.TeildokumentGespeichertAufteilung;
                    break;
                case TaskSettings.Types.SendEmail:
                    details = SharedGlobalStrings.DateiVersendetAn;
                    break;
                case TaskSettings.Types.OCR:
                    details = SharedGlobalStrings.DateiDurchsuchbarGemacht;
                    break;
                case TaskSettings.Types.Delete:
                    details = SharedGlobalStrings.DateiGelöscht;
                    break;
                case TaskSettings.Types.ChangeFileProtection:
                    details = SharedGlobalStrings.DateischutzGeändert;
                    break;
                case TaskSettings.Types.UseTemplate:
                    details = SharedGlobalStrings.VorlageVerwendet;
                    break;
                case TaskSettings.Types.Compress:
                    details = SharedGlobalStrings.DateiKomprimiert;
                    break;
                case TaskSettings.Types.AddAnnotations:
                    details = SharedGlobalStrings.AnnotationHinzugefügt;
                    break;
                case TaskSettings.Types.InsertBarcode:
                    details = SharedGlobalStrings.BarcodeEingefügt;
                    break;
                case TaskSettings.Types.FlattenPages:
                    details = SharedGlobalStrings.SeitenGeglättet;
                    break;
                case TaskSettings.Types.EmbedAttachments:
                    details = SharedGlobalStrings.AnhängeEingebettet;
                    break;
                case TaskSettings.Types.CreateZugferd:
                    details = SharedGlobalStrings.ZUGFeRDDateiErzeugt;
                    break;
                case TaskSettings.Types.ConvertToPdfA:
                    details = SharedGlobalStrings.InPdfAUmgewandelt;
                    break;
                case TaskSettings.Types.RemovePages:
                    details = SharedGlobalStrings.SeitenEntfernt;
                    break;
                case TaskSettings.Types.ReplaceContent:
                    details = SharedGlobalStrings.InhaltErsetzt;
                    break;
                case TaskSettings.Types.AutoRotatePages:
                    details = SharedGlobalStrings.SeitenAutomatischGedreht;
                    break;
                case TaskSettings.Types.RedactText:
                    details = SharedGlobalStrings.TextGeschwärzt;
                    break;
                case TaskSettings.Types.SaveToDatabase:
                    details = SharedGlobalStrings.InDatenbankGespeichert;
                    break;
                case TaskSettings.Types.None:
                default:
                    details = String.Empty;
                    break;
            }
            // The joining string is added only when a type label exists. For None or unlisted
            // types, the details hold just the target text that follows.
            if (!String.IsNullOrWhiteSpace(details))
            {
                details += StringDecryptor.Decrypt(-839589672);
            }
            // Type patterns are tested in order, so any type matched here never reaches the
            // IGetTaskDestination fallback further down.
            if (taskData is TaskDataPrint printData)
            {
                // A print-to-file destination, if set, replaces the printer name.
                if (!string.IsNullOrEmpty(printData.PrintToFileDestination))
                {
                     details += printData.PrintToFileDestination;
                }
                else
                {
                     details += printData.PrinterName;
                }
            }
            else if (taskData is TaskDataRename renameData)
            {
                details += renameData.NewName;
            }
            else if (taskData is TaskDataDelete)
            {
                details += SharedGlobalStrings.InDenPapierkorbVerschoben;
            }
            else if (taskData is TaskDataChangeFileProtection protectionData)
            {
                details += protectionData.GetDescriptionOfAdjustments();
            }
            else if (taskData is TaskDataSendEmail emailData)
            {
                // Only file names are shown, so a path such as C:\in\a.pdf is listed as a.pdf.
                var fileNames = emailData.AdditionalAttachmentFilePaths.Select(path => System.IO.Path.GetFileName(path)).ToList();
                // The "inkl" suffix is built only when at least one extra name exists; otherwise
                // nothing follows the recipient address. Move and Copy below build the same suffix
                // from their AdditionalFileNames.
                string additionalText = fileNames.Any() ? StringDecryptor.Decrypt(-839587984) + SharedGlobalStrings.inkl + StringDecryptor.Decrypt(-839589042) + string.Join(StringDecryptor.Decrypt(-839585955), fileNames) + StringDecryptor.Decrypt(-839588054) : String.Empty;
                details += emailData.RecipientEmailAddress + additionalText;
            }
            else if (taskData is TaskDataMove moveData)
            {
                var fileNames = moveData.AdditionalFileNames.ToList();
                string additionalText = fileNames.Any() ? StringDecryptor.Decrypt(-839587984) + SharedGlobalStrings.inkl + StringDecryptor.Decrypt(-839589042) + string.Join(StringDecryptor.Decrypt(-839585955), fileNames) + StringDecryptor.Decrypt(-839588054) : String.Empty;
                details += moveData.Destination + additionalText;
            }
            else if (taskData is TaskDataCopy copyData)
            {
                var fileNames = copyData.AdditionalFileNames.ToList();
                string additionalText = fileNames.Any() ? StringDecryptor.Decrypt(-839587984) + SharedGlobalStrings.inkl + StringDecryptor.Decrypt(-839589042) + string.Join(StringDecryptor.Decrypt(-839585955), fileNames) + StringDecryptor.Decrypt(-839588054) : String.Empty;
                details += copyData.Destination + additionalText;
            }
            else if (taskData is TaskDataAddAnnotations annotationData)
            {
                // Combines the annotation text, the page description from GetAnnotatedPagesText
                // and the destination, with decrypted strings between them. The barcode branch
                // below uses the same layout.
                details += $"{annotationData.AnnotationText}{StringDecryptor.Decrypt(-839587984)}{annotationData.GetAnnotatedPagesText()}{StringDecryptor.Decrypt(-839643150)}{annotationData.Destination}";
            }
            else if (taskData is TaskDataInsertBarcode barcodeData)
            {
                details += $"{barcodeData.BarcodeContent}{StringDecryptor.Decrypt(-839587984)}{barcodeData.GetInsertedPagesText()}{StringDecryptor.Decrypt(-839643150)}{barcodeData.Destination}";
            }
            else if (taskData is TaskDataReplaceContent replaceData)
            {
                // Selects one of three layouts from the counts. With 3 replaced images and 2
                // successful replacements, the summary, the image count and the destination all
                // appear. With 3 images and 0 replacements, only the image count and the
                // destination appear. With 0 images, only the summary and the destination appear.
                if (replaceData.ReplacedImageCount > 0 && replaceData.SuccessfulReplacementCount > 0)
                {
                    details += $"{replaceData.GetReplacementSummary()}{StringDecryptor.Decrypt(-839585955)}{replaceData.ReplacedImageCount}{StringDecryptor.Decrypt(-839589042)}{SharedGlobalStrings.BilderErsetzt}{StringDecryptor.Decrypt(-839582157)}{replaceData.Destination}";
                }
                else if (replaceData.ReplacedImageCount > 0)
                {
                    details += $"{replaceData.ReplacedImageCount}{StringDecryptor.Decrypt(-839589042)}{SharedGlobalStrings.BilderErsetzt}{StringDecryptor.Decrypt(-839582157)}{replaceData.Destination}";
                }
                else
                {
                    details += $"{replaceData.GetReplacementSummary()}{StringDecryptor.Decrypt(-839582157)}{replaceData.Destination}";
                }
            }
            else if (taskData is IGetTaskDestination destinationData)
            {
                // Used by any remaining task type that exposes a destination.
                details += destinationData.Destination;
            }
            if (successMessage != null)
            {
                // The success note from ErrorMessage is added after the built details. If the
                // details are blank, the note replaces them.
                details = string.IsNullOrWhiteSpace(details) ? successMessage : $"{details}{StringDecryptor.Decrypt(-839584336)}{successMessage}";
            }
            return details;
        }
    }
}
