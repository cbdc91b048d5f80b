/*
 * Builds screenshots of the profile settings window on demand. CaptureAllScreenshots asks the
 * ScreenshotManager, group by group, whether any screenshot in that group is wanted, and runs only
 * the capture methods for those groups. CaptureScreenshotSet1 looks up a sample profile and prints
 * its counts. It then opens one ProfileSettingsForm and moves that same window through the General
 * section, the Rules section and two task tabs, capturing after each step. Every capture needs the
 * form shown and its pending messages processed first. Each file name goes through TranslateName.
 */
using System;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Screenshot;
using ZalvoNix.Settings.Forms.Profiles;

/// <summary>
/// Screenshot capturing for the profile settings window.
/// </summary>
public static partial class ScreenshotCapture
{
    /// <summary>
    /// Captures the profile settings window opened on the given task type.
    /// </summary>
    private static void CaptureFormScreenshot(ScreenshotManager screenshotManager, Profile profile, TaskSettings.Types type, string screenshotKey)
    {
        using ProfileSettingsForm profileManager = new(profile, false, false);
        // Show opens the window without blocking, so the capture code can run against it. The
        // using declaration disposes the form when the method returns, which closes it after the
        // capture.
        profileManager.Show();
        Application.DoEvents(); // Force form to render

        // The tab is switched only after the form has been shown and pumped once, so the capture
        // below shows the tab for the requested task type.
        profileManager.GotoTaskTab(type);

        // This captures the whole form, not just a panel. The file name is the key passed through
        // TranslateName.
        screenshotManager.CaptureScreenshot(
            form: profileManager,
            filename: TranslateName(screenshotKey)
        );
    }

    /// <summary>
    /// Translates a known key when the target language is active; any other key is returned unchanged.
    /// </summary>
    private static string TranslateKey(string screenshotKey)
    {
        if (!IsTargetLanguage())
            return screenshotKey;

        return screenshotKey switch
        {
            _ when screenshotKey == StringTable.Get(25351180) => StringTable.Get(25351735),
            _ when screenshotKey == StringTable.Get(25351280) => StringTable.Get(25352097),
            _ when screenshotKey == StringTable.Get(25344969) => StringTable.Get(25344813),
            _ when screenshotKey == StringTable.Get(25351252) => StringTable.Get(25352014),
            _ when screenshotKey == StringTable.Get(25351486) => StringTable.Get(25351756),
            _ when screenshotKey == StringTable.Get(25351462) => StringTable.Get(25352119),
            _ when screenshotKey == StringTable.Get(25351438) => StringTable.Get(25352163),
            _ when screenshotKey == StringTable.Get(25351542) => StringTable.Get(25351938),
            _ when screenshotKey == StringTable.Get(25351855) => StringTable.Get(25352141),
            _ when screenshotKey == StringTable.Get(25351825) => StringTable.Get(25352041),
            _ when screenshotKey == StringTable.Get(25341358) => StringTable.Get(25340834),
            _ when screenshotKey == StringTable.Get(25351608) => StringTable.Get(25351715),
            _ when screenshotKey == StringTable.Get(25351579) => StringTable.Get(25351692),
            _ when screenshotKey == StringTable.Get(25351554) => StringTable.Get(25351798),
            _ when screenshotKey == StringTable.Get(25351651) => StringTable.Get(25351777),
            _ when screenshotKey == StringTable.Get(25351518) => StringTable.Get(25352073),
            _ when screenshotKey == StringTable.Get(25351923) => StringTable.Get(25351987),
            _ when screenshotKey == StringTable.Get(25351890) => StringTable.Get(25351955),
            _ => screenshotKey
        };
    }

