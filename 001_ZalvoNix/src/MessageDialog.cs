/*
 * Displays a titled window with a gray info line docked at the top, a read-only, non-wrapping
 * monospace text box filling the middle, and an OK button in a bottom panel. The constructor
 * builds every control, with sizes and paddings passed through DpiScaling.LogicalToDeviceUnits. A
 * Resize handler keeps the button against the panel's right edge, and a Shown handler sets caret
 * and focus once the window appears.
 */
using System.Windows.Forms;
using Drawing = System.Drawing;

public sealed class MessageDialog : Form
{
    public MessageDialog(string windowTitle, string info, string text)
    {
        this.Text = windowTitle;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ShowInTaskbar = false;
        this.MinimizeBox = false;
        this.MaximizeBox = true;
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.Font = new Drawing.Font("Segoe UI", 9f);

        this.ClientSize = new Drawing.Size(DpiScaling.LogicalToDeviceUnits(this, 760), DpiScaling.LogicalToDeviceUnits(this, 420));
        this.MinimumSize = new Drawing.Size(DpiScaling.LogicalToDeviceUnits(this, 420), DpiScaling.LogicalToDeviceUnits(this, 240));

        // Info strip
        var infoLabel = new Label
        {
            Text = info ?? string.Empty,
            Dock = DockStyle.Top,
            AutoSize = false,
            Height = DpiScaling.LogicalToDeviceUnits(this, 28),
            TextAlign = Drawing.ContentAlignment.MiddleLeft,
            Padding = new Padding(DpiScaling.LogicalToDeviceUnits(this, 8), 0, 0, 0),
            ForeColor = Drawing.Color.Gray
        };

        // Notes area
        var textBox = new TextBox
        {
            Text = text ?? string.Empty,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
            Dock = DockStyle.Fill,
            Font = new Drawing.Font("Consolas", 9.75f),
            BackColor = Drawing.SystemColors.Window
        };

        // OK button bottom-right
        var okButton = new Button
        {
            Text = LocalizedStrings.LocalizedText33(),
            DialogResult = DialogResult.OK,
            AutoSize = true,
            Anchor = AnchorStyles.Right | AnchorStyles.Bottom,
            Padding = new Padding(DpiScaling.LogicalToDeviceUnits(this, 10), 2, DpiScaling.LogicalToDeviceUnits(this, 10), 2)
        };

        var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = DpiScaling.LogicalToDeviceUnits(this, 44) };
        // The panel is not docked yet here, so this width is its default and not its final one;
        // the Resize handler below corrects the position once docking sets the real width.
        okButton.Location = new Drawing.Point(
            buttonPanel.Width - okButton.PreferredSize.Width - DpiScaling.LogicalToDeviceUnits(this, 8),
            DpiScaling.LogicalToDeviceUnits(this, 8));
        buttonPanel.Controls.Add(okButton);

        buttonPanel.Resize += (_, __) =>
        {
            okButton.Left = buttonPanel.Width - okButton.Width - DpiScaling.LogicalToDeviceUnits(this, 8);
        };

        // Docking is laid out in reverse order of adding, so the panel and label claim their edges
        // first and the Fill text box gets the remaining space; adding the text box last would let
        // it cover them.
        this.Controls.Add(textBox);
        this.Controls.Add(infoLabel);
        this.Controls.Add(buttonPanel);

        // Both keys map to the same button, so Enter and Escape each close the dialog with
        // DialogResult.OK.
        this.AcceptButton = okButton;
        this.CancelButton = okButton;

        this.Shown += (_, __) =>
        {
            // Clears any selection and places the caret at the start, then moves focus to the
            // button so Enter and Escape act on it.
            textBox.SelectionStart = 0;
            textBox.SelectionLength = 0;
            okButton.Focus();
        };
    }
}
