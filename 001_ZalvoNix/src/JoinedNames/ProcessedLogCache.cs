// Names under which files of this part call ProcessedLogCache; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The older code base's log list (LogManager refreshes it).
global using LogItems = ProcessedLogCache;
