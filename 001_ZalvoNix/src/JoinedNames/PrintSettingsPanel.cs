// Names under which files of this part call PrintSettingsPanel; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The page print settings of a print task (PrintSettingsView).
global using PagePrintSettingsControl = PrintSettingsPanel;
