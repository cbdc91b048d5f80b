using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PDFShared;
using Xunit;

namespace ZalvoNix.Tests
{
    // The resource sets the string classes read are embedded under the names the classes ask for.
    public class ResourceTests
    {
        [Fact]
        public void SharedStringReadsItsEntry()
        {
            Assert.Equal(HiddenStrings.Token(-839524946), SharedGlobalStrings.Abbrechen);
        }

        [Fact]
        public void FormsOfBothProgramsOpen()
        {
            using (var prompt = new InputForm())
            {
                prompt.Show();
                Assert.True(prompt.Visible);
            }
            using var monitor = new HiddenMonitorForm();
            Assert.Equal(0.0, monitor.Opacity);
        }

        /// <summary>While the action runs, closes each of the runtime's own dialogs that opens (message box, file
        /// dialog) as soon as the UI goes idle.</summary>
        internal static void ClosingDialogs(System.Action action)
        {
            System.EventHandler idle = (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal && form.GetType().Assembly == typeof(Form).Assembly).ToList())
                    form.DialogResult = form.GetType().Name == "MessageBoxForm" ? DialogResult.OK : DialogResult.Cancel;
            };
            Application.Idle += idle;
            try { action(); }
            finally { Application.Idle -= idle; }
        }

        [Fact]
        public void OptionsDialogBuildsEveryPageWithItsControls()
        {
            // The dialog builds all its pages when it is made (their layouts, and the rows some add to their tables).
            using (var options = new OptionsForm())
            {
                var pages = (System.Collections.IDictionary)typeof(OptionsForm).GetField("_optionsControls", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(options);
                Assert.All(pages.Values.Cast<Control>(), page => Assert.NotEmpty(page.Controls));
            }
        }

        [Fact]
        public void FileDialogOpensWithTheFilterTheProgramReads()
        {
            // The handler sets the filter and shows the dialog; a filter without its pattern throws before it opens.
            using (var page = new GeneralOptionsPage())
            {
                ClosingDialogs(() => typeof(GeneralOptionsPage).GetMethod("buttonExportProfile_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, System.EventArgs.Empty }));
            }
        }
    }
}
