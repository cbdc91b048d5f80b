// Stand-in for IronOcr's engine: Debian's tesseract command line recognises the pages and writes the searchable
// PDF, its text and its hOCR (for the skew of the lines) in one run (README). Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IronOcr.Events;

namespace IronOcr
{
    public static class Installation
    {
        public static string InstallationPath { get; set; }
    }

    public static class License
    {
        public static string LicenseKey { get; set; }
    }

    public class TesseractConfiguration
    {
        public string WhiteListCharacters { get; set; }
        public string BlackListCharacters { get; set; }
    }

    public class IronTesseract
    {
        private readonly List<string> languageFiles = new List<string>();

        public TesseractConfiguration Configuration { get; } = new TesseractConfiguration();
        public bool MultiThreaded { get; set; } = true;
        public event EventHandler<OcrProgressEventsArgs> OcrProgress;

        public void UseCustomTesseractLanguageFile(string path)
        {
            languageFiles.Clear();
            languageFiles.Add(path);
        }

        public void AddSecondaryLanguage(string path)
        {
            languageFiles.Add(path);
        }

        public OcrResult Read(OcrInput input)
        {
            string workDir = Path.Combine(Path.GetTempPath(), "ironocr-read-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workDir);
            try
            {
                string list = Path.Combine(workDir, "pages.txt");
                File.WriteAllLines(list, input.Pages);
                string config = Path.Combine(workDir, "chars.config");
                File.WriteAllText(config, (Configuration.WhiteListCharacters == null ? "" : "tessedit_char_whitelist " + Configuration.WhiteListCharacters + "\n")
                    + (Configuration.BlackListCharacters == null ? "" : "tessedit_char_blacklist " + Configuration.BlackListCharacters + "\n"));
                string outBase = Path.Combine(workDir, "out");
                int total = input.Pages.Count;
                Tesseract.Run(new[] { list, outBase, "--tessdata-dir", Tesseract.LanguageDirectory(languageFiles, out string languages), "-l", languages, config, "pdf", "txt", "hocr" },
                    MultiThreaded, line =>
                    {
                        // tesseract names each page on stderr ("Page 1 : file") as it starts it.
                        Match page = Regex.Match(line, @"^Page (\d+) :");
                        if (page.Success)
                        {
                            OcrProgress?.Invoke(this, new OcrProgressEventsArgs { PagesComplete = int.Parse(page.Groups[1].Value), TotalPages = total });
                        }
                    });
                OcrProgress?.Invoke(this, new OcrProgressEventsArgs { PagesComplete = total, TotalPages = total });
                return new OcrResult(File.ReadAllText(outBase + ".txt", Encoding.UTF8).Replace("\f", ""), File.ReadAllBytes(outBase + ".pdf"),
                    Tesseract.PageSkews(File.ReadAllText(outBase + ".hocr", Encoding.UTF8)).Select(skew => Math.Abs(skew) <= input.DeskewLimit ? skew : 0d).ToArray());
            }
            finally
            {
                try { Directory.Delete(workDir, true); } catch { }
            }
        }
    }

    public enum OrientationDetectionMode
    {
        Fast,
    }

    public class OcrPageOrientationResult
    {
        public int RotationAngle { get; internal set; }
    }

    public class OcrResult
    {
        private readonly byte[] pdf;

        internal OcrResult(string text, byte[] pdf, double[] skews)
        {
            Text = text;
            this.pdf = pdf;
            Pages = skews.Select(skew => new Page { Rotation = skew }).ToArray();
        }

        public string Text { get; }
        public Page[] Pages { get; }

        public void SaveAsSearchablePdf(string path, bool option1 = false, object option2 = null, object option3 = null)
        {
            File.WriteAllBytes(path, pdf);
        }

        public byte[] SaveAsSearchablePdfBytes(bool option1, object option2, object option3)
        {
            return (byte[])pdf.Clone();
        }

        public class Page
        {
            // The skew of the page's text lines in degrees, counter-clockwise positive; 0 unless the input was deskewed.
            public double Rotation { get; internal set; }
        }
    }

