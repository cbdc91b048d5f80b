using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

namespace ZalvoNix.Tests
{
    // The main window as MainWindowTests and ToolsTests drive it: each test in a data folder of its own (AppData's
    // folder override), the application state as the start path leaves it, the window opened on it and its
    // handlers called; dialogs the handlers open are answered by a timer on the UI thread: Yes to a message box,
    // OK to a dialog (or what the test does with it).
    public abstract class MainWindowTestBase : IDisposable
    {
        protected static readonly string DataFolderVariable = HiddenStrings.Get(-839589065);
        protected readonly string _folder;
        protected readonly List<Form> _dialogs = new List<Form>();
        protected Func<Form, bool> _onDialog = form => false;
        protected System.Windows.Forms.Timer _answering;

        protected MainWindowTestBase()
        {
            _folder = Path.Combine(Path.GetTempPath(), GetType().Name + "_" + Guid.NewGuid().ToString("N"));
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

        protected static object Core => typeof(MainForm).Assembly.GetType("ApplicationCore").GetField("Instance").GetValue(null);

        protected static object CallCore(string name, params object[] args) => Core.GetType().GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(Core, args);

        protected static Profiles Store => (Profiles)Core.GetType().GetField("UserProfiles").GetValue(Core);

        protected static void Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        protected static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        protected System.Windows.Forms.Timer AnswerDialogs(Action<Form> onMainForm = null)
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

        protected static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(AllControls(control)));

        /// <summary>
        /// The application state as the start path leaves it, read from this test's folder, and the main
        /// window opened on it.
        /// </summary>
        protected MainForm OpenWindow(params string[] profileNames)
        {
            if (Core.GetType().GetMethod("GetPdfManager").Invoke(Core, null) == null)
            {
                // What the start does before the window (ApplicationStartup.cs).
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

        protected static ListView List(MainForm window) => Field<ListView>(window, "profileListView");

        protected static void Select(MainForm window, string name)
        {
            foreach (ListViewItem item in List(window).Items) item.Selected = ((Profile)item.Tag).General.Name == name;
        }
    }
}
