// Names under which files of this part call ApplicationCore; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The application state whose profiles the screenshot mode reads.
global using dje_zJCFZJDK23ACKAN7M8HPE7U527TNQ_ejd = ApplicationCore;
