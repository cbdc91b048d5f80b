// Names under which files of this part call ReportViewer; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// frmZalvoNix's log view below the profile list (its field and its designer name it differently; after a profile is
// saved the window refreshes its results, as MainForm does with its ReportViewer).
global using DebugListView = ReportViewer;
global using LogViewerControl = ReportViewer;
