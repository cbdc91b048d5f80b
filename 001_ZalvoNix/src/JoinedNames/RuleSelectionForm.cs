// Names under which files of this part call RuleSelectionForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The rules section's dialogs: test the rules on the example files (results view), and add
// rules taken from other profiles.
global using RuleImportDialog = RuleSelectionForm;
