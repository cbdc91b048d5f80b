/*
 * Produces the screenshots for four copy-profile task editors, each built from its own named
 * profile. Each method looks up a profile with FindProfile, prints some counts, opens a
 * ProfileSettingsForm on it, shows it and processes pending messages. It then asks the
 * ScreenshotManager which screenshot names are wanted and captures only those. Whole-form shots
 * follow a switch to the General section, while section shots take the detail panel or a control
 * exposed by the task panel through IControlMapProvider or IGroupBoxProvider. Captures run in a
 * fixed order inside one try block, so an exception skips every capture after it and is only
 * printed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalvoNix.Settings.Forms.Profiles;
using ZalvoNix.Interfaces;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Handles screenshot generation for EditCopyProfileTasksForm
    /// </summary>
    private static void CaptureEditCopyProfileTasksForm
(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        // The profile name and every log text, screenshot key and control key in these methods are
        // looked up through StringTable.Get rather than written inline.
        var profile = FindProfile(StringTable.Get(25341358));
        // Without a profile there is nothing to show, so the method prints a message and returns
        // before any form is created or any capture is tried.
        if (profile == null)
        {
            Console.WriteLine(StringTable.Get(25349019));
            return;
        }

        Console.WriteLine(StringTable.Get(25349078));
        // The null-conditional chain with ?? 0 prints a count of 0 when Tasks or its List is null,
        // so logging cannot throw on a partly filled profile.
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            // The using block disposes the form both on normal exit and when an exception leaves
            // the block, before the catch below runs.
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                // Showing the form queues layout and paint messages, and DoEvents processes them
                // now so the captures below see a drawn window.
                Application.DoEvents();

                // Capture general screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25348887)))
                {
                    // The section label is set to General before the whole form is captured.
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25306943)));
                }

                // Capture 2ControlTasks section
                if (screenshotManager.HasScreenshot(StringTable.Get(25348985)))
                {
                    // When the selected task is of any other type, this shot is skipped with no
                    // message.
                    if (form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.DeployFilesFromInputFolderToWatchFolders)) // "Select Files From Input Folder And Deploy"
                    {
                        screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25306963)));
                    }
                }

                // Capture ExtractionRule screenshot or DeployFilesIntoMultipleFolders section
                if (screenshotManager.HasScreenshot(StringTable.Get(25348954)) || screenshotManager.HasScreenshot(StringTable.Get(25349298)))
                {
                    // The outer test uses OR so that the task panel state is fetched once and
                    // shared by both captures; each inner block then checks its own key again.
                    if (form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.DeployFilesFromInputFolderToWatchFolders)) // "Select Files From Input Folder And Deploy"
                    {
                        var taskPanel = form.GetTaskPanelState();

                        // Capture ExtractionRule component screenshot
                        if (screenshotManager.HasScreenshot(StringTable.Get(25348954)))
                        {
                            // The capture happens only if the task panel implements
                            // IControlMapProvider and its map holds the looked-up key; either miss
                            // skips the shot silently.
                            if (taskPanel is IControlMapProvider controlMapProvider &&
                                controlMapProvider.GetControlMap().TryGetValue(StringTable.Get(25338729), out var extractionRuleControl))
                            {
                                screenshotManager.CaptureSectionScreenshot(extractionRuleControl, TranslateName(StringTable.Get(25319659)));
                            }
                        }

                        // Capture DeployFilesIntoMultipleFolders section screenshot
                        if (screenshotManager.HasScreenshot(StringTable.Get(25349298)))
                        {
                            if (taskPanel is IGroupBoxProvider groupBoxProvider)
                            {
                                var groupBox = groupBoxProvider.GetOptionsGroupBox();
                                // A null options group box is skipped rather than passed to the
                                // manager.
                                if (groupBox != null)
                                {
                                    screenshotManager.CaptureSectionScreenshot(groupBox, TranslateName(StringTable.Get(25319549)));
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Catching here lets the caller continue. Captures made before the failure are left as
            // they are, and only the message text is printed, without the stack trace.
            Console.WriteLine($"{StringTable.Get(25349256)}{ex.Message}");
        }
    }

    /// <summary>
    /// Handles screenshot generation for S2_EditCopyProfileTaskForm
    /// </summary>
    private static void CaptureS2EditCopyProfileTaskForm
(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351608));
        if (profile == null)
        {
            Console.WriteLine(StringTable.Get(25349339));
            return;
        }

        // Make sure the profile has example files
        EnsureExampleFiles(profile);

        Console.WriteLine(StringTable.Get(25349148));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");
        // Each count falls back to 0 when any link in its chain is null.
        Console.WriteLine($"{StringTable.Get(25348739)}{profile.ExtractionRules?.Items?.Count ?? 0}");
        Console.WriteLine($"{StringTable.Get(25348850)}{profile.ExampleFiles?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                Application.DoEvents();

                // Capture general screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25349219)))
                {
                    // The four tab captures run in a fixed order: General, MonitoredFolders,
                    // Filter, Rules. Each sets its section label before capturing, so the detail
                    // panel is taken after that switch.
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25319824)));
                }

                // Capture Tab 2 - Copy profile outputs to folders
                if (screenshotManager.HasScreenshot(StringTable.Get(25349186)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25320005)));
                }

                // Capture Tab 3 - Filter files using file path patterns
                if (screenshotManager.HasScreenshot(StringTable.Get(25349526)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25320399)));
                }

                // Capture Tab 4 - Process extracted text using rules
                if (screenshotManager.HasScreenshot(StringTable.Get(25349621)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25319709)));
                }

                // Capture QA Workflow screenshot  
                if (screenshotManager.HasScreenshot(StringTable.Get(25349588)) &&
                    form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.SubmitToOnlineQAWorkflow)) // "Submit to Online QA Workflow"
                {
                    // Unlike the tab shots, this shot and the print shot below set no section
                    // first. They capture the detail panel in whatever state the last
                    // RefreshSectionLabel call above left it, so removing or reordering an earlier
                    // block changes what these images show.
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25320102)));
                }

                // Capture Print Files screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25349423)) &&
                    form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.PrintFilesIntoFolders)) // "Print files into folders"
                {
                    // Both conditions must hold: the key must be wanted and the selected task must
                    // be of the print type.
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25319989)));
                }
            }
        }
        catch (Exception ex)
        {
            // As in the other methods, the exception ends the remaining captures for this form and
            // only its message is printed.
            Console.WriteLine($"{StringTable.Get(25349385)}{ex.Message}");
        }
    }

    /// <summary>
    /// Handles screenshot generation for Out_EditCopyProfileTasksForm
    /// </summary>
    private static void CaptureOutEditCopyProfileTasksForm
(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        // This profile is logged with its task count only, and EnsureExampleFiles is not called
        // for it.
        var profile = FindProfile(StringTable.Get(25351579));
        if (profile == null)
        {
            Console.WriteLine(StringTable.Get(25349465));
            return;
        }

        Console.WriteLine(StringTable.Get(25349790));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                Application.DoEvents();

                // Capture general screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25349865)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25320303)));
                }

                // Capture ImportData section (only if the checkbox filter is enabled, which means section is visible)
                if (screenshotManager.HasScreenshot(StringTable.Get(25349838)) &&
                    form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.ImportOutputDataIntoDatabaseViaODBC)) // "Import output data into ODBC compliant database"
                {
                    // The ImportData capture and the ODBC group capture below test the same task
                    // type, so when both keys are wanted, both shots run or both are skipped.
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25320689)));
                }

                // Capture ODBC group screenshot (nested within ImportData section)
                if (screenshotManager.HasScreenshot(StringTable.Get(25349682)) &&
                    form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.ImportOutputDataIntoDatabaseViaODBC)) // ODBC group is within ImportData section
                {
                    // The task panel is fetched here only when the ODBC group shot is wanted. A
                    // panel without IGroupBoxProvider, or with a null group box, yields no image.
                    var taskPanel = form.GetTaskPanelState();
                    if (taskPanel is IGroupBoxProvider groupBoxProvider)
                    {
                        var groupBox = groupBoxProvider.GetOptionsGroupBox();
                        if (groupBox != null)
                        {
                            screenshotManager.CaptureSectionScreenshot(groupBox, TranslateName(StringTable.Get(25320573)));
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"{StringTable.Get(25349643)}{ex.Message}");
        }
    }

    /// <summary>
    /// Handles screenshot generation for S1_EditCopyProfileTaskForm
    /// </summary>
    private static void CaptureS1EditCopyProfileTaskForm
(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        var profile = FindProfile(StringTable.Get(25351554));
        if (profile == null)
        {
            Console.WriteLine(StringTable.Get(25349728));
            return;
        }

        Console.WriteLine(StringTable.Get(25350047));
        Console.WriteLine($"{StringTable.Get(25348755)}{profile.Tasks?.List?.Count ?? 0}");

        try
        {
            using (var form = new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                Application.DoEvents();

                // Capture general screenshot
                if (screenshotManager.HasScreenshot(StringTable.Get(25350116)))
                {
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringTable.Get(25320958)));
                }

                // Capture the task detail panel
                if (screenshotManager.HasScreenshot(StringTable.Get(25350080)) &&
                    form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.PublishToWebServer))
                {
                    // The detail panel is captured only when the selected task is
                    // PublishToWebServer; otherwise this key is skipped silently.
                    screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25320714)));
                }

                // Capture the option controls of the task panel if visible
                if (screenshotManager.HasScreenshot(StringTable.Get(25349915)) ||
                    screenshotManager.HasScreenshot(StringTable.Get(25349993)) ||
                    screenshotManager.HasScreenshot(StringTable.Get(25346231)))
                {
                    // The three option keys share one task type check and one control map, but
                    // each is captured on its own, so a missing map entry drops only that image.
                    if (form.IsTaskTypeSelected(PDFShared.Classes.TaskSettings.Types.PublishToWebServer))
                    {
                        var taskPanel = form.GetTaskPanelState();
                        if (taskPanel is IControlMapProvider controlMapProvider)
                        {
                            var controls = controlMapProvider.GetControlMap();

                            // Each capture needs both its screenshot key to be wanted and its
                            // control key to be present in the map. An absent key leaves the other
                            // two captures unaffected.
                            if (screenshotManager.HasScreenshot(StringTable.Get(25349915)) &&
                                controls.TryGetValue(StringTable.Get(25338758), out var firstControl))
                            {
                                screenshotManager.CaptureSectionScreenshot(firstControl, TranslateName(StringTable.Get(25321106)));
                            }
                            if (screenshotManager.HasScreenshot(StringTable.Get(25349993)) &&
                                controls.TryGetValue(StringTable.Get(25338792), out var secondControl))
                            {
                                screenshotManager.CaptureSectionScreenshot(secondControl, TranslateName(StringTable.Get(25320985)));
                            }
                            if (screenshotManager.HasScreenshot(StringTable.Get(25346231)) &&
                                controls.TryGetValue(StringTable.Get(25338813), out var thirdControl))
                            {
                                screenshotManager.CaptureSectionScreenshot(thirdControl, TranslateName(StringTable.Get(25321371)));
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The catch prints only the exception message and rethrows nothing, so the caller
            // carries on.
            Console.WriteLine($"{StringTable.Get(25346180)}{ex.Message}");
        }
    }
}
