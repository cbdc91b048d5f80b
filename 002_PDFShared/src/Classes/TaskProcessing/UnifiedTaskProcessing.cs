/*
 * Records a source PDF's size, write time and scanned markers before a task runs, then compares
 * the task's output against that baseline and appends notices to the task's error message. Capture
 * takes the baseline only for document-changing task types. ApplyPostProcessing handles the PDF/A
 * level, and ApplySignatureDamageNotice handles signatures and file protection. Both act only when
 * a baseline exists, the task succeeded and the output differs from the original. An output at the
 * source path is compared by size and timestamp, and any other output byte by byte. ProcessWrapper
 * binds its base class to the ReplaceContent task type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PDFShared.Classes._Service;
using PDFShared.Classes;

namespace PDFShared.Classes.TaskProcessing
{
    /// <summary>
    /// Erfasst den Zustand der Quelldatei vor einer Task und ergänzt danach Hinweise,
    /// wenn Signatur, Dateischutz oder PDF/A-Konformität verloren gegangen sind.
    /// </summary>
    internal sealed class PdfModificationContext
    {
        // Tasks, die das Dokument selbst verändern – für sie gelten Schutz-Checks
        private static readonly HashSet<TaskSettings.Types> PdfModifyingTasks = new HashSet<TaskSettings.Types>
        {
            TaskSettings.Types.OCR,
            TaskSettings.Types.Compress,
            TaskSettings.Types.EmbedAttachments,
            TaskSettings.Types.CreateZugferd,
            TaskSettings.Types.ConvertToPdfA,
            TaskSettings.Types.RemovePages,
            TaskSettings.Types.AddAnnotations,
            TaskSettings.Types.InsertBarcode,
            TaskSettings.Types.ReplaceContent,
            TaskSettings.Types.FlattenPages,
            TaskSettings.Types.AutoRotatePages,
            TaskSettings.Types.RedactText,
            TaskSettings.Types.ChangeFileProtection,
        };

        // Tasks, nach denen der PDF/A-Status der Ausgabe geprüft und vermerkt wird
        private static readonly HashSet<TaskSettings.Types> PdfAMarkTasks = new HashSet<TaskSettings.Types>
        {
            TaskSettings.Types.OCR,
            TaskSettings.Types.AddAnnotations,
            TaskSettings.Types.InsertBarcode,
            TaskSettings.Types.ReplaceContent,
        };
        /// <summary>
        /// The task type the baseline was taken for; it decides which checks and notices apply.
        /// </summary>
        private TaskSettings.Types _type;
        /// <summary>
        /// Stays null when the type does not modify PDFs, there is no PDF info, the source is
        /// missing or scanning failed. Both notice methods return early on null.
        /// </summary>
        private string _beforePath;
        private PdfFileMarkers.Result _beforeMarkers;
        /// <summary>
        /// Size and last write time of the source at capture, used when the output sits at the
        /// source path.
        /// </summary>
        private long _beforeLength;
        private DateTime _beforeWriteTimeUtc;
        /// <summary>
        /// Set once in Capture, and true only for a signed source whose profile asks for signed
        /// files to stay unchanged.
        /// </summary>
        private bool _keepSignedUnchanged;

        internal bool KeepSignedUnchanged() => _keepSignedUnchanged;

        private void SetKeepSignedUnchanged(bool value) => _keepSignedUnchanged = value;

        internal static bool IsPdfModifyingTask(TaskSettings.Types type) => PdfModifyingTasks.Contains(type);

        // Ausgangszustand der Quelldatei vor der Task erfassen
        internal static PdfModificationContext Capture(TaskSettings.Types type, TaskObjects d)
        {
            // The type is stored even when no baseline is taken, so callers always get a context
            // back.
            var context = new PdfModificationContext { _type = type };

            if (!IsPdfModifyingTask(type) || d?.PDFInfo == null)
            {
                return context;
            }

            try
            {
                var sourcePath = d.PDFInfo.CurrentPath.GetFullPath();
                var sourceFile = new FileInfo(sourcePath);

                if (!sourceFile.Exists)
                {
                    return context;
                }

                context._beforePath = sourcePath;
                context._beforeLength = sourceFile.Length;
                context._beforeWriteTimeUtc = sourceFile.LastWriteTimeUtc;
                context._beforeMarkers = PdfFileMarkers.Scan(sourcePath);
                // A missing profile or General section counts as false.
                context.SetKeepSignedUnchanged(context._beforeMarkers.IsSigned && d.Profile?.General?.KeepSignedFilesUnchanged == true);
            }
            catch
            {
                // Kontext nicht verfügbar – Checks laufen dann ohne Ausgangsbasis
            }

            return context;
        }

        // Nach erfolgreicher Task den PDF/A-Status der Ausgabe prüfen und vermerken
        internal void ApplyPostProcessing(TaskData d, TaskObjects taskObjects)
        {
            // Needs a baseline, a source with a PDF/A part (0 means none), a task from the PDF/A
            // list and a status of Success.
            if (_beforePath == null || _beforeMarkers.PdfAPart == 0 || !PdfAMarkTasks.Contains(_type) || d?.ProcessStatus != TaskData.TaskProcessStatus.Success)
            {
                return;
            }

            // Task data that exposes no destination yields null here, which ends the method below.
            var target = (d as IGetTaskDestination)?.Destination;

            try
            {
                if (string.IsNullOrEmpty(target) || !File.Exists(target) || !DifferentFromOriginal(target))
                {
                    return;
                }

                // Ist die OCR-Ausgabe selbst als PDF/A gekennzeichnet, entfällt jede Nachbehandlung
                if (_type == TaskSettings.Types.OCR)
                {
                    var resultMarkers = PdfFileMarkers.Scan(target);
                    if (resultMarkers.PdfAPart > 0)
                    {
                        return;
                    }
                }

                // A null result means success, and restoredLevel then holds the level to report,
                // with an empty string meaning no notice; a non-null result is the reason the
                // level was not kept.
                var failureReason = PDFShared.Classes.Pdf.PdfAOutputVerdict.MarkOrClear(target, _beforeMarkers.PdfAPart, out var restoredLevel);

                if (failureReason == null)
                {
                    // Marks are reapplied only on the success branch.
                    UnifiedTaskProcessing.ApplyPdfMarksIfNeeded(target, taskObjects?.Profile);

                    if (restoredLevel.Length > 0)
                    {
                        AppendSignatureNotice(d, string.Format(SharedGlobalStrings.HinweisPdfAStufeWiederhergestellt, restoredLevel));
                    }
                }
                else
                {
                    AppendSignatureNotice(d, string.Format(SharedGlobalStrings.HinweisPdfANichtErhalten, failureReason)
                        .Trim());
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PDF/A status notice failed"));
                // Besides the log entry, an exception still produces a PDF/A notice built from the
                // exception's message.
                AppendSignatureNotice(d, string.Format(SharedGlobalStrings.HinweisPdfANichtErhalten, ExceptionMessageHelper.GetTaskErrorMessage(ex)).Trim());
            }
        }

        private static void AppendSignatureNotice(TaskData d, string notice)
        {
            // Appends to any earlier message with two spaces between, e.g. "A" plus "B" gives "A
            // B".
            d.ErrorMessage = string.IsNullOrEmpty(d.ErrorMessage) ? notice : $"{d.ErrorMessage}  {notice}";
        }

        internal void ApplySignatureDamageNotice(TaskData d)
        {
            // Beim Ändern des Dateischutzes einer PDF/A-Datei ebenfalls prüfen
            bool pdfAProbe = _type == TaskSettings.Types.ChangeFileProtection && _beforeMarkers.PdfAPart > 0;

            // Runs for signed or encrypted sources, or for a PDF/A source whose protection is
            // being changed; it is skipped without a baseline or on any status other than Success.
            if (_beforePath == null || !(_beforeMarkers.IsSigned || _beforeMarkers.IsEncrypted || pdfAProbe) || d?.ProcessStatus != TaskData.TaskProcessStatus.Success)
            {
                return;
            }

            var target = (d as IGetTaskDestination)?.Destination;
            if (string.IsNullOrEmpty(target))
            {
                // Without a destination the source path itself is checked, which
                // DifferentFromOriginal does by size and write time.
                target = _beforePath;
            }

            try
            {
                if (!File.Exists(target) || !DifferentFromOriginal(target))
                {
                    return;
                }

                var notes = new List<string>();
                if (_beforeMarkers.IsSigned)
                {
                    notes.Add(SharedGlobalStrings.HinweisSignaturUngültig);
                }

                // ChangeFileProtection is excluded from this check. For other tasks the output is
                // rescanned, and missing encryption is reported.
                if (_beforeMarkers.IsEncrypted && _type != TaskSettings.Types.ChangeFileProtection)
                {
                    var resultMarkers = PdfFileMarkers.Scan(target);
                    if (!resultMarkers.IsEncrypted)
                    {
                        notes.Add(SharedGlobalStrings.HinweisSchutzEntfernt);
                    }
                }

                // For ChangeFileProtection on an unencrypted PDF/A source, encryption that was
                // newly added is reported.
                if (pdfAProbe && !_beforeMarkers.IsEncrypted)
                {
                    var resultMarkers = PdfFileMarkers.Scan(target);
                    if (resultMarkers.IsEncrypted)
                    {
                        notes.Add(SharedGlobalStrings.HinweisPdfADateischutz);
                    }
                }

                if (notes.Count == 0)
                {
                    return;
                }

                var notice = string.Join("  ", notes);
                // The notes are joined with two spaces and appended the same way
                // AppendSignatureNotice does it.
                d.ErrorMessage = string.IsNullOrEmpty(d.ErrorMessage) ? notice : $"{d.ErrorMessage}  {notice}";
            }
            catch (Exception ex)
            {
                // Failures here are only logged, and the task message is left unchanged.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "Signature notice check failed"));
            }
        }

        private bool DifferentFromOriginal(string path)
        {
            // Bei gleichem Pfad genügt der Vergleich von Länge und Änderungszeit,
            // sonst wird der Inhalt byteweise verglichen
            if (string.Equals(Path.GetFullPath(path), Path.GetFullPath(_beforePath), StringComparison.OrdinalIgnoreCase))
            {
                var file = new FileInfo(path);
                // Any change in size or last write time counts as different, so a same-path file
                // with both values unchanged is treated as unmodified.
                return file.Length != _beforeLength || file.LastWriteTimeUtc != _beforeWriteTimeUtc;
            }

            return !AreIdentical(_beforePath, path);
        }

        // Byte-Vergleich mit Lese-Handles, die anderen Prozessen den Zugriff nicht sperren
        private static bool AreIdentical(string pathA, string pathB)
        {
            var a = new FileInfo(pathA);
            var b = new FileInfo(pathB);

            // Unequal sizes settle the result without opening either file.
            if (a.Length != b.Length)
            {
                return false;
            }

            // Chunks of 64 × 1024 = 65536 bytes.
            const int chunkSize = 64 * 1024;
            var bufferA = new byte[chunkSize];
            var bufferB = new byte[chunkSize];

            using (var streamA = new FileStream(pathA, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var streamB = new FileStream(pathB, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                int readA;
                do
                {
                    // ReadAtLeast fills the whole chunk unless the end of the file is reached, so
                    // both streams advance in step. A pair of 150000-byte files reads 65536,
                    // 65536, 18928 and then 0 bytes, and the 0 ends the loop.
                    readA = streamA.ReadAtLeast(bufferA, chunkSize, throwOnEndOfStream: false);
                    var readB = streamB.ReadAtLeast(bufferB, chunkSize, throwOnEndOfStream: false);
                    if (readA != readB || !bufferA.AsSpan(0, readA).SequenceEqual(bufferB.AsSpan(0, readB)))
                    {
                        return false;
                    }
                } while (readA != 0);
            }

            return true;
        }
    }

    internal sealed class ProcessWrapper : BaseProcessWrapper
    {
        /// <summary>
        /// Passes ReplaceContent to the base class as its task type.
        /// </summary>
        public ProcessWrapper(ProcessData data) : base(data, TaskSettings.Types.ReplaceContent)
        {
        }
    }
}
