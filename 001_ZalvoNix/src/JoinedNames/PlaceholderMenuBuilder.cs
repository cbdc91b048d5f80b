// Names under which files of this part call PlaceholderMenuBuilder; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The placeholder menu of the text boxes; ContextMenuManager is another version's copy of it (OtherVersions.props).
global using PlaceHoldersCheckDisplayer = PlaceholderMenuBuilder;
global using PlaceholderMenuHelper = PlaceholderMenuBuilder;
global using PlaceholderMenu = PlaceholderMenuBuilder;
global using DataPlaceHolderMenu = PlaceholderMenuBuilder;
// The placeholder menu of a text box (BuildMenu, HideItems, AddDataMenu).
global using ContextMenuHandler = PlaceholderMenuBuilder;
// The older code base's pages (a handler of their own receives the chosen text).
global using PlaceholderMenuProvider = PlaceholderMenuBuilder;
