// Stand-in for DevExpress.XtraRichEdit's RichEditDocumentServer, with the members the code calls. It
// keeps the document as plain text (HTML, Word XML and RTF reduced to their text) and writes it as a
// plain-text PDF (TextPdf); layout, fonts and images are not kept, and binary .doc files are not read
// (README).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        Html
    }

    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; } = new Document();

        public string Text
        {
            get => Document.Content.ToString();
            set => Document.Content.Clear().Append(value);
        }

        public void LoadDocument(byte[] buffer, DocumentFormat format)
        {
            Text = Document.HtmlToText(Encoding.UTF8.GetString(buffer));
        }

        public void LoadDocument(string path)
        {
            Text = Document.ReadText(path);
        }

        public void ExportToPdf(string path)
        {
            SectionMargins margins = Document.Sections[0].Margins;
            TextPdf.Write(path, Text, Points(margins.Left), Points(margins.Right), Points(margins.Top), Points(margins.Bottom),
                Document.DefaultCharacterProperties.FontSize ?? 11f);
        }

        private static float Points(float documents)
        {
            return documents * 72f / Office.Utils.Units.DocumentsPerInch;
        }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class Document
    {
        internal readonly StringBuilder Content = new StringBuilder();

        public CharacterPropertiesBase DefaultCharacterProperties { get; } = new CharacterPropertiesBase();

        public SectionCollection Sections { get; } = new SectionCollection { new Section() };

        public void AppendDocumentContent(string path)
        {
            Content.Append(ReadText(path));
        }

        // The text of a file: HTML and Word XML by their markup, RTF without its control words, any
        // other file as text.
        internal static string ReadText(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".htm":
                case ".html":
                case ".mht":
                    return HtmlToText(File.ReadAllText(path));
                case ".docx":
                case ".docm":
                case ".dotx":
                case ".dotm":
                    using (ZipArchive zip = ZipFile.OpenRead(path))
                    using (Stream part = zip.GetEntry("word/document.xml").Open())
                        return WordXmlToText(XDocument.Load(part));
                case ".xml":
                    return WordXmlToText(XDocument.Load(path));
                case ".rtf":
                    return RtfToText(File.ReadAllText(path, TextPdf.Latin));
                case ".doc":
                case ".dot":
                case ".dotb":
                    throw new NotSupportedException("Binary Word files cannot be read by this build.");
                default:
                    return File.ReadAllText(path);
            }
        }

        internal static string HtmlToText(string html)
        {
            string text = Regex.Replace(html, @"<(head|style|script)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|tr|li|h[1-6]|table)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty)).Trim();
        }

        // Paragraphs (w:p) as lines, text runs (w:t), tabs and breaks.
        private static string WordXmlToText(XDocument document)
        {
            var lines = new List<string>();
            foreach (XElement paragraph in document.Descendants().Where(e => e.Name.LocalName == "p"))
            {
                lines.Add(string.Concat(paragraph.Descendants().Select(e =>
                    e.Name.LocalName == "t" ? e.Value : e.Name.LocalName == "tab" ? "\t" : e.Name.LocalName == "br" ? "\n" : string.Empty)));
            }
            return lines.Count > 0 ? string.Join("\n", lines) : document.Root?.Value ?? string.Empty;
        }

        private static string RtfToText(string rtf)
        {
            string text = Regex.Replace(rtf.Replace("\r", string.Empty).Replace("\n", string.Empty),
                @"\{\\\*[^{}]*\}|\{\\(fonttbl|colortbl|stylesheet|info)[^{}]*(\{[^{}]*\}[^{}]*)*\}", string.Empty);
            text = Regex.Replace(text, @"\\(par|line)\b ?", "\n");
            text = Regex.Replace(text, @"\\tab\b ?", "\t");
            text = Regex.Replace(text, @"\\'([0-9a-fA-F]{2})", m => TextPdf.Latin.GetString(new[] { System.Convert.ToByte(m.Groups[1].Value, 16) }));
            return Regex.Replace(text, @"\\([{}\\])|\\[a-zA-Z]+-?\d* ?|[{}]", m => m.Groups[1].Value).Trim();
        }
    }

    public class CharacterPropertiesBase
    {
        public string FontName { get; set; }

        public float? FontSize { get; set; }
    }

    public class SectionCollection : List<Section>
    {
    }

    public class Section
    {
        public SectionMargins Margins { get; } = new SectionMargins();
    }

    // In documents units (Units); one inch each by default.
    public class SectionMargins
    {
        public float Left { get; set; } = Office.Utils.Units.DocumentsPerInch;

        public float Right { get; set; } = Office.Utils.Units.DocumentsPerInch;

        public float Top { get; set; } = Office.Utils.Units.DocumentsPerInch;

        public float Bottom { get; set; } = Office.Utils.Units.DocumentsPerInch;
    }
}

namespace DevExpress.Office.Utils
{
    public static class Units
    {
        // The stand-in's documents unit: 1/300 inch.
        internal const float DocumentsPerInch = 300f;

        public static float MillimetersToDocumentsF(float value)
        {
            return value * DocumentsPerInch / 25.4f;
        }
    }
}
