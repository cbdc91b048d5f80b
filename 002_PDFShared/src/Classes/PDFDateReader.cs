using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    /// <summary>
    /// Cheap fast-path reader for PDF /Info /CreationDate and /ModDate
    /// without opening the document through the full PDF library.
    ///
    /// The reader is intentionally conservative: any structural surprise (no
    /// classic xref table, cross-reference streams, incremental updates,
    /// encrypted documents, missing trailer references) returns false so
    /// the caller can fall through to the existing library path. Any string
    /// extracted here still goes through PDFMetadataReader.GetDateTimeFromString.
    /// </summary>
    public static class PDFDateReader
    {
        /// <summary>
        /// Returns true and populates creationDate / modificationDate from the
        /// document's /Info dictionary when the fast path succeeds. Any failure
        /// returns false so the caller falls back to the existing reader.
        /// </summary>
        public static bool TryReadInfoDates(string path, out DateTime creationDate, out DateTime modificationDate)
        {
            creationDate = DateTime.MinValue;
            modificationDate = DateTime.MinValue;
            try
            {
                using FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                long fileLen = fs.Length;
                // A file this short cannot hold a header, an xref table and a trailer.
                if (fileLen < 32) return false;

                // 1. Locate startxref by reading the tail and parsing the number
                if (!TryFindStartXref(fs, fileLen, out long startXref)) return false;
                // The offset must point inside the file before seeking, or the later reads would
                // parse unrelated bytes.
                if (startXref < 0 || startXref >= fileLen) return false;

                // 2. Read the xref table at that offset and parse the trailer dict
                fs.Position = startXref;
                string xrefHeader = ReadLine(fs);
                // ReadLine can return null at EOF
                if (xrefHeader == null || xrefHeader.Trim() != PDFDateReaderStrings.Xref) return false;

                List<(long firstObj, long count, long byteOffset)> subsections = new List<(long, long, long)>();
                long trailerOffset = -1;
                while (true)
                {
                    long lineStart = fs.Position;
                    string line = ReadLine(fs);
                    if (line == null) return false;
                    string trimmed = line.Trim();
                    // A blank line here means the table layout is not the expected one, so the
                    // fast path gives up instead of guessing.
                    if (trimmed.Length == 0) return false;  // EOF or blank line - not strictly valid but treat as bail
                    if (trimmed == PDFDateReaderStrings.Trailer)
                    {
                        // The trailer dictionary starts right after the keyword line, so the
                        // stream position is recorded before any further read.
                        trailerOffset = fs.Position;
                        break;
                    }
                    string[] parts = trimmed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Each subsection header must be exactly "first count"; any other token count
                    // means this is not a classic xref table.
                    if (parts.Length != 2) return false;
                    if (!long.TryParse(parts[0], out long firstObj)) return false;
                    if (!long.TryParse(parts[1], out long count)) return false;
                    if (count < 0) return false;
                    long entriesOffset = fs.Position;
                    subsections.Add((firstObj, count, entriesOffset));
                    // skip past entries (each is 20 bytes per xref spec)
                    long skipTo = entriesOffset + (count * 20);
                    if (skipTo > fileLen) return false;
                    fs.Position = skipTo;
                    // With count 0 the position is still past the header line, so this check
                    // holds. It rejects the case where the position does not advance.
                    if (fs.Position <= lineStart) return false;     // no forward progress, infinite loop guard
                }
                if (trailerOffset < 0) return false;

                // 3. Read trailer dict bytes (up to 8KB; trailer dicts are small)
                fs.Position = trailerOffset;
                string trailer = ExtractDictionary(ReadBytes(fs, 8192));
                if (trailer == null) return false;
                // Encrypted documents store /Info strings as ciphertext, and incremental
                // updates or cross-reference streams are not followed here. Bail to the
                // full reader in those cases.
                if (trailer.Contains(PDFDateReaderStrings.Encrypt) || trailer.Contains(PDFDateReaderStrings.Prev) || trailer.Contains(PDFDateReaderStrings.XRefStm)) return false;
                // Both /Info and /Root must be indirect references; a direct dictionary or a
                // missing key makes the fast path give up.
                if (!TryParseDictRef(trailer, PDFDateReaderStrings.Info, out long infoRefObj) || !TryParseDictRef(trailer, PDFDateReaderStrings.Root, out long rootRefObj)) return false;

                // 4. Resolve the referenced objects' byte offsets from xref
                if (!TryResolveObjOffset(fs, subsections, infoRefObj, out long infoOffset) || !TryResolveObjOffset(fs, subsections, rootRefObj, out long rootOffset)) return false;

                // 5. The catalog is read only to rule out documents the fast path must not handle
                string catalog = ReadBytesAt(fs, rootOffset, 16384, fileLen);
                if (catalog == null) return false;
                // A catalog that carries a /Metadata stream is handed to the full reader, so the
                // fast path only handles documents whose dates come solely from /Info.
                if (catalog.Contains(PDFDateReaderStrings.Metadata)) return false;

                // 6. Read the /Info dict body and extract /CreationDate, /ModDate
                string infoBody = ReadBytesAt(fs, infoOffset, 8192, fileLen);
                if (infoBody == null) return false;

                string creationRaw = ExtractDictValueAfter(infoBody, PDFDateReaderStrings.CreationDate);
                string modRaw = ExtractDictValueAfter(infoBody, PDFDateReaderStrings.ModDate);
                DateTime creation = PDFMetadataReader.GetDateTimeFromString(creationRaw ?? string.Empty);
                DateTime mod = PDFMetadataReader.GetDateTimeFromString(modRaw ?? string.Empty);

                // When only one of the two dates is present, use it for both.
                if (creation == DateTime.MinValue && mod != DateTime.MinValue) creation = mod;
                if (mod == DateTime.MinValue && creation != DateTime.MinValue) mod = creation;

                // Success requires at least one parseable date. A document with neither date
                // reports failure so the full reader can try.
                if (creation == DateTime.MinValue && mod == DateTime.MinValue) return false;
                creationDate = creation;
                modificationDate = mod;
                return true;
            }
            catch
            {
                // Every exception, including I/O and parse errors, resets both outputs and reports
                // failure so the caller falls back to the full reader.
                creationDate = DateTime.MinValue;
                modificationDate = DateTime.MinValue;
                return false;
            }
        }

        private static bool TryFindStartXref(FileStream fs, long fileLen, out long startXref)
        {
            startXref = -1;
            // Only the last 2048 bytes are scanned, or the whole file when it is shorter.
            int tailLen = (int)Math.Min(2048, fileLen);
            fs.Position = fileLen - tailLen;
            byte[] raw = new byte[tailLen];
            int read = fs.Read(raw, 0, tailLen);
            // Latin1: one char per byte. The startxref token
            // and the integer that follows it are ASCII so this is byte-equivalent.
            string tail = Encoding.Latin1.GetString(raw, 0, read);
            // Last occurrence, since incremental updates may append xref entries
            int idx = tail.LastIndexOf(PDFDateReaderStrings.StartXref, StringComparison.Ordinal);
            if (idx < 0) return false;
            // Skips the nine characters of the startxref keyword; the offset number may follow on
            // the same line or after a line break.
            int p = idx + 9;
            while (p < tail.Length && (tail[p] == ' ' || tail[p] == '\r' || tail[p] == '\n' || tail[p] == '\t')) p++;
            int numStart = p;
            while (p < tail.Length && char.IsDigit(tail[p])) p++;
            if (p <= numStart) return false;
            return long.TryParse(tail.Substring(numStart, p - numStart), out startXref);
        }

        private static string ReadLine(FileStream fs)
        {
            // Stop at the first CR or LF so that subsequent subsection header / entry
            // offsets are not shifted and the fixed-size reads stay aligned.
            StringBuilder sb = new StringBuilder(32);
            int b;
            bool sawAnyOne = false;
            while ((b = fs.ReadByte()) != -1)
            {
                sawAnyOne = true;
                if (b == '\n') break;
                if (b == '\r')
                {
                    // Optional \n after a lone \r counts as the EOL marker.
                    int next = fs.ReadByte();
                    // After a CR, a following LF or end of file ends the line; any other byte
                    // belongs to the next line.
                    if (next == '\n' || next == -1) break;
                    // Not a CRLF - rewind one byte so the rest of the file isn't truncated.
                    fs.Position -= 1;
                    break;
                }
                sb.Append((char)b);
            }
            // Null is returned only when no byte could be read, so an empty line comes back as an
            // empty string and can be told apart from end of file.
            if (!sawAnyOne) return null;
            return sb.ToString();
        }

        // Reads up to count bytes from the current position and decodes them as Latin1.
        private static string ReadBytes(FileStream fs, int count)
        {
            long remaining = fs.Length - fs.Position;
            // The count is clamped to the bytes left in the file, so a position at or past the end
            // yields an empty string.
            int toRead = (int)Math.Min(count, Math.Max(0L, remaining));
            if (toRead <= 0) return string.Empty;
            byte[] buf = new byte[toRead];
            int actual = fs.Read(buf, 0, toRead);
            return Encoding.Latin1.GetString(buf, 0, actual);
        }

        private static string ReadBytesAt(FileStream fs, long atOffset, int count, long fileLen)
        {
            // Bail when the offset is out of bounds so we can't return file content
            // from an unrelated position as if it were the requested object.
            if (atOffset < 0 || atOffset >= fileLen) return null;
            fs.Position = atOffset;
            return ExtractDictionary(ReadBytes(fs, count));
        }

        private static bool TryResolveObjOffset(FileStream fs, List<(long firstObj, long count, long byteOffset)> subsections, long objNum, out long offset)
        {
            offset = -1;
            foreach ((long firstObj, long count, long byteOffset) in subsections)
            {
                if (objNum >= firstObj && objNum < firstObj + count)
                {
                    // Entries are fixed-width, so the entry for objNum sits at a direct offset.
                    // For example, firstObj 0 and objNum 5 give byteOffset + 100.
                    long entryPos = byteOffset + ((objNum - firstObj) * 20);
                    fs.Position = entryPos;
                    // Each xref table entry is exactly 20 bytes including its EOL,
                    // so use a fixed-size byte read instead of scanning for a line end.
                    byte[] entryBuf = new byte[20];
                    int actualRead = fs.Read(entryBuf, 0, 20);
                    if (actualRead != 20) return false;
                    string entry = Encoding.Latin1.GetString(entryBuf);
                    // Entry format: nnnnnnnnnn ggggg n <CR><LF> = 20 bytes
                    if (entry.Length < 18) return false;
                    // Column 17 holds the entry type; only 'n' (in use) carries a byte offset,
                    // while 'f' marks a free object and is rejected.
                    if (entry[17] != 'n') return false;
                    // The first ten characters are the zero-padded byte offset of the object.
                    return long.TryParse(entry.Substring(0, 10), out offset);
                }
            }
            return false;
        }

        // Returns the first complete << ... >> dictionary in the text, or null.
        private static string ExtractDictionary(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            int start = FindDictionaryStart(text, 0);
            if (start < 0) return null;
            int depth = 0;
            int i = start;
            while (i < text.Length)
            {
                char ch = text[i];
                if (ch == '(')
                {
                    // Literal strings are skipped as a whole so that '<<' or '>>' inside them
                    // never changes the dictionary depth.
                    i = FindClosingParen(text, i);
                }
                else if (ch == '<' && i + 1 < text.Length && text[i + 1] == '<')
                {
                    depth++;
                    i += 2;
                }
                else if (ch == '>' && i + 1 < text.Length && text[i + 1] == '>')
                {
                    depth--;
                    i += 2;
                    // The dictionary ends when the depth falls back to zero, so nested
                    // dictionaries stay inside the returned text.
                    if (depth == 0) return text.Substring(start, i - start);
                }
                else if (ch == '<')
                {
                    // hex string
                    int close = text.IndexOf('>', i + 1);
                    if (close < 0) return null;
                    // A single '<' opens a hex string, which holds no nested delimiters, so the
                    // scan jumps to its first '>'.
                    i = close + 1;
                }
                else
                {
                    i++;
                }
            }
            return null;
        }

        private static int FindDictionaryStart(string text, int from)
        {
            for (int i = from; i + 1 < text.Length; i++)
            {
                if (text[i] == '<' && text[i + 1] == '<') return i;
            }
            return -1;
        }

        // Returns the index just past the parenthesis that closes the literal string opened at openIndex.
        private static int FindClosingParen(string text, int openIndex)
        {
            int i = openIndex + 1;
            int depth = 1;
            while (i < text.Length)
            {
                char ch = text[i];
                if (ch == '\\')
                {
                    // A backslash escapes the next character, so an escaped parenthesis never
                    // changes the nesting depth.
                    i += 2;
                    continue;
                }
                if (ch == '(')
                {
                    depth++;
                }
                else if (ch == ')')
                {
                    depth--;
                    if (depth == 0) return i + 1;
                }
                i++;
            }
            return i;
        }

        private static bool TryParseDictRef(string dict, string key, out long objNum)
        {
            objNum = -1;
            Match m = Regex.Match(dict, PDFDateReaderStrings.Slash + Regex.Escape(key) + PDFDateReaderStrings.IndirectRefPattern);
            return m.Success && long.TryParse(m.Groups[1].Value, out objNum);
        }

        private static string ExtractDictValueAfter(string dictBytes, string key)
        {
            // /CreationDate (D:2026...) - parentheses-delimited literal string
            int k = dictBytes.IndexOf(PDFDateReaderStrings.Slash + key, StringComparison.Ordinal);
            if (k < 0) return null;
            // The position skips the slash and the key name, so p points at the first character
            // after "/Key".
            int p = k + key.Length + 1;
            while (p < dictBytes.Length && (dictBytes[p] == ' ' || dictBytes[p] == '\r' || dictBytes[p] == '\n' || dictBytes[p] == '\t')) p++;
            if (p >= dictBytes.Length || dictBytes[p] != '(') return null;
            int end = FindClosingParen(dictBytes, p);
            // end is the index just past the closing parenthesis, so end - 1 is that parenthesis
            // and the value excludes both delimiters. An unterminated string makes end equal the
            // text length, so the value runs to the end of the text.
            return dictBytes.Substring(p + 1, Math.Max(0, end - 1 - (p + 1)));
        }
    }
}
