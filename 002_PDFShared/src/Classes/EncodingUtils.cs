using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace PDFShared.Classes
{
    public class EncodingUtils
    {
        static EncodingUtils()
        {
            // Registering the code-pages provider lets GetEncoding resolve ANSI code pages such as
            // 1252; without it those calls throw on .NET 8.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// GetACP exists only on Windows; elsewhere the call throws and the culture-based fallback
        /// below is used.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetACP();
        private static System.Text.Encoding GetAnsiEncoding()
        {
            try
            {
                // Holt den aktuellen ANSI-Codepage des Systems (z. B. 1252)
                int codepage = GetACP();
                return System.Text.Encoding.GetEncoding(codepage);
            }
            catch
            {
                // Fallback, falls der Codepage nicht unterstützt wird
            }

            // Fallback, falls GetACP nicht unterstützt wird oder ein Fehler auftritt
            try
            {
                // Second attempt: the ANSI code page of the installed UI culture, used when the
                // system code page cannot be resolved.
                return System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.InstalledUICulture.TextInfo.ANSICodePage);
            }
            catch
            {
                // System.Text.Encoding.Default weist eine kritische Schwäche auf, die häufig zur Korruption von
                // Dateinamen führt:
                // Sie übernimmt standardmäßig UTF8 ohne Byteorder-Mark (BOM)
                // und erkennt damit in ANSI-codierten Dateinamen nicht-ASCII-Zeichen fälschlich als UTF-8.
                // Legacy-Applikationen, die nach wie vor strikt von der Nutzung ANSI-codierter Textinhalte ausgehen,
                // schlagen dann beim Zugriff auf solche Dateien fehl.
                // Sicherer ist eine explizite Prüfung auf BOM oder andere Heuristiken
                // und ggf. die Nutzung von UTF8-Encoding mit BOM oder ANSI für Kompatibilität.
                return new System.Text.UTF8Encoding(false);
            }
        }
        private static int GetAnsiCodePage()
        {
            // Each call repeats the GetACP lookup; the result depends on the machine the code runs
            // on.
            return GetAnsiEncoding().CodePage;
        }

        /// <summary>
        /// Nutzung von BOM-Prüfung und Heuristik (Fallback auf ANSI)
        /// </summary>
        public static System.Text.Encoding DetectEncodingWithAnsiFallback(byte[] bytes)
        {
            // Null or empty input counts as UTF-8 without BOM, so callers always get an encoding.
            if (bytes == null || bytes.Length == 0) return new System.Text.UTF8Encoding(false);

            // BOM-Prüfung
            if (bytes.Length >= 3)
            {
                // UTF-8 BOM
                if (bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
                    return new System.Text.UTF8Encoding(true);
            }
            // UTF-32 LE BOM: 0xFF 0xFE 0x00 0x00
            if (bytes.Length >= 4 && bytes[0] == 0xFF && bytes[1] == 0xFE && bytes[2] == 0x00 && bytes[3] == 0x00)
                return System.Text.Encoding.GetEncoding(12000); // UTF-32LE
                                                                // UTF-32 BE BOM: 0x00 0x00 0xFE 0xFF
            if (bytes.Length >= 4 && bytes[0] == 0x00 && bytes[1] == 0x00 && bytes[2] == 0xFE && bytes[3] == 0xFF)
                return System.Text.Encoding.GetEncoding(12001); // UTF-32BE
                                                                // UTF-16 LE BOM: 0xFF 0xFE
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
                return System.Text.Encoding.Unicode; // UTF-16 LE
                                                     // UTF-16 BE BOM: 0xFE 0xFF
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
                return System.Text.Encoding.BigEndianUnicode; // UTF-16 BE
                                                              // (UTF-8 ohne BOM): Prüfe, ob alle Bytes gültige UTF-8-Sequenzen sind
            try
            {
                // Wenn das gelingt, vermutlich UTF-8 ohne BOM
                string input = new System.Text.UTF8Encoding(false, true).GetString(bytes);
                return new System.Text.UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                // Wenn die Zeichenkette ANSI-Zeichen enthält, die nicht gültig UTF8 sind
                return GetAnsiEncoding();
            }
        }

        public enum EncodingTypes
        {
            ANSI,
            UTF8,
            UTF8WithBOM,
            UTF16LE,
            UTF16BE,
            UTF32LE,
            UTF32BE,
            UTF7,
            ASCII,
            OTHER
        }
        /// <summary>
        /// codePage is used only for OTHER; an unknown or unsupported value there makes GetEncoding
        /// throw.
        /// </summary>
        public static Encoding GetEncoding(EncodingTypes encodingType, int codePage)
        {
            return encodingType switch
            {
                EncodingTypes.ANSI => GetAnsiEncoding(),
                EncodingTypes.ASCII => System.Text.Encoding.ASCII,                                    // ASCII
                EncodingTypes.UTF8WithBOM => new System.Text.UTF8Encoding(true),                      // UTF8 mit BOM
                EncodingTypes.UTF8 => new System.Text.UTF8Encoding(false),                            // UTF8 ohne BOM
                EncodingTypes.UTF16LE => System.Text.Encoding.GetEncoding(1200),                      // Little-endian Unicode
                EncodingTypes.UTF16BE => System.Text.Encoding.GetEncoding(1201),                      // Big-endian Unicode
                EncodingTypes.UTF32LE => System.Text.Encoding.GetEncoding(12000),                     // UTF-32 LE
                EncodingTypes.UTF32BE => System.Text.Encoding.GetEncoding(12001),                     // UTF-32 BE
#pragma warning disable SYSLIB0001
                EncodingTypes.UTF7 => new System.Text.UTF7Encoding(),                                 // UTF7
#pragma warning restore SYSLIB0001
                EncodingTypes.OTHER => System.Text.Encoding.GetEncoding(codePage),                    // beliebiger Codepage
                _ => GetAnsiEncoding(),
            };
        }

        public static string GetEncodingDescription(EncodingTypes encodingType)
        {
            System.Text.EncodingInfo[] encodings = System.Text.Encoding.GetEncodings();
            return encodingType switch
            {
                EncodingTypes.ANSI => encodings.FirstOrDefault(e => e.CodePage == GetAnsiCodePage())?.DisplayName ?? SharedGlobalStrings.ANSI,
                EncodingTypes.UTF8 => encodings.FirstOrDefault(e => e.CodePage == 65001)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.UTF8WithBOM =>
                encodings.FirstOrDefault(e => e.CodePage == 65001)?.DisplayName + ", " + SharedGlobalStrings.mitBOM + " (" + SharedGlobalStrings.Recommended + ")",  
                EncodingTypes.UTF16LE => encodings.FirstOrDefault(e => e.CodePage == 1200)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.UTF16BE => encodings.FirstOrDefault(e => e.CodePage == 1201)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.UTF32LE => encodings.FirstOrDefault(e => e.CodePage == 12000)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.UTF32BE => encodings.FirstOrDefault(e => e.CodePage == 12001)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.UTF7 => encodings.FirstOrDefault(e => e.CodePage == 65000)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.ASCII => encodings.FirstOrDefault(e => e.CodePage == Encoding.ASCII.CodePage)?.DisplayName ?? encodingType.ToString(),
                EncodingTypes.OTHER => SharedGlobalStrings.Andere,
                _ => string.Empty
            };
        }

    }
}
