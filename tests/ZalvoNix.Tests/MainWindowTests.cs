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
    public class MainWindowTests : MainWindowTestBase
    {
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
        public void WindowOpenedOnSavedSettingsShowsProfileList()
        {
            // An earlier start saved its settings (as answering the reprocessing notice does) before any layout was
            // saved; this start loads them, so the window restores that layout.
            Classes.Settings.Load().Save();
            var window = OpenWindow("Invoices");
            bool shown = List(window).Visible;
            int height = List(window).Height;
            window.Close();

            Assert.True(shown);
            Assert.True(height >= 100, "profile list height " + height);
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

        // frmZalvoNix, the other version's main window, opened on the loaded settings.
        private frmZalvoNix OpenOtherWindow()
        {
            CallCore("LoadSettings");
            CallCore("LoadProfiles");
            _answering = AnswerDialogs();
            return new frmZalvoNix();
        }

        [Fact]
        public void ConflictWithOnlyLocalChangesKeepsThemOnYes()
        {
            using var window = OpenOtherWindow();
            var conflict = new CentralProfileFileConflict();
            conflict.ChangedHere.Add(new CentralProfileChange("Invoices", CentralProfileChangeKinds.Changed));
            // The question is whether to keep the local changes; the timer answers Yes.
            var choice = typeof(frmZalvoNix).GetMethod("AskConflictChoice", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { conflict });

            Assert.Equal(CentralProfileFileConflictChoices.Merge, choice);
        }

        [Fact]
        public void OtherWindowSubscribesToLanguagePackStatus()
        {
            using var window = OpenOtherWindow();
            Call(window, "SubscribeToUpdates", window, EventArgs.Empty);
            var handlers = Field<EventHandler>(LanguagePackInstallService.Instance, "statusChanged")?.GetInvocationList() ?? new Delegate[0];
            foreach (var handler in handlers.Where(h => h.Target == window)) LanguagePackInstallService.Instance.RemoveStatusChanged((EventHandler)handler);

            Assert.Contains(handlers, handler => handler.Target == window);
        }

        [Fact]
        public void ClosedProcessedItemsViewLeavesTheMonitor()
        {
            CallCore("LoadSettings");
            CallCore("LoadProfiles");
            var view = new ProcessedItemsView();
            using (var host = new Form())
            {
                host.Controls.Add(view);
                host.Show();
            }
            Delegate[] Handlers(string name) => Field<EventHandler>(BackgroundMonitor.Instance, name)?.GetInvocationList() ?? new Delegate[0];

            Assert.True(view.IsDisposed);
            Assert.DoesNotContain(Handlers("_DataChanged"), handler => handler.Target == view);
            Assert.DoesNotContain(Handlers("_LockedFilesChanged"), handler => handler.Target == view);
            // The view's Load started the monitor's shared locked-files timer; it is stopped again so
            // that its first (and only prompt) refresh stays for the view that a later test opens.
            BackgroundMonitor.Instance.StopRefreshTimer();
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
