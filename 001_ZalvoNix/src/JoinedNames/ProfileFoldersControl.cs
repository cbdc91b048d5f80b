// Names under which files of this part call ProfileFoldersControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The monitored-folders page of the older profile dialog (frmProfileSettings).
global using ucProfileMonitoredFolders = ProfileFoldersControl;

using PDFShared.Classes;

// That dialog's page contract (IProfileSettingsView) under the names it calls.
partial class ProfileFoldersControl : ZalvoNix.Interfaces.IProfileSettingsView
{
    public void SetControlValues(Profile profile) => ApplyProfile(profile);

    public void GetControlValues(Profile profile) => ResetProfile(profile);

    public bool IsValid(Profile profile) => IsProfileValid(profile);

    public string GetFormattedCaption(string caption) => FormatLabel(caption);
}
