// Names that files of this part (A-L) use for classes that already exist under another name; each
// name below stands for the one class that does the job. Names also used by files outside A-L are
// marked "(shared)": they must stand only once in the part.

// The task-type header of the task settings panels.
global using TaskTypePicker = TaskTypeSelector; // (shared)
// The tool strips of the editors and lists.
global using ActionToolStrip = ScalableToolStrip; // (shared)
// The output/storage settings control of the task panels.
global using OutputSettingsControl = TSBasePNF; // (shared)
global using StorageControl = TSBasePNF;
global using StorageSettingsControl = TSBasePNF; // (shared)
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
global using HelpLinks = VersionInfo; // (shared)
global using HelpTargets = VersionInfo;
global using ShellLauncher = VersionInfo;
// The profile settings dialog that hosts a control (GetOcrHostForm).
global using OcrFormLocator = OcrHelper; // (shared)
global using OcrHostFormLocator = OcrHelper;
// The DPI helper (ScaleLength, ScaleControl, ScaleSize). (shared)
global using DpiScaler = DpiScaling;
// The contracts of the options pages (Load, Save, IsValid).
global using IOptionsPanel = ICustomOptionsEditForm; // (shared)
global using IOptionsPage = ICustomOptionsEditForm; // (shared)
global using ISaveable = ICustomOptionsEditForm;
// The contract of the profile sections (Add, Save, Contains, Translate).
global using IProfileTab = IProfileCollection;
global using IProfileEditor = IProfileCollection; // (shared)
// The contract of the extraction-rule editors (AddRule, ContainsRule, Translate, data-changed handler).
global using IDataExtractionRuleEditor = IRuleCollection; // (shared)
global using IDataExtractionRuleView = IRuleCollection;
global using IDataExtractionRuleParameter = IRuleCollection;
global using IExtractionRuleEditor = IRuleCollection;
global using IRuleControl = IRuleCollection;
// The row editor of a file group's validation rules.
global using ValidationRuleEditor = FileGroupValidationEditor;
