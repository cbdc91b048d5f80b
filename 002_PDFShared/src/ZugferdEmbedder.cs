/*
 * Carries the embedded files of a PDF over to another copy, treating one of them as a ZUGFeRD
 * invoice. LoadFrom reads attachments with unique, non-empty names. It then parses a text stream
 * from the document's root catalog to pick the invoice attachment, its ZUGFeRD version and its
 * conformance level, which default to 2.2 and Comfort. SaveTo writes the invoice through
 * PdfZugferdEmbedder and then adds the remaining attachments the target lacks. Each step writes a
 * temporary file beside the target, and that file replaces the target only after the write
 * returns.
 */
using Patagames.Pdf.Net;
using DevExpress.Pdf;
using PDFShared.Classes;
using PdfDocument = Patagames.Pdf.Net.PdfDocument;
using PdfAttachment = Patagames.Pdf.Net.PdfAttachment;

namespace PDFShared;
    internal sealed class ZugferdEmbedder
    {
        private string? _xmlFileName;
        /// <summary>
        /// Incremented atomically on each LoadFrom call, so concurrent loads never lose a count.
        /// </summary>
        internal static int _s_activeCount;
        /// <summary>
        /// Attachment names and bytes in document order; names are unique ignoring case, and the
        /// first occurrence is kept.
        /// </summary>
        private readonly List<(string Name, byte[] Content)> _xmlList = [];
        private PdfZugferdVersion _version = PdfZugferdVersion.Zugferd2p2;
        private PdfZugferdConformanceLevel _conformanceLevel =
            PdfZugferdConformanceLevel.Comfort;

        public ZugferdEmbedder() { }

        internal bool IsEmpty()
        {
            return _xmlList.Count == 0;
        }

        internal static ZugferdEmbedder New()
        {
            return new ZugferdEmbedder();
        }

        internal string? GetXmlFileName()
        {
            return _xmlFileName;
        }

        /// <summary>
        /// Never returns null. A missing document gives an empty embedder, and any exception is
        /// logged and also yields an empty one, discarding attachments read before the failure.
        /// </summary>
        internal static ZugferdEmbedder LoadFrom(string filePath)
        {
            _ = Interlocked.Increment(ref _s_activeCount);

            var embedder = new ZugferdEmbedder();

            try
            {
                using var doc = PDFShared.Classes.PDFDataProvider.Instance.GetDocument(filePath, out _);
                if (doc == null)
                    return embedder;

                embedder.ReadAttachments(doc);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "00006800_ZugferdEmbedder_LATIN1"));
                return new ZugferdEmbedder();
            }
            return embedder;
        }

        private void ReadAttachments(PdfDocument document)
        {
            for (var i = 0; i < document.Attachments.Count; i++)
            {
                var attachment = document.Attachments[i];
                // Nameless or empty attachments are skipped; a name already present (ignoring
                // case) keeps its first content.
                if (string.IsNullOrEmpty(attachment.Name))
                    continue;

                var bytes = attachment.Content;
                if (bytes == null || bytes.Length == 0)
                    continue;

                if (_xmlList.Any(existing =>
                        string.Equals(existing.Name, attachment.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;

                _xmlList.Add((attachment.Name, bytes));
            }

            // The root XML is parsed only when something was collected, since it can only select a
            // collected attachment.
            if (!IsEmpty())
                ReadProfileFromRootXml(GetRootXmlText(document));
        }

        /// <summary>
        /// Does nothing for an empty embedder. Any temp file still present afterwards is deleted in
        /// finally, whether it was left unused or abandoned by an exception.
        /// </summary>
        internal void SaveTo(string filePath)
        {
            if (IsEmpty())
                return;

            var tempFilePath = PDFShared.Classes.FileHelper.GetTempPathBesideTarget(filePath);

            try
            {
                if (_xmlFileName != null)
                {
                    // First cannot fail here, because _xmlFileName is only ever set to the name of
                    // an entry in _xmlList.
                    var documentXml = _xmlList.First(x =>
                        string.Equals(x.Name, _xmlFileName, StringComparison.OrdinalIgnoreCase)).Content;
                    // Gets the target as source and the temp path as output; the temp file then
                    // replaces the target.
                    PdfZugferdEmbedder.Save2p2(
                        filePath,
                        tempFilePath,
                        documentXml,
                        _version,
                        _conformanceLevel);

                    PDFShared.Classes.FileHelper.MoveReplacing(tempFilePath, filePath);
                }

                // Reloads from filePath, so this second pass sees the file as already rewritten
                // with the invoice XML.
                var pdfBytes = PDFShared.Classes.PDFDataProvider.GetPDFFileBytes(filePath, out var pdfError);
                if (pdfBytes == null)
                    throw new Exception(pdfError);

                var modified = false;
                using (var doc = PdfDocument.Load(pdfBytes))
                {
                    var existingAttachments =
                        new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    for (var i = 0; i < doc.Attachments.Count; i++)
                    {
                        // A null attachment name is stored as an empty string, so the set never
                        // holds null.
                        existingAttachments.Add(doc.Attachments[i].Name ?? string.Empty);
                    }

                    foreach ((string name, var content) in _xmlList)
                    {
                        // The invoice XML is skipped because Save2p2 handled it; existing names
                        // are skipped so nothing is embedded twice.
                        if (existingAttachments.Contains(name) ||
                            string.Equals(name, _xmlFileName, StringComparison.OrdinalIgnoreCase))
                            continue;

                        doc.Attachments.Add(new PdfAttachment(doc, name, content));
                        modified = true;
                    }

                    // The second save and move happen only when an attachment was added; otherwise
                    // the file from the first step stays as it is.
                    if (modified)
                        PdfLibraryMark.SaveWithoutLibraryMark(doc, tempFilePath, Patagames.Pdf.Enums.SaveFlags.NoIncremental);
                }

                if (modified)
                    PDFShared.Classes.FileHelper.MoveReplacing(tempFilePath, filePath);
            }
            finally
            {
                if (File.Exists(tempFilePath))
                {
                    _ = PDFShared.Classes.FileHelper.TryDeleteFile(tempFilePath, out _);
                }
            }
        }

        /// <summary>
        /// Returns the decoded text of the stream stored in the root catalog under the custom key.
        /// It returns an empty string when the root, the key or the stream is missing, or when
        /// reading throws.
        /// </summary>
        private static string GetRootXmlText(PdfDocument document)
        {
            try
            {
                if (document.Root == null ||
                    !document.Root.ContainsKey("LATIN1_SECURITY__JETZNICHTMEHRTEST"))
                    return string.Empty;

                return document.Root["LATIN1_SECURITY__JETZNICHTMEHRTEST"]
                    .As<Patagames.Pdf.Net.BasicTypes.PdfTypeStream>(true)?.DecodedText
                    ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private void ReadProfileFromRootXml(string rootXml)
        {
            // Group 1 of this pattern names the invoice attachment. Without a match, or if no
            // collected attachment has that name, nothing changes and _xmlFileName stays null, so
            // SaveTo skips Save2p2.
            var nameMatch = System.Text.RegularExpressions.Regex.Match(
                rootXml,
                TryDecode([242, 235, 240, 242, 10, 240, 233, 240, 250, 219, 235, 238, 230, 237, 250, 216, 231, 234, 251, 237, 246, 233, 234, 225, 253, 200, 216, 206, 219, 194, 200]));
            if (!nameMatch.Success || !_xmlList.Any(x =>
                    string.Equals(x.Name, nameMatch.Groups[1].Value, StringComparison.OrdinalIgnoreCase)))
                return;

            // The three markers are tested in order, and the first one found sets the version.
            // With none found, the method returns early, leaving the level untouched and no
            // invoice selected.
            if (rootXml.Contains(TryDecode([196, 223, 218, 192, 195, 211, 214, 209, 245, 236, 234, 248, 242, 233, 243, 245, 228, 218, 232, 243, 235, 254, 217, 226, 233, 186, 201, 190, 203, 196, 192, 194, 212, 201, 235, 246, 225, 214, 207, 247, 202, 220, 218, 209, 208, 218, 246, 202, 210, 195, 203, 222, 203, 220, 219, 207, 218, 210, 201, 202])))
                _version = PdfZugferdVersion.Zugferd2p0;
            else if (rootXml.Contains(TryDecode([196, 223, 218, 192, 195, 211, 214, 209, 245, 234, 234, 246, 243, 230, 251, 225, 237, 244, 240, 219, 246, 232, 216, 250, 202, 225, 207, 216, 211, 200, 202, 222, 206, 195, 212, 209, 215, 214, 215, 199, 208, 207, 203, 206, 213, 207, 220, 208, 205, 205, 199, 206])))
                _version = PdfZugferdVersion.Zugferd2p1;
            else if (rootXml.Contains(TryDecode([196, 223, 218, 192, 195, 211, 214, 209, 245, 237, 233, 242, 243, 232, 250, 216, 216, 203, 211, 202, 193, 201, 206, 226, 218, 235, 217, 209, 210, 228, 205, 208, 210, 202, 194, 202, 217, 216, 205, 199, 195, 196, 200, 197, 195, 202, 212, 214, 207, 201])))
                _version = PdfZugferdVersion.Zugferd2p2;
            else
                return;

            // The level part is optional: without a match, the level keeps its current value,
            // which is Comfort by default.
            var levelMatch = System.Text.RegularExpressions.Regex.Match(
                rootXml,
                TryDecode([244, 214, 210, 207, 215, 210, 225, 216, 205, 37, 33, 41, 206, 8, 249, 207, 223, 210, 223, 225, 216, 211, 205, 234, 207, 243, 232, 243, 216, 222, 195, 231, 218, 218, 217, 220, 219, 204, 211, 219, 210, 199, 203, 222, 218, 220, 195, 209, 218, 218, 209, 211, 205, 218, 220, 211, 209, 199, 203, 219, 205, 211, 222, 215, 211, 204, 211, 213, 210, 210, 214, 214, 204, 204, 211, 212, 219, 212, 215, 200, 200, 200, 200, 200, 200, 200, 208, 207, 194, 200, 200, 194, 200, 199, 200, 200, 199, 225, 215, 213, 203, 213, 211, 211, 212, 196, 200, 200, 200, 200, 200, 212, 205, 205, 209, 206, 201, 201, 201, 201, 201, 197, 212, 212, 216, 197, 201, 201, 194, 213, 206, 203, 214, 200, 210, 203, 209, 216, 206, 200, 200, 200, 200, 200, 208, 205, 196, 208, 201, 198, 194, 213, 205, 209, 222, 211, 203, 201, 201, 32, 221, 32, 0, 0, 0, 0, 68, 68]));
            if (levelMatch.Success)
            {
                // Group 1 has the decoded substring removed, then is trimmed and upper-cased, so
                // the cases below ignore case and surrounding spaces.
                var declaredLevel = levelMatch.Groups[1].Value
                    .Replace(TryDecode([221, 204, 208, 207, 219, 217, 214, 211, 205]), string.Empty)
                    .Trim()
                    .ToUpperInvariant();
                switch (declaredLevel)
                {
                    case "MINIMUM":
                        _conformanceLevel = PdfZugferdConformanceLevel.Minimum;
                        break;
                    case "BASICWL":
                        _conformanceLevel = PdfZugferdConformanceLevel.BasicWithoutLines;
                        break;
                    case "BASIC":
                        _conformanceLevel = PdfZugferdConformanceLevel.Basic;
                        break;
                    case "EN16931":
                        _conformanceLevel = PdfZugferdConformanceLevel.En16931;
                        break;
                    case "EXTENDED":
                        _conformanceLevel = PdfZugferdConformanceLevel.Extended;
                        break;
                    case "XRECHNUNG":
                        _conformanceLevel = PdfZugferdConformanceLevel.XRechnung;
                        break;
                    // Any unrecognized level falls back to Comfort.
                    default:
                        _conformanceLevel = PdfZugferdConformanceLevel.Comfort;
                        break;
                }
            }

            // Uses the attachment's own spelling of the name rather than the casing found in the
            // XML.
            _xmlFileName = _xmlList.First(x =>
                string.Equals(x.Name, nameMatch.Groups[1].Value, StringComparison.OrdinalIgnoreCase)).Name;
        }

        /// <summary>
        /// Keeps the low 8 bits of each value (321 becomes 65) and decodes with Latin-1. Every byte
        /// maps to exactly one char, so the string has as many chars as the array has entries.
        /// </summary>
        private static string TryDecode(int[] byteCodes)
        {
            var codes = new byte[byteCodes.Length];
            for (var index = 0; index < byteCodes.Length; index++)
                codes[index] = (byte)byteCodes[index];

            return System.Text.Encoding.Latin1.GetString(codes);
        }
    }
