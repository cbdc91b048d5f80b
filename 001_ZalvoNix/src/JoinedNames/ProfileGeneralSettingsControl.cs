// Names under which files of this part call ProfileGeneralSettingsControl; each alias joins the name to that class (one
// file a class, so a name stays out of the build only while its own class does).
// The general page of the older profile dialog (frmProfileSettings).
global using ucProfileGeneral = ProfileGeneralSettingsControl;

using PDFShared.Classes;
using System;

// That dialog's page contract (IProfileSettingsView) and name event under the names it calls.
partial class ProfileGeneralSettingsControl : ZalvoNix.Interfaces.IProfileSettingsView
{
    [System.ComponentModel.Browsable(false)]
    public EventHandler<NameChangedEventArgs> OnNameChanged { get => NameChanged; set => NameChanged = value; }

    public void SetControlValues(Profile profile) => ApplyProfile(profile);

    public void GetControlValues(Profile profile) => ResetProfile(profile);

    public bool IsValid(Profile profile) => IsProfileValid(profile);

    public string GetFormattedCaption(string caption) => FormatLabel(caption);

    public sealed partial class NameChangedEventArgs
    {
        public string Name => GetName();
    }
}
