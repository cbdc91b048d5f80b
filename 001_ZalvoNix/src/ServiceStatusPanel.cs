using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;

/// <summary>
/// Options page of the Windows service: whether processing runs in the independent processor
/// service, and which service was found for this installation.
/// </summary>
public sealed class ServiceStatusPanel : UserControl, OptionsControlBase
{
    private readonly CheckBox externalProcessorModeCheckBox = new CheckBox();
    private readonly Label serviceStatusLabel = new Label();

    public ServiceStatusPanel()
    {
        externalProcessorModeCheckBox.Text = Language._("Process in the Windows service");
        externalProcessorModeCheckBox.AutoSize = true;
        externalProcessorModeCheckBox.Dock = DockStyle.Top;
        serviceStatusLabel.AutoSize = true;
        serviceStatusLabel.Dock = DockStyle.Top;
        Controls.Add(serviceStatusLabel);
        Controls.Add(externalProcessorModeCheckBox);
        Height = 60;
    }

    public void Load(Options options)
    {
        externalProcessorModeCheckBox.Checked = options.Processing.ExternalProcessorMode;
        var service = ServiceDriveLetters.FindProcessorService();
        serviceStatusLabel.Text = service == null ? string.Empty : service.ServiceName + " (" + service.StartMode + ")";
    }

    public void Save(Options options)
    {
        options.Processing.ExternalProcessorMode = externalProcessorModeCheckBox.Checked;
    }

    public bool IsValid()
    {
        return true;
    }
}
