/*
 * Compresses a PDF for a task and records sizes and outcome in the task data. Compress settles the
 * destination under the file-exists policy and has CompressWithGhostscript write an optimized copy
 * to a temp file beside it. It then either discards that copy when it is not smaller, or moves it
 * into place, computes the saving and sorts the result. CompressWithGhostscript loads the input
 * into a PDF processor, applies options built from the settings and saves. When object streams are
 * off, it inspects the saved trailer and xref area, and if IsValidGhostscriptOutput returns true,
 * RepairPages rewrites the file with another PDF library.
 */
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace PDFShared.Classes._Other
{
    internal static class BackgroundTaskCollection
    {
        /// <summary>
        /// Static counter shared by all calls; it is incremented only after RepairPages has
        /// replaced a file with its rewritten copy.
        /// </summary>
        internal static int GhostscriptRuns;
        public static bool Compress(_Service.TaskObjects objTaskObjects, TaskDataCompress oTaskData)
        {
            // Set to Error first, so any exception or early return reports failure unless a later
            // step overrides it; Cancel uses NotOverwritten instead.
            oTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
            string tempFile = null;

            try
            {
                TaskSettingsCompress taskSettings = (TaskSettingsCompress)objTaskObjects.Task;
                CompressionSettings compressionSettings = taskSettings.CompressionSettings;

                oTaskData.Destination = taskSettings.StorageManager.GetStoragePathCombined(objTaskObjects.StorageManagerConfig);

                string sInputPath = objTaskObjects.PDFInfo.CurrentPath.GetFullPath();
                // Measured before any output exists; it is both the threshold for SkipIfLarger and
                // the base of the ratio.
                oTaskData.OriginalSizeBytes = new FileInfo(sInputPath).Length;

                // When the original is to be overwritten, or nothing exists at the destination
                // yet, the exists policy is not consulted.
                if (!taskSettings.StorageManager.OverwriteOriginal && File.Exists(oTaskData.Destination))
                {
                    switch (taskSettings.StorageManager.ExistsOption)
                    {
                        case StorageManager.FileExistsOption.Overwrite:
                            // Keeps the existing path as the destination; MoveReplacing replaces
                            // that file later.
                            break;
                        case StorageManager.FileExistsOption.AddNumbering:
                            oTaskData.Destination = StorageManager.GetFilenameWithNumber(oTaskData.Destination);
                            break;
                        case StorageManager.FileExistsOption.AddDateProcessed:
                        case StorageManager.FileExistsOption.AddTimeProcessed:
                            oTaskData.Destination = StorageManager.GetFilenameWithDateProcessed(
                                oTaskData.Destination, taskSettings.StorageManager.ExistsOption, objTaskObjects.ProcessDate);
                            break;
                        case StorageManager.FileExistsOption.Cancel:
                            oTaskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            // Returns before any temp file exists. tempFile is still null and
                            // File.Exists returns false for null, so the finally block does
                            // nothing.
                            return false;
                        default:
                            break;
                    }
                }

                string directory = Path.GetDirectoryName(oTaskData.Destination);
                // Path.GetDirectoryName gives null or an empty string for a root or a bare file
                // name, so there is nothing to create then.
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Output goes to a temp path first, so the destination is untouched until the size
                // check decides whether to keep it.
                tempFile = FileHelper.GetTempPathBesideTarget(oTaskData.Destination);

                CompressWithGhostscript(sInputPath, tempFile, compressionSettings);

                long compressedSize = new FileInfo(tempFile).Length;

                // Equal size counts as larger. Example: an original of 1,000,000 bytes and output
                // of 1,000,000 or 1,050,000 bytes. The output is deleted, the ratio is 0, and
                // Destination points back at the input, reported as success.
                if (compressionSettings.SkipIfLarger && compressedSize >= oTaskData.OriginalSizeBytes)
                {
                    oTaskData.WasSkippedBecauseLarger = true;
                    oTaskData.CompressedSizeBytes = oTaskData.OriginalSizeBytes;
                    oTaskData.CompressionRatio = 0;
                    oTaskData.Destination = sInputPath;
                    oTaskData.ProcessStatus = TaskData.TaskProcessStatus.Success;

                    FileHelper.TryDeleteFile(tempFile, out _);

                    return true;
                }

                FileHelper.MoveReplacing(tempFile, oTaskData.Destination);

                oTaskData.CompressedSizeBytes = compressedSize;
                // Saving as a percent of the original. Example: 1,000,000 bytes down to 250,000
                // gives 75.0. With SkipIfLarger off, growth to 1,200,000 gives -20.0.
                oTaskData.CompressionRatio = (double)(oTaskData.OriginalSizeBytes - compressedSize)
                                              / oTaskData.OriginalSizeBytes * 100.0;
                oTaskData.WasSkippedBecauseLarger = false;
                oTaskData.ProcessStatus = TaskData.TaskProcessStatus.Success;

                // Sorting runs only on the moved output, never on the skipped path above.
                PDFSort.SortFile(oTaskData.Destination, objTaskObjects.Profile);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and return false with the status still Error.
                oTaskData.ErrorMessage = Classes.ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }
            finally
            {
                // Runs on every exit, including exceptions from compression or the move, so any
                // leftover temp file is removed.
                if (File.Exists(tempFile))
                {
                    FileHelper.TryDeleteFile(tempFile, out _);
                }
            }
        }

        internal static bool IsValidGhostscriptOutput(string sFile)
        {
            FileStream stream;
            // Opened read-only and released in the finally block; both helpers share this stream
            // and seek it themselves.
            stream = new(sFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                // Returns true, meaning repair is needed, when the trailer cannot be located or
                // does not start with the expected marker; otherwise repair is needed only if the
                // part of the file before that last xref section contains either pattern.
                if (!HasValidTrailer(stream, out long trailerOffset))
                {
                    return true;
                }

                return ContainsAtAnyXrefOffset(stream, new[] { PDFSearchPatterns.STARTXREF, PDFSearchPatterns.TRAILER }, trailerOffset);
            }
            finally
            {
                stream.Dispose();
            }
        }

        private static bool HasValidTrailer(FileStream stream, out long trailerOffset)
        {
            trailerOffset = 0;
            // Reads at most the last 2048 bytes, or the whole file if it is shorter. An empty file
            // gives an empty buffer with no keyword, so the result is false.
            int readableEnd = (int)Math.Min(2048L, stream.Length);
            byte[] endBuffer = new byte[readableEnd];

            stream.Seek(-readableEnd, System.IO.SeekOrigin.End);
            stream.ReadExactly(endBuffer, 0, readableEnd);

            // Latin1 maps each byte to one char, so string positions equal buffer positions and
            // every byte value survives decoding.
            string endText = Encoding.Latin1.GetString(endBuffer);
            // The last occurrence is used, as in PDF files with appended updates the newest
            // startxref comes last.
            int startXrefIndex = endText.LastIndexOf(PDFSearchPatterns.STARTXREF, StringComparison.Ordinal);

            if (startXrefIndex < 0)
            {
                return false;
            }

            System.Text.RegularExpressions.Match offsetMatch = System.Text.RegularExpressions.Regex.Match(
                endText[startXrefIndex..], PDFSearchPatterns.STARTXREF_OFFSET);

            // The captured offset must parse and lie inside the file before the stream seeks to
            // it; on any failure the caller treats the file as needing repair.
            if (!offsetMatch.Success || !long.TryParse(offsetMatch.Groups[1].Value, out trailerOffset)
                || trailerOffset is < 0 || trailerOffset >= stream.Length)
            {
                return false;
            }

            stream.Seek(trailerOffset, System.IO.SeekOrigin.Begin);

            const int trailerProbeLength = 16;
            byte[] probe = new byte[trailerProbeLength];
            int probeRead = stream.Read(probe, 0, probe.Length);
            // Only probeRead bytes are decoded, which covers a short read near the end of the
            // file. Leading whitespace is trimmed, so the marker may follow line breaks at the
            // offset.
            string probeAscii = Encoding.Latin1.GetString(probe, 0, probeRead).TrimStart();

            return probeAscii.StartsWith(GhostscriptRecoveryPadding.TARGET, StringComparison.Ordinal);
        }

        private static bool ContainsAtAnyXrefOffset(FileStream stream, string[] patterns, long endOffset)
        {
            var patternsByteArray = patterns.Select(pattern => Encoding.ASCII.GetBytes(pattern)).ToArray();
            int maxLength = 0;

            foreach (var pattern in patternsByteArray)
            {
                if (pattern.Length > maxLength)
                {
                    maxLength = pattern.Length;
                }
            }

            // Carrying the last longest-pattern-minus-one bytes into the next chunk lets a match
            // that straddles two reads still be found.
            int overlapLength = maxLength - 1;

            int chunkSize = 1024 * 1024;
            byte[] byteArray = new byte[chunkSize + overlapLength];

            stream.Seek(0, System.IO.SeekOrigin.Begin);

            int previousLength = 0;
            int bytesRead;

            // Each read is capped at endOffset minus the current position, so nothing from
            // endOffset on is scanned. When that reaches zero, Read returns 0 and the loop ends;
            // with endOffset 0 the result is false without reading.
            while ((bytesRead = stream.Read(byteArray, previousLength, (int)Math.Min(byteArray.Length - previousLength, endOffset - stream.Position))) > 0)
            {
                int length = previousLength + bytesRead;

                var currentChunk = new ReadOnlySpan<byte>(byteArray, 0, length);

                // Check each pattern for a match
                foreach (var pattern in patternsByteArray)
                {
                    if (currentChunk.IndexOf(pattern) >= 0)
                    {
                        return true;
                    }
                }

                // Move buffer for overlap
                previousLength = Math.Min(overlapLength, length);
                // Moves the kept tail to the front of the buffer; the next read fills in after it.
                Buffer.BlockCopy(byteArray, length - previousLength, byteArray, 0, previousLength);
            }

            return false;
        }

        private static void RepairPages(string sFile)
        {
            // The rewritten file goes to a sibling temp path and replaces the original only after
            // a full save.
            string sTempFile = sFile + PDFSearchPatterns.TEMP_EXTENSION;
            try
            {
                PdfiumRuntime.EnsureInitialized();

                string sOpenStreamError;
                using (System.IO.Stream? content = PDFDataProvider.OpenContentStreamMemorySafe(sFile, out sOpenStreamError))
                {
                    if (content == null)
                    {
                        throw new Exception(sOpenStreamError);
                    }

                    using (PdfDocument document = PdfDocument.Load(content, null, null, true))
                    {
                        // NoIncremental writes the whole document anew, and ObjectStream packs
                        // objects into object streams, giving a new trailer and xref layout.
                        PdfLibraryMark.SaveWithoutLibraryMark(document, sTempFile, SaveFlags.NoIncremental | SaveFlags.ObjectStream);
                    }
                }

                FileHelper.MoveReplacing(sTempFile, sFile);
                GhostscriptRuns++;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller keeps the unrepaired output
                // and the counter stays unchanged.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, PDFSearchPatterns.REPAIR_PAGES_ERROR));
                FileHelper.TryDeleteFile(sTempFile, out _);
            }
        }

        internal static void CompressWithGhostscript(string sInputFile, string sOutputFile, CompressionSettings compressionSettings)
        {
            string sOpenStreamError;
            // If the stream is null, the throw below still leaves through both using statements,
            // so the processor is disposed.
            using (System.IO.Stream? content = PDFDataProvider.OpenContentStreamMemorySafe(sInputFile, out sOpenStreamError))
            using (DevExpress.Pdf.PdfDocumentProcessor processor = new DevExpress.Pdf.PdfDocumentProcessor())
            {
                if (content == null)
                {
                    throw new Exception(sOpenStreamError);
                }

                processor.LoadDocument(content);
                DevExpress.Pdf.PdfOptimizationOptions optimizationOptions = CreateOptimizationOptions(compressionSettings);
                processor.OptimizeDocument(optimizationOptions);

                var saveOptions = new DevExpress.Pdf.PdfSaveOptions
                {
                    UseObjectStreams = compressionSettings.UseObjectStreams
                };
                processor.SaveDocument(sOutputFile, saveOptions);
            }

            // Both using blocks have ended, so the output is written and closed before it is
            // reopened for the check. Files saved with object streams are not checked.
            if (!compressionSettings.UseObjectStreams && IsValidGhostscriptOutput(sOutputFile))
            {
                RepairPages(sOutputFile);
            }
        }

        private static DevExpress.Pdf.PdfOptimizationOptions CreateOptimizationOptions(CompressionSettings compressionSettings)
        {
            var options = new DevExpress.Pdf.PdfOptimizationOptions
            {
                RemoveMetadata = compressionSettings.RemoveMetadata,
                RemoveAttachments = compressionSettings.RemoveAttachments,
                RemoveBookmarkOutlines = compressionSettings.RemoveBookmarks,
                RemoveThumbnails = compressionSettings.RemoveThumbnails,
                RemoveJavaScriptActions = compressionSettings.RemoveJavaScriptActions,
                RemoveLogicalStructure = compressionSettings.RemoveLogicalStructure
            };

            // Without CompressImages, ImageCompressionOptions is left unset.
            if (compressionSettings.CompressImages)
            {
                options.ImageCompressionOptions = CreateImageCompressionOptions(compressionSettings);
            }

            return options;
        }

        private static DevExpress.Pdf.PdfImageCompressionOptions CreateImageCompressionOptions(CompressionSettings compressionSettings)
        {
            // Whenever image compression is on, images are recompressed as JPEG at the configured
            // quality.
            var imageCompressionOptions = new DevExpress.Pdf.PdfImageCompressionOptions
            {
                CompressionType = DevExpress.Pdf.PdfImageCompressionType.JPEG,
                JpegQuality = compressionSettings.ImageQuality
            };

            // Only ReduceToMaxDpi sets a downsampling resolution; KeepOriginal and any other mode
            // leave it unset.
            switch (compressionSettings.ImageResolutionMode)
            {
                case CompressionSettings.ImageResolutionModes.KeepOriginal:
                    break;
                case CompressionSettings.ImageResolutionModes.ReduceToMaxDpi:
                    imageCompressionOptions.DownsamplingResolution = compressionSettings.MaxImageDpi;
                    break;
                default:
                    break;
            }

            // Grayscale is only ever switched on here, never set to false explicitly.
            if (compressionSettings.ConvertToGrayscale)
            {
                imageCompressionOptions.ConvertGrayscale = true;
            }

            return imageCompressionOptions;
        }
    }
}
