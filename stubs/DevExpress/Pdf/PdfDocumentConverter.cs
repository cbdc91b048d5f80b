// Stand-in for DevExpress.Pdf's PdfDocumentConverter and its report, with the members the code calls.
// The PDF/A conversion is handed to Debian's ghostscript (pdfwrite with -dPDFA and an sRGB output
// intent); what ghostscript prints becomes the report's issues (README).
using System.Collections.Generic;
using System.IO;

namespace DevExpress.Pdf
{
    public enum PdfCompatibility
    {
        PdfA1b,
        PdfA2b,
        PdfA3b
    }

    public enum PdfConversionStatus
    {
        Success,
        SuccessWithWarnings,
        SuccessWithErrors,
        Failed
    }

    public enum PdfConversionIssueSeverity
    {
        Information,
        Warning,
        Error
    }

    public class PdfConversionIssue
    {
        internal PdfConversionIssue(PdfConversionIssueSeverity severity, string message)
        {
            Severity = severity;
            Message = message;
        }

        public PdfConversionIssueSeverity Severity { get; }

        public string Message { get; }
    }

    public class PdfConversionReport
    {
        internal PdfConversionReport(IList<PdfConversionIssue> issues)
        {
            Issues = issues;
            ConversionStatus = issues.Any(i => i.Severity == PdfConversionIssueSeverity.Error && i.Message != TransparencyMessage)
                ? PdfConversionStatus.Failed
                : issues.Any(i => i.Severity == PdfConversionIssueSeverity.Error) ? PdfConversionStatus.SuccessWithErrors
                : issues.Any(i => i.Severity == PdfConversionIssueSeverity.Warning) ? PdfConversionStatus.SuccessWithWarnings
                : PdfConversionStatus.Success;
        }

        // The text of the issue raised when ghostscript reports transparency.
        internal const string TransparencyMessage = "The document contains transparency, which this PDF/A level does not allow.";

        public PdfConversionStatus ConversionStatus { get; }

        public IList<PdfConversionIssue> Issues { get; }
    }

    public class PdfDocumentConverter : IDisposable
    {
        private readonly byte[] _input;
        private byte[] _output;

        public PdfDocumentConverter(Stream stream, string password, bool leaveOpen)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            _input = copy.ToArray();
            if (!leaveOpen)
                stream.Dispose();
        }

        public PdfConversionReport ConversionReport { get; private set; }

        public void Convert(PdfCompatibility compatibility)
        {
            string folder = Path.Combine(Path.GetTempPath(), "pdfa_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string input = Path.Combine(folder, "in.pdf"), output = Path.Combine(folder, "out.pdf");
                string prefix = Path.Combine(folder, "pdfa_def.ps");
                string profile = FindRgbProfile();
                File.WriteAllBytes(input, _input);
                // The output intent ghostscript's PDF/A mode needs, as pdfmarks.
                File.WriteAllText(prefix, "%!\n[/_objdef {icc_PDFA} /type /stream /OBJ pdfmark\n[{icc_PDFA} << /N 3 >> /PUT pdfmark\n"
                    + "[{icc_PDFA} (" + profile + ") (r) file /PUT pdfmark\n[/_objdef {OutputIntent_PDFA} /type /dict /OBJ pdfmark\n"
                    + "[{OutputIntent_PDFA} << /Type /OutputIntent /S /GTS_PDFA1 /DestOutputProfile {icc_PDFA} /OutputConditionIdentifier (sRGB) >> /PUT pdfmark\n"
                    + "[{Catalog} << /OutputIntents [ {OutputIntent_PDFA} ] >> /PUT pdfmark\n");

                int level = compatibility == PdfCompatibility.PdfA1b ? 1 : compatibility == PdfCompatibility.PdfA2b ? 2 : 3;
                int exitCode = Ghostscript.Run(out string messages, "-q", "-dPDFA=" + level, "-dBATCH", "-dNOPAUSE", "-dNOOUTERSAVE",
                    "-sColorConversionStrategy=RGB", "-sDEVICE=pdfwrite", "-dPDFACompatibilityPolicy=1",
                    "--permit-file-read=" + profile, "-sOutputFile=" + output, prefix, input);

                var issues = new List<PdfConversionIssue>();
                foreach (string line in messages.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
                {
                    issues.Add(line.IndexOf("ransparen", StringComparison.OrdinalIgnoreCase) >= 0
                        ? new PdfConversionIssue(PdfConversionIssueSeverity.Error, PdfConversionReport.TransparencyMessage)
                        : new PdfConversionIssue(PdfConversionIssueSeverity.Warning, line));
                }
                _output = exitCode == 0 && File.Exists(output) ? File.ReadAllBytes(output) : null;
                if (_output == null)
                    issues.Add(new PdfConversionIssue(PdfConversionIssueSeverity.Error, "Ghostscript could not convert the document (exit code " + exitCode + ")."));
                ConversionReport = new PdfConversionReport(issues);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static string FindRgbProfile()
        {
            var candidates = new List<string> { "/usr/share/color/icc/ghostscript/srgb.icc" };
            if (Directory.Exists("/usr/share/ghostscript"))
                candidates.AddRange(Directory.GetFiles("/usr/share/ghostscript", "srgb.icc", SearchOption.AllDirectories));
            return candidates.FirstOrDefault(File.Exists) ?? throw new FileNotFoundException("No sRGB ICC profile of ghostscript was found.");
        }

        public void SaveDocument(string path)
        {
            File.WriteAllBytes(path, _output ?? throw new InvalidOperationException("The document was not converted."));
        }

        public void SaveDocument(Stream stream)
        {
            byte[] output = _output ?? throw new InvalidOperationException("The document was not converted.");
            stream.Write(output, 0, output.Length);
        }

        public void Dispose()
        {
        }
    }
}
