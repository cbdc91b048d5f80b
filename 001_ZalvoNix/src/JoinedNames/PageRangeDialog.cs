// Names under which files of this part call PageRangeDialog; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
global using frmProfilePageRange = PageRangeDialog;
