// Stand-in for DevExpress.Pdf's PdfDocumentProcessor and the document it exposes, with the members the
// code calls. The file is read, changed and written by PDFsharp 6.2.4; FindText hands the search to
// PdfPig; image recompression goes to Debian's ghostscript. Only the called members exist (README).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Sharp = PdfSharp.Pdf;

namespace DevExpress.Pdf
{
    public class PdfDocumentProcessor : IDisposable
    {
        private Sharp.PdfDocument _pdf;
        private byte[] _loaded;
        private PdfImageCompressionOptions _imageCompression;
        private string _searchText;
        private PdfTextSearchParameters _searchParameters;
        private Queue<PdfTextSearchResults> _searchHits;

        public PdfProcessorDocument Document { get; private set; }

        public PdfDocumentFacade DocumentFacade { get; private set; }

        public void LoadDocument(Stream stream, bool detachStream = false)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            _loaded = copy.ToArray();
            Open(Sharp.IO.PdfReader.Open(new MemoryStream(_loaded), Sharp.IO.PdfDocumentOpenMode.Modify));
        }

        public void CreateEmptyDocument()
        {
            var pdf = new Sharp.PdfDocument();
            pdf.AddPage();
            _loaded = null;
            Open(pdf);
        }

        private void Open(Sharp.PdfDocument pdf)
        {
            _pdf?.Dispose();
            _pdf = pdf;
            // PDFsharp's deflate output is cut short under Mono, so it writes its streams uncompressed.
            _pdf.Options.NoCompression = true;
            _pdf.Options.CompressContentStreams = false;
            _imageCompression = null;
            _searchHits = null;
            Document = new PdfProcessorDocument(pdf);
            DocumentFacade = new PdfDocumentFacade(pdf);
        }

        public PdfGraphics CreateGraphics()
        {
            return new PdfGraphics();
        }

        public void AttachFile(PdfFileAttachment attachment)
        {
            Document.Attach(attachment);
        }

        public bool DeleteAttachment(PdfFileAttachment attachment)
        {
            return Document.Detach(attachment.FileName);
        }

        // Each call returns the next match of the same text and parameters; a new text or parameters
        // object starts the search again from the first page.
        public PdfTextSearchResults FindText(string text, PdfTextSearchParameters parameters)
        {
            if (_searchHits == null || text != _searchText || !ReferenceEquals(parameters, _searchParameters))
            {
                _searchText = text;
                _searchParameters = parameters;
                _searchHits = new Queue<PdfTextSearchResults>(Search(text));
            }
            return _searchHits.Count > 0 ? _searchHits.Dequeue() : new PdfTextSearchResults(null, new List<PdfOrientedRectangle>());
        }

        // Finds the text on each page of the loaded file, ignoring case and white space, and gives each
        // match with the boxes of its letters.
        private List<PdfTextSearchResults> Search(string text)
        {
            var hits = new List<PdfTextSearchResults>();
            string wanted = Regex.Replace(text ?? string.Empty, @"\s+", string.Empty);
            if (wanted.Length == 0 || _loaded == null)
                return hits;

            using (var document = UglyToad.PdfPig.PdfDocument.Open(_loaded))
            {
                for (int pageNumber = 1; pageNumber <= document.NumberOfPages; pageNumber++)
                {
                    var letters = document.GetPage(pageNumber).Letters.Where(l => !string.IsNullOrWhiteSpace(l.Value)).ToList();
                    var pageText = new System.Text.StringBuilder();
                    var letterOfChar = new List<int>();
                    for (int i = 0; i < letters.Count; i++)
                    {
                        pageText.Append(letters[i].Value);
                        letterOfChar.AddRange(Enumerable.Repeat(i, letters[i].Value.Length));
                    }

                    string haystack = pageText.ToString();
                    for (int at = haystack.IndexOf(wanted, StringComparison.OrdinalIgnoreCase); at >= 0;
                         at = haystack.IndexOf(wanted, at + wanted.Length, StringComparison.OrdinalIgnoreCase))
                    {
                        var rectangles = letterOfChar.GetRange(at, wanted.Length).Distinct()
                            .Select(i => letters[i].GlyphRectangle)
                            .Select(r => new PdfOrientedRectangle(new PdfRectangle(r.Left, r.Bottom, r.Right, r.Top)))
                            .ToList();
                        hits.Add(new PdfTextSearchResults(new PdfProcessorPage(pageNumber - 1), rectangles));
                    }
                }
            }
            return hits;
        }

