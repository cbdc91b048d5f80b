using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The task editors' shared parts: the placeholder menu of their text boxes, and the e-mail
    // text editor, which writes what is edited back into the task.
    public class TaskEditorTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "TaskEditorTests_" + Guid.NewGuid().ToString("N"));

        public TaskEditorTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch { }
        }

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void PlaceholderMenuInsertsAPlaceholderThatResolvesForAFile()
        {
            string pdf = Path.Combine(_folder, "Invoice4711.pdf");
            using (var document = PdfDocument.CreateNew())
            {
                document.Pages.InsertPageAt(0, 595, 842);
                document.Save(pdf, SaveFlags.NoIncremental);
            }
            // The file name box of an output editor with its menu, built as the editors build it.
            using var fileName = new TextBox { Text = "Out_" };
            using var menu = new ContextMenuStrip();
            new PlaceholderMenuBuilder(menu, fileName).Generate(Array.Empty<PlaceholderMenuBuilder.MenuSection>());
            fileName.SelectionStart = fileName.Text.Length;

            menu.Items.OfType<ToolStripMenuItem>().SelectMany(Flatten)
                .First(item => item.Tag is PropertyReader.FileProperty.FileName).PerformClick();

            Assert.Equal("Out_<Property:FileName>", fileName.Text);
            var pdfInfo = new PDFInfo(pdf, -1, out _, true);
            Assert.Equal("Out_Invoice4711", PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(fileName.Text, pdfInfo, DateTime.Now));
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Flatten(ToolStripMenuItem item) =>
            new ToolStripItem[] { item }.Concat(item.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(Flatten));

        [Fact]
        public void OutputControlWritesFolderAndMenuPlaceholderThatResolvesForAFile()
        {
            string pdf = Path.Combine(_folder, "Invoice4711.pdf");
            using (var d = PdfDocument.CreateNew()) { d.Pages.InsertPageAt(0, 595, 842); d.Save(pdf, SaveFlags.NoIncremental); }
            var storage = new StorageManager();
            using var output = new TSBasePNF();
            output.SetTaskType(TaskSettings.Types.Copy);
            output.LoadProfile(new Profile(), storage);
            Field<TextBox>(output, "txtGeneratePath").Text = _folder;
            var name = Field<TextBox>(output, "txtFilename");
            name.Text = "Out_";
            name.SelectionStart = 4;
            Field<ContextMenuStrip>(output, "MenuStripFilename").Items.OfType<ToolStripMenuItem>().SelectMany(Flatten)
                .First(i => i.Tag is PropertyReader.FileProperty.FileName).PerformClick();
            output.ApplyOutputSettings(storage);
            Assert.Equal(_folder, storage.FolderPath);
            Assert.Equal("Out_<Property:FileName>", storage.Filename);
            Assert.Equal(Path.Combine(_folder, "Out_Invoice4711.pdf"), storage.GetTestPath(new StorageManagerConfig { PDFInfo = new PDFInfo(pdf, -1, out _, true), ProcessedDate = DateTime.Now }));
        }

        [Fact]
        public void EmailTextEditorWritesSubjectAndMessageBack()
        {
            var task = new TaskSettingsSendEmail { Subject = "old", Message = "old text" };
            using var editor = new SendEmailSettingsControl();
            editor.LoadFromTask(new Profile(), task);
            Assert.Equal("old", Field<TextBox>(editor, "subjectTextBox").Text);

            Field<TextBox>(editor, "subjectTextBox").Text = "Invoice received";
            Field<TextBox>(editor, "messageTextBox").Text = "Please find it attached.";
            editor.SaveToTask(task);

            Assert.Equal("Invoice received", task.Subject);
            Assert.Equal("Please find it attached.", task.Message);
        }
        [Fact]
        public void ProgramExecutionEditorWritesProgramAndSplittingOptionBack()
        {
            using var editor = new ExecutionSettingsControl();
            editor.SetTaskType(TaskSettings.Types.SaveExtract);
            editor.LoadSettings(new Profile(), new ExecutionManager { SplittingOption = ExecutionManager.SplittingOptions.TargetParentFoldersAfterCompletion });
            Field<TextBox>(editor, "programPathTextBox").Text = "/usr/bin/archiver";
            Field<TextBox>(editor, "parameterTextBox").Text = "--add";

            var manager = new ExecutionManager();
            editor.WriteSettings(manager);

            Assert.Equal("/usr/bin/archiver", manager.ProgramFullPath);
            Assert.Equal("--add", manager.ProgramParameter);
            Assert.Equal(ExecutionManager.SplittingOptions.TargetParentFoldersAfterCompletion, manager.SplittingOption);
        }

        [Fact]
        public void SplittingEditorKeepsTheSplittingType()
        {
            using var editor = new SplittingSettingsControl();
            editor.LoadFromSettings(new SplittingSettings { SplittingType = SplittingSettings.SplittingTypes.Bookmarks }, new PDFShared.Classes._Data.DataExtractionRules());

            var settings = new SplittingSettings();
            editor.SaveToSettings(settings);

            Assert.Equal(SplittingSettings.SplittingTypes.Bookmarks, settings.SplittingType);
        }

        [Fact]
        public void PrintSettingsPanelLoadsATaskThatUsesTheDefaultPrinter()
        {
            using var form = new Form();
            var panel = new PrintSettingsPanel();
            form.Controls.Add(panel);
            panel.LoadSettings(new Profile(), new PagePrintSettings { UseDefaultPrinter = true });

            Assert.Equal(new PageRange().GetLine1(), Field<Label>(panel, "labelPageCount").Text);
        }

        [Fact]
        public void PrintSettingsPanelLoadsATaskWithTheUnlistedLegacySizeMode()
        {
            using var form = new Form();
            var panel = new PrintSettingsPanel();
            form.Controls.Add(panel);
            Assert.Null(Record.Exception(() => panel.LoadSettings(new Profile(), new PagePrintSettings { PrintSizeModeOption = PagePrintSettings.PrintSizeModeOptions.Legacy })));
        }

        [Fact]
        public void PresetsPanelLoadsAStoredSizeModeItDoesNotList()
        {
            using var form = new Form();
            var panel = new PagePrintSettingsPanel();
            form.Controls.Add(panel);
            var options = new PDFShared.Classes._Options.Options();
            options.Presets.PrintSizeMode = (PagePrintSettings.PrintSizeModeOptions)7;
            panel.Load(options);

            panel.Save(options);
            Assert.Equal(PagePrintSettings.PrintSizeModeOptions.UseDefault, options.Presets.PrintSizeMode);
        }

        // A merge task lists a sub-profile that has since been removed from the profile.
        [Fact]
        public void MergeEditorReportsASubProfileThatIsNoLongerThere()
        {
            string gone = Guid.NewGuid().ToString();
            using var panel = new MergeOptionsPanel();
            ResourceTests.ClosingDialogs(() =>
            {
                panel.LoadSettings(new Profile(), new MergeSettings { Items = new System.Collections.Generic.List<string> { gone } });
                Assert.False(panel.ValidateSettings());
                var settings = new MergeSettings();
                panel.SaveSettings(settings);
                Assert.Contains(gone, settings.Items);
            });
        }
    }
}
