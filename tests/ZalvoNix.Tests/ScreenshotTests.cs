using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes._Screenshot;
using Xunit;

namespace ZalvoNix.Tests
{
    // The screenshot switch as the start hands it on (arguments to the manager, the executor registered,
    // the executor run for the main window), in a data folder of its own.
    public class ScreenshotTests : IDisposable
    {
        private static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ScreenshotTests_" + Guid.NewGuid().ToString("N"));

        public ScreenshotTests()
        {
            Environment.SetEnvironmentVariable(DataFolderVariable, Path.Combine(_folder, "data"));
        }

        public void Dispose()
        {
            // The manager is the process's one: later starts in this test run take no screenshots.
            ScreenshotManager.Instance.RequestedScreenshots.Clear();
            ScreenshotManager.Instance.ScreenshotExecutor = null;
            typeof(ScreenshotManager).GetField("_isActive", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ScreenshotManager.Instance, false);
            Environment.SetEnvironmentVariable(DataFolderVariable, null);
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void OneRequestedScreenshotIsWrittenToTheOutputFolder()
        {
            string output = Path.Combine(_folder, "shots");
            // The deferred-processing view's capture: its group and its image share the key.
            ScreenshotManager.Instance.ParseArguments(new[] { "--screenshot", "--screenshot=" + HiddenStrings.Get(25345694), "--output", output });
            ScreenshotCapture.RegisterScreenshotExecutor();

            // As the start runs it: when the main window is shown, in its message loop, which the manager ends.
            using (var window = new Form())
            {
                window.Shown += (sender, e) => ScreenshotManager.Instance.ExecuteScreenshots(window);
                Application.Run(window);
            }

            Assert.Equal(new[] { HiddenStrings.Get(25305762) }, Directory.GetFiles(output).Select(Path.GetFileName));
        }
    }
}
