using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Exceptions;

namespace PDFShared.Classes
{
    /// <summary>
    /// Opens the PDF files and hands out their documents, text, metadata and form fields. A file is
    /// never opened in place: small files are read into memory, large ones are copied to a temp
    /// folder first, so the original is not locked while a document is open. The data read from a
    /// file (PDFData) is kept until the file changes or its cache entry is cleared; outside the
    /// interactive program only the last file's data is kept.
    /// </summary>
    public class PDFDataProvider
    {
        /// <summary>
        /// Files above this size are opened from a temp copy instead of memory.
        /// </summary>
        private const long cLargeFileSize = 100L * 1024 * 1024;

        private const string cLargeFileFolderName = "LargeFiles";

        private static readonly PDFDataProvider instance = new PDFDataProvider();

        private readonly Dictionary<string, (DateTime WriteTimeUtc, long Length, PDFData Data)> cache =
            new Dictionary<string, (DateTime, long, PDFData)>(StringComparer.OrdinalIgnoreCase);

        private readonly object cacheLock = new object();

        private PDFDataProvider()
        {
        }

        public static PDFDataProvider Instance => instance;

        /// <summary>
        /// Set by the main program: the data of every file looked at stays cached until cleared.
        /// </summary>
        public static bool InteractiveMode { get; set; }

        #region Documents

        /// <summary>
        /// Opens the document; stored passwords are tried when it is protected. The caller
        /// disposes it. Null with the reason in errorMessage when it cannot be opened.
        /// </summary>
        public PdfDocument GetDocument(string path, out string errorMessage)
        {
            return GetDocument(path, null, out errorMessage);
        }

        public PdfDocument GetDocument(string path, PasswordManager[] passwordManagers, out string errorMessage)
        {
            return OpenDocument(path, passwordManagers, out _, out errorMessage);
        }

        public PDFFormsProvider GetFormsProvider(string path, out string errorMessage)
        {
            return TryGetPDFData(path, out PDFData data, out errorMessage) ? data.FormsProvider : null;
        }