    /// <summary>
    /// Captures every screenshot group that the manager has requested.
    /// </summary>
    private static void CaptureAllScreenshots(ScreenshotManager screenshotManager)
    {
        // Each group runs only when at least one of its screenshots is requested, so unused forms
        // are never built. The checks are independent and run in the order written. For example,
        // if only the first and last group keys are requested, only Set1 and then Set16 run.
        // CaptureGeneralScreenshots runs between Set15 and Set16.
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348279)))
        {
            CaptureScreenshotSet1(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348252)))
        {
            CaptureScreenshotSet2(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348229)))
        {
            CaptureScreenshotSet3(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348331)))
        {
            CaptureScreenshotSet4(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348311)))
        {
            CaptureScreenshotSet5(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348154)))
        {
            CaptureScreenshotSet6(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348132)))
        {
            CaptureScreenshotSet7(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348110)))
        {
            CaptureScreenshotSet8(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348213)))
        {
            CaptureScreenshotSet9(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348186)))
        {
            CaptureScreenshotSet10(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348542)))
        {
            CaptureScreenshotSet11(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348519)))
        {
            CaptureScreenshotSet12(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348490)))
        {
            CaptureScreenshotSet13(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348586)))
        {
            CaptureScreenshotSet14(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348562)))
        {
            CaptureScreenshotSet15(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348412)))
        {
            CaptureGeneralScreenshots(screenshotManager);
        }
        if (screenshotManager.HasAnyScreenshotFor(StringTable.Get(25348386)))
        {
            CaptureScreenshotSet16(screenshotManager);
        }
    }

    /// <summary>
    /// Captures the profile settings window of a sample profile: general section, rules and two task types.
    /// </summary>
    private static void CaptureScreenshotSet1(ScreenshotManager screenshotManager)
    {
        // FindProfile's result is checked for null below, so a key with no matching profile ends
        // this set early.
        Profile profile = FindProfile(StringTable.Get(25351180));

        if (profile is null)
        {
            // With no profile, this set logs a message and returns without capturing anything.
            // CaptureAllScreenshots still goes on to the following groups.
            Console.WriteLine(StringTable.Get(25348361));
            return;
        }

        // This call comes before the counts are printed, so the example-file count reflects the
        // profile after it.
        EnsureExampleFiles(profile);
        Console.WriteLine(StringTable.Get(25348427));

        // The null-conditional chain with ?? 0 prints 0 when the task list or its inner list is
        // null, instead of throwing.
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348850)}{profile.ExampleFiles?.Count ?? 0}");

        // The try covers form creation and every capture. Any exception logs its message and ends
        // the set, so the remaining screenshots in it are skipped.
        try
        {
            using ProfileSettingsForm profileManager = new(profile, false, false);
            profileManager.Show();
            // DoEvents processes pending window messages so the form can paint before the first
            // capture. Without it, the capture could catch a window that has not finished drawing.
            Application.DoEvents(); // Force form to render

            // Main ProfileManager Form
            if (screenshotManager.HasScreenshot(StringTable.Get(25348824)))
            {
                // The General section is selected before capturing, so the whole-form screenshot
                // shows that section.
                profileManager.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureScreenshot(
                    form: profileManager,
                    filename: TranslateName(StringTable.Get(25306495))
                );
            }

            // Extraction Rules Tab
            if (screenshotManager.HasScreenshot(StringTable.Get(25348662)))
            {
                // The section is switched to Rules, then only the detail panel is captured rather
                // than the whole window.
                profileManager.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                screenshotManager.CaptureSectionScreenshot(
                    profileManager.GetDetailPanel(),
                    TranslateName(StringTable.Get(25306768)),
                    0, 0
                );
            }
            // The && short-circuits, so GotoTaskTab runs only when this screenshot is requested,
            // and the capture happens only if the switch returns true. All steps reuse one form
            // instance, so each tab switch changes what later captures see.
            if (screenshotManager.HasScreenshot(StringTable.Get(25348628)) && profileManager.GotoTaskTab(TaskSettings.Types.RenameFile))
            {
                screenshotManager.CaptureSectionScreenshot(
                    profileManager.GetDetailPanel(),
                    TranslateName(StringTable.Get(25306653)),
                    0, 0
                );
            }
            // The same guard applies here: the AddEditData tab is opened and its detail panel
            // captured only if requested and the switch succeeds.
            if (screenshotManager.HasScreenshot(StringTable.Get(25348717)) && profileManager.GotoTaskTab(TaskSettings.Types.AddEditData))
            {
                screenshotManager.CaptureSectionScreenshot(
                    profileManager.GetDetailPanel(),
                    TranslateName(StringTable.Get(25307046)),
                    0, 0
                );
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is printed, with no stack trace. The form has already
            // been disposed by its using declaration at this point.
            Console.WriteLine(StringTable.Get(25348684) + ex.Message);
        }
    }
}
