// Names under which files of this part call DataExtractionRulesPanel; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The rule list of the rule dialog.
global using ExtractionRulesPanel2 = DataExtractionRulesPanel;
