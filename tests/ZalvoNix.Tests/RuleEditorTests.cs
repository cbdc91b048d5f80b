using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared.Classes._Data;
using Xunit;

namespace ZalvoNix.Tests
{
    // The extraction-rule editors as the rule dialog's tabs and its rule test use them.
    public class RuleEditorTests : IDisposable
    {
        private readonly TestFiles _files = new TestFiles();

        public void Dispose() => _files.Dispose();

        [Fact]
        public void TextVerificationChangedInItsTabIsInTheRule()
        {
            var rule = new DataExtractionRule();
            rule.Verifications.TextVerification.TextDoesMatchRegex.Text = "^A";
            using var tab = new TextRuleEditor();
            tab.AddRule(rule);
            Assert.Equal("^A", ((TextBox)Field(tab, "regEx2Box")).Text);

            // The user types another pattern; the tab writes its settings back into the rule.
            ((TextBox)Field(tab, "regEx2Box")).Text = @"^Invoice \d+$";
            tab.SaveRule(rule);

            Assert.Equal(@"^Invoice \d+$", rule.Verifications.TextVerification.TextDoesMatchRegex.Text);
        }

        [Fact]
        public void TestingATextRuleOnAnExampleFileShowsItsValue()
        {
            string path = _files.MakePdf("invoice.pdf", ["Invoice 4711\nTotal 99"]);
            var rule = new DataExtractionRule();
            rule.General.Name = "Number";
            rule.General.DataDetermination.Source = DataDetermination.Sources.DocumentText;
            rule.General.DataDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
            rule.DeterminationByPosition.AreaDetermination.Rect = new Rectangle(100, 110, 500, 90);
            var data = new Data();
            data.ExampleFiles.Add(path);
            data.ExtractionRules.Items.Add(rule);

            using var view = new ExtractionResultsView();
            view.SetData(data);

            Assert.Contains("Invoice 4711", Texts(view));
        }

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static List<string> Texts(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => Texts(child).Prepend(child.Text)).ToList();

        [Fact]
        public void ReplaceEditingStepLoadsAndGivesItsPartsBack()
        {
            // A rule's "replace" editing step as the rule dialog's list of editing steps loads it.
            var task = new PDFShared.Classes._Data._Editing.EditingTask
            {
                PrimaryTaskPart = PDFShared.Classes._Data._Editing.EditingTask.PrimaryTaskParts.Replace,
                SecondaryTaskPart = PDFShared.Classes._Data._Editing.EditingTask.SecondaryTaskParts.ReplaceWithTheRegexResult,
                Text1 = "Invoice",
                Text2 = "Bill"
            };
            using var host = new Form();
            var step = new EditingTaskControl();
            host.Controls.Add(step);
            host.Show();
            step.SetTask(task);

            var loaded = step.GetTask();
            Assert.Equal(task.PrimaryTaskPart, loaded.PrimaryTaskPart);
            Assert.Equal(task.SecondaryTaskPart, loaded.SecondaryTaskPart);
            Assert.Equal("Bill", loaded.Text2);
        }

        // The wait dialog of the rule list's form-field check, closed by the user while the check
        // still runs, reports the check as cancelled.
        [Fact]
        public void ClosingTheWaitDialogReportsACancel()
        {
            using var owner = new Form();
            owner.Show();
            using var closer = new System.Windows.Forms.Timer { Interval = 500 };
            closer.Tick += (sender, e) =>
            {
                closer.Stop();
                foreach (var dialog in Application.OpenForms.OfType<ProgressDialog>().ToList())
                    dialog.Close();
            };
            closer.Start();

            bool completed = ProgressDialog.RunWithProgress(owner, "Form fields", "Checking", () =>
            {
                Thread.Sleep(3000);
                return true;
            }, out object result);

            Assert.False(completed);
            Assert.Null(result);
        }

        // The older rule settings' clean-up page previews a text that was not found (null).
        [Fact]
        public void CleanUpPreviewOfAMissingTextShowsNothing()
        {
            using var page = new ZalvoNix.UserControls._Rule.ucRuleEditing();
            page.SetControlValues(new DataExtractionRule());

            page.UpdatePreviewText(null, out string cleanedUp);

            Assert.Null(cleanedUp);
        }

        [Fact]
        public void TextVerificationTabTakesAMissingSampleAndLaterChanges()
        {
            var rule = new DataExtractionRule();
            using var tab = new TextRuleEditor();
            tab.AddRule(rule);

            // The rule dialog hands the tab no sample text; the user then types a pattern, which
            // checks the sample again.
            tab.SetSampleText(null, rule);
            ((TextBox)Field(tab, "regEx2Box")).Text = "^A";
            tab.SaveRule(rule);

            Assert.Equal("^A", rule.Verifications.TextVerification.TextDoesMatchRegex.Text);
        }

        // The position and keyword editors load a rule while no example file is selected (the
        // profile lists none yet); the user then changes the page settings, which the rule dialog
        // must hear of.
        [Fact]
        public void PositionEditorReportsAPageChangeAfterARuleLoadedWithoutExampleFile()
        {
            using var form = new Form();
            var editor = new DataExtractionEditor();
            form.Controls.Add(editor);
            form.Show();
            editor.BindKeywords(new List<string>());
            editor.AddRule(new DataExtractionRule());
            int changes = 0;
            editor.SetDataChangedHandler((sender, e) => changes++);

            var types = (ComboBox)Field(Field(editor, "pageDetermination"), "typeComboBox");
            types.SelectedIndex = (types.SelectedIndex + 1) % types.Items.Count;

            Assert.True(changes > 0);
        }

