using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Imports profiles from a file: asks what to do with a profile whose name is taken, then lets
/// ImportSaveDialogHelper choose the file and import it (the demo limit is checked there).
/// </summary>
public sealed class ImportForm : Form
{
    private readonly RadioButton[] modeButtons;

    public ImportForm()
    {
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        Width = 360;
        Height = 200;

        var modes = new[] { ImportSaveDialogHelper.ImportMode.Skip, ImportSaveDialogHelper.ImportMode.Replace, ImportSaveDialogHelper.ImportMode.AddCopy };
        modeButtons = modes.Select(mode => new RadioButton { Text = mode.ToString(), Tag = mode, AutoSize = true, Checked = mode == ImportSaveDialogHelper.ImportMode.Skip }).ToArray();
        var choices = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
        choices.Controls.AddRange(modeButtons);

        var okButton = new Button { Text = DialogResult.OK.ToString() };
        okButton.Click += OnOkClick;
        var cancelButton = new Button { Text = LocalizedStrings.Cancel(), DialogResult = DialogResult.Cancel };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.Add(cancelButton);
        buttons.Controls.Add(okButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;

        Controls.Add(choices);
        Controls.Add(buttons);
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        var mode = (ImportSaveDialogHelper.ImportMode)modeButtons.First(button => button.Checked).Tag;
        new ImportSaveDialogHelper().ImportProfileFromDialog(mode);
        DialogResult = DialogResult.OK;
    }
}