        public void OptimizeDocument(PdfOptimizationOptions options)
        {
            var catalog = _pdf.Internals.Catalog;
            var names = catalog.Elements.GetDictionary("/Names");
            if (options.RemoveMetadata)
                Document.SetMetadata(null);
            if (options.RemoveAttachments)
            {
                names?.Elements.Remove("/EmbeddedFiles");
                catalog.Elements.Remove("/AF");
            }
            if (options.RemoveBookmarkOutlines)
                catalog.Elements.Remove("/Outlines");
            if (options.RemoveJavaScriptActions)
            {
                names?.Elements.Remove("/JavaScript");
                catalog.Elements.Remove("/AA");
                if (catalog.Elements.GetDictionary("/OpenAction")?.Elements.GetName("/S") == "/JavaScript")
                    catalog.Elements.Remove("/OpenAction");
            }
            if (options.RemoveLogicalStructure)
            {
                catalog.Elements.Remove("/StructTreeRoot");
                catalog.Elements.Remove("/MarkInfo");
            }
            foreach (Sharp.PdfPage page in _pdf.Pages)
            {
                if (options.RemoveThumbnails)
                    page.Elements.Remove("/Thumb");
                if (options.RemoveJavaScriptActions)
                    page.Elements.Remove("/AA");
                if (options.RemoveLogicalStructure)
                    page.Elements.Remove("/StructParents");
                if (options.RemoveMetadata)
                    page.Elements.Remove("/Metadata");
            }
            _imageCompression = options.ImageCompressionOptions;
        }

        public void SaveDocument(Stream stream)
        {
            byte[] bytes = Save();
            stream.Write(bytes, 0, bytes.Length);
        }

        public void SaveDocument(string path)
        {
            File.WriteAllBytes(path, Save());
        }

        // Object streams are not written: PDFsharp has no such option (README).
        public void SaveDocument(string path, PdfSaveOptions options)
        {
            SaveDocument(path);
        }

        private byte[] Save()
        {
            var output = new MemoryStream();
            _pdf.Save(output, false);
            byte[] saved = Document.KeepMetadata(output.ToArray());
            return _imageCompression == null ? saved : CompressImages(saved, _imageCompression);
        }

        // Ghostscript rewrites the file with its images as JPEG in the quality, resolution and colours asked for.
        private static byte[] CompressImages(byte[] pdf, PdfImageCompressionOptions options)
        {
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(input, pdf);
                var arguments = new List<string> { "-q", "-dBATCH", "-dNOPAUSE", "-dSAFER", "-sDEVICE=pdfwrite",
                    "-dAutoFilterColorImages=false", "-dAutoFilterGrayImages=false",
                    "-dColorImageFilter=/DCTEncode", "-dGrayImageFilter=/DCTEncode", "-dJPEGQ=" + options.JpegQuality };
                if (options.DownsamplingResolution > 0)
                {
                    foreach (string kind in new[] { "Color", "Gray", "Mono" })
                    {
                        arguments.Add("-dDownsample" + kind + "Images=true");
                        arguments.Add("-d" + kind + "ImageResolution=" + options.DownsamplingResolution);
                    }
                }
                if (options.ConvertGrayscale)
                {
                    arguments.Add("-sColorConversionStrategy=Gray");
                    arguments.Add("-dProcessColorModel=/DeviceGray");
                }
                arguments.Add("-sOutputFile=" + output);
                arguments.Add(input);
                if (Ghostscript.Run(out string messages, arguments.ToArray()) != 0)
                    throw new InvalidOperationException("Ghostscript could not compress the images: " + messages);
                return File.ReadAllBytes(output);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        public void Dispose()
        {
            _pdf?.Dispose();
            _pdf = null;
        }
    }

    public partial class PdfProcessorDocument
    {
        private readonly Sharp.PdfDocument _pdf;

        private string _xmp;

        internal PdfProcessorDocument(Sharp.PdfDocument pdf)
        {
            _pdf = pdf;
            CustomProperties = new PdfCustomProperties(pdf.Info);
            var stream = pdf.Internals.Catalog.Elements.GetDictionary("/Metadata")?.Stream;
            _xmp = stream == null ? null : System.Text.Encoding.UTF8.GetString(stream.UnfilteredValue);
        }

        public string Author { get => GetInfo("/Author"); set => SetInfo("/Author", value); }

        public string Title { get => GetInfo("/Title"); set => SetInfo("/Title", value); }

        public string Subject { get => GetInfo("/Subject"); set => SetInfo("/Subject", value); }

        public string Keywords { get => GetInfo("/Keywords"); set => SetInfo("/Keywords", value); }

        public PdfCustomProperties CustomProperties { get; }

        // The XMP packet of the catalog, or null when the file has none.
        public PdfMetadata Metadata => _xmp == null ? null : new PdfMetadata(_xmp);

        public IEnumerable<PdfFileAttachment> FileAttachments
        {
            get { return ReadEmbeddedFiles().Select(entry => new PdfFileAttachment { FileName = entry.Name }).ToList(); }
        }

        private string GetInfo(string key)
        {
            return _pdf.Info.Elements.ContainsKey(key) ? _pdf.Info.Elements.GetString(key) : null;
        }

