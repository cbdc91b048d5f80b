public sealed partial class ImportSaveDialogHelper
{
    /// <summary>
    /// What an import does with a profile whose name is taken: Standard and Skip leave it out,
    /// Replace replaces the existing profile, AddCopy adds it under a new name.
    /// </summary>
    public enum ImportMode
    {
        Standard,
        Skip,
        Replace,
        AddCopy,

        // Another version's import dialog (Print_Escape_Screen) lists these names.
        Cprint,
        Ghostscript
    }
}
