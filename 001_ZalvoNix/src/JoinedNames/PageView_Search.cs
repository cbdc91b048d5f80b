// Names under which files of this part call PageView_Search; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// Extraction-rule editors and previews.
global using ctrDataSourceFromDocument = PageView_Search;
