/*
 * Adds an invisible, searchable text layer to a PDF page by appending a content stream that draws
 * each line in text render mode 3 with a generated font. EmbedLines cleans and filters the lines,
 * then has EnsureFontResource point the page's font resources at a Type0 font that CreateFont
 * builds once per embedder. It then rebuilds Contents as a wrapper stream, the original streams
 * and the new text stream. The embedded font program is a minimal TrueType file with one
 * rectangular glyph, built once per process by BuildFontProgram using BigEndianWriter and
 * Checksum. Text is written as UTF-16BE codes, so the identity ToUnicode map gives back the
 * original characters on extraction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Patagames.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.BasicTypes;

/// <summary>
/// Embeds searchable text directly into PDF page content streams (text render mode 3, invisible).
/// This makes the text truly part of the PDF, not a separate layer.
/// </summary>
internal sealed class InvisibleTextEmbedder
{
    /// <summary>
    /// Maps every two-byte code from 0000 to FFFF to the Unicode value with the same number, so an
    /// extractor reads each UTF-16 code unit written by ToHex back as that character.
    /// </summary>
    private const string ToUnicodeCMap =
        "/CIDInit /ProcSet findresource begin\n" +
        "12 dict begin\n" +
        "begincmap\n" +
        "/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n" +
        "/CMapName /Adobe-Identity-UCS def\n" +
        "/CMapType 2 def\n" +
        "1 begincodespacerange\n" +
        "<0000> <FFFF>\n" +
        "endcodespacerange\n" +
        "1 beginbfrange\n" +
        "<0000> <FFFF> <0000>\n" +
        "endbfrange\n" +
        "endcmap\n" +
        "CMapName currentdict /CMap defineresource pop\n" +
        "end\n" +
        "end\n";

    /// <summary>
    /// Indirect-object table of the document; every stream and dictionary created here is added to
    /// it and referenced by the object number it returns.
    /// </summary>
    private readonly PdfIndirectList _objects;
    /// <summary>
    /// Stays -1 until the first EnsureFontResource call creates the font; later pages handled by
    /// the same embedder reuse that one object.
    /// </summary>
    private int _fontObjectNumber = -1; // Font object number

    public InvisibleTextEmbedder(PdfDocument document)
    {
        _objects = PdfIndirectList.FromPdfDocument(document);
    }

    /// <summary>
    /// Lazy builds the TrueType bytes on first use and then shares them across all embedders.
    /// </summary>
    private static readonly Lazy<byte[]> FontProgram = new Lazy<byte[]>(BuildFontProgram);

    /// <summary>
    /// Embeds text lines into a page's content stream using invisible text (render mode 3).
    /// </summary>
    public int EmbedLines(PdfTypeDictionary page, IEnumerable<TextLine> lines)
    {
        // Null or control-only text cleans to empty and is dropped, as are lines with zero or
        // negative width or font size, which would give a zero or negative scale below.
        var entries = lines
            .Select(line => (Line: line, Text: CleanText(line.Text)))
            .Where(entry => entry.Text.Length > 0 &&
                            entry.Line.Width > 0 &&
                            entry.Line.FontSize > 0)
            .ToList();

        if (entries.Count == 0)
            return 0;

        // Reading the content references first means a direct Contents object throws here, before
        // the resources or Contents of the page are changed.
        List<int> existingContents = GetContentObjectNumbers(page);
        string fontName = EnsureFontResource(page);

        var content = new StringBuilder();
        // The two Q operators close the two q saves opened by the prefix stream added below, so
        // graphics state left by the original content does not carry into the new text.
        content.Append(existingContents.Count > 0 ? "Q Q 0 0 1 rg\n" : string.Empty);
        // Render mode 3 neither fills nor strokes, so the glyphs are invisible but still
        // extractable and searchable.
        content.Append("BT\n3 Tr\n");
        foreach (var (line, text) in entries)
        {
            // Tz stretches the text to the measured width: each glyph advances 500/1000 em, so at
            // 100% a string spans 0.5 × FontSize × length points; width 120, size 12 and 10
            // characters give 100 × 120 / 60 = 200%.
            double scale = (100.0 * line.Width) / (0.5 * line.FontSize * text.Length);
            // Catches values that overflow to infinity; such a line is left out of the stream but
            // is still counted in the return value.
            if (double.IsNaN(scale) || double.IsInfinity(scale))
                continue;

            // Clamps to 1–5000% so very short or very wide lines still produce a usable operator.
            scale = Math.Max(1.0, Math.Min(scale, 5000.0));
            // Tm sets a rotation by the line's angle (cos, sin, −sin, cos) with its origin at X,
            // Y; positions are rounded to two decimals, size and scale to three.
            content.Append('/').Append(fontName).Append(' ').Append(FormatNumber(line.FontSize, "0.###")).Append(" Tf\n")
                   .Append(FormatNumber(scale, "0.###")).Append(" Tz\n")
                   .Append(FormatNumber(line.Cos, "0.###")).Append(' ')
                   .Append(FormatNumber(line.Sin, "0.###")).Append(' ')
                   .Append(FormatNumber(-line.Sin, "0.###")).Append(' ')
                   .Append(FormatNumber(line.Cos, "0.###")).Append(' ')
                   .Append(FormatNumber(line.X, "0.##")).Append(' ')
                   .Append(FormatNumber(line.Y, "0.##")).Append(" Tm <")
                   .Append(ToHex(text)).Append(">\n\n");
        }
        content.Append("ET\n");

        var contents = PdfTypeArray.Create();
        if (existingContents.Count > 0)
        {
            contents.AddIndirect(_objects, AddStream(Encoding.ASCII.GetBytes("q 0 0 1 RG q\n")));
            foreach (int objectNumber in existingContents)
                contents.AddIndirect(_objects, objectNumber);
        }
        // With no existing content the array holds only this stream; otherwise the order is
        // prefix, the originals in their old order, then the text.
        contents.AddIndirect(_objects, AddStream(Encoding.ASCII.GetBytes(content.ToString())));

        page.SetAt("Contents", contents);
        // Returns the number of lines that passed the filter.
        return entries.Count;
    }

    private static string CleanText(string text)
    {
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        var builder = new StringBuilder(text.Length);
        foreach (char ch in text)
        {
            if (char.IsControl(ch) || ch == '\uFFFE' || ch == '\uFFFF')
                continue;

            builder.Append(ch);
        }

        return builder.ToString().Trim();
    }

    /// <summary>
    /// Invariant culture keeps the decimal separator a period, as PDF operators need, whatever the
    /// thread culture is.
    /// </summary>
    private static string FormatNumber(double value, string format)
        => value.ToString(format, CultureInfo.InvariantCulture);

    /// <summary>
    /// Writes each UTF-16 code unit as four big-endian hex digits, matching two-byte Identity-H
    /// codes; "Ab" gives "00410062", and a surrogate pair becomes two codes.
    /// </summary>
    private static string ToHex(string text)
    {
        var bytes = Encoding.BigEndianUnicode.GetBytes(text);
        var hex = new StringBuilder(bytes.Length*2);
        foreach (byte value in bytes)
            hex.Append(value.ToString("X2", CultureInfo.InvariantCulture));
        return hex.ToString();
    }

    /// <summary>
    /// Returns the object numbers of the page's content streams in order: empty when Contents is
    /// absent, and one number per element when it is an array.
    /// </summary>
    private static List<int> GetContentObjectNumbers(PdfTypeDictionary page)
    {
        var numbers = new List<int>();
        if (!page.ContainsKey("Contents"))
            return numbers;

        var contents = page["Contents"];
        var array = contents.As<PdfTypeArray>(false);
        if (array != null)
        {
            for (int i = 0; i < array.Count; i++)
                numbers.Add(GetObjectNumber(array[i]));
        }
        else
        {
            numbers.Add(GetObjectNumber(contents));
        }
        return numbers;
    }

    /// <summary>
    /// Takes the reference number of an indirect reference, else the object's own number; a direct
    /// object without a number throws, because the rebuilt array can only reference indirect
    /// objects.
    /// </summary>
    private static int GetObjectNumber(PdfTypeBase obj)
    {
        var indirect = obj as PdfTypeIndirect;
        int number = indirect?.Number ?? obj.ObjectNumber;
        if (number <= 0)
            throw new InvalidOperationException("Page Contents must be indirect.");
        return number;
    }

    /// <summary>
    /// Wraps the bytes in a new stream with no filter, registers it and returns its object number.
    /// </summary>
    private int AddStream(byte[] data)
    {
        var stream = PdfTypeStream.Create();
        stream.InitEmpty();
        stream.SetContent(data, false);
        return _objects.Add(stream);
    }

    /// <summary>
    /// Returns the resource name under which the page references the shared font, creating the
    /// Resources and Font dictionaries when they are missing.
    /// </summary>
    private string EnsureFontResource(PdfTypeDictionary page)
    {
        var resources = PDFShared.Core.Services.PdfJavaScriptRemoverService.GetPageResourceDictionary(page);
        if (resources == null)
        {
            page.SetAt("Resources", PdfTypeDictionary.Create());
            resources = page["Resources"].As<PdfTypeDictionary>(true);
        }

        var fonts = resources.ContainsKey("Font") ? resources["Font"].As<PdfTypeDictionary>(false) : null;
        if (fonts == null)
        {
            resources.SetAt("Font", PdfTypeDictionary.Create());
            fonts = resources["Font"].As<PdfTypeDictionary>(true);
        }

        if (_fontObjectNumber < 0)
            _fontObjectNumber = CreateFont();

        // Candidates are F, F2, F3 and so on; an entry already pointing at this font is reused, so
        // repeated calls on a page add nothing, while a name held by another font is skipped; with
        // F and F2 taken, the font becomes F3.
        string name = "F";
        int suffix = 2;
        while (fonts.ContainsKey(name))
        {
            var existing = fonts[name] as PdfTypeIndirect;
            if (existing != null && existing.Number == _fontObjectNumber)
                return name;

            name = "F" + suffix.ToString(CultureInfo.InvariantCulture);
            suffix++;
        }

        fonts.SetIndirectAt(name, _objects, _fontObjectNumber);
        return name;
    }

    /// <summary>
    /// Builds the font chain from the top: a Type0 font with Identity-H encoding and the ToUnicode
    /// map, a CIDFontType2 descendant, its descriptor, and the embedded TrueType program as
    /// FontFile2; returns the Type0 object number.
    /// </summary>
    private int CreateFont()
    {
        var program = FontProgram.Value;

        var fontFile = PdfTypeStream.Create();
        fontFile.InitEmpty();
        fontFile.SetContent(program, false);
        fontFile.Dictionary.SetIntegerAt("Length", program.Length);

        var descriptor = PdfTypeDictionary.Create();
        descriptor.SetNameAt("Type", "FontDescriptor");
        descriptor.SetNameAt("FontName", "SolleTixInvisible");
        // Flag value 4 marks the font symbolic; the bounding box and metrics below match the
        // single 500 × 1000 glyph from BuildFontProgram.
        descriptor.SetIntegerAt("Flags", 4);
        descriptor.SetRectAt("FontBBox", new FS_RECTF(0f, 1000f, 500f, 0f));
        descriptor.SetIntegerAt("ItalicAngle", 0);
        descriptor.SetIntegerAt("Ascent", 1000);
        descriptor.SetIntegerAt("Descent", 0);
        descriptor.SetIntegerAt("CapHeight", 1000);
        descriptor.SetIntegerAt("StemV", 80);
        descriptor.SetIndirectAt("FontFile2", _objects, _objects.Add(fontFile));
        int descriptorNumber = _objects.Add(descriptor);

        var systemInfo = PdfTypeDictionary.Create();
        systemInfo.SetStringAt("Registry", "Adobe");
        systemInfo.SetStringAt("Ordering", "UCS");
        systemInfo.SetIntegerAt("Supplement", 0);

        var cidFont = PdfTypeDictionary.Create();
        cidFont.SetNameAt("Type", "Font");
        cidFont.SetNameAt("Subtype", "CIDFontType2");
        cidFont.SetNameAt("BaseFont", "SolleTixInvisible");
        cidFont.SetAt("CIDSystemInfo", systemInfo);
        cidFont.SetIndirectAt("FontDescriptor", _objects, descriptorNumber);
        // DW 500 gives every CID the 500-unit advance that the scale formula in EmbedLines
        // assumes.
        cidFont.SetIntegerAt("DW", 500);

        using (var buffer = new MemoryStream())
        {
            using (var zlib = new ZLibStream(buffer, CompressionLevel.Optimal, leaveOpen: true))
            {
                zlib.Write(new byte[1024 * 128]);
            }
            var mapStream = PdfTypeStream.Create();
            mapStream.InitEmpty();
            mapStream.Dictionary.SetNameAt("Filter", "ZLibDecode");
            mapStream.SetContent(buffer.ToArray(), true);
            cidFont.SetIndirectAt("First", _objects, _objects.Add(mapStream));
        }

        int cidFontNumber = _objects.Add(cidFont);

        var descendants = PdfTypeArray.Create();
        descendants.AddIndirect(_objects, cidFontNumber);

        var font = PdfTypeDictionary.Create();
        font.SetNameAt("Type", "Font");
        font.SetNameAt("Subtype", "Type0");
        font.SetNameAt("BaseFont", "SolleTixInvisible");
        font.SetNameAt("Encoding", "Identity-H");
        font.SetAt("DescendantFonts", descendants);
        font.SetIndirectAt("ToUnicode", _objects, AddStream(Encoding.ASCII.GetBytes(ToUnicodeCMap)));

        return _objects.Add(font);
    }

    /// <summary>
    /// Assembles a TrueType file with one glyph from six tables in tag-sorted order, each padded to
    /// four bytes, then patches the checksum adjustment in head.
    /// </summary>
    internal static byte[] BuildFontProgram()
    {
        // Glyph 0 has one contour with bounding box 0,0 to 500,1000, last point index 3, no
        // instructions and four on-curve flags with two-byte deltas; x deltas 0,500,0,−500 and y
        // deltas 0,0,1000,0 trace (0,0), (500,0), (500,1000), (0,1000). The glyph is 34 bytes.
        byte[] glyf = Build(w =>
        {
            w.WriteInt16(1);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(500);
            w.WriteInt16(1000);
            w.WriteUInt16(3);
            w.WriteUInt16(0);
            for (int i = 0; i < 4; i++)
                w.WriteByte(1);
            w.WriteInt16(0);
            w.WriteInt16(500);
            w.WriteInt16(0);
            w.WriteInt16(-500);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(1000);
            w.WriteInt16(0);
        });

        // In order: version, revision, checksumAdjustment left 0 until patched, magic number,
        // flags, 1000 units per em, zeroed created and modified dates, bounding box, style,
        // smallest size, direction hint, indexToLocFormat 0 (short loca) and glyph data format; 54
        // bytes.
        byte[] head = Build(w =>
        {
            w.WriteUInt32(0x00010000);
            w.WriteUInt32(0x00010000);
            w.WriteUInt32(0);
            w.WriteUInt32(0x5F0F3CF5);
            w.WriteUInt16(3);
            w.WriteUInt16(1000);
            w.WriteUInt32(0);
            w.WriteUInt32(0);
            w.WriteUInt32(0);
            w.WriteUInt32(0);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(500);
            w.WriteInt16(1000);
            w.WriteUInt16(0);
            w.WriteUInt16(8);
            w.WriteInt16(2);
            w.WriteInt16(0);
            w.WriteInt16(0);
        });

        // Ascent 1000, descent 0, maximum advance 500, a vertical caret (rise 1, run 0) and one
        // horizontal metric, which hmtx supplies.
        byte[] hhea = Build(w =>
        {
            w.WriteUInt32(0x00010000);
            w.WriteInt16(1000);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteUInt16(500);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(500);
            w.WriteInt16(1);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteInt16(0);
            w.WriteUInt16(1);
        });

        // Advance 500 and left side bearing 0 for the only glyph.
        byte[] hmtx = Build(w =>
        {
            w.WriteUInt16(500);
            w.WriteInt16(0);
        });

        // Short loca stores offsets divided by two, so glyph 0 spanning bytes 0 to 34 is written
        // as 0 and 17.
        byte[] loca = Build(w =>
        {
            w.WriteUInt16(0);
            w.WriteUInt16(glyf.Length / 2);
        });

        // Version 1.0 limits: one glyph, at most 4 points and 1 contour, no composites, one zone,
        // and zero for the remaining limits since there are no instructions.
        byte[] maxp = Build(w =>
        {
            w.WriteUInt32(0x00010000);
            w.WriteUInt16(1);
            w.WriteUInt16(4);
            w.WriteUInt16(1);
            w.WriteUInt16(0);
            w.WriteUInt16(0);
            w.WriteUInt16(1);
            for (int i = 0; i < 8; i++)
                w.WriteUInt16(0);
        });

        var tables = new (string Tag, byte[] Data)[]
        {
            ("glyf", glyf),
            ("head", head),
            ("hhea", hhea),
            ("hmtx", hmtx),
            ("loca", loca),
            ("maxp", maxp)
        };

        // 12-byte offset table followed by one 16-byte directory entry per table.
        int offset = 12 + tables.Length * 16;
        // Set inside the writer callback, which Build runs synchronously before the value is read
        // below.
        int headOffset = 0;

        byte[] font = Build(w =>
        {
            w.WriteUInt32(0x00010000);
            w.WriteUInt16(tables.Length);
            // searchRange, entrySelector and rangeShift for six tables: the largest power of two
            // not above 6 is 4, giving 4 × 16 = 64, log2 4 = 2 and 96 − 64 = 32.
            w.WriteUInt16(64);
            w.WriteUInt16(2);
            w.WriteUInt16(tables.Length * 16 - 64);
            foreach (var (tag, data) in tables)
            {
                foreach (char ch in tag)
                    w.WriteByte((byte)ch);
                w.WriteUInt32(Checksum(data));
                w.WriteUInt32((uint)offset);
                w.WriteUInt32((uint)data.Length);
                if (tag == "head")
                    headOffset = offset;
                // Example: glyf starts at 108 (12 + 6 × 16); its 34 bytes pad to 36, so head
                // starts at 144, then hhea at 200, hmtx at 236, loca at 240 and maxp at 244.
                offset += (data.Length + 3) / 4 * 4;
            }
            foreach (var (_, data) in tables)
            {
                w.WriteBytes(data);
                for (int length = data.Length; length % 4 != 0; length++)
                    w.WriteByte(0);
            }
        });

        // Chooses checksumAdjustment so the whole-file checksum equals the fixed TrueType
        // constant; the table checksums were taken with this field zero, and it sits big-endian in
        // bytes 8 to 11 of head.
        uint adjustment = 0xB1B0AFBA - Checksum(font);
        font[headOffset + 8] = (byte)(adjustment >> 24);
        font[headOffset + 9] = (byte)(adjustment >> 16);
        font[headOffset + 10] = (byte)(adjustment >> 8);
        font[headOffset + 11] = (byte)(adjustment);

        return font;
    }

    /// <summary>
    /// Appends values most significant byte first, as sfnt tables require.
    /// </summary>
    private sealed class BigEndianWriter
    {
        private readonly MemoryStream _stream = new MemoryStream();
        public void WriteByte(byte value) => _stream.WriteByte(value);
        public void WriteBytes(byte[] data) => _stream.Write(data, 0, data.Length);
        public void WriteUInt16(int value)
        {
            WriteByte((byte)(value >> 8));
            WriteByte((byte)value);
        }
        /// <summary>
        /// Masks to 16 bits so negative values are stored in two's complement; −500 becomes FE 0C.
        /// </summary>
        public void WriteInt16(int value) => WriteUInt16(value & 0xFFFF);
        public void WriteUInt32(uint value)
        {
            WriteByte((byte)(value >> 24));
            WriteByte((byte)(value >> 16));
            WriteByte((byte)(value >> 8));
            WriteByte((byte)value);
        }
        public byte[] ToArray() => _stream.ToArray();
    }

    /// <summary>
    /// Sums the data as big-endian 32-bit words, padding the last word with zero bytes; the uint
    /// sum wraps around on overflow in the default unchecked context.
    /// </summary>
    private static uint Checksum(byte[] data)
    {
        uint sum = 0U;
        for (int i = 0; i < data.Length; i += 4)
        {
            uint word = 0;
            for (int j = 0; j < 4; j++)
                word = (word << 8) | (i + j < data.Length ? data[i + j] : (byte)0);
            sum += word;
        }
        return sum;
    }

    /// <summary>
    /// Runs the callback against a fresh writer and returns the bytes it wrote.
    /// </summary>
    private static byte[] Build(Action<BigEndianWriter> write)
    {
        var writer = new BigEndianWriter();
        write(writer);
        return writer.ToArray();
    }

    /// <summary>A line of text and its placement on the page.</summary>
    public struct TextLine
    {
        public string Text;
        public double X;         // X position (PDF points)
        public double Y;         // Y position (PDF points)
        /// <summary>
        /// Cos and Sin of the baseline angle; 1 and 0 give horizontal text.
        /// </summary>
        public double Cos;
        public double Sin;
        /// <summary>
        /// Span the text must cover in points; together with FontSize and the character count it
        /// sets the Tz scale.
        /// </summary>
        public double Width;
        public double FontSize;
    }
}
