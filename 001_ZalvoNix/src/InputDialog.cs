/*
 * Shows a modal prompt built at runtime, with a label, a one-line text box and OK and Cancel
 * buttons, all sized and placed through DpiScaler for the given window handle. The text box starts
 * with the caller's location value. After the dialog closes, its text is copied back into location
 * and the button's DialogResult is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class InputDialog
{
    public static DialogResult ShowInputDialog(
        IntPtr appHandle, ref string location, string title, string promptText)
    {
        var prevResult = DialogResult.Cancel;

        // Base layout is 400 by 100 units; every offset below goes through the same scaler so
        // controls stay aligned at any DPI.
        var size = new Size(
            DpiScaler.ScaleForDpi(appHandle, 400), DpiScaler.ScaleForDpi(appHandle, 100));

        // Form and controls are disposed when the using block ends, so the text box is read inside
        // it.
        using (var form = new Form())
        {
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.ClientSize = size;
            form.Text = title;
            form.StartPosition = FormStartPosition.CenterParent;

            form.AutoScaleMode = AutoScaleMode.Font;

            form.Font = new Font("Segoe UI", 9F);

            // Re-reads ClientSize after the font change so control widths follow the form's actual
            // client width.
            size = form.ClientSize;

            // Width is the client width minus a scaled 10, inset by 5 on each side; at a factor of
            // 1 a 400-wide form gives a 390-wide label at x=5.
            var prompt = new Label
                         {
                             Size = new Size(
                                 size.Width - DpiScaler.ScaleForDpi(appHandle, 10),
                                 DpiScaler.ScaleForDpi(appHandle, 25)),
                             TextAlign = ContentAlignment.BottomLeft,
                             Location = new Point(
                                 DpiScaler.ScaleForDpi(appHandle, 5),
                                 DpiScaler.ScaleForDpi(appHandle, 5)),
                             Text = promptText
                         };

            form.Controls.Add(prompt);

            var textBox = new TextBox
                          {
                              Size = new Size(
                                  size.Width - DpiScaler.ScaleForDpi(appHandle, 10),
                                  DpiScaler.ScaleForDpi(appHandle, 28)),
                              Location = new Point(
                                  DpiScaler.ScaleForDpi(appHandle, 5),
                                  DpiScaler.ScaleForDpi(appHandle, 32)),
                              Text = location
                          };

            form.Controls.Add(textBox);

            // OK sits at width minus 160 and Cancel at width minus 80, each 75 wide; at a factor
            // of 1, OK spans 240–315 and Cancel spans 320–395, leaving a 5-unit gap and margin.
            var okButton = new Button
                           {
                               DialogResult = DialogResult.OK,
                               Name = "okButton",
                               Size = new Size(
                                   DpiScaler.ScaleForDpi(appHandle, 75),
                                   DpiScaler.ScaleForDpi(appHandle, 25)),
                               Text = @"&OK",
                               Location = new Point(
                                   size.Width - DpiScaler.ScaleForDpi(appHandle, 160),
                                   DpiScaler.ScaleForDpi(appHandle, 70))
                           };

            form.Controls.Add(okButton);

            var cancelButton = new Button
                               {
                                   DialogResult = DialogResult.Cancel,
                                   Name = "cancelButton",
                                   Size = new Size(
                                       DpiScaler.ScaleForDpi(appHandle, 75),
                                       DpiScaler.ScaleForDpi(appHandle, 25)),
                                   Text = @"&Cancel",
                                   Location = new Point(
                                       size.Width - DpiScaler.ScaleForDpi(appHandle, 80),
                                       DpiScaler.ScaleForDpi(appHandle, 70))
                               };

            form.Controls.Add(cancelButton);

            // Enter triggers OK and Escape triggers Cancel; each button's DialogResult closes the
            // form with that result.
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;

            prevResult = form.ShowDialog();

            // Copied back whatever the result, so callers must check the returned value to detect
            // a cancel.
            location = textBox.Text;
        }

        return prevResult;
    }
}
