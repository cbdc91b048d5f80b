/*
 * Builds sample profiles, opens them in ProfileSettingsForm and hands the form or its detail panel
 * to ScreenshotManager to capture screenshots. BuildSampleProfile assembles a two-profile setup
 * from an existing profile and captures it through CaptureProfileScreenshot.
 * CaptureAllTaskScreenshots walks a fixed table of task types, creates a one-task profile for each
 * through CreateTaskProfile, and then calls CaptureSettingsScreenshots. Each capture shows the
 * form and pumps Application.DoEvents so the window is laid out before its image is taken.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Screenshot;
using System.Windows.Forms;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using Types = PDFShared.Classes.TaskSettings.Types;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ScreenshotCapture {
    /// <summary>
    /// Builds a variant of the given profile that pairs its first on-disk example file with a base
    /// profile for a yearly example invoice, then captures the Overview section of it. It returns
    /// early with only a console message if either file is missing.
    /// </summary>
    private static void BuildSampleProfile(ScreenshotManager screenshotManager, Profile profile) {
        // Only the first listed example file that exists on disk is used, and it becomes the
        // copy's sole example file below.
        var exampleFile = profile.ExampleFiles.FirstOrDefault(file => File.Exists(file));
        if (exampleFile == null) {
            Console.WriteLine("Snippets Profile: No Example Invoice for the current profile could be found.");
            return;
        }

        // IsTargetLanguage picks between the 2023 and 2021 variants here and for every name, path
        // and subject below.
        var exampleName = IsTargetLanguage() ? "16_CreateSnippetsProfile_2023_Example.pdf" : "16_CreateSnippetsProfile_2021_Example.pdf";
        // Looks for the invoice first beside the found example file, then in FindExampleFolder();
        // the first existing path wins, and null means neither exists.
        var examplePath = new string[] { Path.Combine(Path.GetDirectoryName(exampleFile), exampleName), Path.Combine(FindExampleFolder(), exampleName) }.FirstOrDefault(File.Exists);

        if (examplePath == null) {
            Console.WriteLine("Snippets Profile: Example invoice '" + exampleName + "' not found.");
            return;
        }

        // All later edits go to the object returned by Serializer.GetObjectCopy rather than to the
        // profile that was passed in.
        var profileCopy = Serializer.GetObjectCopy<Profile>(profile);
        profileCopy.ExampleFiles = new List<string>() { exampleFile };

        // The base profile has only a name, a file name filter, the example invoice and one active
        // move task.
        var baseProfile = new Profile();
        baseProfile.General.Name = IsTargetLanguage() ? "Snippets Profile Base 2023" : "Snippets Profile Base 2021";
        baseProfile.Filter.FILE_Name = IsTargetLanguage() ? "Example invoice 2023.pdf" : "Example invoice 2021.pdf";
        baseProfile.ExampleFiles.Add(examplePath);
        var moveTask = new TaskSettingsMove() { Active = true };
        moveTask.StorageManager.TaskType = TaskSettings.Types.MoveFilesFolders;
        moveTask.StorageManager.FolderPath = IsTargetLanguage() ? @"C:\Temp\COCKPIT 3 SNIPPETS\Snippets Profile Base\Master" : @"C:\Temp\COCKPIT 3 SNIPPETS\Snippets Profile Base 2021\Master";
        baseProfile.Tasks.List.Add(moveTask);

        // Any previous secondary subgroups are dropped, so the base profile becomes the only one,
        // and it is marked MustExist.
        profileCopy.FileGroup.SecondarySubgroups.Clear();
        profileCopy.FileGroup.PrimarySubgroupCanContainMultipleFiles = false;
        profileCopy.FileGroup.SecondarySubgroups.Add(new() { Profile = baseProfile, ExistenceType = SecondarySubgroup.ExistenceTypes.MustExist });

        var mergeTask = new TaskSettingsMerge() { Active = true };
        mergeTask.StorageManager.TaskType = TaskSettings.Types.MergeFiles;
        mergeTask.StorageManager.FolderPath = IsTargetLanguage() ? @"C:\Temp\COCKPIT 3 SNIPPETS\Snippets Profile Merged" : @"C:\Temp\COCKPIT 3 SNIPPETS\Snippets Profile Merged 2021";
        mergeTask.StorageManager.Filename = "COCKPIT 2 HOTFOLDER";
        // The merge lists the copy first and then the base profile, each identified by its
        // SecondaryId.
        mergeTask.MergeSettings.Items = new List<string>() { profileCopy.General.SecondaryId.ToString(), baseProfile.General.SecondaryId.ToString() };

        // Starts from a copy of the profile's first send-email task if it has one; otherwise it
        // builds a new task whose subject appends the first extraction rule's ID and name, or the
        // fixed hotfolder text when the first item is not a DataExtractionRule.
        var existingEmailTask = profileCopy.Tasks.List.OfType<TaskSettingsSendEmail>().FirstOrDefault();
        var emailTask = existingEmailTask != null ? Serializer.GetObjectCopy<TaskSettingsSendEmail>(existingEmailTask) : new TaskSettingsSendEmail() {
            RecipientFixedEmailAddress = IsTargetLanguage() ? "recipient@mail-a.example" : "recipient@mail-b.example",
            Subject = (IsTargetLanguage() ? "Snippets and Screenshots 2023" : "Snippets and Screenshots 2021") + (profileCopy.ExtractionRules.Items.FirstOrDefault() is DataExtractionRule firstRule ? $" [ID: {firstRule.General.Id}, Type: {firstRule.General.Name}]" : "COCKPIT 2 HOTFOLDER")
        };
        emailTask.Active = true;
        // Whichever email task is used, it is activated and its attachments are limited to the
        // base profile's file group.
        emailTask.FileGroupAttachments = new List<Guid>() { baseProfile.General.SecondaryId };

        // Replaces every existing task, so the copy ends with exactly the merge task followed by
        // the email task.
        profileCopy.Tasks.List = new List<TaskSettings>() {
            mergeTask,
            emailTask
        };

        CaptureProfileScreenshot(screenshotManager, profileCopy, "Overview");
    }

    /// <summary>
    /// Shows the profile in a settings form, waits for the PDF preview, grows the form to fit the
    /// resolution text, and captures only the detail panel under the translated section name.
    /// </summary>
    private static void CaptureProfileScreenshot(ScreenshotManager screenshotManager, Profile profile, string sectionName) {
        using var form = new ProfileSettingsForm(profile, false, false);
        form.Show();
        // DoEvents lets the shown form handle pending messages before the section label is
        // refreshed and controls are searched.
        Application.DoEvents();
        form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Overview);
        Application.DoEvents();
        var preview = ScreenshotCapture.FindControl<PdfPreviewControl>(form.GetDetailPanel());
        // The preview is optional; if no PdfPreviewControl is found the wait is skipped, and
        // otherwise it waits with a 60000 limit.
        preview?.WaitForLoad(60000);
        if (form.Controls.Find("_txtResolutionInformation", true).FirstOrDefault() is RichTextBox infoBox && infoBox.TextLength > 0) {
            // Needed height is the top of the position after the last character, plus one line of
            // the font, plus 24 logical units of padding scaled to the box's DPI. For example, Y
            // 300, font height 15 and padding 24 at 100% give 339; with a client height of 200 the
            // form grows by 139.
            var requiredHeight = infoBox.GetPositionFromCharIndex(infoBox.TextLength).Y + infoBox.Font.Height + DpiScaling.LogicalToDeviceUnits(infoBox, 24);
            // The form changes by the difference, so it shrinks if the text already needs less
            // than the current client height.
            form.Height += requiredHeight - infoBox.ClientSize.Height;
            Application.DoEvents();
        }
        screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(sectionName), 0, 0);
    }

    /// <summary>
    /// Each entry pairs a task type with a screenshot name; a task is captured only when the
    /// manager has that name and GetTaskName returns non-null. Settings screenshots are always
    /// captured after the loop.
    /// </summary>
    private static void CaptureAllTaskScreenshots(ScreenshotManager screenshotManager, ProfileSettingsForm settingsForm) {
        foreach (var entry in new (Types Type, string Name)[] { 
                (Types.AddFieldsTaskControl, "AF Get Invoice Dates"),
                (Types.MoveFilesFolders, "AF Invoice Data Hundred"),
                (Types.AddTableTaskControl, "AF Table Invoice Items"),
                (Types.AttachAdditionalDocumentsTaskControl, "AAD Hit List 2"),
                (Types.AddParallelFieldsTaskControl, "AAD Image Marker with Barcode"),
                (Types.ChangeNamingConventionTaskControl, "AAD Image Marker with OTF"),
                (Types.SubmitToDMSTaskControl, "AAD OCR - Snippet Profile"),
                (Types.MergeFiles, "Change Naming Convention"),
                (Types.ConvertToPDF_ePower_TaskControl, "ConvertToPDF"),
                (Types.ValidationScriptingTaskControl, "Convert to Multi Page PDF"),
                (Types.CopyFileGroupTaskControl, "Copy FileGroup"),
                (Types.CreateSnippetsTaskControl, "Snippets: Layout Snippets"),
                (Types.SplitFiles, "Snippets: OCR Service Examples"),
                (Types.SendEmail, "Snippets: Screenshots"),
                (Types.DatabaseDataExtractorTaskControl, "DatabaseDataExtractor Hundred"),
                (Types.JsonDataExtractorTaskControl, "JSON Data Extractor: Rule Tester"),
                (Types.PrintFiles, "JSON Data Extractor"),
                (Types.PatternDataExtractionTaskControl, "PatternDataExtraction"),
                (Types.PatternDataExtractorTaskControl, "PDE: Regex and Dynamic without Positions"),
                (Types.ReadBarcodeTaskControl, "Read Barcode with AKF"),
                (Types.RenameFiles, "Read Barcode with OTF"),
                (Types.RunCommandLineTaskControl, "Run Command Line"),
                (Types.ScriptingTaskControl, "Script Scenarios Example"),
                (Types.DeleteFiles, "Script Help and Sample"),
                (Types.Model, "Script Tester") }) {
                
            var taskType = entry.Type;
            var screenshotName = entry.Name;

            if (screenshotManager.HasScreenshot(screenshotName)) {
                var taskName = GetTaskName(taskType);
                if (taskName != null) {
                    // The capture is saved under the task name from GetTaskName, not under the
                    // table's screenshot name.
                    CaptureTaskScreenshot(screenshotManager, taskType, taskName);
                }
            }
        }
        CaptureSettingsScreenshots(screenshotManager, settingsForm);
    }

    /// <summary>
    /// Opens a fresh one-task profile for the type, selects that task type in the form and captures
    /// the whole form.
    /// </summary>
    private static void CaptureTaskScreenshot(ScreenshotManager screenshotManager, Types taskType, string taskName) {
        using var form = new ProfileSettingsForm(CreateTaskProfile(taskType), false, false);
        form.Show();
        Application.DoEvents();
        form.SelectTaskType(taskType);
        screenshotManager.CaptureScreenshot(form, taskName);
    }

    /// <summary>
    /// Produces a profile whose task list holds only the requested task, with default extraction
    /// rules and example files added when needed.
    /// </summary>
    private static Profile CreateTaskProfile (Types taskType) {
        var taskProfile = new Profile() {
            General = { Name = GetProfileName(taskType) }
        };
        taskProfile.Tasks.List.Clear();
        taskProfile.Tasks.List.Add(CreateTaskSettings(taskType));
        EnsureExtractionRules(taskProfile);
        EnsureExampleFiles(taskProfile);
        return taskProfile;
    }

    /// <summary>
    /// Appends three rules each time it is called, without checking existing ones; unlike
    /// EnsureExtractionRules, the confirm rule here takes its data from Barcode.
    /// </summary>
    private static void AddExtractionRules(Profile profile) {
        var extractionRules = profile.ExtractionRules;

        var warningRule = new DataExtractionRule();
        warningRule.General.Name = GetWarning();
        warningRule.General.Comment = GetCloseText();
        warningRule.General.DataDetermination.Source = DataDetermination.Sources.Automatically;
        warningRule.General.DataType.Type = DataType.Types.Text;
        extractionRules.Add(warningRule);

        var openRule = new DataExtractionRule();
        openRule.General.Name = GetOpenText();
        openRule.General.Comment = GetBrowseText();
        openRule.General.DataDetermination.Source = DataDetermination.Sources.Automatically;
        openRule.General.DataType.Type = DataType.Types.Number;
        extractionRules.Add(openRule);

        var confirmRule = new DataExtractionRule();
        confirmRule.General.Name = GetConfirmText();
        confirmRule.General.Comment = GetFolderLabel();
        confirmRule.General.DataDetermination.Source = DataDetermination.Sources.Barcode;
        confirmRule.General.DataType.Type = DataType.Types.Text;
        extractionRules.Add(confirmRule);
    }

    /// <summary>
    /// Leaves any profile that already has rules untouched; otherwise it adds four automatic rules
    /// in order: text warning, text confirm, binary error with no comment, and numeric open.
    /// </summary>
    private static void EnsureExtractionRules(Profile profile) {
        if (profile.ExtractionRules.Items.Count > 0) {
            return;
        }
        var extractionRules = profile.ExtractionRules;

        var warningRule = new DataExtractionRule();
        warningRule.General.Name = GetWarning();
        warningRule.General.Comment = GetCloseText();
        warningRule.General.DataDetermination.Source = DataDetermination.Sources.Automatically;
        warningRule.General.DataType.Type = DataType.Types.Text;
        extractionRules.Add(warningRule);

        var confirmRule = new DataExtractionRule();
        confirmRule.General.Name = GetConfirmText();
        confirmRule.General.Comment = GetFolderLabel();
        confirmRule.General.DataDetermination.Source = DataDetermination.Sources.Automatically;
        confirmRule.General.DataType.Type = DataType.Types.Text;
        extractionRules.Add(confirmRule);

        var errorRule = new DataExtractionRule();
        errorRule.General.Name = GetErrorText();
        errorRule.General.DataDetermination.Source = DataDetermination.Sources.Automatically;
        errorRule.General.DataType.Type = DataType.Types.Binary;
        extractionRules.Add(errorRule);

        var openRule = new DataExtractionRule();
        openRule.General.Name = GetOpenText();
        openRule.General.Comment = GetBrowseText();
        openRule.General.DataDetermination.Source = DataDetermination.Sources.Automatically;
        openRule.General.DataType.Type = DataType.Types.Number;
        extractionRules.Add(openRule);
    }
}
