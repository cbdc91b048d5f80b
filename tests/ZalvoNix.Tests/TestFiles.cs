using System;
using System.IO;
using PDFShared;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;

namespace ZalvoNix.Tests
{
    // A data folder of the test's own (AppData's folder override) and the PDF files the tests make.
    public sealed class TestFiles : IDisposable
    {
        private static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ZalvoNixTests_" + Guid.NewGuid().ToString("N"));

        static TestFiles()
        {
            // PDFsharp's build for netstandard finds no system fonts by itself.
            GlobalFontSettings.FontResolver ??= new FailsafeFontResolver();
        }

        public TestFiles()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable(DataFolderVariable, Path.Combine(Folder, "AppData"));
            Directory.CreateDirectory(Path.Combine(Folder, "AppData"));
        }

        public string PathOf(string name) => Path.Combine(Folder, name);

        // One page per text, its lines written at x 72 pt, the first at 100 pt from the top, each next
        // 300 pt lower; a user password when given.
        public string MakePdf(string name, string[] pageTexts, string password = null)
        {
            using var document = new PdfSharp.Pdf.PdfDocument();
            foreach (string text in pageTexts)
            {
                using XGraphics graphics = XGraphics.FromPdfPage(document.AddPage());
                string[] lines = text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                    graphics.DrawString(lines[i], new XFont("Arial", 20), XBrushes.Black, 72, 100 + 300 * i);
            }
            if (password != null)
                document.SecuritySettings.UserPassword = password;
            document.Save(PathOf(name));
            return PathOf(name);
        }

        // One page holding the image, drawn over the whole page.
        public string MakeImagePdf(string name, System.Drawing.Bitmap image)
        {
            using var png = new MemoryStream();
            image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            png.Position = 0;
            using var document = new PdfSharp.Pdf.PdfDocument();
            var page = document.AddPage();
            using (XGraphics graphics = XGraphics.FromPdfPage(page))
            using (XImage picture = XImage.FromStream(png))
                graphics.DrawImage(picture, 0, 0, page.Width.Point, page.Width.Point * image.Height / image.Width);
            document.Save(PathOf(name));
            return PathOf(name);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(DataFolderVariable, null);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
