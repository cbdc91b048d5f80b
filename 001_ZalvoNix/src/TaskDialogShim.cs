// Shim for the .NET 5+ WinForms task dialog, which net48 lacks: the page is shown as a plain
// modal form (heading, text, one button a choice) and the pressed button is returned.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms
{
    internal enum TaskDialogIcon { None, Information, Warning, Error, Shield }

    internal enum TaskDialogStartupLocation { CenterScreen, CenterOwner }

    internal class TaskDialogButton
    {
        public TaskDialogButton(string text) { Text = text; }

        public string Text { get; }

        public static TaskDialogButton Close { get; } = new TaskDialogButton("Close");
    }

    internal sealed class TaskDialogCommandLinkButton : TaskDialogButton
    {
        public TaskDialogCommandLinkButton(string text, string descriptionText = null, bool enabled = true, bool allowCloseDialog = true)
            : base(text) { }
    }

    internal sealed class TaskDialogPage
    {
        public string Caption { get; set; }
        public string Heading { get; set; }
        public string Text { get; set; }
        public TaskDialogIcon Icon { get; set; }
        public bool AllowCancel { get; set; }
        public Collection<TaskDialogButton> Buttons { get; } = new Collection<TaskDialogButton>();
    }

    internal static class TaskDialog
    {
        public static TaskDialogButton ShowDialog(IWin32Window owner, TaskDialogPage page, TaskDialogStartupLocation startupLocation)
        {
            TaskDialogButton result = TaskDialogButton.Close;
            using (var form = new Form { Text = page.Caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                form.StartPosition = startupLocation == TaskDialogStartupLocation.CenterOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                panel.Controls.Add(new Label { Text = page.Heading, AutoSize = true, Font = new Font(form.Font, FontStyle.Bold) });
                panel.Controls.Add(new Label { Text = page.Text, AutoSize = true, MaximumSize = new Size(400, 0) });
                foreach (var taskButton in page.Buttons)
                {
                    var button = new Button { Text = taskButton.Text, AutoSize = true };
                    button.Click += (sender, e) => { result = taskButton; form.Close(); };
                    panel.Controls.Add(button);
                }
                form.Controls.Add(panel);
                form.ShowDialog(owner);
            }
            return result;
        }
    }
}