        /// <summary>
        /// True when every document has the same form field names as the first one; otherwise
        /// errorMessage names the first file that differs or could not be read.
        /// </summary>
        public bool GetAllDocumentsHaveTheSameFormFields(List<string> paths, out string errorMessage)
        {
            errorMessage = string.Empty;
            HashSet<string> firstFields = null;

            foreach (string path in paths ?? new List<string>())
            {
                PDFFormsProvider provider = GetFormsProvider(path, out errorMessage);
                if (provider == null)
                {
                    errorMessage = path + Environment.NewLine + errorMessage;
                    return false;
                }

                var fields = new HashSet<string>(provider.Fields.Select(f => f.Name));
                if (firstFields == null)
                {
                    firstFields = fields;
                }
                else if (!firstFields.SetEquals(fields))
                {
                    errorMessage = path;
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Cached data

        public bool GetIsCached(string path)
        {
            lock (cacheLock)
            {
                return TryGetCurrentEntry(path, out _);
            }
        }

        public void ClearCacheForPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            lock (cacheLock)
            {
                if (cache.TryGetValue(path, out var entry))
                {
                    entry.Data.DeleteLargeFileTempCopy();
                    cache.Remove(path);
                }
            }
        }

        public bool TryGetPDFData(string path, out PDFData data, out string errorMessage)
        {
            errorMessage = string.Empty;

            lock (cacheLock)
            {
                if (TryGetCurrentEntry(path, out data))
                    return true;

                data = GetNewPDFData(path, null, out errorMessage);
                if (data == null)
                    return false;

                if (!InteractiveMode)
                {
                    foreach (string key in cache.Keys.ToList())
                        ClearCacheForPath(key);
                }

                var fileInfo = new FileInfo(path);
                cache[path] = (fileInfo.LastWriteTimeUtc, fileInfo.Length, data);
                return true;
            }
        }

        public bool TryGetDocumentText(string path, out string documentText, out string errorMessage)
        {
            documentText = string.Empty;
            if (!TryGetPDFData(path, out PDFData data, out errorMessage))
                return false;

            documentText = data.DocumentText;
            return true;
        }

        /// <summary>
        /// The text of the pages the restriction lets through, page after page.
        /// </summary>
        public bool TryGetDocumentText(string path, PageRangeRestriction restriction, out string documentText, out string errorMessage)
        {
            if (restriction == null || !restriction.GetHasRestriction)
                return TryGetDocumentText(path, out documentText, out errorMessage);

            documentText = string.Empty;
            using (PdfDocument document = GetDocument(path, out errorMessage))
            {
                if (document == null)
                    return false;

                var pageTexts = new List<string>();
                for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
                {
                    string pageText = GetPageTextAndDisposePage(document, pageIndex);
                    if (GetIsValidPage(document.Pages.Count, pageIndex, pageText, restriction))
                        pageTexts.Add(pageText);
                }

                documentText = string.Join(Environment.NewLine, pageTexts);
                return true;
            }
        }

        public bool TryGetMetadata(string path, out PDFMetadata metadata, out string errorMessage)
        {
            metadata = null;
            if (!TryGetPDFData(path, out PDFData data, out errorMessage))
                return false;

            metadata = data.Metadata;
            return true;
        }

        /// <summary>
        /// Reads the metadata with the given passwords (tried after the stored ones), bypassing the
        /// cache.
        /// </summary>
        public bool TryGetMetadata(string path, PasswordManager[] passwordManagers, out PDFMetadata metadata, out string errorMessage)
        {
            PDFData data = GetNewPDFData(path, passwordManagers, out errorMessage);
            metadata = data?.Metadata;
            return data != null;
        }

        /// <summary>
        /// Reads the data of the file afresh, outside the cache, for the separate OCR process.
        /// </summary>
        public static PDFData GetNewPDFDataForOutOfProcessOCR(string path, out string errorMessage)
        {
            return GetNewPDFData(path, null, out errorMessage);
        }

        #endregion

        #region Pages

        public static bool TryGetPageText(PdfPage page, out string text, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                text = PdfiumPageText.GetText(page);
                return true;
            }
            catch (Exception ex)
            {
                text = string.Empty;
                errorMessage = (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        /// <summary>
        /// The text of one page; the page is closed again right away. Empty when it cannot be read.
        /// </summary>
        public static string GetPageTextAndDisposePage(PdfDocument document, int pageIndex)
        {
            using (PdfPage page = document.Pages[pageIndex])
            {
                return TryGetPageText(page, out string text, out _) ? text : string.Empty;
            }
        }

        /// <summary>
        /// True when the page is one of the pages the restriction takes and not one it leaves out.
        /// </summary>
        public static bool GetIsValidPage(int pageCount, int pageIndex, string pageText, PageRangeRestriction restriction)
        {
            if (restriction == null)
                return true;

            bool taken = restriction.PageSource switch
            {
                PageRangeRestriction.PageSources.FirstPage => pageIndex == 0,
                PageRangeRestriction.PageSources.LastPage => pageIndex == pageCount - 1,
                PageRangeRestriction.PageSources.PageRange => GetIsInRange(pageCount, pageIndex, restriction.SourceRestriction),
                PageRangeRestriction.PageSources.PagesContaining => GetContainsTexts(pageText, restriction.SourceRestriction),
                _ => true,
            };

            bool excluded = restriction.Exclusion switch
            {
                PageRangeRestriction.PageExclusions.FirstPage => pageIndex == 0,
                PageRangeRestriction.PageExclusions.LastPage => pageIndex == pageCount - 1,
                PageRangeRestriction.PageExclusions.PageRange => GetIsInRange(pageCount, pageIndex, restriction.ExclusionRestriction),
                PageRangeRestriction.PageExclusions.PagesContaining => GetContainsTexts(pageText, restriction.ExclusionRestriction),
                _ => false,
            };

            return taken && !excluded;
        }

        private static bool GetIsInRange(int pageCount, int pageIndex, PageRangeRestriction.Restriction restriction)
        {
            int from = GetPageIndex(pageCount, restriction.FromPage);
            int to = GetPageIndex(pageCount, restriction.ToPage);
            return pageIndex >= Math.Min(from, to) && pageIndex <= Math.Max(from, to);
        }

        private static int GetPageIndex(int pageCount, _Data.DataIndex index)
        {
            return index.Relation == _Data.DataIndex.Relations.End ? pageCount - index.Number : index.Number - 1;
        }

        private static bool GetContainsTexts(string pageText, PageRangeRestriction.Restriction restriction)
        {
            pageText ??= string.Empty;
            bool contains = string.IsNullOrEmpty(restriction.TextToContain) || pageText.IndexOf(restriction.TextToContain, StringComparison.CurrentCultureIgnoreCase) >= 0;
            bool notContains = string.IsNullOrEmpty(restriction.TextNotToContain) || pageText.IndexOf(restriction.TextNotToContain, StringComparison.CurrentCultureIgnoreCase) < 0;
            return contains && notContains;
        }

        #endregion

        #region Files

        /// <summary>
        /// The file as a stream the caller disposes: in memory for small files, a temp copy (deleted
        /// when the stream closes) for large ones. Null with the reason in errorMessage on failure.
        /// </summary>
        public static Stream OpenContentStreamMemorySafe(string path, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                if (new FileInfo(path).Length <= cLargeFileSize)
                    return new MemoryStream(ReadAllBytesShared(path), false);

                string copyPath = CreateLargeFileTempPath();
                File.Copy(path, copyPath, true);
                return new FileStream(copyPath, FileMode.Open, FileAccess.Read, FileShare.Read, 81920, FileOptions.DeleteOnClose);
            }
            catch (Exception ex)
            {
                errorMessage = (ex.InnerException ?? ex).Message;
                return null;
            }
        }

        public static byte[] GetPDFFileBytes(string path, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                return ReadAllBytesShared(path);
            }
            catch (Exception ex)
            {
                errorMessage = (ex.InnerException ?? ex).Message;
                return null;
            }
        }

        /// <summary>
        /// A new, unused path in the folder for temp copies of large files.
        /// </summary>
        public static string CreateLargeFileTempPath()
        {
            string folder = GetLargeFileFolder();
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + ".pdf");
        }

        /// <summary>
        /// Deletes temp copies of large files older than the given number of hours, left behind
        /// e.g. by an ended process.
        /// </summary>
        public static void CleanupStaleLargeFileCopies(int hours)
        {
            string folder = GetLargeFileFolder();
            if (!Directory.Exists(folder))
                return;

            foreach (string file in Directory.GetFiles(folder))
            {
                if (File.GetLastWriteTimeUtc(file) < DateTime.UtcNow.AddHours(-hours))
                    FileHelper.TryDeleteFile(file);
            }
        }

        private static string GetLargeFileFolder()
        {
            return Path.Combine(AppData.GetTempDirectory(), cLargeFileFolderName);
        }

        private static byte[] ReadAllBytesShared(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        #endregion

        #region Opening

        /// <summary>
        /// Opens the file from memory or from a temp copy (whose path is handed back), trying no
        /// password first, then the stored passwords, then the given ones.
        /// </summary>
        private static PdfDocument OpenDocument(string path, PasswordManager[] passwordManagers, out string largeFileTempPath, out string errorMessage)
        {
            largeFileTempPath = null;
            errorMessage = string.Empty;

            try
            {
                byte[] content = null;
                if (new FileInfo(path).Length <= cLargeFileSize)
                {
                    content = ReadAllBytesShared(path);
                }
                else
                {
                    largeFileTempPath = CreateLargeFileTempPath();
                    File.Copy(path, largeFileTempPath, true);
                }

                var passwords = new List<string> { null };
                passwords.AddRange(PDFPasswordProvider.Instance.GetPasswordManagers()
                    .Concat(passwordManagers ?? new PasswordManager[0])
                    .Where(pm => pm != null && pm.HasPassword)
                    .Select(pm => pm.GetPasswordDecrypted()));

                InvalidPasswordException passwordException = null;
                foreach (string password in passwords)
                {
                    try
                    {
                        // With a form-fill environment the document's AcroForm fields can be read.
                        return content != null
                            ? PdfDocument.Load(content, new PdfForms(), password)
                            : PdfDocument.Load(largeFileTempPath, new PdfForms(), password);
                    }
                    catch (InvalidPasswordException ex)
                    {
                        passwordException = ex;
                    }
                }

                throw passwordException;
            }
            catch (Exception ex)
            {
                if (largeFileTempPath != null)
                    FileHelper.TryDeleteFile(largeFileTempPath);
                largeFileTempPath = null;
                errorMessage = (ex.InnerException ?? ex).Message;
                return null;
            }
        }

        /// <summary>
        /// Reads text, metadata, form fields and the page checks of a file into a new PDFData.
        /// </summary>
        private static PDFData GetNewPDFData(string path, PasswordManager[] passwordManagers, out string errorMessage)
        {
            PdfDocument document = OpenDocument(path, passwordManagers, out string largeFileTempPath, out errorMessage);
            if (document == null)
                return null;

            try
            {
                using (document)
                {
                    var data = new PDFData();

                    // A failed read leaves the metadata partly filled with HasReadMetadata false.
                    PDFMetadataReader.TryReadPDFInfo(document, out _, out PDFMetadata metadata);
                    data.Metadata = metadata;
                    data.HasEmbeddedFiles = metadata.AttachmentNames.Count > 0;

                    var pageTexts = new List<string>();
                    bool hasShiftedPageBox = false;
                    for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
                    {
                        using (PdfPage page = document.Pages[pageIndex])
                        {
                            TryGetPageText(page, out string pageText, out _);
                            pageTexts.Add(pageText);

                            var box = PdfPageGeometry.GetVisibleBox(page);
                            hasShiftedPageBox |= Math.Abs(box.left) >= 0.01f || Math.Abs(box.bottom) >= 0.01f;
                        }
                    }
                    data.DocumentText = string.Join(Environment.NewLine, pageTexts);
                    data.PageTextCharacterCount = pageTexts.Sum(t => t.Length);
                    data.HasShiftedPageBox = hasShiftedPageBox;
                    data.FormsProvider = new PDFFormsProvider(document, document.FormFill);

                    return data;
                }
            }
            finally
            {
                // Everything needed is read, so a temp copy of a large file is not kept.
                if (largeFileTempPath != null)
                    FileHelper.TryDeleteFile(largeFileTempPath);
            }
        }

        /// <summary>
        /// The cached data of the path while the file is unchanged; a stale entry is removed.
        /// </summary>
        private bool TryGetCurrentEntry(string path, out PDFData data)
        {
            data = null;
            if (string.IsNullOrEmpty(path) || !cache.TryGetValue(path, out var entry))
                return false;

            var fileInfo = new FileInfo(path);
            if (fileInfo.Exists && fileInfo.LastWriteTimeUtc == entry.WriteTimeUtc && fileInfo.Length == entry.Length)
            {
                data = entry.Data;
                return true;
            }

            ClearCacheForPath(path);
            return false;
        }

        #endregion
    }
}
