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

        [Fact]
        public void NameChangedInTheGeneralSectionIsInTheSavedProfile()
        {
            var stored = new Profiles();
            var profile = new Profile();
            profile.General.Name = "Invoices";
            profile.MonitoredFolders.Paths.Add(_files.PathOf("In"));
            var rename = new TaskSettingsRename { Active = true, Id = Guid.NewGuid() };
            rename.StorageManager.FolderPath = _files.PathOf("Out");
            rename.StorageManager.Filename = "renamed.pdf";
            profile.Tasks.List.Add(rename);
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
                Find<TextBox>(form, box => box.Name == PDFShared.HiddenStrings.Get(25367477)).Text = "Invoices 2024";
                Find<Button>(form, button => button.Name == "buttonOk").PerformClick();
                Application.DoEvents();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.Equal("Invoices 2024", Profiles.Load().List.Single().General.Name);
        }

        [Fact]
        public void CopyTaskOpensInTheDialogAndSavesItsAdditionalFilesSetting()
        {
            var stored = new Profiles();
            var profile = new Profile();
            profile.General.Name = "Invoices";
            profile.MonitoredFolders.Paths.Add(_files.PathOf("In"));
            var copy = new TaskSettingsCopy { Active = true, Id = Guid.NewGuid() };
            copy.StorageManager.FolderPath = _files.PathOf("Out");
            copy.CopyAdditionalFilesSettings.CopyRemainingFiles = true;
            copy.CopyAdditionalFilesSettings.WaitingTimeInSeconds = 7;
            profile.Tasks.List.Add(copy);
            stored.List.Add(profile);
            stored.Save();
            object store = typeof(ProfileSettingsForm).Assembly.GetType("ApplicationCore").GetField("Instance").GetValue(null);
            store.GetType().GetMethod("LoadProfiles").Invoke(store, null);
            var loaded = (Profiles)store.GetType().GetField("UserProfiles").GetValue(store);

            using (var form = new ProfileSettingsForm(loaded.List.Single(), false, false))
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.SelectTask(0));
                var panel = Find<PDFShared.CustomControls.CopyAdditionalFilesSettingsControl>(form, control => true);
                var seconds = Find<NumericUpDown>(panel, box => true);
                Assert.Equal(7, seconds.Value);
                seconds.Value = 12;
                Find<Button>(form, button => button.Name == "buttonOk").PerformClick();
                Application.DoEvents();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var saved = (TaskSettingsCopy)Profiles.Load().List.Single().Tasks.List.Single();
            Assert.True(saved.CopyAdditionalFilesSettings.CopyRemainingFiles);
            Assert.Equal(12, saved.CopyAdditionalFilesSettings.WaitingTimeInSeconds);
        }
    }
}
