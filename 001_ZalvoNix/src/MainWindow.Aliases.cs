// The main window's designer and pieces call some classes by other names; they mean these ones.
global using ProfilePanel = ReportViewer;
global using ProfileAreaControl = ReportViewer;
global using ProfileExporter = ProfileImportExport;
global using BooleanSetting = SettingItems.BooleanSetting;
global using AboutDialog = AboutForm;
global using DraftsForm = EmailDraftsForm;
