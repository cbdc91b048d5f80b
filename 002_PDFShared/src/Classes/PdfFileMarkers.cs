using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    /// <summary>
    /// Reads from the raw bytes of a PDF file, without opening it as a document, whether it is
    /// signed, encrypted or marked as PDF/A (XMP pdfaid:part).
    /// </summary>
    public static class PdfFileMarkers
    {
        public struct Result
        {
            public bool IsSigned;
            public bool IsEncrypted;

            /// <summary>
            /// The PDF/A part (1 to 4), or 0 when the file carries no PDF/A marker.
            /// </summary>
            public int PdfAPart;
        }

        private static readonly Regex PdfAPartPattern = new Regex(@"pdfaid:part\s*=\s*[""'](\d)[""']|<pdfaid:part>\s*(\d)\s*</pdfaid:part>");

        /// <summary>
        /// The markers of the file; none when it cannot be read.
        /// </summary>
        public static Result Scan(string path)
        {
            var result = new Result();
            try
            {
                // Latin-1 keeps every byte as one character, so offsets and keywords stay intact.
                string content = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(path));

                result.IsSigned = content.Contains("/ByteRange") && Regex.IsMatch(content, @"/(Type|FT)\s*/Sig\b");
                result.IsEncrypted = Regex.IsMatch(content, @"/Encrypt\s+\d+\s+\d+\s+R|/Encrypt\s*<<");

                Match match = PdfAPartPattern.Match(content);
                if (match.Success)
                    result.PdfAPart = int.Parse(match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value);
            }
            catch (IOException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
            }
            return result;
        }
    }
}
