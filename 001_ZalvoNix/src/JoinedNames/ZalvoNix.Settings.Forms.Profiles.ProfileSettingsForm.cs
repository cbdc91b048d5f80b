// Names under which files of this part call ZalvoNix.Settings.Forms.Profiles.ProfileSettingsForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The profile settings dialog (the one with sections; the older dialog of the same name stays out).
global using ProfileSettingsForm = ZalvoNix.Settings.Forms.Profiles.ProfileSettingsForm;
