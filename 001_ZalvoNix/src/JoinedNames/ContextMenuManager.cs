// Names under which files of this part call ContextMenuManager; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The placeholder menu of the text boxes.
global using PlaceHoldersCheckDisplayer = ContextMenuManager;
global using PlaceholderMenuHelper = ContextMenuManager;
global using PlaceholderMenu = ContextMenuManager;
global using DataPlaceHolderMenu = ContextMenuManager;
// The placeholder menu of a text box (BuildMenu, HideItems, AddDataMenu).
global using ContextMenuHandler = ContextMenuManager;
