// Names under which files of this part call ImportForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// frmZalvoNix imports the profiles file of a package through this dialog (ImportForm(fileName)).
global using ProfileImportForm = ImportForm;
