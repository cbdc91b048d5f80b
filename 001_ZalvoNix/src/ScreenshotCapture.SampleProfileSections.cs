/*
 * Produces screenshots of the profile settings dialog for five task types. Each Capture method
 * builds one sample profile with CreateSampleProfile, holding a single task of its type. It then
 * walks five sections in a fixed order: General, MonitoredFolders, Filter, the task's own section
 * and Subsequently. For each wanted section it opens a new ProfileSettingsForm on that same
 * profile, shows it, pumps pending window messages, selects the section and passes the form's
 * detail panel to the ScreenshotManager under a translated name. Because the profile object is
 * shared by every form in one method, any change a form makes to it carries into the later
 * captures.
 */
using System.Collections.Generic;
using PDFShared.Classes._Screenshot;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Captures the settings sections for a Not_deleting sample profile. A block whose key makes
    /// HasScreenshot return false is skipped entirely, so no form is created or shown for it.
    /// </summary>
    private static void CaptureNotDeletingScreenshots(ScreenshotManager screenshotManager)
    {
        // Built once and reused by all five blocks below. It is named with GetHeadingText and
        // holds the Not_deleting task as its only task.
        PDFShared.Classes.Profile profile = CreateSampleProfile(GetHeadingText(), PDFShared.Classes.TaskSettings.Types.Not_deleting);

        if (screenshotManager.HasScreenshot(StringTable.Get(25356473)))
        {
            // Each block constructs its own form and the using statement disposes it at the
            // block's end, so each capture starts from a newly built dialog and not from the
            // previous section's selection. The two false arguments are the same in every block of
            // the file.
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                // The form is shown and DoEvents processes its queued layout and paint messages
                // before the section is selected and captured. Without this step the panel could
                // be grabbed before its controls have been drawn.
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Switches the detail panel to the General section so that the capture below shows
                // its content.
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                // Only the detail panel is captured, not the whole form. The screenshot name is
                // looked up from the string table and passed through TranslateName, and the two
                // zero arguments are passed unchanged in every call in the file.
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25314933)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356442)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Same show, pump, select and capture order, here for the monitored folder that
                // CreateSampleProfile added.
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25315324)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356539)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Filter section, which shows the PDF text filter set in CreateSampleProfile.
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25315085)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356508)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Unlike the other blocks, this one selects the section by task type rather than
                // by SettingsSection. The type must match the one given to CreateSampleProfile so
                // that the panel shows that task's settings and not an empty section.
                form.ShowTaskSection(PDFShared.Classes.TaskSettings.Types.Not_deleting);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25327764)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356348)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // The Subsequently section is captured last, after the task section.
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25327660)), 0, 0);
            }
        }
    }
    /// <summary>
    /// Same five-section sequence for an Ignore_pages profile. Only the profile name source, the
    /// string keys and the task type differ from the method above.
    /// </summary>
    private static void CaptureIgnorePagesScreenshots(ScreenshotManager screenshotManager)
    {
        // The sample profile is named with GetCaptionText and gets an Ignore_pages task.
        PDFShared.Classes.Profile profile = CreateSampleProfile(GetCaptionText(), PDFShared.Classes.TaskSettings.Types.Ignore_pages);

        if (screenshotManager.HasScreenshot(StringTable.Get(25356307)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25328147)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356397)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25328541)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356359)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25328428)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356705)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Passes Ignore_pages, which matches the task type created for this profile at the
                // top of the method.
                form.ShowTaskSection(PDFShared.Classes.TaskSettings.Types.Ignore_pages);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25328824)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356794)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25328839)), 0, 0);
            }
        }
    }   
    /// <summary>
    /// Same sequence for a Search_barcode_in_text profile. Its five blocks mirror the earlier
    /// methods, with their own keys and names.
    /// </summary>
    private static void CaptureSearchBarcodeScreenshots(ScreenshotManager screenshotManager)
    {
        // The profile is named with GetPromptText and holds a single Search_barcode_in_text task.
        PDFShared.Classes.Profile profile = CreateSampleProfile(GetPromptText(), PDFShared.Classes.TaskSettings.Types.Search_barcode_in_text);

        if (screenshotManager.HasScreenshot(StringTable.Get(25356746)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25328721)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356591)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25329091)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356564)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25329324)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356665)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // This task type must stay equal to the one passed to CreateSampleProfile above,
                // or the panel would show a section for a task the profile does not contain.
                form.ShowTaskSection(PDFShared.Classes.TaskSettings.Types.Search_barcode_in_text);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25329177)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356637)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25329558)), 0, 0);
            }
        }
    }
    /// <summary>
    /// Same sequence for a Split profile, with its own keys and screenshot names.
    /// </summary>
    private static void CaptureSplitScreenshots(ScreenshotManager screenshotManager)
    {
        // The profile is named with GetMessageText, and its single task is of type Split.
        PDFShared.Classes.Profile profile = CreateSampleProfile(GetMessageText(), PDFShared.Classes.TaskSettings.Types.Split);

        if (screenshotManager.HasScreenshot(StringTable.Get(25356984)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25329417)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356952)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25325816)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25357048)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25325570)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25357016)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Selects the Split task section, matching the profile's only task.
                form.ShowTaskSection(PDFShared.Classes.TaskSettings.Types.Split);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326071)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356855)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25325926)), 0, 0);
            }
        }
    }
    /// <summary>
    /// Same sequence for a Split_by_bookmarks profile. It is the last of the five capture methods
    /// in this file.
    /// </summary>
    private static void CaptureSplitByBookmarksScreenshots(ScreenshotManager screenshotManager)
    {
        // The profile is named with GetDetailText and holds a single Split_by_bookmarks task.
        PDFShared.Classes.Profile profile = CreateSampleProfile(GetDetailText(), PDFShared.Classes.TaskSettings.Types.Split_by_bookmarks);

        if (screenshotManager.HasScreenshot(StringTable.Get(25356813)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326324)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356905)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326193)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25356869)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326588)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25357217)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                // Shows the Split_by_bookmarks section, which matches the task created for this
                // profile.
                form.ShowTaskSection(PDFShared.Classes.TaskSettings.Types.Split_by_bookmarks);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326463)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(StringTable.Get(25357308)))
        {
            using (ProfileSettingsForm form = new(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();

                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                // The final capture of this method comes from the Subsequently section, as in the
                // other four methods.
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25326839)), 0, 0);
            }
        }
    }

    /// <summary>
    /// Builds a profile with every captured section filled in: a name and comment in General, one
    /// monitored folder, a PDF text filter and exactly one task. Each caller reuses the returned
    /// profile across all of its forms.
    /// </summary>
    private static PDFShared.Classes.Profile CreateSampleProfile(string profileName, PDFShared.Classes.TaskSettings.Types taskType)
    {
        // The object initializer sets Name and Comment on the existing General object rather than
        // assigning a new one. Name comes from the caller and Comment from GetMessage.
        PDFShared.Classes.Profile profile = new()
        {
            General =
            {
                Name = profileName,
                Comment = GetMessage()
            }
        };

        // Adds one folder so that the MonitoredFolders section shows an entry rather than an empty
        // list.
        profile.MonitoredFolders.Add(GetSubtitle());

        // Gives the Filter section a visible value for its PDF text field.
        profile.Filter.PDF_Text = GetPrompt();

        // Clears the list before adding, so that whatever tasks a new profile starts with are
        // dropped. Afterwards the list holds only the requested task type, which the task-section
        // capture relies on.
        profile.Tasks.List.Clear();
        // CreateTaskSettings builds the settings for the given type, and that task becomes the
        // profile's only entry.
        profile.Tasks.List.Add(CreateTaskSettings(taskType));

        return profile;
    }

    private sealed partial class NameHolder
    {
        public string Name;
    }
}
