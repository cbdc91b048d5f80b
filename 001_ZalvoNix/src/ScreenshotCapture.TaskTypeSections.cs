using PDFShared.Classes;
using System.Windows.Forms;
using ZalvoNix.Settings.Forms.Profiles;

/// <summary>
/// Provides functionality for capturing screenshots of the sections of the profile settings form
/// for the various task types, supporting automated screenshot capture for documentation and user guide creation purposes
/// </summary>
public static partial class ScreenshotCapture
{
    /// <summary>
    /// Private method to capture OCR tab screenshots
    /// </summary>
    /// <param name="screenshotManager">The ScreenshotManager to use</param>
    private static void CaptureSectionsForTaskType2(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        // Every form opened in this method gets this same Profile object. Its name comes from
        // GetOcrProfileName and its task type is OCR, which matches the type passed to
        // ShowTaskTypeSection further down.
        PDFShared.Classes.Profile profile = GetProfile(GetOcrProfileName(),
            TaskSettings.Types.OCR);

        // Each block first asks the manager whether this key is wanted. When HasScreenshot returns
        // false, no form is built for that section, so each screenshot can be produced on its own.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359463)))
        {
            // Each block builds a new form inside using, so it is disposed after the capture, even
            // when the capture throws. If a block throws, the exception leaves the method and the
            // later sections here are not captured.
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                // The form is shown before any section is selected, so the detail panel exists on
                // screen when it is changed and captured.
                form.Show();
                // DoEvents runs the window messages that Show queued, so the form is handled
                // before the section switch. No second DoEvents follows the switch, so the capture
                // runs right after it in the same call.
                System.Windows.Forms.Application.DoEvents();
                // The General section is picked through RefreshSectionLabel. The task-type block
                // further down uses ShowTaskTypeSection with the profile's type instead.
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                // Only the panel returned by GetDetailPanel is captured, not the whole form. The
                // output name is a separate encoded key run through TranslateName, not the key
                // checked by HasScreenshot, and the last two arguments are 0, 0.
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316153)), 0, 0);
            }
        }

        // Same steps as the General block, on a fresh form, but the MonitoredFolders section is
        // selected.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359428)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.
                    MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316539)), 0, 0);
            }
        }

        // Filter section: again a fresh form, so nothing selected in an earlier block carries over
        // into this capture.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359777)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316549)), 0, 0);
            }
        }

        // ExampleFiles section, captured with the same show, DoEvents, select and capture order.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359870)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.ExampleFiles);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316431)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359826)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                // The task-type section is opened by task type rather than through a
                // SettingsSection value. It uses OCR, the same type the profile was loaded with.
                form.ShowTaskTypeSection(TaskSettings.Types.OCR);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316813)), 0, 0);
            }
        }

        // The Subsequently section is the last of six checks in this method, and each has its own
        // key.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359662)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.
                    Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316696)), 0, 0);
            }
        }
    }

    /// <summary>
    /// Private method to capture Search tab screenshots
    /// </summary>
    /// <param name="screenshotManager">The ScreenshotManager to use</param>
    private static void CaptureSectionsForTaskType1(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        // Same six-block pattern as the OCR method, but the profile name comes from GetHelpText
        // and the task type is PDFSearch.
        PDFShared.Classes.Profile profile = GetProfile(GetHelpText(),
            TaskSettings.Types.PDFSearch);

        // Every key and translated name in this method differs from the ones in the OCR method, so
        // each task type gets its own screenshots.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359617)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25317075)), 0, 0);
            }
        }

        // MonitoredFolders for the PDFSearch profile, selected after the form has been shown and
        // its messages run.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359711)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.
                    MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25316947)), 0, 0);
            }
        }

        // Filter section for the PDFSearch profile.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360061)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25317343)), 0, 0);
            }
        }

        // ExampleFiles section for the PDFSearch profile.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360027)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.ExampleFiles);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25317239)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360112)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                // PDFSearch is passed here to match the type given to GetProfile above.
                form.ShowTaskTypeSection(TaskSettings.Types.PDFSearch);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313408)), 0, 0);
            }
        }

        // The last block captures the Subsequently section, as in the other methods.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360077)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.
                    Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313289)), 0, 0);
            }
        }
    }

    /// <summary>
    /// Private method to capture QR Code tab screenshots
    /// </summary>
    /// <param name="screenshotManager">The ScreenshotManager to use</param>
    private static void CaptureSectionsForTaskType5(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        // Here the profile name comes from GetStatusText and the task type is QRCode. This method
        // has five blocks, not six: there is no ExampleFiles capture between Filter and the
        // task-type section.
        PDFShared.Classes.Profile profile = GetProfile(GetStatusText(),
            TaskSettings.Types.QRCode);

        // General section for the QRCode profile, gated by its own key.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359905)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313691)), 0, 0);
            }
        }

        // MonitoredFolders section for the QRCode profile.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359874)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.
                    MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313566)), 0, 0);
            }
        }

        // Filter section for the QRCode profile. It is followed straight away by the task-type
        // block.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359971)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313972)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25359940)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                // QRCode matches the profile's type from GetProfile above.
                form.ShowTaskTypeSection(TaskSettings.Types.QRCode);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313843)), 0, 0);
            }
        }

        // Subsequently section for the QRCode profile; no further blocks follow in this method.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360292)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25313859)), 0, 0);
            }
        }
    }

    /// <summary>
    /// Private method to capture Barcode tab screenshots
    /// </summary>
    /// <param name="screenshotManager">The ScreenshotManager to use</param>
    private static void CaptureSectionsForTaskType8(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        // The profile name comes from GetTooltipText and the task type is Barcode. Like the OCR
        // and PDFSearch methods, this one has all six blocks, ExampleFiles included.
        PDFShared.Classes.Profile profile = GetProfile(GetTooltipText(),
            TaskSettings.Types.Barcode);

        // General section for the Barcode profile. As in every block, a false from HasScreenshot
        // skips the form entirely.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360379)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25314246)), 0, 0);
            }
        }

        // MonitoredFolders section for the Barcode profile.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360350)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.
                    MonitoredFolders);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25314489)), 0, 0);
            }
        }

        // Filter section for the Barcode profile.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360321)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25314340)), 0, 0);
            }
        }

        // ExampleFiles section for the Barcode profile.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360164)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.ExampleFiles);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25314709)), 0, 0);
            }
        }

        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360254)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                // Barcode is passed to match the type given to GetProfile, so the panel shown is
                // the Barcode task-type section.
                form.ShowTaskTypeSection(TaskSettings.Types.Barcode);
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25314574)), 0, 0);
            }
        }

        // Subsequently section for the Barcode profile, the last capture in this method.
        if (screenshotManager.HasScreenshot(EncodedStrings.Get(25360224)))
        {
            using (ProfileSettingsForm form =
                   new ProfileSettingsForm(profile, false, false))
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                // As in each block, the form is disposed when the using block ends after this
                // call, before the method returns.
                screenshotManager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(EncodedStrings.Get(25314955)), 0, 0);
            }
        }
    }
}
