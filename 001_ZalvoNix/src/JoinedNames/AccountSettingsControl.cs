// Names under which files of this part call AccountSettingsControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The account page of one send purpose (SetPurpose, LoadSettings, SaveSettings) that PurposeSettingsControl hosts twice.
global using AnnotationSettingsControl = AccountSettingsControl;
