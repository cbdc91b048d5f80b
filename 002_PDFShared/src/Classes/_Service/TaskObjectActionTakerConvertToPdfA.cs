/*
 * Converts one task's input PDF to PDF/A and stores it at the storage manager's destination.
 * TryProcessOneFile first picks the target version, raising it to A3b for files with embedded
 * files, and returns early when the metadata already names that version and skipping is enabled.
 * Otherwise it resolves a clash at the destination and converts through DevExpress into a
 * temporary file beside the target, which is then moved over the destination. It finally records
 * version, status and notes on the task data and evicts the destination from the PDF info cache.
 * The metadata helpers search the XMP text for fixed tokens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Class to take the "ConvertToPdfA" action on a TaskObject.
    /// </summary>
    /// <remarks>
    /// This class is thread-safe, as long as the underlying TaskObject and ProcessData is not shared between threads.
    /// </remarks>
    static class TaskObjectActionTakerConvertToPdfA
    {
        public static bool TryProcessOneFile(TaskObjects taskObjects, TaskDataConvertToPdfA ourTaskData)
        {
            // Starting as Error means any early return that sets no other status, and any
            // exception, reports failure.
            ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
            TaskSettingsConvertToPdfA taskSettings = (TaskSettingsConvertToPdfA)taskObjects.Task;
            try
            {
                PdfASettings settings = taskSettings.PdfASettings;
                string inputPath = taskObjects.PDFInfo.CurrentPath.GetFullPath();
                PdfASettings.PdfAVersions effectiveVersion = settings.Version;

                // Auto-upgrade: A1b/A2b nicht-konforme PDFs mit eingebetteten Dateien → A3b
                bool anlagenUpgrade = false;
                // When the target is not A3b and the PDF data reports embedded files, the target
                // becomes A3b and a note is added after conversion; if the PDF data cannot be
                // read, the chosen version stays.
                if (effectiveVersion != PdfASettings.PdfAVersions.PdfA3b &&
                    PDFDataProvider.Instance.TryGetPDFData(inputPath, out var pdfDataForCheck, out _) &&
                    pdfDataForCheck != null && pdfDataForCheck.HasEmbeddedFiles == true)
                {
                    effectiveVersion = PdfASettings.PdfAVersions.PdfA3b;
                    anlagenUpgrade = true;
                }

                // === NEUES SKIP-LOGIK: Task-Setting ===
                if (settings.SkipIfAlreadyPdfA && IsAlreadyPdfA(inputPath))
                {
                    // The skip needs the metadata version to equal the target's display name
                    // ignoring case; metadata with part 2 and conformance B reads as A2b. Other
                    // values fall through to conversion. A skipped file reports Success without
                    // anything being written to the destination.
                    string? existingAVersion = GetPdfAVersionFromMetadata(inputPath);
                    string targetVersion = PdfASettings.GetVersionDisplayName(effectiveVersion);
                    if (string.Equals(existingAVersion, targetVersion, StringComparison.OrdinalIgnoreCase))
                    {
                        ourTaskData.WasAlreadyPdfA = true;
                        ourTaskData.PdfAVersion = existingAVersion;
                        ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                        return true;
                    }
                }
                // === ENDE SKIP-LOGIK ===

                ourTaskData.Destination = taskSettings.StorageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);

                // Clash handling runs only when the original is not being overwritten and the
                // destination exists. Cancel stops with NotOverwritten, the numbering and date or
                // time options rename the destination, and Overwrite or any other option keeps the
                // path so the move replaces the file.
                if (taskSettings.StorageManager.OverwriteOriginal == false && System.IO.File.Exists(ourTaskData.Destination))
                {
                    switch (taskSettings.StorageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Cancel:
                            ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                        case StorageManager.FileExistsOption.AddNumbering:
                            ourTaskData.Destination = StorageManager.GetFilenameWithNumber(ourTaskData.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            ourTaskData.Destination = StorageManager.GetFilenameWithDateProcessed(ourTaskData.Destination, taskSettings.StorageManager.ExistsOption, taskObjects.ProcessDate);
                            break;
                        case StorageManager.FileExistsOption.Overwrite:
                        default:
                            break;
                    }
                }

                string destinationDir = Path.GetDirectoryName(ourTaskData.Destination);

                if (!string.IsNullOrEmpty(destinationDir))
                {
                    // Creates any missing folders; a bare file name yields an empty directory and
                    // skips this.
                    Directory.CreateDirectory(destinationDir);
                }

                // Conversion writes to a temporary file beside the target, so a failed conversion
                // leaves no partial file at the destination.
                string tempPath = FileHelper.GetTempPathBesideTarget(ourTaskData.Destination);

                try
                {
                    var attempt = PdfAConverter.CallConversion(inputPath, tempPath, MapVersionToCompatibility(effectiveVersion));
                    PdfACompatibilityResult compatResult = new PdfACompatibilityResult { ConversionSuccess = attempt.IsSuccess(), Details = attempt.ErrorMessage };

                    // The failure text is formatted with the conversion's error details and
                    // trimmed; the finally block still removes the temporary file.
                    if (!compatResult.ConversionSuccess)
                    {
                        ourTaskData.ErrorMessage = string.Format(SharedGlobalStrings.PdfAUmwandlungGescheitert, compatResult.Details).Trim();
                        return false;
                    }

                    // The temporary file replaces the destination only after a successful
                    // conversion.
                    FileHelper.MoveReplacing(tempPath, ourTaskData.Destination);
                    ourTaskData.ConversionSuccessful = true;
                    ourTaskData.PdfAVersion = PdfASettings.GetVersionDisplayName(effectiveVersion);
                    ourTaskData.ProcessStatus = TaskData.TaskProcessStatus.Success;

                    // Hinweismeldungen
                    var meldungenA = new List<string>();
                    if (anlagenUpgrade)
                    {
                        meldungenA.Add(SharedGlobalStrings.HinweisPdfA3WegenAnlagen);
                    }

                    if (compatResult.ConversionDetails.Length > 0)
                    {
                        meldungenA.Add(string.Format(SharedGlobalStrings.HinweisPdfAUmwandlung, compatResult.ConversionDetails));
                    }

                    // Notes about the A3b upgrade and conversion details are joined with "; " into
                    // ErrorMessage even on success; with no notes it becomes an empty string.
                    ourTaskData.ErrorMessage = string.Join("; ", meldungenA);

                    // Remove from current PDF info, because a new file has to be read
                    PDFInfoCache.RemovePathFromStorage(ourTaskData.Destination, taskObjects.Profile);

                    return true;
                }
                finally
                {
                    // Runs on every exit from the conversion block, including exceptions that then
                    // reach the outer catch, so a leftover temporary file is deleted; the delete
                    // result is ignored.
                    if (System.IO.File.Exists(tempPath))
                    {
                        FileHelper.TryDeleteFile(tempPath, out _);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is recorded on the task data and in the error log, and the status
                // stays Error.
                ourTaskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
        }

        /// <summary>
        /// Prüft, ob ein PDF bereits als PDF/A markiert ist (über XMP-Metadaten).
        /// </summary>
        private static bool IsAlreadyPdfA(string path)
        {
            // Any failure to open or parse the file counts as not PDF/A, so the skip check falls
            // back to converting.
            try
            {
                using var ourStream = PDFDataProvider.OpenContentStreamMemorySafe(path, out _);
                using var ourDoc = new DevExpress.Pdf.PdfDocumentProcessor();

                // An unopenable stream also counts as not PDF/A; the using declaration accepts the
                // null stream.
                if (ourStream == null)
                {
                    return false;
                }

                ourDoc.LoadDocument(ourStream);
                var metadata = ourDoc.Document.Metadata;
                // Only the presence of a pdfaid:part entry, in element or attribute form, is
                // tested, not its value.
                if (metadata?.Data != null && !string.IsNullOrEmpty(metadata.Data))
                {
                    // Prüfe auf eine pdfaid:part-Angabe im XMP-Header
                    if (metadata.Data.Contains("<pdfaid:part>") || metadata.Data.Contains("pdfaid:part="))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                // Im Zweifel: nicht als PDF/A behandeln
                return false;
            }
        }

        /// <summary>
        /// Ermittelt die PDF/A-Version aus den Metadaten des PDFs.
        /// </summary>
        /// <param name="path">Pfad zur PDF-Datei.</param>
        /// <returns>PDF/A-Version als String (A1b, A2b, A3b) oder GlobalResources.NEIN; null, wenn die Datei nicht geöffnet werden kann.</returns>
        private static string? GetPdfAVersionFromMetadata(string path)
        {
            try
            {
                using var ourStream = PDFDataProvider.OpenContentStreamMemorySafe(path, out _);
                using var ourDoc = new DevExpress.Pdf.PdfDocumentProcessor();

                if (ourStream == null)
                {
                    // Null comes only from an unopenable stream; load errors and metadata without
                    // a recognised part give GlobalResources.NEIN.
                    return null;
                }

                ourDoc.LoadDocument(ourStream);
                var metadata = ourDoc.Document.Metadata;
                if (metadata?.Data != null && !string.IsNullOrEmpty(metadata.Data))
                {
                    // Prüfe auf pdfaid:part="1", "2" oder "3" im XMP-Header
                    int part = 0;
                    // Parts are tested from 3 down to 1, so if several tokens appear the highest
                    // part wins.
                    if (ContainsPdfAPart(metadata.Data, "3"))
                    {
                        part = 3;
                    }
                    else if (ContainsPdfAPart(metadata.Data, "2"))
                    {
                        part = 2;
                    }
                    else if (ContainsPdfAPart(metadata.Data, "1"))
                    {
                        part = 1;
                    }

                    if (part > 0)
                    {
                        // Conformance defaults to b, and only the uppercase tokens A and U are
                        // tested, so a lowercase value also yields b; part="2" with
                        // conformance="U" returns A2u.
                        string conformanceLevel = "b";
                        if (ContainsPdfAConformance(metadata.Data, "A"))
                        {
                            conformanceLevel = "a";
                        }
                        else if (ContainsPdfAConformance(metadata.Data, "U"))
                        {
                            conformanceLevel = "u";
                        }
                        return $"A{part}{conformanceLevel}";
                    }
                }

                return GlobalResources.NEIN;
            }
            catch
            {
                // Im Zweifel: nicht als PDF/A behandeln
                return GlobalResources.NEIN;
            }
        }

        /// <summary>
        /// Prüft, ob der XMP-Metadatenstrom den gewünschten PDF/A-Teil (1/2/3) enthält.
        /// </summary>
        private static bool ContainsPdfAPart(string metadata, string part)
        {
            // Only exact spellings match: a double- or single-quoted attribute or an element with
            // no whitespace around the digit, so pdfaid:part = "2" with spaces is not recognised.
            if (metadata.Contains("pdfaid:part=\"" + part + "\"") || metadata.Contains("pdfaid:part='" + part + "'"))
            {
                return true;
            }

            if (metadata.Contains("<pdfaid:part>" + part + "</pdfaid:part>"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prüft, ob der XMP-Metadatenstrom die gewünschte PDF/A-Konformität (A/U) enthält.
        /// </summary>
        private static bool ContainsPdfAConformance(string metadata, string level)
        {
            // Akzeptiert sowohl die Attributschreibweise (pdfaid:conformance="B" bzw. 'B')
            // als auch die Element-Syntax (<pdfaid:conformance>B</pdfaid:conformance>).
            string attributeToken = $"pdfaid:conformance=\"{level}\"";
            string singleQuotedAttributeToken = $"pdfaid:conformance='{level}'";
            string elementToken = $"<pdfaid:conformance>{level}</pdfaid:conformance>";

            // As with the part check, only exact tokens match and case matters.
            if (metadata.Contains(attributeToken) || metadata.Contains(singleQuotedAttributeToken))
            {
                return true;
            }

            if (metadata.Contains(elementToken))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mappt die lokale PDF/A-Version auf die DevExpress-Compatibility.
        /// </summary>
        private static DevExpress.Pdf.PdfCompatibility MapVersionToCompatibility(PdfASettings.PdfAVersions version)
        {
            // Any version other than the three listed falls back to PDF/A-2b.
            switch (version)
            {
                case PdfASettings.PdfAVersions.PdfA1b:
                    return DevExpress.Pdf.PdfCompatibility.PdfA1b;
                case PdfASettings.PdfAVersions.PdfA2b:
                    return DevExpress.Pdf.PdfCompatibility.PdfA2b;
                case PdfASettings.PdfAVersions.PdfA3b:
                    return DevExpress.Pdf.PdfCompatibility.PdfA3b;
                default:
                    return DevExpress.Pdf.PdfCompatibility.PdfA2b;
            }
        }
    }
}