        private void SetInfo(string key, string value)
        {
            if (value == null)
                _pdf.Info.Elements.Remove(key);
            else
                _pdf.Info.Elements.SetString(key, value);
        }

        // Embeds the file, listed in the catalog's EmbeddedFiles name tree and its AF array.
        internal void Attach(PdfFileAttachment attachment)
        {
            Attach(attachment.FileName, attachment.Data, attachment.MimeType, attachment.Description,
                attachment.CreationDate, attachment.Relationship.ToString());
        }

        internal void Attach(string name, byte[] data, string mimeType, string description, DateTime? created, string relationship)
        {
            var file = new Sharp.PdfDictionary(_pdf);
            file.Elements.SetName("/Type", "/EmbeddedFile");
            if (!string.IsNullOrEmpty(mimeType))
                file.Elements.SetName("/Subtype", "/" + mimeType);
            var parameters = new Sharp.PdfDictionary(_pdf);
            parameters.Elements.SetInteger("/Size", data.Length);
            parameters.Elements["/ModDate"] = new Sharp.PdfDate(created ?? DateTime.Now);
            if (created.HasValue)
                parameters.Elements["/CreationDate"] = new Sharp.PdfDate(created.Value);
            file.Elements["/Params"] = parameters;
            file.CreateStream(data);
            _pdf.Internals.AddObject(file);

            var streams = new Sharp.PdfDictionary(_pdf);
            streams.Elements.SetReference("/F", file);
            streams.Elements.SetReference("/UF", file);
            var spec = new Sharp.PdfDictionary(_pdf);
            spec.Elements.SetName("/Type", "/Filespec");
            spec.Elements.SetString("/F", name);
            spec.Elements["/UF"] = new Sharp.PdfString(name, Sharp.PdfStringEncoding.Unicode);
            if (!string.IsNullOrEmpty(description))
                spec.Elements.SetString("/Desc", description);
            spec.Elements.SetName("/AFRelationship", "/" + relationship);
            spec.Elements["/EF"] = streams;
            _pdf.Internals.AddObject(spec);

            var entries = ReadEmbeddedFiles();
            entries.Add((name, spec.Reference));
            WriteEmbeddedFiles(entries);

            var catalog = _pdf.Internals.Catalog;
            var associated = catalog.Elements.GetArray("/AF");
            if (associated == null)
                catalog.Elements["/AF"] = associated = new Sharp.PdfArray(_pdf);
            associated.Elements.Add(spec.Reference);
        }

