// Names under which files of this part call IProfileCollection; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The contract of the profile sections (Add, Save, Contains, Translate).
global using IProfileTab = IProfileCollection;
global using IProfileEditor = IProfileCollection;
global using IProfilePage = IProfileCollection;
