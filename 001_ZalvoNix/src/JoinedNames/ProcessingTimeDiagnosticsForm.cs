// Names under which files of this part call ProcessingTimeDiagnosticsForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The processing-time dialog with its four tabs (MainTabs) that the screenshot mode captures (its form name is the capture's key).
global using SettingsForm = ProcessingTimeDiagnosticsForm;
