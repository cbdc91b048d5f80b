using System.Drawing;
using System.Windows.Forms;

internal sealed partial class InputDialog {
	/// <summary>
	/// Sizes and offsets are given at 96 DPI and scaled through the owner handle, so the 400x110
	/// client area and the two 75-wide buttons keep their layout on high-DPI screens. The text is
	/// written back to value even when the dialog is cancelled, so callers must check the result
	/// before trusting it. Cancel and Escape both return DialogResult.Cancel through CancelButton,
	/// and Enter returns OK through AcceptButton.
	/// </summary>
	public static DialogResult Prompt(System.IntPtr handle, ref string value, string caption, string prompt) { DialogResult result = DialogResult.Cancel; Size formSize = new Size(DpiScaling.Scale(handle, 400), DpiScaling.Scale(handle, 110)); using (Form form = new Form() { FormBorderStyle = FormBorderStyle.FixedToolWindow, ClientSize = formSize, Text = caption, StartPosition = FormStartPosition.CenterParent, AutoScaleMode = AutoScaleMode.Font, Font = new Font(StringTable.Get(25301167), 9) }) { var clientSize = form.ClientSize; Label label = new Label() { Size = new Size(clientSize.Width - DpiScaling.Scale(handle, 10), DpiScaling.Scale(handle, 25)), TextAlign = System.Drawing.ContentAlignment.BottomLeft, Location = new Point(DpiScaling.Scale(handle, 5), DpiScaling.Scale(handle, 5)), Text = prompt }; form.Controls.Add(label); TextBox textBox = new TextBox() { Size = new Size(clientSize.Width - DpiScaling.Scale(handle, 10), DpiScaling.Scale(handle, 28)), Location = new Point(DpiScaling.Scale(handle, 5), DpiScaling.Scale(handle, 32)), Text = value }; form.Controls.Add(textBox); Button buttonOk = new Button() { DialogResult = DialogResult.OK, Name = StringTable.Get(25301152), Size = new Size(DpiScaling.Scale(handle, 75), DpiScaling.Scale(handle, 25)), Text = StringTable.Get(25301137), Location = new Point(clientSize.Width - DpiScaling.Scale(handle, 160), DpiScaling.Scale(handle, 70)) }; form.Controls.Add(buttonOk); Button buttonCancel = new Button() { DialogResult = DialogResult.Cancel, Name = StringTable.Get(25301127), Size = new Size(DpiScaling.Scale(handle, 75), DpiScaling.Scale(handle, 25)), Text = StringTable.Get(25301236) + LocalizedStrings.Cancel(), Location = new Point(clientSize.Width - DpiScaling.Scale(handle, 80), DpiScaling.Scale(handle, 70)) }; form.Controls.Add(buttonCancel); form.AcceptButton = buttonOk; form.CancelButton = buttonCancel; result = form.ShowDialog(); value = textBox.Text; } return result; }
}
