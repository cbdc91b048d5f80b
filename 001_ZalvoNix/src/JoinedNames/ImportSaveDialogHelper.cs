// Names under which files of this part call ImportSaveDialogHelper; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The profile import (ImportProfile, ImportProfileFromDialog with an ImportMode) that Print_Escape_Screen starts.
global using ProfileImporter = ImportSaveDialogHelper;
