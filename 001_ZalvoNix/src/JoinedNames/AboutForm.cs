// Names under which files of this part call AboutForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// frmZalvoNix's tools menu shows the program's info box under this name.
global using InfoDialog = AboutForm;
