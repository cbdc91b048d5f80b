// Names under which files of this part call DoubleBufferedListView; each alias joins the name to that class (one
// file a class, so a name stays out of the build only while its own class does).
// frmZalvoNix's log list below the profile list (its field and its designer name it differently).
global using DebugListView = DoubleBufferedListView;
global using LogViewerControl = DoubleBufferedListView;