        // Removes the first embedded file of that name (case ignored) from the name tree and the AF array.
        internal bool Detach(string name)
        {
            var entries = ReadEmbeddedFiles();
            int index = entries.FindIndex(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                return false;
            var spec = entries[index].Spec as Sharp.Advanced.PdfReference;
            entries.RemoveAt(index);
            WriteEmbeddedFiles(entries);
            var associated = _pdf.Internals.Catalog.Elements.GetArray("/AF");
            for (int i = associated?.Elements.Count - 1 ?? -1; i >= 0; i--)
            {
                if (spec != null && associated.Elements[i] is Sharp.Advanced.PdfReference r && r.ObjectID == spec.ObjectID)
                    associated.Elements.RemoveAt(i);
            }
            return true;
        }

        private List<(string Name, Sharp.PdfItem Spec)> ReadEmbeddedFiles()
        {
            var entries = new List<(string Name, Sharp.PdfItem Spec)>();
            ReadNameTree(_pdf.Internals.Catalog.Elements.GetDictionary("/Names")?.Elements.GetDictionary("/EmbeddedFiles"), entries, 0);
            return entries;
        }

        private static void ReadNameTree(Sharp.PdfDictionary node, List<(string Name, Sharp.PdfItem Spec)> entries, int depth)
        {
            if (node == null || depth > 32)
                return;
            var names = node.Elements.GetArray("/Names");
            for (int i = 0; names != null && i + 1 < names.Elements.Count; i += 2)
                entries.Add((names.Elements.GetString(i), names.Elements[i + 1]));
            var kids = node.Elements.GetArray("/Kids");
            for (int i = 0; kids != null && i < kids.Elements.Count; i++)
                ReadNameTree(kids.Elements.GetDictionary(i), entries, depth + 1);
        }

        // Writes the entries back as one flat, sorted name tree.
        private void WriteEmbeddedFiles(List<(string Name, Sharp.PdfItem Spec)> entries)
        {
            var catalog = _pdf.Internals.Catalog;
            var names = catalog.Elements.GetDictionary("/Names");
            if (names == null)
                catalog.Elements["/Names"] = names = new Sharp.PdfDictionary(_pdf);
            var array = new Sharp.PdfArray(_pdf);
            foreach (var entry in entries.OrderBy(e => e.Name, StringComparer.Ordinal))
            {
                array.Elements.Add(new Sharp.PdfString(entry.Name));
                array.Elements.Add(entry.Spec);
            }
            var tree = new Sharp.PdfDictionary(_pdf);
            tree.Elements["/Names"] = array;
            names.Elements["/EmbeddedFiles"] = tree;
        }

        internal void SetMetadata(string xmp)
        {
            _xmp = xmp;
        }

        // PDFsharp writes an XMP packet of its own on saving; this puts the document's packet back by
        // an incremental update of that object (an encrypted file keeps PDFsharp's packet).
        internal byte[] KeepMetadata(byte[] saved)
        {
            var reference = _pdf.Internals.Catalog.Elements.GetReference("/Metadata");
            string text = TextPdf.Latin.GetString(saved);
            int trailer = text.LastIndexOf("trailer", StringComparison.Ordinal);
            int startxref = text.LastIndexOf("startxref", StringComparison.Ordinal);
            if (_xmp == null || reference == null || trailer < 0 || startxref < trailer || text.IndexOf("/Encrypt", trailer, StringComparison.Ordinal) >= 0)
                return saved;

            string dictionary = text.Substring(trailer, startxref - trailer);
            dictionary = dictionary.Substring(dictionary.IndexOf("<<", StringComparison.Ordinal));
            dictionary = dictionary.Substring(0, dictionary.LastIndexOf(">>", StringComparison.Ordinal));
            string previous = Regex.Match(text.Substring(startxref), @"startxref\s+(\d+)").Groups[1].Value;
            byte[] xmp = System.Text.Encoding.UTF8.GetBytes(_xmp);

            var output = new MemoryStream();
            output.Write(saved, 0, saved.Length);
            void Write(string part) { byte[] b = TextPdf.Latin.GetBytes(part); output.Write(b, 0, b.Length); }
            Write("\n");
            long offset = output.Length;
            Write(reference.ObjectNumber + " 0 obj\n<</Type/Metadata/Subtype/XML/Length " + xmp.Length + ">>\nstream\n");
            output.Write(xmp, 0, xmp.Length);
            Write("\nendstream\nendobj\n");
            long xref = output.Length;
            Write("xref\n" + reference.ObjectNumber + " 1\n" + offset.ToString("D10") + " 00000 n \ntrailer\n"
                + dictionary + "/Prev " + previous + ">>\nstartxref\n" + xref + "\n%%EOF\n");
            return output.ToArray();
        }
    }

    // The document information entries other than the standard ones.
    public class PdfCustomProperties
    {
        private static readonly string[] Standard = { "/Title", "/Author", "/Subject", "/Keywords", "/Creator", "/Producer", "/CreationDate", "/ModDate", "/Trapped" };
        private readonly Sharp.PdfDocumentInformation _info;

        internal PdfCustomProperties(Sharp.PdfDocumentInformation info)
        {
            _info = info;
        }

        private IEnumerable<string> Keys => _info.Elements.Keys.Where(k => !Standard.Contains(k)).ToList();

        public int Count => Keys.Count();

        public void Clear()
        {
            foreach (string key in Keys)
                _info.Elements.Remove(key);
        }
    }

    public class PdfMetadata
    {
        internal PdfMetadata(string data)
        {
            Data = data;
        }

        public string Data { get; }
    }

    public class PdfProcessorPage
    {
        private readonly int _index;

        internal PdfProcessorPage(int index)
        {
            _index = index;
        }

        public int GetPageIndex()
        {
            return _index;
        }
    }

    public enum PdfAssociatedFileRelationship
    {
        Supplement
    }

    public class PdfFileAttachment
    {
        public string FileName { get; set; }

        public byte[] Data { get; set; }

        public string MimeType { get; set; }

        public string Description { get; set; }

        public DateTime? CreationDate { get; set; }

        public PdfAssociatedFileRelationship Relationship { get; set; }
    }

    public class PdfSaveOptions
    {
        public bool UseObjectStreams { get; set; }
    }

    public class PdfOptimizationOptions
    {
        public bool RemoveMetadata { get; set; }

        public bool RemoveAttachments { get; set; }

        public bool RemoveBookmarkOutlines { get; set; }

        public bool RemoveThumbnails { get; set; }

        public bool RemoveJavaScriptActions { get; set; }

        public bool RemoveLogicalStructure { get; set; }

        public PdfImageCompressionOptions ImageCompressionOptions { get; set; }
    }

    public enum PdfImageCompressionType
    {
        JPEG
    }

    public class PdfImageCompressionOptions
    {
        public PdfImageCompressionType CompressionType { get; set; }

        public int JpegQuality { get; set; }

        public int DownsamplingResolution { get; set; }

        public bool ConvertGrayscale { get; set; }
    }
}
