// Names under which files of this part call TemplateEditor; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// A filter line with its description and template (Template, FilterDescription, ContentChanged).
global using UserControl_Description = TemplateEditor;
