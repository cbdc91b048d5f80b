/*
 * Drives automatic capture of application form screenshots. RegisterScreenshotExecutor gives
 * RunScreenshotTasks to the shared ScreenshotManager singleton as its callback. When the manager
 * invokes it with a form, it asks the manager which screenshots are still needed and calls the
 * matching capture routine for each, in a fixed order. Capture names can pass through
 * TranslateName, which, when the target language is active, maps keys through two dictionaries and
 * a prefix rule. The run always ends with manager.Finish, whether every check completed or an
 * error cut it short.
 */
using System;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Get the expected screenshot filename for a form
    /// </summary>
    private static string GetStatusText()
    {
        // In the target language the key gets a fixed leading marker; otherwise the bare key is
        // returned. The sibling getters below follow the same pattern, each with its own marker
        // and key.
        return (IsTargetLanguage()
            ? "\t\t\t\t01" + "TaskStep_Registry_Add"
            : "TaskStep_Registry_Add");
    }

    private static string GetTooltipText()
    {
        return (IsTargetLanguage()
            ? "\t\t\t\t02" + "TaskStep_Search_Add"
            : "TaskStep_Search_Add");
    }

    private static string GetHeadingText()
    {
        return (IsTargetLanguage()
            ? "\x0003" + "TaskStep_Registry_Settings"
            : "TaskStep_Registry_Settings");
    }

    private static string GetLabelText()
    {
        return (IsTargetLanguage()
            ? "\x0007" + "TaskStep_Autofix_Settings"
            : "TaskStep_Autofix_Settings");
    }

    private static string GetPromptText()
    {
        return (IsTargetLanguage()
            ? "\x0017" + "Profile_View"
            : "Profile_View");
    }

    private static string GetMessageText()
    {
        return (
            IsTargetLanguage() ? "\b" + "Profile_Settings"
            : "Profile_Settings"
        );
    }

    private static string GetDetailText()
    {
        return (IsTargetLanguage()
            ? "\x0011" + "Profile_Associations"
            : "Profile_Associations");
    }

    /// <summary>
    /// Lookup order matters: fileNameAliases wins over altLabelTranslations, and the "ZT-" prefix
    /// rule is tried only when neither dictionary holds the key.
    /// </summary>
    private static string TranslateName(string name)
    {
        if (!IsTargetLanguage())
            return name;
        if (fileNameAliases.TryGetValue(name, out string hebrew))
            return hebrew;
        if (altLabelTranslations.TryGetValue(
            name,
            out string translated
        ))
            return translated;
        // The prefix match ignores case and keeps the rest of the name, so "zt-Invoice" becomes
        // the Hebrew prefix followed by "Invoice".
        if (name.StartsWith("ZT-", StringComparison.OrdinalIgnoreCase))
            return "מק-" + name.Substring("ZT-".Length);
        // A key that matches nothing is logged and returned unchanged, so a missing translation
        // yields the untranslated name rather than an error.
        Console.WriteLine("dje" + " DEBUG: Hebrew KEY DICT → " + name);
        return name;
    }

    private static string TranslateDisplayName(string displayName)
    {
        // Unlike TranslateName, this compares the manager's ScreenshotLanguage string directly and
        // consults only altLabelTranslations, with no alias lookup, prefix rule or logging.
        if (PDFShared.Classes._Screenshot.ScreenshotManager.Instance.ScreenshotLanguage != "Hebrew")
            return displayName;
        if (
            !altLabelTranslations.TryGetValue(
                displayName,
                out string hebrew
            )
        )
            return displayName;
        return hebrew;
    }

    /// <summary>
    /// Registers the screenshot executor with ScreenshotManager so it can automatically
    /// capture all form screenshots when screenshot mode is eventually activated.
    /// </summary>
    public static void RegisterScreenshotExecutor()
    {
        // Assigning replaces any executor set earlier; nothing is captured until the manager
        // invokes this callback.
        PDFShared.Classes._Screenshot.ScreenshotManager.Instance.ScreenshotExecutor =
            RunScreenshotTasks;
    }

    /// <summary>
    /// Called by ScreenshotManager through the registered ScreenshotExecutor callback.
    /// Captures all form screenshots that are needed but haven't been captured yet.
    /// </summary>
    private static void RunScreenshotTasks(System.Windows.Forms.Form form)
    {
        PDFShared.Classes._Screenshot.ScreenshotManager manager =
            PDFShared.Classes._Screenshot.ScreenshotManager.Instance;
        // The cast yields null when the passed form is not a MainForm; of the calls below, only
        // CaptureFormScreenshot receives it.
        MainForm? mainForm = form as MainForm;

        // All checks share this one try block, so an exception thrown by any capture skips every
        // check after it. Some checks pass a group key to HasAnyScreenshotFor, others a single
        // full name to HasScreenshot.
        try
        {
            if (manager.HasAnyScreenshotFor(StringTable.Get(25345425)))
                CaptureFormScreenshot(manager, mainForm);

            if (manager.HasAnyScreenshotFor("TaskStep_List"))
            {
                // ProcessTasks catches its own exceptions, so a failure inside it still lets the
                // later checks run.
                ProcessTasks(manager);
            }

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345514)))
                CaptureDataScreenshots(manager);

            if (manager.HasScreenshot("DatabaseManager_ProfileManager_DatabaseSelectionForm"))
                CaptureExtractionRuleScreenshot(manager);

            if (manager.HasScreenshot(StringTable.Get(25345332)))
                CapturePageRangeScreenshot(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345306)))
                CaptureOptionsForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345289)))
                CaptureLogFilterForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345398)))
                CaptureAuxiliaryForm(manager);

            if (manager.HasScreenshot(StringTable.Get(25345373)))
                CaptureOcrPreviewForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345345)))
                CaptureDeferredProcessingForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345694)))
                CaptureDeferredProcessingView(manager);

            if (manager.HasAnyScreenshotFor("TaskStep_Registry_Add"))
                CaptureLicenseDialog(manager);

            if (manager.HasAnyScreenshotFor("TaskStep_Registry_Settings"))
                CaptureReportSettingsForm(manager);

            if (manager.HasAnyScreenshotFor("ProcessUpdateService"))
                CaptureLanguagePackForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345736)))
                CaptureScheduleEditorForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345580)))
                CaptureSettingsForm(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345545)))
                CaptureTaskTypeSections(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345635)))
                CaptureSampleProfileSections(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345620)))
                CaptureAll(manager);

            if (manager.HasAnyScreenshotFor(StringTable.Get(25345600)))
                CaptureAllScreenshots(manager);
        }
        catch (System.Exception ex)
        {
            // The error is written to the console and the shared error log and is not rethrown, so
            // execution continues to Finish.
            Console.WriteLine("dje" + " Error capturing screenshots: " + ex.Message);
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }

        // Reached after success or after a caught error, so the manager is told the run has ended
        // either way.
        manager.Finish();
    }

    private static void CaptureFormScreenshot(
        PDFShared.Classes._Screenshot.ScreenshotManager manager,
        MainForm mainForm
    )
    {
        // The caller only confirmed the group; this narrows the check to the exact name and
        // translates that name before capturing the main form.
        if (manager.HasScreenshot("TaskStep_Registry_Add"))
        {
            manager.CaptureScreenshot(mainForm, TranslateName("TaskStep_Registry_Add"));
        }
    }

    private static void ProcessTasks(
        PDFShared.Classes._Screenshot.ScreenshotManager manager
    )
    {
        PDFShared.Classes.Profile profile = GetDemoProfile();
        // The count falls back to 0 when Tasks or its List is null, so this line still prints for
        // an empty profile.
        Console.WriteLine(StringTable.Get(25346047) + (profile.Tasks?.List?.Count ?? 0) + StringTable.Get(25346017));
        if (profile.Tasks?.List != null)
        {
            for (
                int i = 0;
                i < profile.Tasks.List.Count;
                i++
            )
            {
                PDFShared.Classes.TaskSettings task = profile.Tasks.List[
                    i
                ];
                // A null entry gives a null task type and the type name "null", so the logging
                // loop keeps going instead of throwing.
                PDFShared.Classes.TaskSettings.Types? taskType =
                    task?.GetTaskType();
                string typeName =
                    task?.GetType().Name ?? "null";
                Console.WriteLine(
                    StringTable.Get(25345992)
                        + i
                        + StringTable.Get(25345854)
                        + typeName
                        + StringTable.Get(25345845)
                        + taskType
                );
            }
        }
        try
        {
            using ProfileSettingsForm settingsForm =
                new ProfileSettingsForm(profile, false, false);
            settingsForm.Show();
            // Lets the newly shown form process its pending window messages before any capture
            // starts.
            System.Windows.Forms.Application.DoEvents();
            // Sections are captured first, then the task screenshots, both from the same open
            // form; the using declaration disposes the form when the try block exits, including on
            // an exception.
            CaptureAllSections(
                manager,
                settingsForm,
                profile
            );
            CaptureAllTaskScreenshots(manager, settingsForm);
        }
        catch (System.Exception ex)
        {
            // Failures are logged with their stack trace and swallowed rather than rethrown.
            Console.WriteLine("dje" + " TaskStep_List FAILED: " + ex.Message);
            Console.WriteLine("dje" + " TaskStep_List StackTrace: " + ex.StackTrace);
        }
    }
}
