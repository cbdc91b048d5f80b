// The main window's designer and pieces call some classes by other names; they mean these ones.
global using ActionToolStrip = ScalableToolStrip;
global using ProfilePanel = ReportViewer;
global using ProfileAreaControl = ReportViewer;
global using ProfileExecutor = ProfileImportExport;
global using ProfileExporter = ProfileImportExport;
global using BooleanSetting = SettingItems.BooleanSetting;
global using AboutDialog = AboutForm;
global using DuplicateResolution = ImportSaveDialogHelper.ImportMode;
global using DraftsForm = EmailDraftsForm;
