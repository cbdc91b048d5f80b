using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;
using Xunit;

namespace ZalvoNix.Tests
{
    // The profile settings dialog as the main window opens it (new ProfileSettingsForm(profile, false, false))
    // for a profile of the stored list, saved through the dialog's OK.
    public class ProfileDialogTests : IDisposable
    {
        private readonly TestFiles _files = new TestFiles();

        public void Dispose() => _files.Dispose();

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && match(found))
                    return found;
                T inner = Find(child, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        // A profile holding the task, stored and loaded as the main window's start does, opened in the dialog,
        // edited and saved through its OK; the profile that the program's save wrote is returned.
        private Profile SaveThroughDialog(TaskSettings task, Action<ProfileSettingsForm> edit)
        {
            var profile = new Profile();
            profile.Tasks.List.Add(task);
            return SaveThroughDialog(profile, _files.PathOf("In"), edit);
        }

        internal static Profile SaveThroughDialog(Profile profile, string monitoredFolder, Action<ProfileSettingsForm> edit)
        {
            var stored = new Profiles();
            profile.General.Name = "Invoices";
            profile.MonitoredFolders.Paths.Add(monitoredFolder);
            stored.List.Add(profile);
            stored.Save();

            // The main window's start loads the stored profiles into the program's store.
            object store = typeof(ProfileSettingsForm).Assembly.GetType("ApplicationCore").GetField("Instance").GetValue(null);
            store.GetType().GetMethod("LoadProfiles").Invoke(store, null);
            var loaded = (Profiles)store.GetType().GetField("UserProfiles").GetValue(store);

            using (var form = new ProfileSettingsForm(loaded.List.Single(), false, false))
            {
                form.Show();
                Application.DoEvents();
                edit(form);
                Find<Button>(form, button => button.Name == "buttonOk").PerformClick();
                Application.DoEvents();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            return Profiles.Load().List.Single();
        }

        [Fact]
        public void NameChangedInTheGeneralSectionIsInTheSavedProfile()
        {
            var rename = new TaskSettingsRename { Active = true, Id = Guid.NewGuid() };
            rename.StorageManager.FolderPath = _files.PathOf("Out");
            rename.StorageManager.Filename = "renamed.pdf";

            var saved = SaveThroughDialog(rename, form => Find<TextBox>(form, box => box.Name == PDFShared.HiddenStrings.Get(25367477)).Text = "Invoices 2024");

            Assert.Equal("Invoices 2024", saved.General.Name);
        }

        [Fact]
        public void CopyTaskOpensInTheDialogAndSavesItsAdditionalFilesSetting()
        {
            var copy = new TaskSettingsCopy { Active = true, Id = Guid.NewGuid() };
            copy.StorageManager.FolderPath = _files.PathOf("Out");
            copy.CopyAdditionalFilesSettings.CopyRemainingFiles = true;
            copy.CopyAdditionalFilesSettings.WaitingTimeInSeconds = 7;

            var saved = (TaskSettingsCopy)SaveThroughDialog(copy, form =>
            {
                Assert.True(form.SelectTask(0));
                var seconds = Find<NumericUpDown>(Find<PDFShared.CustomControls.CopyAdditionalFilesSettingsControl>(form, control => true), box => true);
                Assert.Equal(7, seconds.Value);
                seconds.Value = 12;
            }).Tasks.List.Single();

            Assert.True(saved.CopyAdditionalFilesSettings.CopyRemainingFiles);
            Assert.Equal(12, saved.CopyAdditionalFilesSettings.WaitingTimeInSeconds);
        }

        [Fact]
        public void MoveButtonPressedAfterASectionIsOpenedKeepsTheTaskOrder()
        {
            var profile = new Profile();
            foreach (string name in new[] { "first.pdf", "second.pdf" })
            {
                var rename = new TaskSettingsRename { Active = true, Id = Guid.NewGuid() };
                rename.StorageManager.FolderPath = _files.PathOf("Out");
                rename.StorageManager.Filename = name;
                profile.Tasks.List.Add(rename);
            }

            var saved = SaveThroughDialog(profile, _files.PathOf("In"), form =>
            {
                // The second task is selected, then the General section is opened, which clears the
                // task selection; the user presses the task list's move-up button if it is on.
                Assert.True(form.SelectTask(1));
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                var taskList = (TaskListControl)typeof(ProfileSettingsForm).GetField("taskListControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var moveUp = (ToolStripButton)typeof(TaskListControl).GetField("moveUpButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(taskList);
                if (moveUp.Enabled)
                    moveUp.PerformClick();
            });

            Assert.Equal(new[] { "first.pdf", "second.pdf" }, saved.Tasks.List.Select(task => ((TaskSettingsRename)task).StorageManager.Filename));
        }

        // The page determination editor on screen, showing a rule's keyword page search and then a rule whose
        // page search type its data source does not offer (a barcode page search while the data comes from
        // the local source).
        [Fact]
        public void PageSearchTypeTheSourceDoesNotOfferOpensAsThePageIndex()
        {
            using var form = new Form();
            var editor = new PageDeterminationEditor { TextDetermination = PDFShared.Classes._Data.DataDetermination.TextDeterminations.Keyword };
            form.Controls.Add(editor);
            form.Show();
            Application.DoEvents();
            editor.LoadDetermination(new PDFShared.Classes._Data.DataDetermination { Source = PDFShared.Classes._Data.DataDetermination.Sources.Local });
            editor.PageDetermination = new PDFShared.Classes._Data.DataPageDetermination { Type = PDFShared.Classes._Data.DataPageDetermination.Types.Keyword };

            editor.PageDetermination = new PDFShared.Classes._Data.DataPageDetermination { Type = PDFShared.Classes._Data.DataPageDetermination.Types.BarcodeKeyword };

            Assert.Equal(PDFShared.Classes._Data.DataPageDetermination.Types.Index, editor.PageDetermination.Type);
        }

        [Fact]
        public void RemovingAFolderBehindABlankEntryRemovesThatFolderFromTheProfile()
        {
            // The dialog's monitored-folders section, for a profile holding a blank entry before its folders,
            // which the section's list does not show.
            var profile = new Profile();
            profile.MonitoredFolders.Paths = new System.Collections.Generic.List<string> { "", _files.PathOf("In"), _files.PathOf("Archive") };
            using var form = new Form();
            using var folders = new ProfileFoldersControl { Visible = true };
            form.Controls.Add(folders);
            folders.ApplyProfile(profile);
            form.Show();
            Application.DoEvents();

            var list = (ListView)typeof(ProfileFoldersControl).GetField("lvFolder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(folders);
            list.Items.Cast<ListViewItem>().Single(item => item.Text == _files.PathOf("Archive")).Selected = true;
            Application.DoEvents();
            ((ToolStripButton)typeof(ProfileFoldersControl).GetField("btnRemove", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(folders)).PerformClick();

            Assert.Equal(new[] { "", _files.PathOf("In") }, profile.MonitoredFolders.Paths);
        }

        [Fact]
        public void BlankFolderEntriesOfTwoProfilesAreNoSharedMonitoredFolder()
        {
            // Two active profiles with an extraction rule and no filter, each holding a blank entry besides
            // its own folder; the save's check for folders that several profiles monitor is on.
            Profile WithFolder(int id, string name, string folder)
            {
                var profile = new Profile();
                profile.General.Id = id;
                profile.General.Name = name;
                profile.General.Active = true;
                profile.ExtractionRules.Items.Add(new PDFShared.Classes._Data.DataExtractionRule());
                profile.MonitoredFolders.Paths = new System.Collections.Generic.List<string> { folder, "" };
                return profile;
            }
            var invoices = WithFolder(1, "Invoices", _files.PathOf("Invoices"));
            var orders = WithFolder(2, "Orders", _files.PathOf("Orders"));
            var other = PDFShared.Classes._Options.Options.Instance.Other;
            other.CheckMonitoredFoldersForOverlappingWhenSaving = true;
            try
            {
                var findings = RuleValidator.Validate(invoices, new[] { orders, invoices }, false);

                Assert.DoesNotContain(findings, finding => finding.GetWarningCode() == ProfileWarningCode.FolderMonitoredBySeveralProfiles);
            }
            finally
            {
                other.CheckMonitoredFoldersForOverlappingWhenSaving = false;
            }
        }
    }
}
