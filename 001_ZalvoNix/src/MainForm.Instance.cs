using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Settings.Forms.Profiles;

// The OCR settings ask the open main window to refresh the other settings views once new OCR languages are installed.
public sealed partial class MainForm {
    public static MainForm Instance => Application.OpenForms.OfType<MainForm>().FirstOrDefault();

    public void RefreshOcrSettings() {
        foreach (ProfileSettingsForm form in Application.OpenForms.OfType<ProfileSettingsForm>().ToList()) {
            form.RefreshOcrSection();
        }
    }
}
