// Names that the extraction-rule editors and the filter editors use for classes that already exist
// under another name; each name below stands for the one class that does the job.

// The contract of the tabs of the rule editor (AddRule, SaveRule, ContainsRule, Translate,
// data-changed handler); RuleEditorPanel implements it as IRuleEditor.
global using IRuleEditor = RuleEditorBase;
// The search text of the page selection of the annotation and barcode tasks (Template).
global using SearchTextBox = TemplateTextBox;
// The date filters of the file filter (GetFilter; ApplyFilter loads one).
global using DateFilterEditor = DateFilterPanel;
// The number filters of the metadata filter (Filter).
global using NumberFilterControl = ZalvoNix.Views.Controls.NumericFilter;
// The general tab of the rule dialog, whose name-changed arguments the dialog reads.
global using GeneralSettingsControl = GeneralRuleControl;
// The form-field tab of the rule dialog (ExtractionRuleEditor.2.cs with its designer).
global using DataRuleEditor = ExtractionRuleEditor;
// The example file list of the form-field editor.
global using ExampleFileLocationDisplayControl = ExampleFileSelector;
