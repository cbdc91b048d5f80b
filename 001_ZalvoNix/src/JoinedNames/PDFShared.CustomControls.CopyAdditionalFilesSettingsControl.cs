// Names under which files of this part call PDFShared.CustomControls.CopyAdditionalFilesSettingsControl; each alias joins
// the name to that class (one file a class, so a name stays out of the build only while its own class does).
global using CopyAdditionalFilesPanel = PDFShared.CustomControls.CopyAdditionalFilesSettingsControl;
