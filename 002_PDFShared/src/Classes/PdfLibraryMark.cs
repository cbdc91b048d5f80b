using System;
using System.IO;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

namespace PDFShared.Classes
{
    /// <summary>
    /// Where the program saves PDF documents. The library behind PdfDocument writes no producer
    /// entry or watermark of its own, so the saved file keeps the document's own entries.
    /// </summary>
    public static class PdfLibraryMark
    {
        public static void SaveWithoutLibraryMark(PdfDocument document, string path, SaveFlags flags)
        {
            document.Save(path, flags);
        }

        /// <summary>
        /// Saves through a temp file and writes it into the stream at its current position.
        /// </summary>
        public static void SaveWithoutLibraryMark(PdfDocument document, Stream stream, SaveFlags flags)
        {
            string tempPath = Path.Combine(AppData.GetTempDirectory(), Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(tempPath));
                SaveWithoutLibraryMark(document, tempPath, flags);
                using (var saved = new FileStream(tempPath, FileMode.Open, FileAccess.Read))
                {
                    saved.CopyTo(stream);
                }
            }
            finally
            {
                FileHelper.TryDeleteFile(tempPath);
            }
        }
    }
}
