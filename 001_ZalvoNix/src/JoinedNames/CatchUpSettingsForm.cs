// Names under which files of this part call CatchUpSettingsForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The catch-up dialog the screenshot mode captures (its form name is the capture's key).
global using AuxiliaryForm = CatchUpSettingsForm;
