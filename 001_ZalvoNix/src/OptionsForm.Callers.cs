global using DynamicQueryListsDialog = OptionsForm;

/// <summary>
/// The names other callers give the options dialog's page selection (as DynamicQueryListsDialog).
/// </summary>
public sealed partial class OptionsForm
{
    public static class ListType
    {
        public const OptionsPage DynamicQueryLists = OptionsPage.DynamicQueryLists;
    }

    public static class CurrentOptions
    {
        public const OptionsPage DynamicQueryLists = OptionsPage.DynamicQueryLists;
    }

    public static class Pages
    {
        public const OptionsPage DynamicQueryLists = OptionsPage.DynamicQueryLists;
        public const OptionsPage SendSettings = OptionsPage.SendSettings;
    }

    public OptionsPage SelectedPage
    {
        get => GetCurrentPage();
        set => SetCurrentPage(value);
    }

    public void Initialize(OptionsPage page)
    {
        SetCurrentPage(page);
    }

    public void SetDynamicQueryLists(OptionsPage page)
    {
        SetCurrentPage(page);
    }
}
