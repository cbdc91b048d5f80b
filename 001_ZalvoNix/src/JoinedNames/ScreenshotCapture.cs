// Names under which the screenshot scripts call members of ScreenshotCapture, each joined to the member it stands
// for, and the few helpers they call that no file holds, written from their callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Data._Editing;
using PDFShared.Classes._Screenshot;

public static partial class ScreenshotCapture
{
    // Two of RunScreenshotTasks' groups: the task-type sections of ScreenshotCapture.TaskTypeSections.cs and the
    // sample-profile task sections of ScreenshotCapture.SampleProfileSections.cs, which nothing else calls.
    private static void CaptureTaskTypeSections(ScreenshotManager manager)
    {
        CaptureSectionsForTaskType2(manager);
        CaptureSectionsForTaskType1(manager);
        CaptureSectionsForTaskType5(manager);
        CaptureSectionsForTaskType8(manager);
    }

    private static void CaptureSampleProfileSections(ScreenshotManager manager)
    {
        CaptureNotDeletingScreenshots(manager);
        CaptureIgnorePagesScreenshots(manager);
        CaptureSearchBarcodeScreenshots(manager);
        CaptureSplitScreenshots(manager);
        CaptureSplitByBookmarksScreenshots(manager);
    }

    // CaptureAllScreenshots' sets: the groups that, like set 1 and the general group, open a sample profile found by
    // name (FindProfile).
    private static void CaptureScreenshotSet2(ScreenshotManager manager) => CaptureConfigurationScreenshots(manager);
    private static void CaptureScreenshotSet3(ScreenshotManager manager) => CaptureDataExtractionScreenshots(manager);
    private static void CaptureScreenshotSet4(ScreenshotManager manager) => CaptureExportScreenshots(manager);
    private static void CaptureScreenshotSet5(ScreenshotManager manager) => CaptureRenameScreenshots(manager);
    private static void CaptureScreenshotSet6(ScreenshotManager manager) => CaptureMergeFilesScreenshots(manager);
    private static void CaptureScreenshotSet7(ScreenshotManager manager) => CaptureMonitoringScreenshots(manager);
    private static void CaptureScreenshotSet8(ScreenshotManager manager) => RunEmailScreenshots(manager);
    private static void CaptureScreenshotSet9(ScreenshotManager manager) => RunEdiScreenshots(manager);
    private static void CaptureScreenshotSet10(ScreenshotManager manager) => RunAdminScreenshots(manager);
    private static void CaptureScreenshotSet11(ScreenshotManager manager) => RunSettingsScreenshots(manager);
    private static void CaptureScreenshotSet12(ScreenshotManager manager) => RunOptionsScreenshots(manager);
    private static void CaptureScreenshotSet13(ScreenshotManager manager) => CaptureEditCopyProfileTasksForm(manager);
    private static void CaptureScreenshotSet14(ScreenshotManager manager) => CaptureS2EditCopyProfileTaskForm(manager);
    private static void CaptureScreenshotSet15(ScreenshotManager manager) => CaptureOutEditCopyProfileTasksForm(manager);
    private static void CaptureScreenshotSet16(ScreenshotManager manager) => CaptureS1EditCopyProfileTaskForm(manager);

    // Helpers under their callers' names.
    private static GroupBox? FindGroupBoxByTaskSetting(ProfileSettingsForm form, TaskSettings.Types settingsType, string name) => FindGroupBox(form, settingsType, name);
    private static string GetCaptureSiteName(string name) => TranslateName(name);
    private static void CaptureRemainingTaskScreenshots(ScreenshotManager manager, ProfileSettingsForm form, int width, int height) => CaptureMainSections(manager, form, width, height);
    private static void CaptureSettingsScreenshots(ScreenshotManager manager, ProfileSettingsForm form) => CaptureTaskSettingsScreenshots(manager, form);
    private static Profile GetProfile(string profileName, TaskSettings.Types taskType) => CreateSampleProfile(profileName, taskType);
    private static string? GetProfileName(TaskSettings.Types taskType) => GetTaskName(taskType);
    private static string GetCaptionText() => GetLabelText();
    private static void PrepareSettingsCapture() => SetupDemoProfile();

    /// <summary>
    /// The sample profile of the rule dialogs: the three sample rules and an example file.
    /// </summary>
    private static Profile CreateExampleProfile()
    {
        var profile = new Profile();
        AddExtractionRules(profile);
        EnsureExampleFiles(profile);
        return profile;
    }

    private static Profile CreateSampleProfile() => CreateExampleProfile();

