// Names under which files of this part call MergeOptionsPanel; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The merge settings of a merge task (TaskEditorPanel).
global using MergePanel = MergeOptionsPanel;
