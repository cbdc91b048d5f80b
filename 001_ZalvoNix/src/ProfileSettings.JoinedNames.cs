// Names that the profile settings dialog and its task editors use for classes that already exist
// under another name; each name below stands for the one class that does the job.

// The profile settings dialog (the one with sections; the older dialog of the same name stays out).
global using ProfileSettingsForm = ZalvoNix.Settings.Forms.Profiles.ProfileSettingsForm;
// The extraction-rule dialog (the one in ZalvoNix.Forms.DataExtractionTab; the older dialog of the same
// name stays out).
global using RuleSettingsForm = ZalvoNix.Forms.DataExtractionTab.RuleSettingsForm;
// The rule list of the rule dialog.
global using ExtractionRulesPanel2 = DataExtractionRulesPanel;
// The scrolling panel that holds a section's or a task's editor and keeps its scroll position.
global using SectionPanel = FlowLayoutPanelWithMouseWheelSupport;
global using EditorScrollPanel = FlowLayoutPanelWithMouseWheelSupport;
// The sections of the dialog.
global using OcrSupportControl = OcrSettingsControl;
global using ExampleFilesControl = ExampleFilesPanel;
global using OverviewControl = ucPreProcessing_Vorschau;
// What the overview reads from processing an example file with the profile (Create).
global using PreProcessingPreview = ProcessPdfFileResult;
// The dialog that reads the barcodes of an example file (SetFilePath, SetDetermination).
global using BarcodeOptions = CombinePDFDialog;
// The task editors that TaskListControl creates.
global using GeneralTaskControl = TaskSettingsControl;
global using PrintTaskControl = PrintTilePage;
global using RemovePagesControl = PDFSharpTasks800.Task.RemovePagesPage;
// The rules section's dialogs: test the rules on the example files (results view), and add
// rules taken from other profiles.
global using RuleTestForm = PDFPageOrganizerDialog;
global using RuleImportDialog = RuleSelectionForm;
// The text verification tab of the rule editor.
global using TextVerificationControl = TextRuleEditor;
// The date verification tab of the rule editor.
global using DateRuleEditor = ZalvoNix.UserControls._Rule.ucRuleVerificationForDate;
