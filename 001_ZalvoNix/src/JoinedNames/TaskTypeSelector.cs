// Names under which files of this part call TaskTypeSelector; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The task-type header of the task settings panels.
global using TaskTypePicker = TaskTypeSelector;
