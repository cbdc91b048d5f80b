using System;
using System.Reflection;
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
        static ScreensTests()
        {
            // The program's start loads its settings and profiles (ApplicationCore is internal).
            Type core = typeof(ProcessedItemsView).Assembly.GetType("ApplicationCore");
            object instance = core.GetField("Instance").GetValue(null);
            core.GetMethod("LoadSettings").Invoke(instance, null);
            core.GetMethod("LoadProfiles").Invoke(instance, null);
        }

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
                File.Delete(path);
            }
        }

        [Fact]
        public void LogSearchFiltersTheLockedFilesList()
        {
            string invoice = FailedFile("invoice.pdf"), order = FailedFile("order.pdf");
            ProcessedLogCache cache = BackgroundMonitor.Instance.GetChangeNotifier();
            try
            {
                // As the main window's search box: the query is applied, then the lists are rebuilt.
                cache.ApplySearch(Path.GetFileName(invoice), false, false);
                Assert.True(cache.RefreshResults(false));
                Assert.True(cache.HasQuery());
                Assert.Equal(1, cache.GetLockedFileListCount());
                Assert.True(cache.TryGetSnapshotItem(ProcessedLogCache.CellType.LockedFiles, 0, out LockedFileInfo shown));
                Assert.Equal(invoice, shown.Path);
                Assert.True(cache.GetLockedFileTotalCount() >= 2);
            }
            finally
            {
                cache.ApplySearch(string.Empty, false, false);
                cache.RefreshResults(false);
                foreach (string path in new[] { invoice, order })
                {
                    TransientFailureTracker.Instance.Clear(path);
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void ProcessingServicePausesResumesAndChecksNow()
        {
            ProcessingService service = ProcessingService.Instance;
            IPCData.ExecutionStates before = IPCData.ExecutionStatus;
            // The log monitor counts as busy until its first refresh, which needs the history.
            ProcessingMonitor.Instance.SetBusy(false);
            // As the main program's start does before it opens the main window. A start test may have
            // left the start's timers running; they are ended, so that one set works off the queue.
            foreach (string name in new[] { "_cpTimer", "_trackingTimer" })
                ((IDisposable)typeof(ProcessingService).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service))?.Dispose();
            service.InitializeTimers();
            service.StartCheckTimer();

            service.EnqueueCommand(ProcessingService.ProcessCommand.Pause);
            Assert.True(PumpUntil(service.IsPaused, 10));

            service.EnqueueCommand(ProcessingService.ProcessCommand.Resume);
            Assert.True(PumpUntil(() => !service.IsPaused(), 10));

            // Run now: the processor is told to look for new files.
            service.EnqueueCommand(ProcessingService.ProcessCommand.CheckNow);
            Assert.True(PumpUntil(() => IPCData.ExecutionStatus == IPCData.ExecutionStates.StartCheck, 10));
            service.StopCheckTimer();
            IPCData.ExecutionStatus = before;
        }

        [Fact]
        public void SqlPreviewOfTheSaveToDatabaseEditorOpensAMessageDialogThatAnswers()
        {
            using var files = new TestFiles();
            var profile = new Profile();
            profile.ExampleFiles.Add(files.MakePdf("invoice.pdf", new[] { "Invoice 4711" }));
            using var host = new Form();
            var panel = new ExcelCapture();
            host.Controls.Add(panel);
            panel.SetTaskType(TaskSettings.Types.SaveToDatabase);
            host.Show();
            panel.SetTaskSettings(profile, TaskSettings.Types.SaveToDatabase, new TaskSettingsSaveToDatabase
            {
                Active = true,
                TableName = "Invoices",
                Columns = { new DatabaseColumnMapping { ColumnName = "Number", ValueTemplate = "4711" } }
            });

            // The dialog is modal: it is read and answered from the UI thread while it is open.
            Form shown = null;
            string text = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                if (shown == null)
                    return;
                timer.Stop();
                text = shown.Controls.OfType<TextBox>().FirstOrDefault()?.Text;
                ((Button)shown.AcceptButton).PerformClick();
            };
            timer.Start();
            ((Button)typeof(ExcelCapture).GetField("browseExampleButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).PerformClick();

            Assert.IsType<MessageDialog>(shown);
            Assert.Equal(DialogResult.OK, shown.DialogResult);
            Assert.Contains("Invoices", text);
        }

        [Fact]
        public void DataIndexEditorTakesItsValue()
        {
            using var host = new Form();
            var editor = new DataIndexEditor2();
            host.Controls.Add(editor);
            editor.SetDataIndex(new PDFShared.Classes._Data.DataIndex { Number = 3, Relation = PDFShared.Classes._Data.DataIndex.Relations.End });

            var index = editor.GetDataIndex();
            Assert.Equal(3, index.Number);
            Assert.Equal(PDFShared.Classes._Data.DataIndex.Relations.End, index.Relation);
        }
    }
}
