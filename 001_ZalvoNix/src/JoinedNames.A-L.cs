// Names that files of this part (A-L) use for classes that already exist under another name; each
// name below stands for the one class that does the job.

// The task-type header of the task settings panels.
global using TaskTypePicker = TaskTypeSelector;
// The tool strips of the editors and lists.
global using ActionToolStrip = ScalableToolStrip;
// The output/storage settings control of the task panels.
global using OutputSettingsControl = TSBasePNF;
global using StorageControl = TSBasePNF;
global using StorageSettingsControl = TSBasePNF;
global using SubSelectorStorageControl = TSBasePNF;
global using TaskSettingsFileStrakerControl = TSBasePNF;
// The per-file processing context of the automatic profile processing.
global using AutomaticProcessingStore = ProcessPdfFileResult;
// Extraction-rule editors and previews.
global using ExampleFileBasedParamControl = DataPreviewChild;
global using ExtractionPreviewControl = KeywordDataPreview;
global using KeywordDeterminationControl = LocateByKeywordControl;
global using NumberFormatEditor = NumberVerificationEditor2;
global using QueryEditor = Query_UserControl;
global using ctrDataSourceFromDocument = PageView_Search;
global using BarcodeFilterValue_UserControl = UserControl_EmailFilter;
global using FilterRulesPanel = ZalvoNix.FilterControl;
// The placeholder menu of the text boxes.
global using PlaceHoldersCheckDisplayer = ContextMenuManager;
// The Exchange Online account settings.
global using WebServicesSettingsControl = ExchangeOnlineSettingsControl;
// The help and web links (OpenTarget, PathAlpha..PathEpsilon).
global using HelpLinks = VersionInfo;
global using HelpTargets = VersionInfo;
global using LinkLauncher = VersionInfo;
global using ShellLauncher = VersionInfo;
global using MouseGestureEventArgs = VersionInfo;
// The profile settings dialog that hosts a control (GetOcrHostForm).
global using OcrFormLocator = OcrHelper;
global using OcrHostFormLocator = OcrHelper;
