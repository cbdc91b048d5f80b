// Names under which files of this part call SearchToolbar; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The log search of frmZalvoNix's bottom tool strip (built on the strip, AddSearchRequested).
global using LogSearchPanel = SearchToolbar;
