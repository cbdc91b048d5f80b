using System.Collections.Generic;
using System.IO;
using System.Linq;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Keeps the embedded files of a PDF across a step that writes a new file from it (OCR), and
    /// embeds them again in the new file.
    /// </summary>
    public sealed class EmbeddedFileHandling
    {
        private readonly List<(string FileName, byte[] Data)> files = new List<(string FileName, byte[] Data)>();

        /// <summary>
        /// For a source without embedded files: nothing to carry over.
        /// </summary>
        public static EmbeddedFileHandling CreateNew()
        {
            return new EmbeddedFileHandling();
        }

        /// <summary>
        /// Takes a copy of the embedded files of the source.
        /// </summary>
        public static EmbeddedFileHandling PdfMarkerRestore(string sourcePath)
        {
            var handling = new EmbeddedFileHandling();
            using (PdfDocument document = PDFDataProvider.Instance.GetDocument(sourcePath, out string errorMessage) ?? throw new IOException(errorMessage))
            {
                foreach (var file in EmbeddedFilesEnumerator.FromCatalog(document))
                    handling.files.Add((file.FileName, file.Stream.DecodedData));
            }
            return handling;
        }

        /// <summary>
        /// Embeds the kept files in the destination, those it does not hold already.
        /// </summary>
        public void CopyTo(string destinationPath)
        {
            if (files.Count == 0)
                return;

            string tempPath = destinationPath + ".embedding.tmp";
            using (PdfDocument document = PDFDataProvider.Instance.GetDocument(destinationPath, out string errorMessage) ?? throw new IOException(errorMessage))
            {
                var present = new HashSet<string>(EmbeddedFilesEnumerator.FromCatalog(document).Select(f => f.FileName));
                var missing = files.Where(f => !present.Contains(f.FileName)).ToList();
                if (missing.Count == 0)
                    return;

                foreach (var file in missing)
                    document.Attachments.Add(new PdfAttachment(document, file.FileName, file.Data));

                PdfLibraryMark.SaveWithoutLibraryMark(document, tempPath, SaveFlags.NoIncremental);
            }
            FileHelper.MoveReplacing(tempPath, destinationPath);
        }
    }
}
