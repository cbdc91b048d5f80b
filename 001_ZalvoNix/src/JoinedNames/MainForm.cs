// Names under which files of this part call MainForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The main window the screenshot mode captures.
global using dje_zDAMDY9SP6PDB6ALPWXQSDN265MYQ_ejd = MainForm;
