/*
 * Imports PDFInfo records that PDFInfosTransferWriter leaves as JSON files in the
 * "PDFInfosTransfer" landing pad, and clears out old files. ImportTransferFiles reads settled
 * files in name order, up to maxCount per call, and hands the parsed records to a caller-supplied
 * persist delegate as one batch. It deletes those files only after the delegate reports success,
 * so a failed save leaves them for a later call. Unparseable files are moved to a rejected
 * subfolder. DiscardExpiredTransferFiles deletes landing-pad files older than a retention period
 * and prunes rejected files older than 30 days. File patterns and the folder name come from
 * PDFInfosTransferWriter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PDFShared.Classes
{
    public class PDFInfosTransferReader
    {
        public const int cDefaultImportBatchSize = 50;

        public PDFInfosTransferReader() { }

        /// <summary>
        /// Shared instance; the class has no fields, so every call works only on the files on disk.
        /// </summary>
        public static readonly PDFInfosTransferReader Instance = new();

        /// <summary>
        /// Returns how many files were deleted after a successful persist. Example: 120 settled
        /// files with maxCount 50 means 50 files are read, hasRemainingFiles is true, and at most
        /// 50 are returned.
        /// </summary>
        public int ImportTransferFiles(Func<IReadOnlyList<PDFInfo>, bool> persistEntries, int maxCount, out bool hasRemainingFiles)
        {
            var importedCount = 0;
            hasRemainingFiles = false;
            try
            {
                var landingPadPath = GetLandingPadPath();
                if (!Directory.Exists(landingPadPath))
                    return 0;

                var settledFiles = Directory.GetFiles(landingPadPath, PDFInfosTransferWriter.cSettledFilePattern);
                // Writer file names start with a zero-padded 10-digit sequence number, so ordinal
                // name order follows write order.
                Array.Sort(settledFiles, StringComparer.OrdinalIgnoreCase); // oldest first

                var originalFilePaths = new List<string>();
                var pdfInfos = new List<PDFInfo>();

                var fileCount = 0;
                foreach (var filePath in settledFiles)
                {
                    // The count includes rejected and unreadable files, so maxCount limits how
                    // many files are attempted per call, not how many succeed.
                    if (fileCount >= maxCount)
                    {
                        hasRemainingFiles = true;
                        break;
                    }

                    fileCount++;
                    try
                    {
                        var content = File.ReadAllText(filePath, Encoding.UTF8);
                        var pdfInfo = JsonConvert.DeserializeObject<PDFInfo>(content);
                        // A null result or an Id of -1 is treated as invalid and rejected, the
                        // same as unparseable JSON.
                        if (pdfInfo == null || pdfInfo.Id == -1)
                        {
                            MoveToRejectedFolder(filePath);
                            continue;
                        }

                        originalFilePaths.Add(filePath);
                        pdfInfos.Add(pdfInfo);
                    }
                    catch (JsonException)
                    {
                        // Malformed JSON would fail again on every retry, so the file is moved
                        // aside rather than left in place.
                        MoveToRejectedFolder(filePath);
                    }
                    catch (IOException)
                    {
                        // File unreadable right now; leave it for a later attempt.
                    }
                    catch (Exception ex)
                    {
                        // Any other unexpected error is logged and the file is moved aside as
                        // well.
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                        MoveToRejectedFolder(filePath);
                    }
                }

                // When every attempted file was rejected or unreadable, the method returns 0, and
                // hasRemainingFiles can still be true if maxCount was reached.
                if (pdfInfos.Count == 0)
                    return 0;

                bool persisted;
                try
                {
                    // The delegate receives the whole batch at once; both a false return and an
                    // exception count as not persisted.
                    persisted = persistEntries(pdfInfos);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, "Failed to persist transfer file batch"));
                    persisted = false;
                }

                if (!persisted)
                {
                    // Leave the files in place and retry on a later attempt.
                    hasRemainingFiles = false;
                    // A failed persist reports no remaining files even if maxCount stopped the
                    // scan.
                    return 0;
                }

                // Only files whose records went into the persisted batch are deleted. A crash
                // between persist and delete means those files are imported again on the next
                // call.
                foreach (var filePath in originalFilePaths)
                {
                    try
                    {
                        File.Delete(filePath);
                        importedCount++;
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        // An access error on delete is logged, while an IOException such as a lock
                        // is skipped silently; in both cases the file stays and is not counted.
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, "PDFInfosTransfer worker cannot delete landing pad file"));
                    }
                }

                // If no file could be deleted, remaining files are not reported.
                if (importedCount == 0)
                    hasRemainingFiles = false;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return importedCount;
        }

        /// <summary>
        /// Returns how many settled and in-progress files were deleted; deletions from the rejected
        /// folder are not counted. A retentionDays of zero or less turns cleanup off.
        /// </summary>
        public int DiscardExpiredTransferFiles(int retentionDays)
        {
            var removedCount = 0;
            try
            {
                if (retentionDays <= 0)
                    return 0;

                var landingPadPath = GetLandingPadPath();
                if (!Directory.Exists(landingPadPath))
                    return 0;

                var cutoff = DateTime.UtcNow.AddDays(-retentionDays);

                foreach (var pattern in new[] { PDFInfosTransferWriter.cSettledFilePattern, PDFInfosTransferWriter.cInProgressFilePattern })
                {
                    var filePaths = Directory.GetFiles(landingPadPath, pattern);
                    foreach (var filePath in filePaths)
                    {
                        try
                        {
                            // A file's age is its last write time in UTC. Example: with
                            // retentionDays 7, a file written 8 days ago is deleted and one
                            // written 6 days ago is kept.
                            if (File.GetLastWriteTimeUtc(filePath) >= cutoff)
                                continue;

                            File.Delete(filePath);
                            removedCount++;
                        }
                        catch
                        {
                            // Best effort; skip files that are locked or inaccessible.
                        }
                    }
                }

                // Rejected files follow the fixed 30-day window in RemoveExpiredFiles, not
                // retentionDays.
                var rejectedPath = Path.Combine(landingPadPath, PDFInfosTransferWriter.cRejectedFolderName);
                if (Directory.Exists(rejectedPath))
                    RemoveExpiredFiles(rejectedPath);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return removedCount;
        }

        /// <summary>
        /// Best effort: on any failure the file stays in the landing pad and is attempted again on
        /// the next import.
        /// </summary>
        private static void MoveToRejectedFolder(string landingPadFile)
        {
            try
            {
                var rejectedPath = Path.Combine(GetLandingPadPath(), PDFInfosTransferWriter.cRejectedFolderName);
                Directory.CreateDirectory(rejectedPath);

                // Old rejected files are pruned each time a new one is added, so the folder stays
                // bounded without a separate call.
                RemoveExpiredFiles(rejectedPath);

                var rejectedFile = Path.Combine(rejectedPath, Path.GetFileName(landingPadFile));
                // An existing file with the same name is deleted first, because File.Move without
                // overwrite throws when the target exists.
                if (File.Exists(rejectedFile))
                    File.Delete(rejectedFile);

                File.Move(landingPadFile, rejectedFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes every file in the folder whose last write time is more than 30 days ago; all
        /// errors are swallowed, per file and for the whole listing.
        /// </summary>
        private static void RemoveExpiredFiles(string folderPath)
        {
            try
            {
                const int cRejectedRetentionDays = 30;
                var cutoff = DateTime.UtcNow.AddDays(-cRejectedRetentionDays);
                foreach (var f in Directory.GetFiles(folderPath))
                {
                    try
                    {
                        if (File.GetLastWriteTimeUtc(f) < cutoff)
                            File.Delete(f);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        private static string GetLandingPadPath()
        {
            return AppData.GetAppDataPath("PDFInfosTransfer");
        }
    }
}
