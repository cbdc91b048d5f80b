using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The main window's processed-items view, its search and the processing control. The history's
    // SQL is hidden, so its tables are never made: the view's locked-files tab is fed by files whose
    // processing failed for a passing reason (TransientFailureTracker), as the processor records them.
    public class ScreensTests
    {
        private static string FailedFile(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "-" + name);
            File.WriteAllText(path, path);
            Assert.True(TransientFailureTracker.Instance.RecordAttemptAndDecide(path, "locked", out _, out _));
            return path;
        }

        private static bool PumpUntil(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        [Fact]
        public void ProcessedItemsViewLoadsAndShowsLockedFiles()
        {
            string path = FailedFile("scan.pdf");
            try
            {
                using var host = new Form();
                var view = new ProcessedItemsView { Dock = DockStyle.Fill };
                host.Controls.Add(view);
                host.Show();

                var tabs = view.Controls.OfType<TabControl>().Single();
                // The locked-files refresh shows the tab with its grid once it finds the file.
                DataGridView grid = null;
                Assert.True(PumpUntil(() => (grid = tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.Cast<Control>())
                    .SelectMany(c => c.Controls.OfType<DataGridView>()).FirstOrDefault(g => g.ColumnCount == 3 && g.RowCount > 0)) != null, 15));
                Assert.Contains(Enumerable.Range(0, grid.RowCount), i => (string)grid.Rows[i].Cells[1].Value == path);
            }
            finally
            {
                TransientFailureTracker.Instance.Clear(path);
            }
        }
    }
}
