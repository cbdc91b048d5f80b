// Names under which files of this part call ProcessingHistoryStore; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The older code base's name of the main program's local store of processed files.
global using LocalPDFInfos = ProcessingHistoryStore;