        [Fact]
        public void KeywordPageReportsAPageChangeAfterARuleLoadedWithoutExampleFile()
        {
            var page = new ZalvoNix.UserControls._Rule.ucRuleDeterminationByKeyword();
            Assert.True(PageChangesAfterARuleLoadedWithoutExampleFile(page, page.Initialize) > 0);
        }

        [Fact]
        public void PositionPageReportsAPageChangeAfterARuleLoadedWithoutExampleFile()
        {
            var page = new ZalvoNix.UserControls._Rule.ucRuleDeterminationByPosition();
            Assert.True(PageChangesAfterARuleLoadedWithoutExampleFile(page, page.Initialize) > 0);
        }

        private static int PageChangesAfterARuleLoadedWithoutExampleFile<T>(T page, Action<List<string>> initialize)
            where T : UserControl, ZalvoNix.Interfaces.IRuleSettingsView
        {
            using var form = new Form();
            form.Controls.Add(page);
            form.Show();
            initialize(new List<string>());
            page.SetControlValues(new DataExtractionRule());
            int changes = 0;
            page.OnChange += (sender, e) => changes++;

            var types = (ComboBox)Field(Field(page, "vwPageDetermination"), "cbTypes");
            types.SelectedIndex = (types.SelectedIndex + 1) % types.Items.Count;
            return changes;
        }

        // The profile's example files hold a blank entry, which the list does not show, before the
        // file the user removes.
        [Fact]
        public void RemovingAnExampleFileBehindABlankEntryRemovesThatFile()
        {
            var files = new DetermineValuesByExampleControl();
            Assert.Equal(new[] { "", _files.PathOf("a.pdf") },
                RemoveAFileBehindABlankEntry(files, files.ApplyProfile, "listViewExampleFiles", "removeFromExampleFileListToolStripButton"));
        }

        [Fact]
        public void RemovingAFileBehindABlankEntryInTheExampleFilesSectionRemovesThatFile()
        {
            var files = new ExampleFilesPanel();
            Assert.Equal(new[] { "", _files.PathOf("a.pdf") }, RemoveAFileBehindABlankEntry(files, files.Add, "lstExampleFiles", "tlbRemove"));
        }

        [Fact]
        public void RemovingAFileBehindABlankEntryInTheOlderExampleFilesPageRemovesThatFile()
        {
            var files = new ZalvoNix.UserControls._Profile.ucProfileExampleFiles();
            Assert.Equal(new[] { "", _files.PathOf("a.pdf") }, RemoveAFileBehindABlankEntry(files, files.SetControlValues, "lvFiles", "btnRemove"));
        }

        private List<string> RemoveAFileBehindABlankEntry(UserControl files, Action<PDFShared.Classes.Profile> load, string listName, string removeButtonName)
        {
            var profile = new PDFShared.Classes.Profile();
            profile.ExampleFiles = new List<string> { "", _files.PathOf("a.pdf"), _files.PathOf("b.pdf") };
            using var form = new Form();
            form.Controls.Add(files);
            load(profile);
            form.Show();
            Application.DoEvents();

            var list = (ListView)Field(files, listName);
            list.Items.Cast<ListViewItem>().Single(item => (string)item.Tag == _files.PathOf("b.pdf")).Selected = true;
            Application.DoEvents();
            ((ToolStripButton)Field(files, removeButtonName)).PerformClick();
            return profile.ExampleFiles;
        }

        // The keyword rule's example page, scrolled into the page, keeps the same spot of the page
        // in the middle of the view when the user zooms in.
        [Fact]
        public void ZoomingTheKeywordPreviewKeepsTheViewCentre()
        {
            using var form = new Form { ClientSize = new Size(400, 400) };
            var zoom = new ZoomBar();
            var preview = ShowKeywordPreview(form, zoom);
            preview.AutoScrollPosition = new Point(200, 300);
            Application.DoEvents();
            int centreX = -preview.AutoScrollPosition.X + preview.ClientSize.Width / 2;

            zoom.SetZoom(2f);

            Assert.InRange(-preview.AutoScrollPosition.X, 2 * centreX - preview.ClientSize.Width / 2 - 2, 2 * centreX - preview.ClientSize.Width / 2 + 2);
        }

        // The zoom bar already shows 200 % when the keyword rule's example page is first drawn.
        [Fact]
        public void KeywordPreviewDrawsItsFirstPageAtTheZoomTheBarShows()
        {
            using var form = new Form { ClientSize = new Size(400, 400) };
            var zoom = new ZoomBar();
            zoom.SetZoom(2f);
            var preview = ShowKeywordPreview(form, zoom);

            // The A4 page, 595 units wide, takes 595 / 0.6 px at zoom 1 and twice that at zoom 2.
            Assert.InRange(((PictureBox)Field(preview, "pictureBox")).Image.Width, 1980, 1988);
        }

        // Shows the keyword rule's example page of a one-page letter in the form, zoomed by the bar.
        private KeywordDataPreview ShowKeywordPreview(Form form, ZoomBar zoom)
        {
            string path = _files.MakePdf("letter.pdf", ["Invoice 4711"]);
            var preview = new KeywordDataPreview { AutoSize = false, Dock = DockStyle.Fill, PdfPath = path };
            form.Controls.Add(preview);
            preview.SetZoomProvider(zoom);
            form.Show();
            preview.QueueApplyRule(new DataExtractionRule());
            Application.DoEvents();
            return preview;
        }
    }
}
