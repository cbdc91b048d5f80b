// Names under which files of this part call LicenseDialog; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The licence dialog the screenshot mode captures.
global using LicenseDialog2 = LicenseDialog;
