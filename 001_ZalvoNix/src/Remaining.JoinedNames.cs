// Names under which files of this part call classes that exist under another name; each alias joins the
// name to that class.
// The per-file result of processing a file with a profile (its FileCheck entries, GetPdfInfo, GetPageCount, ...).
global using SourceFile = ProcessPdfFileResult;
global using FileAnalysis = ProcessPdfFileResult;
// The placeholder menu of a text box (BuildMenu, HideItems, AddDataMenu).
global using ContextMenuHandler = ContextMenuManager;
// A filter line with its description and template (Template, FilterDescription, ContentChanged).
global using UserControl_Description = TemplateEditor;
// The dialog that sends the checked e-mail drafts one by one with a progress bar.
global using EmailProgressForm = WizardEmailSendForm;
// The main window the screenshot mode captures.
global using dje_zDAMDY9SP6PDB6ALPWXQSDN265MYQ_ejd = MainForm;
