// Names under which files of this part call MoveAdditionalFilesPanel; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The additional files moved with a move task (TaskEditorPanel).
global using MovePanel = MoveAdditionalFilesPanel;
