/*
 * Captures a fixed series of screenshots of the profile settings form and of several profiles
 * built just for the capture, one picture for each key that the screenshot manager reports with
 * HasScreenshot. CaptureAllSections drives the run: before each capture it sets the form to the
 * matching settings section, takes whole-form shots first, then detail-panel shots, and then hands
 * off to the helpers that build temporary profiles. Those helpers build on CloneWithTaskFilter or
 * on a new Profile, then pass the result to CaptureProfileScreenshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using static PDFShared.Classes.TaskSettings;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ScreenshotCapture
{
    #region Hilfsfunktionen
    /// <summary>
    /// Each block checks its own key, so any subset of screenshots can be requested and missing
    /// keys are simply skipped. The section must be refreshed before each capture so that the form
    /// shows that section when the picture is taken. The first seven blocks pass the whole form to
    /// CaptureScreenshot; the later ones pass only GetDetailPanel() to CaptureSectionScreenshot.
    /// </summary>
    private static void CaptureAllSections(PDFShared.Classes._Screenshot.ScreenshotManager manager, ProfileSettingsForm form, Profile sourceProfile)
    {
        // Allgemeine Screenshots
        if (manager.HasScreenshot(StringTable.Get(25345881)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25298263)));
        }
        if (manager.HasScreenshot(StringTable.Get(25342136)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25298686)));
        }
        if (manager.HasScreenshot(StringTable.Get(25342094)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25298452)));
        }
        if (manager.HasScreenshot(StringTable.Get(25342190)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.ExampleFiles);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25298879)));
        }
        if (manager.HasScreenshot(StringTable.Get(25342152)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25298907)));
        }
        if (manager.HasScreenshot(StringTable.Get(25341993)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.FileGroup);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25298803)));
        }
        if (manager.HasScreenshot(StringTable.Get(25341958)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
            manager.CaptureScreenshot(form, TranslateName(StringTable.Get(25311377)));
        }

        // Section-Screenshots
        if (manager.HasScreenshot(StringTable.Get(25342048)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.General);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311281)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342391)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.MonitoredFolders);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311335)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342341)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Filter);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311628)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342429)))
        {
            // This key and the next use dedicated refresh methods instead of RefreshSectionLabel,
            // so the detail panel shows the filter and OCR views before capture.
            form.RefreshFilterSection();
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311686)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342247)))
        {
            form.RefreshOcrSection();
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311584)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342331)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.ExampleFiles);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311882)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342285)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Rules);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25311797)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342630)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.FileGroup);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25312258)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342715)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.Subsequently);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25312687)), 0, 0);
        }
        if (manager.HasScreenshot(StringTable.Get(25342669)))
        {
            form.RefreshSectionLabel(ProfileSettingsForm.SettingsSection.DeferredProcessings);
            manager.CaptureSectionScreenshot(form.GetDetailPanel(), TranslateName(StringTable.Get(25312144)), 0, 0);
        }

        // These four profile-based captures run last, after all form and panel shots, each only
        // when its key is present.
        if (manager.HasScreenshot(StringTable.Get(25342488)))
            CaptureFilteredProfile(manager, sourceProfile);

        if (manager.HasScreenshot(StringTable.Get(25342574)))
            BuildSampleProfile(manager, sourceProfile);

        if (manager.HasScreenshot(StringTable.Get(25342530)))
            CaptureWithTemporaryEmailProfile(manager, sourceProfile);

        if (manager.HasScreenshot(StringTable.Get(25342866)))
            CaptureOcrProfile(manager, sourceProfile);
    }

    /// <summary>
    /// Depth-first search that checks each direct child before descending into it, so a match near
    /// the top of one branch wins over deeper matches in that branch. Returns null when nothing of
    /// type T exists under parent; parent itself is never tested.
    /// </summary>
    private static T FindControl<T>(Control parent) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            if (c is T t) return t;
            var result = FindControl<T>(c);
            if (result != null) return result;
        }
        return null;
    }
    #endregion

    #region Autostart-Funktionen
    /// <summary>
    /// Captures a profile reduced to one active task per allowed type, built by
    /// CloneWithTaskFilter.
    /// </summary>
    private static void CaptureFilteredProfile(PDFShared.Classes._Screenshot.ScreenshotManager manager, Profile sourceProfile)
    {
        CaptureProfileScreenshot(
            manager,
            CloneWithTaskFilter(sourceProfile),
            StringTable.Get(25311836)
        );
    }

    /// <summary>
    /// Keeps only Rename, StorageManager, Conversion and Connector tasks, and of those only the
    /// first task of each type in list order. Example: [Rename A, SendMail, Rename B, Conversion]
    /// becomes [Rename A, Conversion]. The groups are never empty, so FirstOrDefault never yields
    /// null here.
    /// </summary>
    private static Profile CloneWithTaskFilter(Profile sourceProfile)
    {
        var allowedTypes = new[] { Types.Rename, Types.StorageManager, Types.Conversion, Types.Connector };
        var result = Serializer.GetObjectCopy(sourceProfile);
        result.Tasks.List = (from task
                             in result.Tasks.List
                                 .Where(m => allowedTypes.Contains(m.GetTaskType()))
                             group task by task.GetTaskType() into taskGroup
                             select taskGroup.FirstOrDefault())
                .ToList();
        // Every remaining task is switched on so that it shows as active in the screenshot
        // whatever its state was in sourceProfile.
        foreach (var task in result.Tasks.List)
        {
            task.Active = true;
        }
        return result;
    }

    private static void CaptureOcrProfile(PDFShared.Classes._Screenshot.ScreenshotManager manager, Profile sourceProfile)
    {
        // 1. Filter PDF_Text
        var profile = CloneWithTaskFilter(sourceProfile);
        // OCR support on the profile is turned off, and the text filter value is chosen by
        // IsTargetLanguage.
        profile.OcrSupport.Active = false;
        profile.Filter.PDF_Text = IsTargetLanguage()
            ? StringTable.Get(25300550)
            : StringTable.Get(25300565);

        // 2. StorageManager-Task OCR: Clone oder Neuanlage
        var existing = sourceProfile.Tasks.List.OfType<TaskSettingsOCR>().FirstOrDefault();
        // Reuses the first OCR task of the source profile through GetObjectCopy if there is one,
        // otherwise starts from a new TaskSettingsOCR.
        var storage = existing != null ? Serializer.GetObjectCopy(existing) : new TaskSettingsOCR();
        storage.Active = true;
        // Defaults are filled in only when no usable folder path is set, so a path from the copied
        // task is kept. A missing StorageManager is created first so that the following
        // assignments do not hit null.
        if (string.IsNullOrWhiteSpace(storage.StorageManager?.FolderPath))
        {
            storage.StorageManager = storage.StorageManager ?? new StorageManager();
            storage.StorageManager.TaskType = Types.OCR;
            storage.StorageManager.FolderPath = IsTargetLanguage()
                ? StringTable.Get(25342934)
                : StringTable.Get(25342954);
            storage.StorageManager.Filename = StringTable.Get(25342913);
        }

        // 3. Task "OCR" einfügen
        profile.Tasks.List.Insert(0, storage);

        // The OCR task was inserted at index 0, so it comes before the filtered tasks in the
        // captured profile.
        CaptureProfileScreenshot(manager, profile, StringTable.Get(25312477));
    }

    /// <summary>
    /// TaskSendMail - Versandparameter
    /// </summary>
    private static void CaptureWithTemporaryEmailProfile(PDFShared.Classes._Screenshot.ScreenshotManager manager, Profile sourceProfile)
    {
        // Without a user profile list there is nothing to add the temporary profile to, so a
        // message is written to the console and no screenshot is taken.
        var profileToUse = ApplicationCore.Instance?.UserProfiles;
        if (profileToUse?.List == null)
        {
            Console.WriteLine(StringTable.Get(25342764));
            return;
        }

        var profile = new Profile();
        // The new Id is one more than the largest existing Id, for example 3 and 7 give 8; an
        // empty list gives 0 + 1 = 1 through DefaultIfEmpty, so Max does not throw.
        profile.General.Id = profileToUse.List.Select(z => z.General.Id).DefaultIfEmpty(0).Max() + 1;
        profile.General.Name = IsTargetLanguage()
            ? StringTable.Get(25342799)
            : StringTable.Get(25342842);
        profile.General.Active = true;

        // Only the monitored folders are taken from the source profile; its tasks and filter are
        // not used.
        profile.MonitoredFolders = Serializer.GetObjectCopy(sourceProfile.MonitoredFolders);

        profile.Filter.FILE_Name = IsTargetLanguage()
            ? StringTable.Get(25300550)
            : StringTable.Get(25300565);

        var sendEmailTask = new TaskSettingsSendEmail
        {
            Active = true,
            RecipientFixedEmailAddress = IsTargetLanguage()
                ? StringTable.Get(25343115)
                : StringTable.Get(25343145),
            Subject = IsTargetLanguage()
                ? StringTable.Get(25343179)
                : StringTable.Get(25343214)
        };
        profile.Tasks.List.Add(sendEmailTask);
        // The temporary profile is added to the application's user profiles before capture.
        profileToUse.List.Add(profile);

        try
        {
            CaptureProfileScreenshot(
                manager,
                profile,
                StringTable.Get(25312072)
            );
        }
        finally
        {
            // Runs even when the capture throws, so the temporary profile never stays in the user
            // profile list after this method returns.
            profileToUse.List.Remove(profile);
        }
    }
    #endregion
}
