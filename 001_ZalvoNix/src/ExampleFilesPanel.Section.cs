using PDFShared.Classes;
using ZalvoNix.Interfaces;

/// <summary>
/// The example files as a section of the profile settings dialog: the dialog's calls go to the
/// panel's own Add (show), Save (store), Contains (check) and Translate (label).
/// </summary>
public sealed partial class ExampleFilesPanel : IProfileProcessor
{
    public void ApplyProfile(Profile profile) => Add(profile);

    public void ResetProfile(Profile profile) => Save(profile);

    public bool IsProfileValid(Profile profile) => Contains(profile);

    public string FormatLabel(string text) => Translate(text);
}
