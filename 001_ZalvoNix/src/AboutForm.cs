using System.Windows.Forms;
using PDFShared.Classes;

/// <summary>
/// The about box: the program's name and version.
/// </summary>
public sealed class AboutForm : Form
{
    public AboutForm()
    {
        Text = LocalizedStrings.AboutWindowText();
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        Width = 420;
        Height = 180;

        var versionLabel = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = LocalizedStrings.AboutVersionLabelText() + " " + AppData.AppNamePlusVersion };
        var okButton = new Button { Text = DialogResult.OK.ToString(), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        AcceptButton = okButton;
        CancelButton = okButton;
        Controls.Add(versionLabel);
        Controls.Add(okButton);
    }
}
