/*
 * Converts a PDF file in place to PDF/A-1b, -2b or -3b with the DevExpress converter, with
 * preparation and retry steps around it. ConvertToPdfA writes to a temp file beside the target.
 * CallConversion runs a first pass through ConvertViaTemp, which strips elements in a foreign XMP
 * namespace and empty document-info fields before converting and saving. If the only error is the
 * localized transparency message, a profile taken from a self-built fixture PDF is injected and
 * the conversion retried. After a successful pass the output is compared with the original by the
 * mark generator. If objects are reported, CA entries on some annotations without appearance
 * streams are removed and one more pass is made. Two static delegates can replace the conversion
 * and marking steps, and on success the temp file replaces the original with its timestamps
 * restored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.Pdf;
using DevExpress.Pdf.Localization;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Enums;
using PDFShared.Classes;

namespace PDFShared
{
    internal static class PdfAConverter
    {
        /// <summary>
        /// When set, CallConversion returns this delegate's result directly and skips its own
        /// conversion, transparency retry and content check.
        /// </summary>
        internal static Func<string, string, PdfCompatibility, ConversionAttemptResult> ConvertWithDevExpressFunc;
        /// <summary>
        /// When set, replaces the PdfAGafMarkGenerator pass; a nonzero return makes CallConversion
        /// try the annotation repair.
        /// </summary>
        internal static Func<string, string, int> MarkInformationalPdfAObjectsFunc;

        /// <summary>
        /// Lazily filled cache of the trimmed localized transparency message, compared by exact
        /// equality with trimmed issue messages.
        /// </summary>
        private static string _transparencyMessageTrimmed = null;
        /// <summary>
        /// Profile bytes extracted from the converted fixture; stays null if creation threw or the
        /// output intent identifier did not match.
        /// </summary>
        private static byte[] _customTransparencyPdfBytes;
        /// <summary>
        /// Set before the fixture is built, so a failed attempt is final for the process and the
        /// transparency retry stays disabled from then on.
        /// </summary>
        private static bool _customTransparencyPdfAttempted;
        /// <summary>
        /// Searched anywhere in the input bytes; if it is absent, StripForeignXmpNamespace leaves
        /// the document unchanged.
        /// </summary>
        private static readonly byte[] _pdfHeaderBytes = System.Text.Encoding.ASCII.GetBytes("%PDF-");
        private static readonly object _fixtureLock = new object();

        /// <summary>
        /// Levels 1, 2 and 3 map to the b conformance variants; any other value yields null, which
        /// ConvertToPdfA reports as "Level n".
        /// </summary>
        internal static PdfCompatibility? MapCompatibility(int level)
        {
            switch (level)
            {
                case 1: return PdfCompatibility.PdfA1b;
                case 2: return PdfCompatibility.PdfA2b;
                case 3: return PdfCompatibility.PdfA3b;
                default: return null;
            }
        }

        /// <summary>
        /// Runs the conversion into tempOutputPath and returns a result whose IsSuccess decides
        /// whether the caller may use that file; the two checks after the first pass can each
        /// trigger at most one further conversion.
        /// </summary>
        internal static ConversionAttemptResult CallConversion(string tempFilePath, string tempOutputPath, PdfCompatibility pdfCompatibility)
        {
            if (ConvertWithDevExpressFunc != null)
            {
                return ConvertWithDevExpressFunc(tempFilePath, tempOutputPath, pdfCompatibility);
            }

            // First pass reads straight from the path, with transparencyHandled false so any
            // transparency message stays in the user text.
            var attempt = ConvertViaTemp(tempFilePath, null, tempOutputPath, pdfCompatibility, false);
            byte[] workingCopy = null;

            // TransparencyOnly is true only when the status is SuccessWithErrors and the single
            // distinct error-level message is the transparency message.
            if (attempt.TransparencyOnly)
            {
                // Kept so that a later annotation repair starts from the injected bytes rather
                // than from the original file.
                workingCopy = TryFetchTransparencyFixtureBytes(tempFilePath);
                attempt = workingCopy != null
                    ? ConvertViaTemp(tempFilePath, workingCopy, tempOutputPath, pdfCompatibility, true)
                    : attempt;
                // If no fixture bytes were available, attempt is still the failed first result, so
                // this branch reports SuccessWithErrors with the colour-profile text and deletes
                // the saved output; the caller then does not replace the file.
                if (!attempt.IsSuccess())
                {
                    FileHelper.TryDeleteFile(tempOutputPath, out _);
                    return new ConversionAttemptResult
                    {
                        Status = PdfConversionStatus.SuccessWithErrors,
                        ErrorMessage = SharedGlobalStrings.PdfAFarbenOhneFarbprofil
                    };
                }
            }

            // Failures other than the transparency case pass through unchanged, carrying their
            // joined messages.
            if (!attempt.IsSuccess())
            {
                return attempt;
            }

            // The count of objects the check reports between original and output; zero accepts the
            // current result.
            int missing = CallMarkInformationalPdfAObjects(tempFilePath, tempOutputPath);
            if (missing == 0)
            {
                return attempt;
            }

            // Uses the injected copy if there was one, otherwise rereads the original bytes.
            byte[] repaired = RemoveOpacityFromAnnotationsWithoutAppearance(
                workingCopy ?? PDFDataProvider.GetPDFFileBytes(tempFilePath, out _));
            if (repaired != null)
            {
                // transparencyHandled is true only when the fixture was injected, so the
                // transparency message is dropped only in that case.
                var retry = ConvertViaTemp(tempFilePath, repaired, tempOutputPath, pdfCompatibility, workingCopy != null);
                // The retry is accepted only if it converts successfully and a second check
                // reports zero objects.
                if (retry.IsSuccess() && CallMarkInformationalPdfAObjects(tempFilePath, tempOutputPath) == 0)
                {
                    DiagnosticLogger.Log("GaF-Diagnose: '" + Path.GetFileName(tempFilePath) + "': fehlende Inhalte nach Bereinigung erhalten.");
                    return retry;
                }
            }

            // Reached when the repair changed nothing, the retry failed, or objects are still
            // reported; the count in the message is the one from the first check.
            FileHelper.TryDeleteFile(tempOutputPath, out _);
            return new ConversionAttemptResult
            {
                Status = PdfConversionStatus.Failed,
                ErrorMessage = string.Format(SharedGlobalStrings.PdfAUmwandlungInhaltFehlt, missing)
            };
        }

        /// <summary>
        /// sourceBytes null means read from sourcePath. A null from the XMP step means "no change
        /// needed", so the code falls back to the given bytes or to a stream opened from the path.
        /// </summary>
        private static ConversionAttemptResult ConvertViaTemp(string sourcePath, byte[] sourceBytes, string outputPath,
            PdfCompatibility pdfCompatibility, bool transparencyHandled)
        {
            byte[] prepared = sourceBytes == null
                ? StripForeignXmpNamespace(sourcePath)
                : StripForeignXmpNamespace(sourceBytes) ?? sourceBytes;

            Stream input;
            if (prepared == null)
            {
                string msg;
                // A null stream from the path throws with the provider's message, so this method
                // propagates that error to its caller.
                input = PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out msg) ?? throw new Exception(msg);
            }
            else
            {
                input = new MemoryStream(prepared);
            }

            // CleanDocumentInfo resets input to position 0 in both outcomes, so when it returns
            // null the converter can still read input from the start.
            using (input)
            using (MemoryStream cleaned = CleanDocumentInfo(input))
            using (var converter = new PdfDocumentConverter(cleaned ?? input, null, true))
            {
                converter.Convert(pdfCompatibility);
                // A missing report is treated as plain Success.
                PdfConversionReport report = converter.ConversionReport;
                var result = new ConversionAttemptResult
                {
                    Status = report?.ConversionStatus ?? PdfConversionStatus.Success
                };

                // User-facing messages include warnings and errors but not information entries;
                // they are trimmed, non-empty and distinct.
                var messages = new List<string>();
                if (report?.Issues != null)
                {
                    messages = report.Issues
                        .Where(issue => issue.Severity != PdfConversionIssueSeverity.Information)
                        .Select(issue => issue.Message?.Trim())
                        .Where(message => !string.IsNullOrEmpty(message))
                        .Distinct()
                        .ToList();
                    // Warnings are excluded here too; a null message becomes an empty string,
                    // which counts as an error that never matches the transparency text.
                    var errors = report.Issues
                        .Where(issue => issue.Severity != PdfConversionIssueSeverity.Information
                                        && issue.Severity != PdfConversionIssueSeverity.Warning)
                        .Select(issue => issue.Message?.Trim() ?? string.Empty)
                        .Distinct()
                        .ToList();
                    // Example: errors ["<transparency text>"] with SuccessWithErrors gives true;
                    // adding a second distinct error, or a Failed status, gives false.
                    result.TransparencyOnly = result.Status == PdfConversionStatus.SuccessWithErrors
                        && errors.Count == 1
                        && errors[0] == GetTransparencyMessageTrimmed();
                }

                // Only on an injected pass where transparency is still the only error is its
                // message dropped and the output checked.
                bool removeTransparencyNotice = transparencyHandled && result.TransparencyOnly;
                if (removeTransparencyNotice)
                {
                    messages.Remove(GetTransparencyMessageTrimmed());
                }

                result.ErrorMessage = string.Join("; ", messages);
                result.Notices = BuildUserNotices(messages, Path.GetFileName(sourcePath));

                // SuccessWithErrors output is saved as well, which is why callers delete the
                // output file on rejected results.
                if (result.Status != PdfConversionStatus.Failed)
                {
                    converter.SaveDocument(outputPath);
                }

                if (removeTransparencyNotice)
                {
                    // A null result means no output intent problem was found, and the status is
                    // raised to SuccessWithWarnings so IsSuccess becomes true; otherwise it stays
                    // SuccessWithErrors and the problem is only logged.
                    string remaining = CheckConvertedOutput(outputPath);
                    if (remaining == null)
                    {
                        result.Status = PdfConversionStatus.SuccessWithWarnings;
                    }
                    else
                    {
                        DiagnosticLogger.Log($"GaF-Diagnose: '{Path.GetFileName(sourcePath)}': {remaining}.");
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the number of objects the generator marked. Any exception is logged and yields
        /// 0, which CallConversion treats as nothing missing.
        /// </summary>
        private static int CallMarkInformationalPdfAObjects(string originalFile, string tempOutputPath)
        {
            if (MarkInformationalPdfAObjectsFunc != null)
            {
                return MarkInformationalPdfAObjectsFunc(originalFile, tempOutputPath);
            }

            Stream original = null;
            int result;
            try
            {
                string msg;
                original = PDFDataProvider.OpenContentStreamMemorySafe(originalFile, out msg);
                // The thrown exception lands in the catch below and yields 0.
                if (original == null) throw new Exception(msg);

                // Opened read-only with shared read so the output can be inspected while other
                // readers hold it.
                using var reader = new FileStream(tempOutputPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                int marked = PdfAGafMarkGenerator.Apply(original, reader, out PdfAGafMarkGenerator.Stats stats, null);
                if (marked > 0)
                {
                    DiagnosticLogger.Log(
                        $"GaF-Diagnose: '{Path.GetFileName(originalFile)}': {marked} Objekt(e) mit informativer /ID markiert " +
                        $"(Types {stats}).");
                }
                result = marked;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.CallMarkInformationalPdfAObjects"));
                result = 0;
            }
            finally
            {
                original?.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Liefert den (getrimmten) lokalisierten DevExpress-Hinweis auf Transparenzen.
        /// </summary>
        private static string GetTransparencyMessageTrimmed()
        {
            // The first value obtained is kept for all later calls; a null localizer result
            // becomes an empty string.
            if (_transparencyMessageTrimmed == null)
                _transparencyMessageTrimmed =
                    (PdfCoreLocalizer.GetString(PdfCoreStringId.PdfA3AInfoMessageTransparencyPresent) ?? string.Empty).Trim();
            return _transparencyMessageTrimmed;
        }

        /// <summary>
        /// Erzeugt einmalig das Fixture-PDF, konvertiert es nach PDF/A-3 und hält die daraus
        /// gewonnenen Bytes vor.
        /// </summary>
        private static byte[] ReadOrCreateCustomTransparencyPdf()
        {
            // The lock ensures the fixture is built at most once even when several conversions run
            // concurrently.
            lock (_fixtureLock)
            {
                if (_customTransparencyPdfAttempted) return _customTransparencyPdfBytes;
                _customTransparencyPdfAttempted = true;

                try
                {
                    using var converter = new PdfDocumentConverter(new MemoryStream(BuildTransparencyFixturePdf()), null, true);
                    using var converted = new MemoryStream();
                    converter.Convert(PdfCompatibility.PdfA3b);
                    converter.SaveDocument(converted);
                    // The converted fixture is reloaded with Pdfium, and the profile is kept only
                    // when its output intent identifier equals the expected string.
                    using var doc = Patagames.Pdf.Net.PdfDocument.Load(converted.ToArray());
                    if (PdfUtility.GetOutputIntentIdentifier(doc) == "IEC615056_3xGraySignalTransparency_Container")
                    {
                        _customTransparencyPdfBytes = PdfUtility.ExtractOutputIntentProfile(doc);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.ReadOrCreateCustomTransparencyPdf"));
                }

                return _customTransparencyPdfBytes;
            }
        }

        /// <summary>
        /// Builds a minimal one-page PDF whose only content is a rectangle fill through an
        /// ExtGState with constant alpha 0.5. contentLength must equal the content's character
        /// count: here it is 26.
        /// </summary>
        private static byte[] BuildTransparencyFixturePdf()
        {
            const int contentLength = 26;
            const string content = "/GSA gs 10 10 180 180 re f";
            string[] objectDefs = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Resources << /ExtGState << /GSA << /ca 0.5 >> >> >> /Contents 4 0 R >>",
                $"<< /Length {contentLength} >>\nstream\n{content}\nendstream"
            };

            var sb = new System.Text.StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objectDefs.Length; i++)
            {
                // The offset is recorded before each object is written; the text is pure ASCII, so
                // character index equals byte offset. Example: the header "%PDF-1.4\n" has 9
                // characters, so object 1 starts at offset 9.
                offsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(objectDefs[i]).Append("\nendobj\n");
            }

            int xrefStart = sb.Length;
            // The cross-reference table starts at object 0 with five entries: the free-list head
            // plus the four objects.
            sb.Append("xref\n0 ").Append(objectDefs.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int off in offsets)
            {
                sb.Append(off.ToString("D10")).Append(" 00000 n \n");
            }
            // startxref holds the offset of the "xref" keyword, and /Size matches the five xref
            // entries.
            sb.Append("trailer << /Size ").Append(objectDefs.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xrefStart).Append("\n%%EOF\n");

            return System.Text.Encoding.ASCII.GetBytes(sb.ToString());
        }

        /// <summary>
        /// Returns the original file's bytes with the fixture profile injected, or null when the
        /// fixture is unavailable, the file can't be read, nothing was injected or an exception
        /// occurred.
        /// </summary>
        private static byte[] TryFetchTransparencyFixtureBytes(string sourcePath)
        {
            try
            {
                byte[] customBytes = ReadOrCreateCustomTransparencyPdf();
                byte[] pdfBytes = customBytes != null ? PDFDataProvider.GetPDFFileBytes(sourcePath, out _) : null;
                if (pdfBytes == null) return null;

                using var doc = Patagames.Pdf.Net.PdfDocument.Load(pdfBytes);
                int injected = PdfUtility.InjectOrphanTransparencyObject(doc, customBytes);
                if (injected == 0) return null;

                using var modified = new MemoryStream();
                PdfLibraryMark.SaveWithoutLibraryMark(doc, modified, SaveFlags.NoIncremental);
                return modified.ToArray();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.TryFetchTransparencyFixtureBytes"));
                return null;
            }
        }

        /// <summary>
        /// Returns a problem description or null. On an exception it returns fixed text, which is
        /// never null, so the caller keeps SuccessWithErrors.
        /// </summary>
        private static string CheckConvertedOutput(string outputPath)
        {
            try
            {
                using (var doc = Patagames.Pdf.Net.PdfDocument.Load(File.ReadAllBytes(outputPath)))
                {
                    return PdfUtility.FindOutputIntentProblem(doc);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.CheckConvertedOutput"));
                return "Prüfung der PDF/A-Ausgabe fehlgeschlagen";
            }
        }

        /// <summary>
        /// Overload for callers that don't need the notices.
        /// </summary>
        internal static string ConvertToPdfA(string filePath, int compatibilityLevel)
        {
            string notices;
            return ConvertToPdfA(filePath, compatibilityLevel, out notices);
        }

        /// <summary>
        /// Returns null on success and error text otherwise; notices are filled only on success.
        /// </summary>
        internal static string ConvertToPdfA(string filePath, int compatibilityLevel, out string notices)
        {
            notices = string.Empty;
            PdfCompatibility? mapped = MapCompatibility(compatibilityLevel);
            if (!mapped.HasValue)
            {
                return $"Level {compatibilityLevel}";
            }
            PdfCompatibility compatibility = mapped.Value;

            // Timestamps are read before conversion and restored after the move, so replacing the
            // file leaves them as they were.
            DateTime created = File.GetCreationTimeUtc(filePath);
            DateTime modified = File.GetLastWriteTimeUtc(filePath);
            string tempPath = FileHelper.GetTempPathBesideTarget(filePath);
            try
            {
                var result = CallConversion(filePath, tempPath, compatibility);
                if (!result.IsSuccess())
                {
                    return result.ErrorMessage;
                }

                // The original is replaced only after a successful result; on any failure it stays
                // untouched.
                FileHelper.MoveReplacing(tempPath, filePath);
                File.SetCreationTimeUtc(filePath, created);
                File.SetLastWriteTimeUtc(filePath, modified);
                notices = result.Notices ?? string.Empty;
                return null;
            }
            finally
            {
                // Runs on every path, including exceptions, so no temp file is left beside the
                // target.
                if (File.Exists(tempPath))
                {
                    FileHelper.TryDeleteFile(tempPath, out _);
                }
            }
        }

        /// <summary>
        /// Messages mentioning XMP are only logged and never shown. Any message containing
        /// "Transparen" becomes one fixed notice, and duplicates are dropped. Example: ["XMP a",
        /// "Transparency b", "Transparency c", "Font d"] gives "&lt;transparency notice&gt;; Font
        /// d".
        /// </summary>
        internal static string BuildUserNotices(IEnumerable<string> messages, string fileName)
        {
            var notices = new List<string>();
            foreach (string message in messages)
            {
                if (message.IndexOf("XMP", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    DiagnosticLogger.Log("GaF-Diagnose: '" + fileName + "': " + message);
                }
                else
                {
                    string notice = message.IndexOf("Transparen", StringComparison.OrdinalIgnoreCase) >= 0
                        ? SharedGlobalStrings.HinweisPdfATransparenzEntfernt
                        : message;
                    if (!notices.Contains(notice))
                    {
                        notices.Add(notice);
                    }
                }
            }
            return string.Join("; ", notices);
        }

        /// <summary>
        /// Clears custom properties and turns empty Author, Title, Subject and Keywords into null.
        /// It returns a new stream at position 0 only when something changed, otherwise null, and
        /// the finally block needs a seekable source.
        /// </summary>
        private static MemoryStream CleanDocumentInfo(Stream source)
        {
            try
            {
                using (var processor = new PdfDocumentProcessor())
                {
                    processor.LoadDocument(source);
                    // Counts as changed if any custom properties existed before they are cleared.
                    bool changed = processor.Document.CustomProperties.Count > 0;
                    processor.Document.CustomProperties.Clear();
                    var document = processor.Document;
                    if (document.Author == string.Empty)
                    {
                        document.Author = null;
                        changed = true;
                    }
                    if (document.Title == string.Empty)
                    {
                        document.Title = null;
                        changed = true;
                    }
                    if (document.Subject == string.Empty)
                    {
                        document.Subject = null;
                        changed = true;
                    }
                    if (document.Keywords == string.Empty)
                    {
                        document.Keywords = null;
                        changed = true;
                    }
                    if (!changed)
                    {
                        return null;
                    }

                    var cleaned = new MemoryStream();
                    processor.SaveDocument(cleaned);
                    cleaned.Position = 0;
                    return cleaned;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.CleanDocumentInfo"));
                return null;
            }
            finally
            {
                // Resetting here lets the caller reuse source when null is returned, including
                // after an exception.
                source.Position = 0;
            }
        }

        /// <summary>
        /// Path overload; read failures are logged and yield null, meaning the file is left as it
        /// is.
        /// </summary>
        private static byte[] StripForeignXmpNamespace(string sourcePath)
        {
            try
            {
                return StripForeignXmpNamespace(PDFDataProvider.GetPDFFileBytes(sourcePath, out _));
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.StripForeignXmpNamespace"));
                return null;
            }
        }

        /// <summary>
        /// Returns the rewritten PDF, or null to mean "leave unchanged": null is returned for
        /// missing or unloadable bytes, no catalog Metadata, no matching XMP content or any
        /// exception.
        /// </summary>
        private static byte[] StripForeignXmpNamespace(byte[] pdfBytes)
        {
            try
            {
                if (pdfBytes == null || pdfBytes.AsSpan().IndexOf(_pdfHeaderBytes) < 0)
                {
                    return null;
                }

                using (var doc = Patagames.Pdf.Net.PdfDocument.Load(pdfBytes))
                {
                    if (doc.Root == null || !doc.Root.ContainsKey("Metadata"))
                    {
                        return null;
                    }
                    var metadata = doc.Root["Metadata"].As<PdfTypeStream>(true);
                    if (metadata == null)
                    {
                        return null;
                    }

                    string xmp = metadata.DecodedText ?? string.Empty;
                    // Acts only when the XMP text contains "%PDF-" and has no pdfaExtension entry;
                    // otherwise the packet is left alone.
                    if (!xmp.Contains("%PDF-") || xmp.Contains("pdfaExtension"))
                    {
                        return null;
                    }

                    if (!TryRemoveNamespace(xmp, out string cleanedXmp, out string[] removedNames))
                    {
                        return null;
                    }

                    metadata.SetContent(System.Text.Encoding.UTF8.GetBytes(cleanedXmp), false);

                    // Info dictionary keys with the same local names as the removed XMP entries
                    // are deleted as well, so both metadata sources stay in step.
                    if (doc.Trailer != null && doc.Trailer.ContainsKey("Info"))
                    {
                        var info = doc.Trailer["Info"].As<PdfTypeDictionary>(true);
                        if (info != null)
                        {
                            foreach (string name in removedNames)
                            {
                                if (info.ContainsKey(name))
                                {
                                    info.Remove(name);
                                }
                            }
                        }
                    }

                    using (var output = new MemoryStream())
                    {
                        // Saved as a full non-incremental rewrite, so the result holds a single
                        // revision.
                        PdfLibraryMark.SaveWithoutLibraryMark(doc, output, SaveFlags.NoIncremental);
                        return output.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.StripForeignXmpNamespace"));
                return null;
            }
        }

        /// <summary>
        /// Walks every indirect object. For Square, Circle and FreeText annotations that have CA
        /// but no AP, or an AP without N, R and D, it removes CA. It returns the rewritten PDF, or
        /// null if nothing was removed or an exception occurred.
        /// </summary>
        private static byte[] RemoveOpacityFromAnnotationsWithoutAppearance(byte[] pdfBytes)
        {
            try
            {
                if (pdfBytes == null)
                {
                    return null;
                }

                using (var doc = Patagames.Pdf.Net.PdfDocument.Load(pdfBytes))
                {
                    PdfIndirectList objects = PdfIndirectList.FromPdfDocument(doc);
                    int removed = 0;
                    for (int objectNumber = 1; objectNumber <= objects.LastObjectNum; objectNumber++)
                    {
                        PdfTypeBase obj;
                        try
                        {
                            // Objects that fail to load are skipped instead of aborting the scan.
                            obj = objects[objectNumber];
                        }
                        catch
                        {
                            continue;
                        }

                        // Streams are excluded even though they carry a dictionary, so only plain
                        // dictionary objects are examined.
                        if (obj == null || obj.Is<PdfTypeStream>() || !obj.Is<PdfTypeDictionary>())
                        {
                            continue;
                        }

                        var dict = obj.As<PdfTypeDictionary>(false);
                        if (dict == null || !dict.ContainsKey("CA") || GetName(dict, "Type") != "Annot")
                        {
                            continue;
                        }

                        string subtype = GetName(dict, "Subtype");
                        if (subtype != "Square" && subtype != "Circle" && subtype != "FreeText")
                        {
                            continue;
                        }

                        var appearance = dict.ContainsKey("AP") ? dict["AP"]?.As<PdfTypeDictionary>(false) : null;
                        if (appearance == null
                            || (!appearance.ContainsKey("N") && !appearance.ContainsKey("R") && !appearance.ContainsKey("D")))
                        {
                            dict.Remove("CA");
                            removed++;
                        }
                    }

                    if (removed == 0)
                    {
                        return null;
                    }

                    using (var output = new MemoryStream())
                    {
                        PdfLibraryMark.SaveWithoutLibraryMark(doc, output, SaveFlags.NoIncremental);
                        return output.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "PdfAConverter.RemoveOpacityFromAnnotationsWithoutAppearance"));
                return null;
            }
        }

        /// <summary>
        /// Returns the name value, or null when the key is missing or its value is not a name
        /// object.
        /// </summary>
        private static string GetName(PdfTypeDictionary dict, string key)
        {
            if (!dict.ContainsKey(key))
            {
                return null;
            }
            return dict[key]?.As<PdfTypeName>(false)?.Value;
        }

        /// <summary>
        /// Takes the first xmpmeta element (lazy match, up to the first closing tag), removes
        /// elements and attributes in the "%PDF-" namespace and returns their distinct local names.
        /// Text outside the packet is kept as it is, and the packet is reserialized unformatted.
        /// Malformed XML makes XDocument.Parse throw, which the callers catch.
        /// </summary>
        internal static bool TryRemoveNamespace(string xmp, out string cleanedXmp, out string[] removedNames)
        {
            cleanedXmp = xmp;
            removedNames = Array.Empty<string>();

            Match match = Regex.Match(xmp, @"<x:xmpmeta[\s\S]*?</x:xmpmeta>");
            if (!match.Success)
            {
                return false;
            }

            XDocument packet = XDocument.Parse(match.Value, System.Xml.Linq.LoadOptions.PreserveWhitespace);
            XNamespace foreignNamespace = "%PDF-";
            // Both lists are materialized before any removal, so removing nodes does not disturb
            // the enumeration of Descendants.
            List<XElement> elements = packet.Descendants()
                .Where(element => element.Name.Namespace == foreignNamespace)
                .ToList();
            List<XAttribute> attributes = packet.Descendants().Attributes()
                .Where(attribute => attribute.Name.Namespace == foreignNamespace)
                .ToList();
            // Nothing to remove yields false, with the original text and an empty name array.
            if (elements.Count == 0 && attributes.Count == 0)
            {
                return false;
            }

            // An element and an attribute with the same local name yield that name only once.
            removedNames = elements.Select(element => element.Name.LocalName)
                .Concat(attributes.Select(attribute => attribute.Name.LocalName))
                .Distinct()
                .ToArray();
            elements.ForEach(element => element.Remove());
            attributes.ForEach(attribute => attribute.Remove());

            cleanedXmp = xmp.Substring(0, match.Index)
                + packet.ToString(System.Xml.Linq.SaveOptions.DisableFormatting)
                + xmp.Substring(match.Index + match.Length);
            return true;
        }

        /// <summary>
        /// Result of one conversion attempt; ErrorMessage and Notices default to empty strings, so
        /// callers can join or show them without null checks.
        /// </summary>
        internal sealed class ConversionAttemptResult
        {
            internal PdfConversionStatus Status;
            internal bool TransparencyOnly;
            internal string ErrorMessage = string.Empty;
            internal string Notices = string.Empty;

            /// <summary>
            /// Only Success and SuccessWithWarnings count; SuccessWithErrors and Failed are both
            /// rejections.
            /// </summary>
            internal bool IsSuccess()
            {
                return Status == PdfConversionStatus.Success || Status == PdfConversionStatus.SuccessWithWarnings;
            }
        }
    }
}
