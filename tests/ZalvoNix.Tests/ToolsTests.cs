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
    // The main window's tools (export and import, backup and restore, licence key, about box), set up as
    // MainWindowTests does: a data folder of the test's own, the window opened on it, its handlers called,
    // the dialogs they open answered by a timer on the UI thread. Where a handler's file dialog stops on
    // its hidden filter text, the test calls the code under the dialog.
    public class ToolsTests : IDisposable
    {
        private static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ToolsTests_" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> _dialogs = new List<Form>();
        private Func<Form, bool> _onDialog = form => false;
        private System.Windows.Forms.Timer _answering;

        public ToolsTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable(DataFolderVariable, _folder);
        }

        public void Dispose()
        {
            _answering?.Dispose();
            foreach (var window in Application.OpenForms.OfType<MainForm>().ToList()) window.Dispose();
            Environment.SetEnvironmentVariable(DataFolderVariable, null);
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static object Core => typeof(MainForm).Assembly.GetType("ApplicationCore").GetField("Instance").GetValue(null);

        private static object CallCore(string name, params object[] args) => Core.GetType().GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(Core, args);

        private static Profiles Store => (Profiles)Core.GetType().GetField("UserProfiles").GetValue(Core);

        private static void Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        private static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        private static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(AllControls(control)));

        private MainForm OpenWindow(params string[] profileNames)
        {
            if (Core.GetType().GetMethod("GetPdfManager").Invoke(Core, null) == null)
            {
                var service = typeof(MainForm).Assembly.GetType("ProcessingService");
                service.GetMethod("InitializeTimers").Invoke(service.GetField("Instance").GetValue(null), null);
                CallCore("Initialize");
            }
            CallCore("LoadProfiles");
            foreach (var name in profileNames)
            {
                var profile = new Profile();
                profile.General.Name = name;
                profile.General.Active = true;
                profile.MonitoredFolders.Add(Path.Combine(_folder, "in"));
                Store.Add(profile);
            }
            CallCore("SaveProfiles", false);
            CallCore("LoadSettings");
            CallCore("LoadProfiles");
            // A dialog is answered once the test's own answer (if any) says it is done: Yes to a message
            // box, OK to any other dialog.
            _answering = new System.Windows.Forms.Timer { Interval = 150 };
            _answering.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is MainForm || !form.Visible || _dialogs.Contains(form)) continue;
                    if (_onDialog(form)) { _dialogs.Add(form); continue; }
                    _dialogs.Add(form);
                    form.DialogResult = form.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
                }
            };
            _answering.Start();
            var window = new MainForm();
            window.Show();
            return window;
        }

        private static void Select(MainForm window, string name)
        {
            foreach (ListViewItem item in Field<ListView>(window, "profileListView").Items) item.Selected = ((Profile)item.Tag).General.Name == name;
        }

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
    }
}
