// Names under which files of this part call ICustomOptionsEditForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The contracts of the options pages (Load, Save, IsValid).
global using IOptionsPanel = ICustomOptionsEditForm;
global using IOptionsPage = ICustomOptionsEditForm;
global using ISaveable = ICustomOptionsEditForm;
global using IOptionsTabControl = ICustomOptionsEditForm;
global using IOptionsControl = ICustomOptionsEditForm;