    /// <summary>Runs Debian's tesseract and ghostscript and reads what they print.</summary>
    internal static class Tesseract
    {
        private static string systemTessdata;

        internal static string Run(IEnumerable<string> arguments, bool multiThreaded, Action<string> onErrorLine, string program = "tesseract")
        {
            var start = new ProcessStartInfo(program, string.Join(" ", arguments.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true,
            };
            if (!multiThreaded)
            {
                start.EnvironmentVariables["OMP_THREAD_LIMIT"] = "1";
            }
            var errors = new StringBuilder();
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                // Lines are handed on as they come, on the caller's thread.
                string line;
                while ((line = process.StandardError.ReadLine()) != null)
                {
                    errors.AppendLine(line);
                    onErrorLine?.Invoke(line);
                }
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception(program + " failed (" + process.ExitCode + "): " + errors.ToString().Trim());
                }
                return output.Result;
            }
        }

        /// <summary>
        /// A tessdata folder that holds the system's data (configs, pdf.ttf, osd) and a link to each language file,
        /// so languages from different folders load together. A file that does not exist is replaced by the system's
        /// data for the language code in its name or folder (deu\deu.traineddata, eng.best.traineddata), if installed.
        /// </summary>
        internal static string LanguageDirectory(List<string> languageFiles, out string languages)
        {
            var links = new Dictionary<string, string>();
            foreach (string file in languageFiles)
            {
                string path = file.Replace('\\', '/');
                string name = Path.GetFileName(path).Replace(".traineddata", "");
                if (!File.Exists(path))
                {
                    string code = new[] { name.Split('.')[0], Path.GetFileName(Path.GetDirectoryName(path)) }
                        .FirstOrDefault(candidate => File.Exists(Path.Combine(SystemTessdata, candidate + ".traineddata")));
                    if (code != null)
                    {
                        name = code;
                        path = Path.Combine(SystemTessdata, code + ".traineddata");
                    }
                }
                links[name] = path;
            }
            languages = string.Join("+", links.Keys);
            string directory = Path.Combine(Path.GetTempPath(), "ironocr-tessdata-" + string.Join("|", links.Values).GetHashCode().ToString("x8"));
            Directory.CreateDirectory(directory);
            foreach (string entry in Directory.GetFileSystemEntries(SystemTessdata))
            {
                string link = Path.Combine(directory, Path.GetFileName(entry));
                if (!File.Exists(link) && !Directory.Exists(link))
                {
                    Link(entry, link);
                }
            }
            foreach (var link in links)
            {
                Link(link.Value, Path.Combine(directory, link.Key + ".traineddata"));
            }
            return directory;
        }

        private static void Link(string target, string link)
        {
            Run(new[] { "-sfn", target, link }, true, null, "ln");
        }

        private static string SystemTessdata
        {
            get
            {
                if (systemTessdata == null)
                {
                    // First line: List of available languages in "/usr/share/tesseract-ocr/5/tessdata/" (3):
                    string list = Run(new[] { "--list-langs" }, true, null);
                    systemTessdata = Regex.Match(list, "\"([^\"]+)\"").Groups[1].Value;
                }
                return systemTessdata;
            }
        }

        /// <summary>
        /// The skew of each page: the median slope of its text lines' baselines in the hOCR. A line rising to the right
        /// has a negative slope in image coordinates and gives a positive angle.
        /// </summary>
        internal static IEnumerable<double> PageSkews(string hocr)
        {
            foreach (string page in hocr.Split(new[] { "class='ocr_page'" }, StringSplitOptions.None).Skip(1))
            {
                var slopes = Regex.Matches(page, @"baseline (-?[0-9.]+) ").Cast<Match>()
                    .Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).OrderBy(s => s).ToList();
                yield return slopes.Count == 0 ? 0d : -Math.Atan(slopes[slopes.Count / 2]) * 180d / Math.PI;
            }
        }

        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
