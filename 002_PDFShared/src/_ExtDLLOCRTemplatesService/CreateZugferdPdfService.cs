/*
 * Turns the current task's PDF into a ZUGFeRD e-invoice. It locates an XML invoice file, converts
 * the source PDF to PDF/A-3b in a temporary file, embeds the XML with the DevExpress
 * PdfDocumentProcessor, and moves the result onto the storage destination. Perform drives this
 * flow and records the outcome, the paths, the version and the conformance level on the task data.
 * AttachBytesToPdf offers the same convert-then-attach path to callers that already hold the XML
 * bytes. Temporary files are removed in finally blocks whether or not a step throws.
 */
using Patagames.Pdf.Net.Exceptions;
using PDFShared.Classes._Service;
using PDFShared.Classes;
using System;
using System.IO;
using DevExpress.Pdf;
using PDFShared;

namespace _ExtDLLOCRTemplatesService
{
    internal static class CreateZugferdPdfService
    {
        public static bool Perform(PDFShared.Classes._Service.TaskObjects taskObjects, PDFShared.Classes.TaskDataCreateZugferd taskData)
        {
            // Status starts as Error so that every early return or caught exception reports
            // failure; only the full success path and the Cancel case overwrite it.
            taskData.ProcessStatus = PDFShared.Classes.TaskData.TaskProcessStatus.Error;

            try
            {
                // The cast sits inside the try, so a task of the wrong type ends in the catch
                // below as an ordinary task error.
                var task = (TaskSettingsCreateZugferd)taskObjects.Task;
                var zugferd = task.ZugferdSettings;

                string xmlPath = ResolveXmlPath(zugferd, taskObjects);
                // In parent-folder mode ResolveXmlPath already returns null when nothing is found,
                // but in path mode the placeholder result is never checked, so existence is tested
                // here for both modes.
                if (string.IsNullOrEmpty(xmlPath) || !File.Exists(xmlPath))
                {
                    // The message names the configured value rather than the resolved path: the
                    // parent-folder file name, or the raw XmlFilePath with its placeholders still
                    // in place.
                    taskData.ErrorMessage = string.Format(SharedGlobalStrings.XMLDateiNichtGefunden, zugferd.SearchInParentFolder ? zugferd.ParentFolderFileName : zugferd.XmlFilePath);
                    return false;
                }

                taskData.XmlSourcePath = xmlPath;
                taskData.Destination = task.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);

                var pdfPath = taskObjects.PDFInfo.CurrentPath.GetFullPath();

                // Collision handling only runs when the original is not being overwritten and the
                // destination already exists.
                if (!task.StorageManager.OverwriteOriginal && File.Exists(taskData.Destination))
                {
                    switch (task.StorageManager.ExistsOption)
                    {
                        // The destination stays unchanged here; the final MoveReplacing then
                        // replaces the existing file.
                        case StorageManager.FileExistsOption.Overwrite:
                            break;
                        case StorageManager.FileExistsOption.AddNumbering:
                            taskData.Destination = StorageManager.GetFilenameWithNumber(taskData.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            taskData.Destination = StorageManager.GetFilenameWithDateProcessed(
                                taskData.Destination, task.StorageManager.ExistsOption, taskObjects.ProcessDate);
                            break;
                        // Cancel reports NotOverwritten rather than Error, and returns before any
                        // temporary file exists, so no cleanup is needed.
                        case StorageManager.FileExistsOption.Cancel:
                            taskData.ProcessStatus = PDFShared.Classes.TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                var dir = Path.GetDirectoryName(taskData.Destination);
                // A destination that is a bare file name has no directory part, and creation is
                // skipped.
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The Guid keeps concurrent runs from sharing a temporary PDF/A file.
                string pdfaTemp = Path.Combine(Path.GetTempPath(), $"{nameof(CreateZugferdPdfService)}_pdfa_{Guid.NewGuid()}.pdf");
                string outputTempDocument = FileHelper.GetTempPathBesideTarget(taskData.Destination);

                try
                {
                    ConvertSourceToPdfA(pdfPath, pdfaTemp);
                    // This is only reached when conversion succeeded, because ConvertSourceToPdfA
                    // throws on every failure.
                    taskData.WasConvertedToPdfA3b = true;

                    AttachZugferdXml(pdfaTemp, outputTempDocument, xmlPath, zugferd, taskData);
                    // The destination is touched only after the attached document has been fully
                    // saved, so a failure during attachment leaves any existing destination file
                    // as it was.
                    FileHelper.MoveReplacing(outputTempDocument, taskData.Destination);

                    taskData.ProcessStatus = PDFShared.Classes.TaskData.TaskProcessStatus.Success;
                    ProcessedFileHelper.UpdateMetadataAndCreationDateProcessed(taskData.Destination, taskObjects.Profile);
                    return true;
                }
                finally
                {
                    if (File.Exists(pdfaTemp))
                    {
                        FileHelper.TryDeleteFile(pdfaTemp, out _);
                    }
                    if (File.Exists(outputTempDocument))
                    {
                        FileHelper.TryDeleteFile(outputTempDocument, out _);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the UserMessageException raised by conversion,
                // becomes the task's error message and is also logged.
                taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
        }

        /// <summary>
        /// This method has two modes. With SearchInParentFolder set, it looks only for
        /// ParentFolderFileName in the folder of the current PDF and returns null if it is absent.
        /// Otherwise it replaces property placeholders (PDF info, process date) first and then data
        /// placeholders from the extraction results, and returns the path without checking that it
        /// exists.
        /// </summary>
        private static string ResolveXmlPath(ZugferdSettings zugferd, PDFShared.Classes._Service.TaskObjects taskObjects)
        {
            if (zugferd.SearchInParentFolder)
            {
                string? dir = Path.GetDirectoryName(taskObjects.PDFInfo.CurrentPath.GetFullPath());
                if (!string.IsNullOrEmpty(dir))
                {
                    string candidate = Path.Combine(dir, zugferd.ParentFolderFileName);
                    if (File.Exists(candidate)) return candidate;
                }
                return null;
            }

            string path = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(zugferd.XmlFilePath, taskObjects.PDFInfo, taskObjects.ProcessDate);
            path = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(path, taskObjects.ExtractionResults);
            return path;
        }

        /// <summary>
        /// Both a thrown exception and an unsuccessful result are turned into a
        /// UserMessageException with the same formatted text; Trim removes the leftover whitespace
        /// when the inserted message is empty.
        /// </summary>
        private static void ConvertSourceToPdfA(string sourceAbsolutePath, string pdfaTempPath)
        {
            PdfAConverter.ConversionAttemptResult result;
            try
            {
                result = PdfAConverter.CallConversion(sourceAbsolutePath, pdfaTempPath, PdfCompatibility.PdfA3b);
            }
            catch (Exception ex)
            {
                throw new UserMessageException(string.Format(SharedGlobalStrings.PdfAUmwandlungGescheitert, ExceptionMessageHelper.GetTaskErrorMessage(ex)).Trim(), ex);
            }

            if (!result.IsSuccess())
            {
                throw new UserMessageException(string.Format(SharedGlobalStrings.PdfAUmwandlungGescheitert, result.ErrorMessage).Trim(), null);
            }
        }

        /// <summary>
        /// Reads the whole XML into memory, and stores the version and level descriptions on the
        /// task data before attaching, so they are recorded even if the attachment step throws.
        /// </summary>
        private static void AttachZugferdXml(string pdfaTemp, string outputPath, string xmlSource, ZugferdSettings zugferd, PDFShared.Classes.TaskDataCreateZugferd taskData)
        {
            byte[] xmlBytes = File.ReadAllBytes(xmlSource);
            PdfZugferdVersion zugferdVersion = MapZugferdVersion(zugferd.Version);

            PdfZugferdConformanceLevel conformanceLevel = MapZugferdConformanceLevel(zugferd.ConformanceLevel);

            taskData.ZugferdVersion = ZugferdSettings.GetVersionDescription(zugferd.Version);
            taskData.ConformanceLevel = ZugferdSettings.GetConformanceLevelDescription(zugferd.ConformanceLevel);

            AttachZugferdInvoiceToPdfFile(pdfaTemp, xmlBytes, zugferdVersion, conformanceLevel, outputPath);
        }

        /// <summary>
        /// Unlike Perform, this has no storage or collision handling and catches nothing. It writes
        /// straight to outputAbsolutePath, and only its temporary PDF/A file is cleaned up.
        /// </summary>
        internal static void AttachBytesToPdf(string sourceAbsolutePath, string outputAbsolutePath, byte[] zugferdInvoiceData, PdfZugferdVersion version, PdfZugferdConformanceLevel conformanceLevel)
        {
            string tempInput = Path.Combine(Path.GetTempPath(), $"{nameof(CreateZugferdPdfService)}_in_{Guid.NewGuid()}.pdf");
            try
            {
                ConvertSourceToPdfA(sourceAbsolutePath, tempInput);
                AttachZugferdInvoiceToPdfFile(
                    tempInput,
                    zugferdInvoiceData,
                    version,
                    conformanceLevel,
                    outputAbsolutePath);
            }
            finally
            {
                if (File.Exists(tempInput))
                {
                    FileHelper.TryDeleteFile(tempInput, out _);
                }
            }
        }

        private static void AttachZugferdInvoiceToPdfFile(
            string sourceAbsolutePath,
            byte[] zugferdInvoiceData,
            PdfZugferdVersion version,
            PdfZugferdConformanceLevel conformanceLevel,
            string outputAbsolutePath)
        {
	        // Both the stream and the processor are disposed when the method exits, so the stream
	        // stays open through LoadDocument and SaveDocument.
	        using var stream = PDFDataProvider.OpenContentStreamMemorySafe(sourceAbsolutePath, out string error);
	        using var processor = new PdfDocumentProcessor();
	        
	        // The null check follows the using declarations; the error text from
	        // OpenContentStreamMemorySafe becomes the exception message.
	        if (stream == null) throw new Exception(error);
            
	        processor.LoadDocument(stream);
	        
	        processor.Document.AttachZugferdInvoice(zugferdInvoiceData, version, conformanceLevel);
            processor.SaveDocument(outputAbsolutePath);
            
        }


        /// <summary>
        /// Any version not listed falls back to 2.1.
        /// </summary>
        private static PdfZugferdVersion MapZugferdVersion(ZugferdSettings.ZugferdVersions version)
        {
            return version switch
            {
                ZugferdSettings.ZugferdVersions.Version2_1 => PdfZugferdVersion.Version2p1,
	            ZugferdSettings.ZugferdVersions.Version2_3_2 => PdfZugferdVersion.Version2p3p2,
                _ => PdfZugferdVersion.Version2p1
            };
        }

        /// <summary>
        /// BasicWL maps to BasicWithoutLines; any level not listed falls back to En16931.
        /// </summary>
        private static PdfZugferdConformanceLevel MapZugferdConformanceLevel(ZugferdSettings.ZugferdConformanceLevels conformanceLevel)
        {
            return conformanceLevel switch
            {
                ZugferdSettings.ZugferdConformanceLevels.Minimum => PdfZugferdConformanceLevel.Minimum,
                ZugferdSettings.ZugferdConformanceLevels.Basic => PdfZugferdConformanceLevel.Basic,
                ZugferdSettings.ZugferdConformanceLevels.BasicWL => PdfZugferdConformanceLevel.BasicWithoutLines,
                ZugferdSettings.ZugferdConformanceLevels.Comfort => PdfZugferdConformanceLevel.Comfort,
                ZugferdSettings.ZugferdConformanceLevels.Extended => PdfZugferdConformanceLevel.Extended,
                ZugferdSettings.ZugferdConformanceLevels.EN16931 => PdfZugferdConformanceLevel.En16931,
                ZugferdSettings.ZugferdConformanceLevels.XRechnung => PdfZugferdConformanceLevel.XRechnung,
                _ => PdfZugferdConformanceLevel.En16931
            };
        }
    }
}
