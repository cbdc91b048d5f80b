// Names under which files of this part call PDFSharpTasks800.Task.RemovePagesPage; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The task editors that TaskListControl creates.
global using RemovePagesControl = PDFSharpTasks800.Task.RemovePagesPage;
