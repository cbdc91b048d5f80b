public sealed partial class PlaceholderMenuBuilder
{
    /// <summary>
    /// The optional parts of the placeholder menu that FillMenu adds when asked: the program
    /// parameters and the dynamic query lists.
    /// </summary>
    public enum MenuSection
    {
        ProgramParameters,
        DynamicQueryLists
    }

    // The names under which the editors fill the menu; each is FillMenu.
    public void Generate(MenuSection[] sections) => FillMenu(sections);
    public void SetSections(MenuSection[] sections) => FillMenu(sections);
    public void AddSections(MenuSection[] sections) => FillMenu(sections);
    public void HideSections(MenuSection[] sections) => FillMenu(sections);
    public void BuildMenu() => FillMenu(new MenuSection[0]);
    public void SetupContextMenuButtons(MenuSection[] sections) => FillMenu(sections);
    public void BuildMenu(MenuSection[] sections) => FillMenu(sections);

    // The names under which the editors that called the other version's menu (ContextMenuManager)
    // fill the rules' data menu and refresh the dynamic query lists.
    public void AddDataMenu(PDFShared.Classes._Data.Data data) => BuildExtractionRuleMenu(data);
    public void Refresh() => RefreshDynamicQueryMenu();

    // The older code base's pages: their menu hands a chosen placeholder to their own handler,
    // which inserts it into the text box that has the focus.
    private System.EventHandler<TextEventArgs> textChosen;
    public PlaceholderMenuBuilder(System.Windows.Forms.ContextMenuStrip menu, System.EventHandler<TextEventArgs> textChosen)
        : this(menu, (System.Windows.Forms.TextBox)null) => this.textChosen = textChosen;
    public void FillMenu() => FillMenu(new MenuSection[0]);
    public void IntegrateDataPlaceholdersIntoMenu(PDFShared.Classes._Data.Data data) => BuildExtractionRuleMenu(data);
}
