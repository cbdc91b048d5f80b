/*
 * A rich text box that, while its flag is set, shows the hand cursor by handling the
 * cursor-setting window message itself.
 */
using System;
using System.Windows.Forms;

internal sealed class HandCursorRichTextBox : RichTextBox
{
    private const int WM_SETCURSOR = 0x0020;

    private bool _handCursorEnabled;

    public HandCursorRichTextBox()
    {
    }

    public bool IsHandCursorEnabled()
    {
        return _handCursorEnabled;
    }

    public void SetHandCursorEnabled(bool enabled)
    {
        _handCursorEnabled = enabled;
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_SETCURSOR && IsHandCursorEnabled())
        {
            Cursor.Current = Cursors.Hand;
            // Returning 1 marks the message handled, so the base control cannot reset the cursor.
            m.Result = (IntPtr)1;
            return;
        }

        base.WndProc(ref m);
    }
}
