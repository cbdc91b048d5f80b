// Names under which files of this part call ZalvoNix.Forms.DataExtractionTab.RuleSettingsForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The extraction-rule dialog (the one in ZalvoNix.Forms.DataExtractionTab; the older dialog of the same
// name stays out).
global using RuleSettingsForm = ZalvoNix.Forms.DataExtractionTab.RuleSettingsForm;
