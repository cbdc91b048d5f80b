using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;

/// <summary>
/// The dialog in which the e-mail task edits its own send settings: the options' send settings page for
/// transmissions, working on a copy until OK.
/// </summary>
public sealed class TransmissionOptionsForm : Form
{
    private readonly Options options = new Options();
    private readonly SendSettingsPanel sendSettingsPanel = new SendSettingsPanel { Dock = DockStyle.Fill, Purpose = SendSettings.Purposes.Transmission };

    public TransmissionOptionsForm()
    {
        var okButton = new Button { Text = DialogResult.OK.ToString(), DialogResult = DialogResult.OK };
        var cancelButton = new Button { Text = DialogResult.Cancel.ToString(), DialogResult = DialogResult.Cancel };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
        Controls.Add(sendSettingsPanel);
        Controls.Add(buttons);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        StartPosition = FormStartPosition.CenterParent;
        AutoSize = true;
    }

    public void SetTransmissions(OptionsTransmissions transmissions)
    {
        options.Transmissions = Serializer.GetObjectCopy(transmissions);
        sendSettingsPanel.LoadSettings(options);
    }

    public OptionsTransmissions GetTransmissions()
    {
        sendSettingsPanel.SaveSettings(options);
        return options.Transmissions;
    }
}
