// Names under which files of this part call ScalableToolStrip; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The tool strips of the editors and lists.
global using ActionToolStrip = ScalableToolStrip;
global using ToolStripEx = ScalableToolStrip;
