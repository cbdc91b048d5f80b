using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Decryption.Version4;
using PDFShared;
using PDFShared.Classes;
using Xunit;

namespace ZalvoNix.Tests
{
    // The main window's tools (export and import, backup and restore, licence key, about box), driven as
    // MainWindowTests drives the window. Where a handler's save dialog would wait for a file name, the test
    // calls the code under the dialog.
    public class ToolsTests : MainWindowTestBase
    {
        [Fact]
        public void ExportedProfileImportsBackEqual()
        {
            var window = OpenWindow("Invoices");
            var exported = Store.List.Single();
            string file = Path.Combine(_folder, "export.dat");
            // What the export handler does once its save dialog has the file name.
            Assert.True(new Serializer(file).TrySave(ProfileDependencyBundler.BuildBundle(new List<Profile> { exported }), out _, false));
            Select(window, "Invoices");
            Call(window, "OnDeleteClick", window, EventArgs.Empty);
            Assert.Empty(Profiles.Load().List);

            new ImportSaveDialogHelper().ImportProfile(ImportSaveDialogHelper.ImportMode.Standard, file);
            window.Close();

            var imported = Profiles.Load().List.Single();
            Assert.Equal("Invoices", imported.General.Name);
            Assert.Equal(exported.MonitoredFolders.Paths, imported.MonitoredFolders.Paths);
            Assert.Equal(exported.Tasks.List.Count, imported.Tasks.List.Count);
        }

        [Fact]
        public void BackupArchiveKeepsProfileDeletedAfterwards()
        {
            var window = OpenWindow("Invoices", "Orders");
            string backup = _folder + ".zip", unpacked = _folder + "_unpacked";
            try
            {
                // The archive the backup handler writes once its save dialog has the file name.
                Assert.True(AutoBackupScheduler.Instance.CreateBackupArchive(backup, false, false));
                Select(window, "Orders");
                Call(window, "OnDeleteClick", window, EventArgs.Empty);
                window.Close();
                Assembly.Load("System.IO.Compression.FileSystem, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089").GetType("System.IO.Compression.ZipFile")
                    .GetMethod("ExtractToDirectory", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { backup, unpacked });

                Assert.Equal(new[] { "Invoices" }, Profiles.Load().List.Select(profile => profile.General.Name));
                // Entries start with the data folder's own name.
                string saved = Path.Combine(unpacked, Path.GetFileName(_folder), Profiles.cFileName);
                Assert.True(new Serializer(saved).Load(out Profiles archived));
                Assert.Equal(new[] { "Invoices", "Orders" }, archived.List.Select(profile => profile.General.Name).OrderBy(name => name));
            }
            finally
            {
                File.Delete(backup);
                if (Directory.Exists(unpacked)) Directory.Delete(unpacked, true);
            }
        }

        [Fact]
        public void FailedRestoreStaysOpenWithItsError()
        {
            var window = OpenWindow();
            // The file chosen in the restore's open dialog is no backup archive, so the restore fails and reports it.
            string notAnArchive = Path.Combine(_folder, "backup.zip");
            File.WriteAllText(notAnArchive, "no archive");
            // Mono's open dialog starts on the desktop when it remembers no folder, and refuses every choice while that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            _onDialog = form =>
            {
                if (form.GetType().Name != "DialogForm") return false;
                AllControls(form).OfType<ComboBox>().First(box => box.Name == "fileNameComboBox" || box.DropDownStyle == ComboBoxStyle.DropDown).Text = notAnArchive;
                AllControls(form).OfType<Button>().First(button => button.DialogResult == DialogResult.None && button.Text.Contains("Open")).PerformClick();
                return true;
            };
            Call(window, "OnRestoreBackupClick", window, EventArgs.Empty);

            Assert.Single(_dialogs, form => form.GetType().Name == "MessageBoxForm");
            Assert.False(window.IsDisposed);
            window.Close();
        }

        [Fact]
        public void LicenceDialogRefusesEnteredKey()
        {
            var window = OpenWindow();
            bool valid = true;
            _onDialog = form =>
            {
                if (!(form is LicenseDialog)) return false;
                var keyBox = AllControls(form).OfType<AlphanumericTextBox>().SingleOrDefault();
                if (keyBox == null) return false;
                AllControls(keyBox).OfType<TextBox>().Single().Text = "ABCDE-FGHIJ-KLMNO-PQRST";
                Field<Button>(form, "_nextButton").PerformClick();
                var manager = Core.GetType().GetMethod("GetPdfManager").Invoke(Core, null);
                valid = (bool)manager.GetType().GetProperty("Valid").GetValue(manager);
                form.Close();
                return true;
            };
            Call(window, "ShowProfileManagerDialog", window, EventArgs.Empty);
            window.Close();

            Assert.Contains(_dialogs, form => form is LicenseDialog);
            Assert.False(valid);
            Assert.Equal("ABCDEFGHIJKLMNOPQRST", File.ReadAllText(AppData.GetAppDataPath(PDFLManager.cLicenseFileName)));
        }

        [Fact]
        public void AboutBoxOpensAndCloses()
        {
            var window = OpenWindow();
            string text = null;
            _onDialog = form =>
            {
                if (!(form is AboutForm)) return false;
                text = AllControls(form).OfType<Label>().Single().Text;
                ((Button)form.AcceptButton).PerformClick();
                return true;
            };
            Call(window, "OnAboutClick", window, EventArgs.Empty);
            window.Close();

            Assert.True(Assert.Single(_dialogs, form => form is AboutForm).IsDisposed);
            Assert.Contains(AppData.AppNamePlusVersion, text);
        }

        [Fact]
        public void AutomaticBackupRemovesTheOldestArchivesOverTheLimit()
        {
            OpenWindow().Close();
            var options = PDFShared.Classes._Options.Options.Instance.Backup;
            string directory = options.BackupDirectory;
            int max = options.MaxNumberOfBackups;
            string backups = _folder + "_backups";
            Directory.CreateDirectory(backups);
            // Three archives of earlier automatic backups, named as the scheduler names them.
            foreach (string stamp in new[] { "20240101.120000", "20240102.120000", "20240103.120000" })
                File.WriteAllText(Path.Combine(backups, AppData.AppNamePlusVersion + "." + stamp + ".zip"), "archive");
            options.BackupDirectory = backups;
            options.MaxNumberOfBackups = 2;
            try
            {
                Assert.True(AutoBackupScheduler.Instance.CreateBackup());

                // The newest earlier archive and the new one stay.
                var left = Directory.GetFiles(backups).Select(Path.GetFileName).ToList();
                Assert.Equal(2, left.Count);
                Assert.Contains(AppData.AppNamePlusVersion + ".20240103.120000.zip", left);
            }
            finally
            {
                options.BackupDirectory = directory;
                options.MaxNumberOfBackups = max;
                Directory.Delete(backups, true);
            }
        }
    }
}
