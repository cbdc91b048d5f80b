// Names under which files of this part call OptionsForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The options dialog (its page chosen through Pages and SelectedPage, OptionsForm.Callers.cs).
global using frmOptions = OptionsForm;
