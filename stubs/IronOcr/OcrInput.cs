// Stand-in for IronOcr's input: page images in a folder of its own, PDF pages drawn by Debian's ghostscript,
// filters done with System.Drawing, orientation found by tesseract's OSD (README). Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace IronOcr
{
    public class OcrInput : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), "ironocr-input-" + Guid.NewGuid().ToString("N"));

        internal List<string> Pages { get; } = new List<string>();
        // The largest skew in degrees that Deskew lets the result report; 0 until Deskew is called.
        internal double DeskewLimit { get; private set; }

        // Used when the caller renders pages itself; 300 DPI is what tesseract reads best.
        public int TargetDPI { get; set; } = 300;

        public OcrInput()
        {
            Directory.CreateDirectory(directory);
        }

        public void LoadImage(string path)
        {
            string page = NextPagePath() + Path.GetExtension(path);
            File.Copy(path.Replace('\\', '/'), page);
            Pages.Add(page);
        }

        public void LoadPdf(Stream stream, int dpi, bool option1, string password, object option2)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                byte[] bytes = memory.ToArray();
                LoadPdf(ref bytes, dpi, option1, password, option2);
            }
        }

        public void LoadPdf(ref byte[] bytes, int dpi, bool option1, string password, object option2)
        {
            string pdf = Path.Combine(directory, "input.pdf");
            string pattern = NextPagePath() + "-%04d.png";
            File.WriteAllBytes(pdf, bytes);
            try
            {
                Tesseract.Run(new[] { "-q", "-dNOPAUSE", "-dBATCH", "-dSAFER", "-dUseCropBox", "-sDEVICE=png16m", "-r" + dpi, "-sOutputFile=" + pattern, pdf }, true, null, "gs");
            }
            finally
            {
                File.Delete(pdf);
            }
            var rendered = Directory.GetFiles(directory, Path.GetFileName(pattern).Replace("%04d", "*"));
            Array.Sort(rendered, StringComparer.Ordinal);
            Pages.AddRange(rendered);
        }

        public OcrInput Contrast(float amount)
        {
            // Spreads the values away from mid-grey by the factor.
            ChangePixels((source, target, stride) =>
            {
                for (int i = 0; i < source.Length; i++)
                {
                    target[i] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round((source[i] - 127.5f) * amount + 127.5f)));
                }
            });
            return this;
        }

        public OcrInput Sharpen()
        {
            // 3x3 kernel: five times the pixel less its four neighbours; the border stays as it is.
            ChangePixels((source, target, stride) =>
            {
                for (int i = stride + 3; i < source.Length - stride - 3; i++)
                {
                    int value = 5 * source[i] - source[i - 3] - source[i + 3] - source[i - stride] - source[i + stride];
                    target[i] = (byte)Math.Max(0, Math.Min(255, value));
                }
            });
            return this;
        }

        public OcrInput Deskew(int maxRotation)
        {
            DeskewLimit = maxRotation;
            return this;
        }

        /// <summary>Turns every page clockwise by the given degrees.</summary>
        public OcrInput Rotate(double degrees)
        {
            foreach (string page in Pages)
            {
                Change(page, bitmap =>
                {
                    double radians = degrees * Math.PI / 180d;
                    double cos = Math.Abs(Math.Cos(radians)), sin = Math.Abs(Math.Sin(radians));
                    var result = new Bitmap((int)Math.Round(bitmap.Width * cos + bitmap.Height * sin), (int)Math.Round(bitmap.Width * sin + bitmap.Height * cos), PixelFormat.Format24bppRgb);
                    using (var graphics = Graphics.FromImage(result))
                    {
                        graphics.Clear(Color.White);
                        graphics.TranslateTransform(result.Width / 2f, result.Height / 2f);
                        graphics.RotateTransform((float)degrees);
                        graphics.DrawImage(bitmap, -bitmap.Width / 2f, -bitmap.Height / 2f, bitmap.Width, bitmap.Height);
                    }
                    return result;
                });
            }
            return this;
        }

        /// <summary>
        /// tesseract's orientation and script detection for each page. RotationAngle is how far the page is turned
        /// counter-clockwise (tesseract's "Orientation in degrees"); 0 where too little text is found.
        /// </summary>
        public List<OcrPageOrientationResult> DetectPageOrientation(OrientationDetectionMode mode)
        {
            var results = new List<OcrPageOrientationResult>();
            foreach (string page in Pages)
            {
                string output;
                try
                {
                    output = Tesseract.Run(new[] { page, "-", "--psm", "0" }, true, null);
                }
                catch (Exception)
                {
                    // tesseract gives up on a page with too few characters.
                    output = string.Empty;
                }
                Match angle = Regex.Match(output, @"Orientation in degrees: (\d+)");
                results.Add(new OcrPageOrientationResult { RotationAngle = angle.Success ? int.Parse(angle.Groups[1].Value) : 0 });
            }
            return results;
        }

        public void Dispose()
        {
            try { Directory.Delete(directory, true); } catch { }
        }

        private string NextPagePath()
        {
            return Path.Combine(directory, "page" + Pages.Count.ToString("D4") + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        /// <summary>Runs a change over the 24-bit pixel bytes of every page: it reads source and writes target.</summary>
        private void ChangePixels(Action<byte[], byte[], int> change)
        {
            foreach (string page in Pages)
            {
                Change(page, bitmap =>
                {
                    var result = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb);
                    using (var graphics = Graphics.FromImage(result))
                    {
                        graphics.Clear(Color.White);
                        graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
                    }
                    BitmapData data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    var source = new byte[data.Stride * data.Height];
                    Marshal.Copy(data.Scan0, source, 0, source.Length);
                    var target = (byte[])source.Clone();
                    change(source, target, data.Stride);
                    Marshal.Copy(target, 0, data.Scan0, target.Length);
                    result.UnlockBits(data);
                    return result;
                });
            }
        }

        /// <summary>Replaces a page image by what the change makes of it, keeping its resolution.</summary>
        private static void Change(string page, Func<Bitmap, Bitmap> change)
        {
            Bitmap changed;
            using (var bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(page))))
            {
                changed = change(bitmap);
                changed.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            }
            using (changed)
            {
                changed.Save(page, ImageFormat.Png);
            }
        }
    }
}
