// Names under which files of this part call ITaskUserControl; each alias joins the name to that interface (one file a
// class, so a name stays out of the build only while its own class does).
// Another version's task and profile pages: each implements the contract Add(Profile), Contains(Profile), Translate.
global using ITaskSelectionControl = ITaskUserControl;
global using ITaskSettingsPanel = ITaskUserControl;
global using IProfileTaskControl = ITaskUserControl;
global using ITaskProfileEditor = ITaskUserControl;
global using IModuleUserControl = ITaskUserControl;
global using IProfileSettingsPanel = ITaskUserControl;
// The task editors that TaskSelectorControl creates and loads from the profile.
global using TaskUserControl = ITaskUserControl;