    // Names of the sample profiles' folders and files.
    private static string GetOcrProfileName() => PDFShared.HiddenStrings.Token(nameof(GetOcrProfileName));
    private static string GetRotateFolderName() => PDFShared.HiddenStrings.Token(nameof(GetRotateFolderName));
    private static string GetSplitFolderName() => PDFShared.HiddenStrings.Token(nameof(GetSplitFolderName));
    private static string GetExtractFolderName() => PDFShared.HiddenStrings.Token(nameof(GetExtractFolderName));
    private static string GetTemplateFileName() => PDFShared.HiddenStrings.Token(nameof(GetTemplateFileName));
    private static string GetEmbedFolderName() => PDFShared.HiddenStrings.Token(nameof(GetEmbedFolderName));
    private static string GetEmbedSuffix() => PDFShared.HiddenStrings.Token(nameof(GetEmbedSuffix));

    // The task names of the two languages, and the translations of file names and labels into the target language.
    private static readonly Dictionary<TaskSettings.Types, string> PrimaryNames = Enum.GetValues(typeof(TaskSettings.Types)).Cast<TaskSettings.Types>().ToDictionary(type => type, type => PDFShared.HiddenStrings.Token(type.ToString()));
    private static readonly Dictionary<TaskSettings.Types, string> FallbackNames = PrimaryNames;
    private static readonly Dictionary<string, string> fileNameAliases = new Dictionary<string, string>();
    private static readonly Dictionary<string, string> altLabelTranslations = new Dictionary<string, string>();

    private static class ScreenshotNames
    {
        public static readonly string EditProfile_Sources = PDFShared.HiddenStrings.Token(nameof(EditProfile_Sources));
    }

    // The profile-name tests of FindProfile.
    private sealed class ProfileExactNameFilter
    {
        public string ExpectedName;
        public bool MatchesExactName(Profile profile) => profile.General.Name == ExpectedName;
    }

    private sealed class ProfileMatcher
    {
        public string TargetName;
        public bool MatchesTargetName(Profile profile) => profile.General.Name == TargetName;
    }

    /// <summary>
    /// Sets a sample rule up for the rule dialog page it is captured on.
    /// </summary>
    private sealed class DataRuleUpdater
    {
        public bool useAlternateTexts;

        public void ApplyDateSettings(DataExtractionRule rule) => rule.General.DataType.Type = DataType.Types.Date;

        public void AddEditingTask(DataExtractionRule rule) => rule.Format.EditingTasks.Items.Add(new EditingTask());

        public void ApplyDateAndTextDetermination(DataExtractionRule rule)
        {
            rule.General.DataType.Type = DataType.Types.Date;
            rule.General.DataDetermination.Source = DataDetermination.Sources.DocumentText;
            rule.General.DataDetermination.TextDetermination = DataDetermination.TextDeterminations.TextOfPages;
        }

        public void ApplyQueryDefaults(DataExtractionRule rule) => rule.General.DataType.Type = DataType.Types.Query;

        public void ApplyFormFieldSettings(DataExtractionRule rule) => rule.General.DataDetermination.Source = DataDetermination.Sources.FormFieldValue;
    }

    private sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();
        public static Action<DataExtractionRule> ApplyRuleDefaults;

        public void ApplyPositionSettings(DataExtractionRule rule)
        {
            rule.General.DataDetermination.Source = DataDetermination.Sources.DocumentText;
            rule.General.DataDetermination.TextDetermination = DataDetermination.TextDeterminations.Position;
        }
    }

    // The profile dialog's task selection under the names the captures call it: each selects the profile's task of
    // the type and tells whether it has one; IsTaskType tells whether the selected task is of the type.
    private static bool SelectTaskType(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool SelectTaskByType(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool IsTaskTypeSelected(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool GotoTaskTab(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool ShowTaskSection(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool ShowTaskTypeSection(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool ConfigureTaskFromType(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.SelectTask(taskType);
    private static bool IsTaskType(this ProfileSettingsForm form, TaskSettings.Types taskType) => form.GetTaskSettings()?.GetTaskType() == taskType;

    // The other dialogs' members under the names the captures call them.
    private static void Populate(this DeferredProcessingView view) => view.LoadSummary();
    private static void ShowProfiles(this PageRangeDialog dialog, PageRange pageRange) => dialog.SetPageRange(pageRange);
    private static GroupBox GetAdditionalOptionsGroup(this TaskSettingsControl control) => control.GetMoveOptionsGroup();

    /// <summary>
    /// The preview loads its document as it is shown; pending messages are handled so that it is painted.
    /// </summary>
    private static void WaitForLoad(this PdfPreviewControl preview, int timeoutMilliseconds) => Application.DoEvents();
}
