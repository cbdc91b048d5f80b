// Names under which files of this part call TSBasePNF; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The output/storage settings control of the task panels.
global using OutputSettingsControl = TSBasePNF;
global using StorageControl = TSBasePNF;
global using StorageSettingsControl = TSBasePNF;
global using SubSelectorStorageControl = TSBasePNF;
global using TaskSettingsFileStrakerControl = TSBasePNF;
global using PrintToFileStorageControl = TSBasePNF;
global using CreateZugferdStorageManager = TSBasePNF;
global using TextPageProcessingSettings = TSBasePNF;
