public sealed partial class ContextMenuManager
{
    /// <summary>
    /// The optional parts of the placeholder menu that BuildMenu adds when asked: the program
    /// execution entries and the dynamic query lists.
    /// </summary>
    public enum MenuSection
    {
        Execution,
        File
    }

    /// <summary>
    /// The menu without the optional parts.
    /// </summary>
    public void BuildMenu() => BuildMenu(new MenuSection[0]);
}
