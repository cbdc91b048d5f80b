// Names under which files of this part call FileGroupValidationEditor; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The row editor of a file group's validation rules.
global using ValidationRuleEditor = FileGroupValidationEditor;
