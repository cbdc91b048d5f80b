/*
 * Builds screenshots of profile settings windows, each one only when the screenshot manager
 * reports that its name is wanted. The first group builds a single-task profile per task type
 * through CreateProfile and passes it, with the same type and a caption, to CaptureFormScreenshot.
 * The second group shares one sample profile and, for each wanted section, opens a
 * ProfileSettingsForm on it, switches the shown section and captures the form under a translated
 * name. One try block covers every capture, so an exception stops the whole run and skips every
 * screenshot after it.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ScreenshotCapture
{

    /// <summary>
    /// Each block first asks HasScreenshot, so a task-type profile is built only when its
    /// screenshot is wanted.
    /// </summary>
    private static void CaptureAll(PDFShared.Classes._Screenshot.ScreenshotManager screenshotManager)
    {
        try
        {
            // Generalprofile
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350312)))
            {
                // The button text from GetConfirmText becomes the profile name, and the task type
                // is used twice: once to build the profile's only task and once to tell
                // CaptureFormScreenshot which form to show.
                PDFShared.Classes.Profile countDetectProfile = CreateProfile(PDFShared.Classes.TaskSettings.Types.VisaChangeCountDetect, GetConfirmText());
                CaptureFormScreenshot(screenshotManager, countDetectProfile, PDFShared.Classes.TaskSettings.Types.VisaChangeCountDetect, StringDecoder.Get(25305799));
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350284)))
            {
                PDFShared.Classes.Profile smartProfile = CreateProfile(PDFShared.Classes.TaskSettings.Types.VisaChangeSmart, GetDismissText());
                CaptureFormScreenshot(screenshotManager, smartProfile, PDFShared.Classes.TaskSettings.Types.VisaChangeSmart, StringDecoder.Get(25305701));
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350381)))
            {
                PDFShared.Classes.Profile countLimiterProfile = CreateProfile(PDFShared.Classes.TaskSettings.Types.IsCountLimiter, GetCancelText());
                CaptureFormScreenshot(screenshotManager, countLimiterProfile, PDFShared.Classes.TaskSettings.Types.IsCountLimiter, StringDecoder.Get(25306111));
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350351)))
            {
                PDFShared.Classes.Profile orientationProfile = CreateProfile(PDFShared.Classes.TaskSettings.Types.OrientationSensitiveChunks, GetSkipText());
                CaptureFormScreenshot(screenshotManager, orientationProfile, PDFShared.Classes.TaskSettings.Types.OrientationSensitiveChunks, StringDecoder.Get(25305883));
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350191)))
            {
                PDFShared.Classes.Profile textTrainProfile = CreateProfile(PDFShared.Classes.TaskSettings.Types.TextTrain, GetApplyText());
                CaptureFormScreenshot(screenshotManager, textTrainProfile, PDFShared.Classes.TaskSettings.Types.TextTrain, StringDecoder.Get(25306294));
            }

            // This is built even when none of the four settings-form screenshots below is wanted,
            // and the same instance is passed to all four forms.
            PDFShared.Classes.Profile sampleProfile = CreateSampleProfile();

            // Regelverwaltung
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350165)))
            {
                // The using block disposes each form right after its capture, so at most one of
                // these settings windows is open at a time.
                using (var form = new ProfileSettingsForm(sampleProfile, false, false))
                {
                    form.Show();
                    // DoEvents runs the window messages queued by Show before the section is
                    // switched and the form is captured.
                    System.Windows.Forms.Application.DoEvents();
                    // Only the section argument and the screenshot name differ between the four
                    // otherwise identical blocks.
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringDecoder.Get(25306304)));
                }
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350263)))
            {
                using (var form = new ProfileSettingsForm(sampleProfile, false, false))
                {
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringDecoder.Get(25306226)));
                }
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350236)))
            {
                using (var form = new ProfileSettingsForm(sampleProfile, false, false))
                {
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringDecoder.Get(25306537)));
                }
            }
            if (screenshotManager.HasScreenshot(StringDecoder.Get(25350588)))
            {
                using (var form = new ProfileSettingsForm(sampleProfile, false, false))
                {
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();
                    form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
                    screenshotManager.CaptureScreenshot(form, TranslateName(StringDecoder.Get(25306564)));
                }
            }

        }
        catch (Exception ex)
        {
            // Only the exception message is written, not the stack trace, and the method returns
            // normally to its caller.
            System.Console.WriteLine(StringDecoder.Get(25350549) + ex.Message);
        }
    }

    private static PDFShared.Classes.Profile CreateProfile(PDFShared.Classes.TaskSettings.Types type, string name)
    {
        string profileName = name;
        PDFShared.Classes.Profile profile = new PDFShared.Classes.Profile()
        {
            General = { Name = profileName }
        };
        // Clearing the list first means the profile holds exactly one task, the one built for the
        // given type, whatever tasks a new Profile starts with.
        profile.Tasks.List.Clear();
        PDFShared.Classes.TaskSettings taskSettings = CreateTaskSettings(type);
        profile.Tasks.List.Add(taskSettings);
        return profile;
    }


}
