/*
 * Each method runs one screenshot scenario. It finds a profile by a name from StringTable.Get,
 * logs profile counts to the console and opens a ProfileSettingsForm for that profile. It then
 * captures only the images the ScreenshotManager reports through HasScreenshot. Before each
 * capture the form is switched, with RefreshSectionLabel for a settings section or SelectTaskType
 * for a task type. Then the whole form, the detail panel or a control taken from the task panel
 * state is captured. A missing profile ends the method before any form exists, and an exception
 * stops only that method's remaining captures.
 */
using System;
using System.Windows.Forms;
using PDFShared.Classes._Screenshot;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;
using ZalvoNix.Interfaces;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Calls EnsureExampleFiles on the profile before the form is built, and logs both the task
    /// count and the extraction rule count. A null Tasks, List, ExtractionRules or Items prints 0
    /// instead of throwing.
    /// </summary>
    private static void CaptureDataExtractionScreenshots(ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351651));
        // Without a matching profile, a message is written and the method returns, so no form is
        // created and nothing is captured.
        if (profile == null) { Console.WriteLine(StringTable.Get(25346257)); return; }

        EnsureExampleFiles(profile);
        Console.WriteLine(StringTable.Get(25346058));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            // The using declaration disposes the form when the try block exits, both after the
            // last capture and when an exception jumps to the catch.
            using var form = new ProfileSettingsForm(profile, false, false);
            form.Show();
            // Processes queued window messages so the newly shown form can lay out and paint
            // before the first capture.
            Application.DoEvents();

            // Each block asks HasScreenshot first, so a scenario produces only the wanted images.
            // Here the General section is selected before the whole window is captured with
            // CaptureScreenshot.
            if (screenshotManager.HasScreenshot(StringTable.Get(25346121)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25321243)));
            }
            if (screenshotManager.HasScreenshot(StringTable.Get(25346476)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                // CaptureSectionScreenshot takes a single control, so this image holds only the
                // detail panel for the Rules section, not the full window.
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25317552)));
            }

            // Because && short-circuits, SelectTaskType runs only when the image is wanted, and a
            // false result skips the capture. Each later block selects the task type again instead
            // of relying on an earlier block, which may have been skipped.
            if (screenshotManager.HasScreenshot(StringTable.Get(25346447)) && form.SelectTaskType(TaskSettings.Types.ExtractionRules))
            {
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25317569)));
            }
            if (screenshotManager.HasScreenshot(StringTable.Get(25346545)) && form.SelectTaskType(TaskSettings.Types.ExtractionRules))
            {
                // The task panel state is cast with as, so a panel that does not implement
                // IControlMapProvider yields null and the capture is skipped. A key missing from
                // the control map is skipped the same way.
                var controlMapProvider = form.GetTaskPanelState() as IControlMapProvider;
                if (controlMapProvider != null && controlMapProvider.GetControlMap().TryGetValue(StringTable.Get(25338652), out var control))
                {
                    screenshotManager.CaptureSectionScreenshot(control, TranslateName(StringTable.Get(25317466)));
                }
            }
            if (screenshotManager.HasScreenshot(StringTable.Get(25346507)) && form.SelectTaskType(TaskSettings.Types.ExtractionRules))
            {
                var groupBoxProvider = form.GetTaskPanelState() as IGroupBoxProvider;
                // The null-conditional call leaves groupBox null when the panel is not an
                // IGroupBoxProvider or returns no options group box, and then nothing is captured.
                var groupBox = groupBoxProvider?.GetOptionsGroupBox();
                if (groupBox != null)
                {
                    screenshotManager.CaptureSectionScreenshot(groupBox, TranslateName(StringTable.Get(25317869)));
                }
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is logged; the rest of this scenario's captures are
            // abandoned, while the form is still disposed by its using declaration.
            Console.WriteLine(StringTable.Get(25346338) + ex.Message);
        }
    }

    /// <summary>
    /// Follows the data extraction steps but skips EnsureExampleFiles and the Rules section, and
    /// logs only the task count.
    /// </summary>
    private static void CaptureExportScreenshots(ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351486));
        if (profile == null) { Console.WriteLine(StringTable.Get(25346412)); return; }

        Console.WriteLine(StringTable.Get(25346738));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            using var form = new ProfileSettingsForm(profile, false, false);
            form.Show();
            Application.DoEvents();

            if (screenshotManager.HasScreenshot(StringTable.Get(25346814)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25317633)));
            }

            // Selects the Export task type and captures the detail panel. The next block selects
            // it again and captures just the options group box.
            if (screenshotManager.HasScreenshot(StringTable.Get(25346785)) && form.SelectTaskType(TaskSettings.Types.Export))
            {
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25318040)));
            }
            if (screenshotManager.HasScreenshot(StringTable.Get(25346755)) && form.SelectTaskType(TaskSettings.Types.Export))
            {
                var groupBoxProvider = form.GetTaskPanelState() as IGroupBoxProvider;
                var groupBox = groupBoxProvider?.GetOptionsGroupBox();
                if (groupBox != null)
                {
                    screenshotManager.CaptureSectionScreenshot(groupBox, TranslateName(StringTable.Get(25317942)));
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(StringTable.Get(25346586) + ex.Message);
        }
    }

    /// <summary>
    /// Follows the export scenario, except that its two control captures share one SelectTaskType
    /// call.
    /// </summary>
    private static void CaptureRenameScreenshots(ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351462));
        if (profile == null) { Console.WriteLine(StringTable.Get(25346660)); return; }

        Console.WriteLine(StringTable.Get(25346986));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            using var form = new ProfileSettingsForm(profile, false, false);
            form.Show();
            Application.DoEvents();

            if (screenshotManager.HasScreenshot(StringTable.Get(25347062)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25317964)));
            }

            if (screenshotManager.HasScreenshot(StringTable.Get(25347030)) && form.SelectTaskType(TaskSettings.Types.Rename))
            {
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25318366)));
            }
            // The OR gate selects the Rename task type once when either control image is wanted.
            // Each inner check repeats HasScreenshot so only requested images are taken. Example:
            // if only the second key is wanted, the first TryGetValue is never reached and only
            // the second control is captured.
            if (screenshotManager.HasScreenshot(StringTable.Get(25346869)) || screenshotManager.HasScreenshot(StringTable.Get(25346829)))
            {
                if (form.SelectTaskType(TaskSettings.Types.Rename))
                {
                    var controlMapProvider = form.GetTaskPanelState() as IControlMapProvider;
                    if (controlMapProvider != null)
                    {
                        // The control map is fetched once and both lookups read it; an absent key
                        // just skips its image.
                        var controls = controlMapProvider.GetControlMap();
                        if (screenshotManager.HasScreenshot(StringTable.Get(25346869)) && controls.TryGetValue(StringTable.Get(25338772), out var firstControl))
                        {
                            screenshotManager.CaptureSectionScreenshot(firstControl, TranslateName(StringTable.Get(25318262)));
                        }
                        if (screenshotManager.HasScreenshot(StringTable.Get(25346829)) && controls.TryGetValue(StringTable.Get(25338792), out var secondControl))
                        {
                            screenshotManager.CaptureSectionScreenshot(secondControl, TranslateName(StringTable.Get(25318541)));
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(StringTable.Get(25346911) + ex.Message);
        }
    }

    /// <summary>
    /// Uses the same setup as the data extraction scenario. It then takes two task captures,
    /// MergeFiles and then MergePages, each preceded by its own SelectTaskType so the detail panel
    /// shows the matching task.
    /// </summary>
    private static void CaptureMergeFilesScreenshots(ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351280));
        if (profile == null) { Console.WriteLine(StringTable.Get(25347240)); return; }

        EnsureExampleFiles(profile);
        Console.WriteLine(StringTable.Get(25347306));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            using var form = new ProfileSettingsForm(profile, false, false);
            form.Show();
            Application.DoEvents();

            // General section
            if (screenshotManager.HasScreenshot(StringTable.Get(25347122)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25318421)));
            }
            if (screenshotManager.HasScreenshot(StringTable.Get(25347088)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25318818)));
            }

            if (screenshotManager.HasScreenshot(StringTable.Get(25347182)) && form.SelectTaskType(TaskSettings.Types.MergeFiles))
            {
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25318699)));
            }
            if (screenshotManager.HasScreenshot(StringTable.Get(25347144)) && form.SelectTaskType(TaskSettings.Types.MergePages))
            {
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25319098)));
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(StringTable.Get(25347489) + ex.Message);
        }
    }

    /// <summary>
    /// Walks four settings sections in turn, each with its own RefreshSectionLabel before the
    /// detail panel is captured, then selects the Monitoring task type for the last image.
    /// </summary>
    private static void CaptureMonitoringScreenshots(ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351518));
        if (profile == null) { Console.WriteLine(StringTable.Get(25347558)); return; }

        EnsureExampleFiles(profile);
        Console.WriteLine(StringTable.Get(25347349));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            using var form = new ProfileSettingsForm(profile, false, false);
            form.Show();
            Application.DoEvents();

            // General
            if (screenshotManager.HasScreenshot(StringTable.Get(25347402)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25319114)));
            }

            // Monitored Folders
            if (screenshotManager.HasScreenshot(StringTable.Get(25347751)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25315562)));
            }

            // Rules screenshot
            if (screenshotManager.HasScreenshot(StringTable.Get(25347833)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25318995)));
            }

            // File Groups
            if (screenshotManager.HasScreenshot(StringTable.Get(25347798)))
            {
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.FileGroup);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25319384)));
            }

            // Task selection comes after all section captures. If SelectTaskType returns false,
            // only this last image is skipped, and the earlier ones are already taken.
            if (screenshotManager.HasScreenshot(StringTable.Get(25347632)) && form.SelectTaskType(TaskSettings.Types.Monitoring))
            {
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25319267)));
            }
        }
        catch (Exception ex)
        {
            // An exception here is logged like in the other scenarios and does not undo captures
            // taken before it.
            Console.WriteLine(StringTable.Get(25347596) + ex.Message);
        }
    }
}
