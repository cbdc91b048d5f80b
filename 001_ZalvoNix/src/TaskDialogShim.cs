// Stand-in for the TaskDialog types of WinForms on .NET 5+, which net48 lacks: only what HelpDialog
// uses, shown as a plain modal form (heading, text, one button per choice). ShowDialog returns the
// button that was clicked, or null when the dialog is closed without a choice.
using System.Collections.Generic;
using System.Windows.Forms;

internal enum TaskDialogIcon { None, Information }

internal enum TaskDialogStartupLocation { CenterScreen, CenterOwner }

internal class TaskDialogButton
{
    public TaskDialogButton(string text) { Text = text; }

    public string Text { get; }

    public static TaskDialogButton Close => new TaskDialogButton("Close");
}

internal sealed class TaskDialogCommandLinkButton : TaskDialogButton
{
    public TaskDialogCommandLinkButton(string text, string descriptionText = null, bool enabled = true, bool allowCloseDialog = true) : base(text)
    {
        Enabled = enabled;
    }

    public bool Enabled { get; }
}

internal sealed class TaskDialogPage
{
    public string Caption { get; set; }
    public string Heading { get; set; }
    public string Text { get; set; }
    public TaskDialogIcon Icon { get; set; }
    public bool AllowCancel { get; set; }
    public List<TaskDialogButton> Buttons { get; } = new List<TaskDialogButton>();
}

internal static class TaskDialog
{
    public static TaskDialogButton ShowDialog(IWin32Window owner, TaskDialogPage page, TaskDialogStartupLocation startupLocation)
    {
        TaskDialogButton result = null;
        using (var form = new Form())
        {
            form.Text = page.Caption;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ControlBox = page.AllowCancel;
            form.ShowInTaskbar = false;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.StartPosition = startupLocation == TaskDialogStartupLocation.CenterOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(12) };
            layout.Controls.Add(new Label { Text = page.Heading, AutoSize = true, Font = new System.Drawing.Font(form.Font, System.Drawing.FontStyle.Bold) });
            layout.Controls.Add(new Label { Text = page.Text, AutoSize = true, MaximumSize = new System.Drawing.Size(400, 0) });
            foreach (TaskDialogButton button in page.Buttons)
            {
                var control = new Button { Text = button.Text, AutoSize = true, Enabled = !(button is TaskDialogCommandLinkButton link) || link.Enabled };
                control.Click += (sender, e) => { result = button; form.Close(); };
                layout.Controls.Add(control);
            }
            form.Controls.Add(layout);
            form.ShowDialog(owner);
        }
        return result;
    }
}
