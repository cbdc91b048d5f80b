/*
 * Captures screenshots of the profile settings form, producing one group of shots per profile
 * type. Each runner looks up a named profile and returns with a console notice if it is missing.
 * Otherwise it prints the profile's task and rule counts, shows a ProfileSettingsForm non-modally
 * and pumps pending messages so the form is drawn before capture. A shot is taken only when the
 * shared ScreenshotManager reports that it wants that key. Task-specific shots first select a task
 * of the matching type on the form. A failure inside one form is printed and ends that form's
 * shots without propagating to the caller.
 */
using System;
using PDFShared;
using ZalvoNix.Interfaces;

public static partial class ScreenshotCapture
{
    /// @brief Run EMAIL screenshots.
    private static void RunEmailScreenshots(PDFShared.Classes._Screenshot.ScreenshotManager manager)
    {
        // A null result from FindProfile ends the run with a console notice, and no form is
        // opened.
        var profile = FindProfile(StringTable.Get(25351438));
        if (profile == null)
        {
            System.Console.WriteLine(StringTable.Get(25347665));
            return;
        }

        // This is called before the form is built from the profile; the settings and options
        // runners skip this step.
        EnsureExampleFiles(profile);
        System.Console.WriteLine(StringTable.Get(25347991));
        // The counts fall back to 0 when the task or rule collection, or its inner list, is null,
        // so the log line cannot throw for a sparse profile.
        System.Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        System.Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            // The using block disposes the form once the shots are done, and also when a capture
            // throws.
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                // DoEvents processes pending paint and layout messages so the newly shown form has
                // drawn its controls before the first capture.
                System.Windows.Forms.Application.DoEvents();

                // HasScreenshot gates each shot, so a run configured for only some keys does no
                // section, selection or capture work for the others.
                if (manager.HasScreenshot(StringTable.Get(25348067)))
                {
                    // The General section label is refreshed before the whole form window is
                    // captured.
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25315440)));
                }

                if (manager.HasScreenshot(StringTable.Get(25348037)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                    // Only the detail panel is captured here, at offsets 0 and 0, instead of the
                    // whole window.
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25315714)), 0, 0);
                }

                // Because of &&, the task is selected only when this shot is wanted; if
                // SelectTaskByType returns false, for example because the profile has no email
                // export task, the capture is skipped.
                if (manager.HasScreenshot(StringTable.Get(25347879)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.ExportEMAIL))
                {
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25315600)), 0, 0);
                }
            }
        }
        catch (Exception ex)
        {
            // The exception message is printed and the remaining shots for this form are
            // abandoned; the method still returns normally.
            System.Console.WriteLine(StringTable.Get(25347848) + ex.Message);
        }
    }

    /// @brief Run EDI screenshots.
    private static void RunEdiScreenshots(PDFShared.Classes._Screenshot.ScreenshotManager manager)
    {
        // This follows the same sequence as the email runner, using the EDI profile name, the EDI
        // keys and the EDI export task type.
        var profile = FindProfile(StringTable.Get(25351855));
        if (profile == null)
        {
            System.Console.WriteLine(StringTable.Get(25347921));
            return;
        }

        EnsureExampleFiles(profile);
        System.Console.WriteLine(StringTable.Get(25360529));
        System.Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        System.Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                if (manager.HasScreenshot(StringTable.Get(25360599)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25316006)));
                }

                if (manager.HasScreenshot(StringTable.Get(25360435)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25315887)), 0, 0);
                }

                // The same short-circuit rule applies: without an EDI export task on the form, no
                // task shot is taken.
                if (manager.HasScreenshot(StringTable.Get(25360399)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.ExportEDI))
                {
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25316276)), 0, 0);
                }
            }
        }
        catch (Exception ex)
        {
            System.Console.WriteLine(StringTable.Get(25360490) + ex.Message);
        }
    }

    /// @brief Run ADMIN screenshots.
    private static void RunAdminScreenshots(PDFShared.Classes._Screenshot.ScreenshotManager manager)
    {
        var adminProfile = FindProfile(StringTable.Get(25351923));
        if (adminProfile == null)
        {
            System.Console.WriteLine(StringTable.Get(25360813));
            return;
        }

        EnsureExampleFiles(adminProfile);
        System.Console.WriteLine(StringTable.Get(25360874));
        System.Console.WriteLine($"{StringTable.Get(25348755)}{adminProfile.Tasks?.List?.Count ?? 0}");
        System.Console.WriteLine($"{StringTable.Get(25348739)}{adminProfile.ExtractionRules?.Items?.Count ?? 0}");
        // Only this runner also reports the profile's example-file count.
        System.Console.WriteLine($"{StringTable.Get(25348850)}{adminProfile.ExampleFiles?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(adminProfile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // No full-window shot is taken for this profile; both shots capture the detail
                // panel, the second after selecting a copy-file task.
                if (manager.HasScreenshot(StringTable.Get(25360685)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25327682)), 0, 0);
                }

                if (manager.HasScreenshot(StringTable.Get(25360646)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.COPY_FILE))
                {
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25327905)), 0, 0);
                }
            }
        }
        catch (Exception ex)
        {
            // A failure in the first form is caught here, so the standard profile below is still
            // processed.
            System.Console.WriteLine(StringTable.Get(25360732) + ex.Message);
        }

        // The second profile is handled independently with its own form; if it is missing, the
        // method returns after the admin shots.
        var standardProfile = FindProfile(StringTable.Get(25344969));
        if (standardProfile == null)
        {
            System.Console.WriteLine(StringTable.Get(25361051));
            return;
        }

        EnsureExampleFiles(standardProfile);
        System.Console.WriteLine(StringTable.Get(25361117));
        System.Console.WriteLine($"{StringTable.Get(25348755)}{standardProfile.Tasks?.List?.Count ?? 0}");
        System.Console.WriteLine($"{StringTable.Get(25348739)}{standardProfile.ExtractionRules?.Items?.Count ?? 0}");

        try
        {
            using (var standardForm = new ProfileSettingsForm(standardProfile, false, false))
            {
                standardForm.Show();
                System.Windows.Forms.Application.DoEvents();

                // Only one shot comes from this profile, and only when it contains a task of the
                // ADOBE_PDF type.
                if (manager.HasScreenshot(StringTable.Get(25360933)) &&
                    standardForm.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.ADOBE_PDF))
                {
                    manager.CaptureSectionScreenshot(standardForm.GetDetailPanel(), TranslateName(StringTable.Get(25328278)), 0, 0);
                }
            }
        }
        catch (Exception ex)
        {
            System.Console.WriteLine(StringTable.Get(25361018) + ex.Message);
        }
    }

    /// @brief Run SETTINGS screenshots.
    private static void RunSettingsScreenshots(PDFShared.Classes._Screenshot.ScreenshotManager manager)
    {
        // Unlike the email, EDI and admin runners, this one skips EnsureExampleFiles and logs only
        // the task count.
        var profile = FindProfile(StringTable.Get(25351890));
        if (profile == null)
        {
            System.Console.WriteLine(StringTable.Get(25361337));
            return;
        }

        System.Console.WriteLine(StringTable.Get(25361404));
        System.Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                if (manager.HasScreenshot(StringTable.Get(25361349)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25326592)));
                }

                if (manager.HasScreenshot(StringTable.Get(25361190)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.WINDOWS_PRINTER))
                {
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326999)), 0, 0);
                }

                // Each block selects the task again itself, so it works whether or not the block
                // above ran or found the task.
                if (manager.HasScreenshot(StringTable.Get(25361158)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.WINDOWS_PRINTER))
                {
                    // The as cast yields null when the task panel state does not implement
                    // IGroupBoxProvider; the null-conditional call then makes the pattern test
                    // fail, so the shot is skipped instead of throwing.
                    var groupBoxProvider = form.GetTaskPanelState() as IGroupBoxProvider;
                    if (groupBoxProvider?.GetOptionsGroupBox() is System.Windows.Forms.GroupBox optionsGroupBox)
                    {
                        // Only the options group box is captured, not the whole detail panel.
                        manager.CaptureSectionScreenshot(optionsGroupBox, TranslateName(StringTable.Get(25326897)), 0, 0);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            System.Console.WriteLine(StringTable.Get(25361243) + ex.Message);
        }
    }

    /// @brief Run OPTIONS screenshots.
    private static void RunOptionsScreenshots(PDFShared.Classes._Screenshot.ScreenshotManager manager)
    {
        // This runner mirrors the settings runner for the VIEW_PDF task type and adds one shot of
        // a single named control.
        var profile = FindProfile(StringTable.Get(25351542));
        if (profile == null)
        {
            System.Console.WriteLine(StringTable.Get(25361575));
            return;
        }

        System.Console.WriteLine(StringTable.Get(25361645));
        System.Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                if (manager.HasScreenshot(StringTable.Get(25361465)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25326919)));
                }

                if (manager.HasScreenshot(StringTable.Get(25361436)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.VIEW_PDF))
                {
                    manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25327312)), 0, 0);
                }

                if (manager.HasScreenshot(StringTable.Get(25361534)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.VIEW_PDF))
                {
                    var controlMapProvider = form.GetTaskPanelState() as IControlMapProvider;
                    // Comparing with true covers both a null provider, where the whole chain
                    // yields null, and a key missing from the map; in either case no shot is
                    // taken.
                    if (controlMapProvider?.GetControlMap().TryGetValue(StringTable.Get(25338941), out var control) == true)
                    {
                        // The control found in the map is captured on its own, at offsets 0 and 0.
                        manager.CaptureSectionScreenshot(control, TranslateName(StringTable.Get(25327199)), 0, 0);
                    }
                }

                if (manager.HasScreenshot(StringTable.Get(25361491)) &&
                    form.SelectTaskByType(PDFShared.Classes.TaskSettings.Types.VIEW_PDF))
                {
                    var groupBoxProvider = form.GetTaskPanelState() as IGroupBoxProvider;
                    if (groupBoxProvider?.GetOptionsGroupBox() is System.Windows.Forms.GroupBox optionsGroupBox)
                    {
                        manager.CaptureSectionScreenshot(optionsGroupBox, TranslateName(StringTable.Get(25327588)), 0, 0);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // As in the other runners, the error is printed and the method returns without
            // rethrowing.
            System.Console.WriteLine(StringTable.Get(25361834) + ex.Message);
        }
    }
}
