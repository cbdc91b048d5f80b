// Part of the DevExpress stand-in: writes plain text as a PDF in the standard Courier font (the
// RichEdit and Spreadsheet stand-ins render their documents as text through it). No library is
// needed; layout, images and other fonts are not kept (README).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DevExpress
{
    internal static class TextPdf
    {
        // A4 in points; margins and font size in points.
        internal static void Write(string path, string text, float left, float right, float top, float bottom, float fontSize)
        {
            const float width = 595f, height = 842f;
            float lineHeight = fontSize * 1.2f;
            int perLine = Math.Max(1, (int)((width - left - right) / (fontSize * 0.6f)));
            int perPage = Math.Max(1, (int)((height - top - bottom) / lineHeight));

            var lines = new List<string>();
            foreach (string raw in (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                string line = ExpandTabs(raw);
                do
                {
                    lines.Add(line.Length > perLine ? line.Substring(0, perLine) : line);
                    line = line.Length > perLine ? line.Substring(perLine) : string.Empty;
                }
                while (line.Length > 0);
            }

            var pages = new List<string>();
            for (int first = 0; first < Math.Max(1, lines.Count); first += perPage)
            {
                var content = new StringBuilder();
                content.Append("BT /F1 ").Append(Num(fontSize)).Append(" Tf ").Append(Num(lineHeight)).Append(" TL ")
                    .Append(Num(left)).Append(' ').Append(Num(height - top - fontSize)).Append(" Td\n");
                for (int i = first; i < Math.Min(lines.Count, first + perPage); i++)
                    content.Append('(').Append(Escape(lines[i])).Append(") Tj T*\n");
                pages.Add(content.Append("ET").ToString());
            }

            // Objects: 1 catalog, 2 pages, 3 font, then a page and its content for each page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"
            };
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + pages[i].Length + " >>\nstream\n" + pages[i] + "\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer << /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(path, Latin.GetBytes(pdf.ToString()));
        }

        // Windows-1252, the WinAnsiEncoding of the standard fonts.
        internal static readonly Encoding Latin = Encoding.GetEncoding(1252);

        internal static string Num(double value)
        {
            return value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static string ExpandTabs(string line)
        {
            var result = new StringBuilder();
            foreach (char c in line)
            {
                if (c == '\t')
                    result.Append(' ', 8 - result.Length % 8);
                else if (!char.IsControl(c))
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}
