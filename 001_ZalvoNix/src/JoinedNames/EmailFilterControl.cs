// Names under which files of this part call EmailFilterControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
global using ScopedTextFilterBox = EmailFilterControl;

// The query editor (QueryPanel) reaches the two search terms (does contain / does not contain) and the change
// handler under these names.
partial class EmailFilterControl
{
    public string SearchTermDC
    {
        get => GetPrimaryDescription();
        set => SetPrimaryDescription(value);
    }

    public string SearchTermDNC
    {
        get => GetSecondaryDescription();
        set => SetSecondaryDescription(value);
    }

    public System.EventHandler DataChangedSubscribers
    {
        get => GetFilterChanged();
        set => SetFilterChanged(value);
    }
}
