using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using Xunit;

namespace ZalvoNix.Tests
{
    // The main program's start and its main window's jobs, through the window's own handlers, each test
    // in a data folder of its own (AppData's folder override). Dialogs the handlers open are answered by
    // a timer on the UI thread: Yes to a message box, OK to a dialog (or what the test does with it).
    public class MainWindowTests : IDisposable
    {
        private static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "MainWindowTests_" + Guid.NewGuid().ToString("N"));
        private readonly List<Form> _dialogs = new List<Form>();
        private Func<Form, bool> _onDialog = form => false;
        private System.Windows.Forms.Timer _answering;

        public MainWindowTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable(DataFolderVariable, _folder);
        }

        public void Dispose()
        {
            _answering?.Dispose();
            // A window a failed test left open would stand in for the next test's.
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

        private System.Windows.Forms.Timer AnswerDialogs(Action<Form> onMainForm = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is MainForm)
                    {
                        if (form.Visible) onMainForm?.Invoke(form);
                        continue;
                    }
                    if (!form.Visible || _dialogs.Contains(form)) continue;
                    _dialogs.Add(form);
                    if (_onDialog(form)) continue;
                    // Mono's message box returns the form's result: Yes to a question, ignored after a notice.
                    form.DialogResult = form.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
                }
            };
            timer.Start();
            return timer;
        }

        private static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(AllControls(control)));

        /// <summary>
        /// The application state as the start path leaves it, read from this test's folder, and the main
        /// window opened on it.
        /// </summary>
        private MainForm OpenWindow(params string[] profileNames)
        {
            if (Core.GetType().GetMethod("GetPdfManager").Invoke(Core, null) == null)
            {
                // What the start does before the window (Program.2.cs).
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
            _answering = AnswerDialogs();
            var window = new MainForm();
            window.Show();
            return window;
        }

        private static ListView List(MainForm window) => Field<ListView>(window, "profileListView");

        private static void Select(MainForm window, string name)
        {
            foreach (ListViewItem item in List(window).Items) item.Selected = ((Profile)item.Tag).General.Name == name;
        }

        [Fact]
        public void StartRunsThroughLicenceCheckToShownMainWindow()
        {
            string title = null;
            bool activateShown = false;
            using (AnswerDialogs(form =>
            {
                if (title != null) return;
                title = form.Text;
                activateShown = Field<ToolStripButton>(form, "activateButton").Visible;
                Call(form, "OnExitClicked", form, EventArgs.Empty);
            }))
            {
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }

            Assert.StartsWith(AppData.AppNamePlusVersion, title);
            // A new installation: no licence, so the trial notice comes first and the window offers
            // activation.
            Assert.Contains(_dialogs, form => form.GetType().Name == "MessageBoxForm");
            Assert.True(activateShown);
            Assert.True(File.Exists(AppData.GetAppDataPath(PDFLManager.cLicenseFileName)));
        }

        [Fact]
        public void CreateStopsAtTwoProfilesWithoutLicence()
        {
            var window = OpenWindow();
            Call(window, "OnAddClick", window, EventArgs.Empty);
            Call(window, "OnAddClick", window, EventArgs.Empty);
            Call(window, "OnAddClick", window, EventArgs.Empty);
            window.Close();

            Assert.Equal(2, Profiles.Load().List.Count);
            Assert.Equal(2, List(window).Items.Count);
        }

        [Fact]
        public void EditOpensSettingsOfSelectedProfile()
        {
            var window = OpenWindow("Invoices", "Orders");
            Select(window, "Orders");
            Call(window, "OnEditClick", window, EventArgs.Empty);
            window.Close();

            Assert.Contains(_dialogs, form => form.GetType().Name == "ProfileSettingsForm");
            Assert.Equal("Orders", ((Profile)List(window).SelectedItems[0].Tag).General.Name);
        }

        [Fact]
        public void DuplicateAddsCopyOfSelectedProfile()
        {
            var window = OpenWindow("Invoices");
            Select(window, "Invoices");
            Call(window, "OnDuplicateClick", window, EventArgs.Empty);
            window.Close();

            Assert.Equal(2, Store.List.Count);
            Assert.Equal(2, List(window).Items.Count);
            // The new row acts on the stored copy (deleting or (de)activating it at once).
            Assert.Contains(List(window).Items[1].Tag, Store.List);
        }

        [Fact]
        public void DeleteRemovesSelectedProfileAfterConfirmation()
        {
            var window = OpenWindow("Invoices", "Orders");
            Select(window, "Invoices");
            Call(window, "OnDeleteClick", window, EventArgs.Empty);
            window.Close();

            Assert.Equal(new[] { "Orders" }, Profiles.Load().List.Select(profile => profile.General.Name));
        }

        [Fact]
        public void DeactivateAndActivateSelectedProfile()
        {
            var window = OpenWindow("Invoices", "Orders");
            Select(window, "Orders");
            Call(window, "DisableSelectedProfiles", window, EventArgs.Empty);
            bool savedInactive = !Profiles.Load().List.Single(profile => profile.General.Name == "Orders").General.Active;
            Call(window, "EnableSelectedProfiles", window, EventArgs.Empty);
            window.Close();

            Assert.True(savedInactive);
            Assert.True(Profiles.Load().List.All(profile => profile.General.Active));
            Assert.True(List(window).Items.Cast<ListViewItem>().All(item => item.Checked));
        }

        [Fact]
        public void SearchFiltersAndColumnClickSortsTheList()
        {
            var window = OpenWindow("Beta", "Alpha", "Gamma");
            Call(window, "OnColumnClick", List(window), new ColumnClickEventArgs(1));
            var firstOrder = List(window).Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList();
            Call(window, "OnColumnClick", List(window), new ColumnClickEventArgs(1));
            var secondOrder = List(window).Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList();
            // "Show matches only" on, then the search text.
            ((CheckBox)Field<ToolStripControlHost>(window, "searchFilter").Control).Checked = true;
            Field<ToolStripTextBox>(window, "searchTextBox").Text = "Gam";
            var found = List(window).Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList();
            window.Close();

            Assert.Equal(secondOrder, Enumerable.Reverse(firstOrder));
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, firstOrder.OrderBy(name => name));
            Assert.Equal(new[] { "Gamma" }, found);
        }

        [Fact]
        public void MonitoredFoldersDialogRemovesFolderFromAllProfiles()
        {
            var window = OpenWindow("Invoices", "Orders");
            _onDialog = form =>
            {
                if (!(form is MonitoredFoldersForm)) return false;
                AllControls(form).OfType<ListBox>().Single().Items.Clear();
                form.AcceptButton.PerformClick();
                return true;
            };
            Call(window, "OnManageAllFoldersClick", window, EventArgs.Empty);
            window.Close();

            Assert.True(Profiles.Load().List.All(profile => profile.MonitoredFolders.Paths.Count == 0));
        }

        [Fact]
        public void CommandLineReturnsExitCodes()
        {
            var handler = typeof(MonitoredFoldersForm).Assembly.GetType("CommandLineHandler");
            int Run(params string[] args) => (int)handler.GetMethod("Run").Invoke(null, new object[] { args });

            Assert.False((bool)handler.GetMethod("IsCommand").Invoke(null, new object[] { new string[0] }));
            // A profile that is not there (or not active) is an error; -t asks the programs to end.
            Assert.Equal(WorkerExitCodes.Error, Run("-r", "-p", "Missing"));
            // A running main program's monitor ends on -t; the one the start tests left would end this process.
            ProcessingMonitor2.Instance.Stop();
            Assert.Equal(WorkerExitCodes.Complete, Run("-t"));
            Assert.True(IPCData.ShutDownProcesses && IPCData.ShutDownProcessesForUpdate);
            IPCData.ShutDownProcesses = false;
            IPCData.ResetShutDownProcessesForUpdateAtStartup();
        }
    }
}
