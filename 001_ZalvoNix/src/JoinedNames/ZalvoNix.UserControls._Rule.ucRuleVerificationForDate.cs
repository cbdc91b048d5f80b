// Names under which files of this part call ZalvoNix.UserControls._Rule.ucRuleVerificationForDate; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The date verification tab of the rule editor.
global using DateRuleEditor = ZalvoNix.UserControls._Rule.ucRuleVerificationForDate;
