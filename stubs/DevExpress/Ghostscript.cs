// Part of the DevExpress stand-in: runs Debian's ghostscript (gs), to which the stand-in hands PDF/A
// conversion and image recompression.
using System.Diagnostics;
using System.IO;

namespace DevExpress
{
    internal static class Ghostscript
    {
        // Runs gs with the arguments given (each one quoted) and returns its exit code and what it printed.
        internal static int Run(out string output, params string[] arguments)
        {
            string gs = new[] { "/usr/bin/gs", "/usr/local/bin/gs" }.FirstOrDefault(File.Exists)
                ?? throw new FileNotFoundException("Ghostscript (gs) is not installed.");
            var start = new ProcessStartInfo(gs, string.Join(" ", arguments.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                output = (output + error.Result).Trim();
                return process.ExitCode;
            }
        }
    }
}
