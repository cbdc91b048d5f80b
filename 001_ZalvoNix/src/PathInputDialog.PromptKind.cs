public sealed partial class PathInputDialog
{
    /// <summary>
    /// What the dialog asks for: a path to add or to edit, a file to import or a folder to
    /// export to (the last two set the title).
    /// </summary>
    public enum PromptKind
    {
        Add,
        Edit,
        Import,
        Export
    }
}
