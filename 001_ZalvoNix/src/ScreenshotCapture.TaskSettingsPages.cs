/*
 * Captures screenshots of sections of a ProfileSettingsForm's task settings pages, and maps each
 * task type to a header label. CaptureTaskSettingsScreenshots walks a fixed table of task types.
 * For each type it asks the ScreenshotManager whether any of three name-derived screenshots is
 * wanted, and only then looks up the matching group box and captures it under a site name built
 * from the type's prefix. It then passes seven fully named sections to CaptureSingleTaskSection,
 * which repeats the same check, find and capture steps, and ends with
 * CaptureRemainingTaskScreenshots. GetTaskSettingsPageHeader is a separate lookup that picks one
 * of two label tables depending on IsTargetLanguage.
 */
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Screenshot;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ScreenshotCapture
{
    /// <summary>
    /// Returns the header label for a task type. Every enum value gets a result: any type not
    /// listed falls to the discard arm, so a new enum member without its own arm gets the shared
    /// default label instead of an exception.
    /// </summary>
    private static string GetTaskSettingsPageHeader(TaskSettings.Types taskSettingType)
    {
        // IsTargetLanguage selects which of two parallel tables is used. Both list the same task
        // types, so a type added to only one table reaches the default label in the other mode.
        if (IsTargetLanguage())
        {
            return taskSettingType switch
            {
                TaskSettings.Types.AuomaticDocumentPosting          => Labels.Get(25330649),
                TaskSettings.Types.EmailFetcher                     => Labels.Get(25340621),
                TaskSettings.Types.EmailRules                       => Labels.Get(25340469),
                TaskSettings.Types.S3TransferClientSync             => Labels.Get(25340446),
                TaskSettings.Types.FTPOptimal                       => Labels.Get(25344367),
                TaskSettings.Types.MSProject                        => Labels.Get(25344717),
                TaskSettings.Types.SharedFolderImport               => Labels.Get(25344701),
                TaskSettings.Types.OD4B                             => Labels.Get(25344526),
                TaskSettings.Types.CSV                              => Labels.Get(25344594),
                TaskSettings.Types.Database                         => Labels.Get(25344917),
                TaskSettings.Types.EmailSender                      => Labels.Get(25340423),
                TaskSettings.Types.Scan                             => Labels.Get(25340526),
                TaskSettings.Types.PJL                              => Labels.Get(25340505),
                TaskSettings.Types.Batch                            => Labels.Get(25345126),
                TaskSettings.Types.Compression                      => Labels.Get(25340481),
                TaskSettings.Types.CompanyConnect                   => Labels.Get(25340834),
                TaskSettings.Types.ProfileFTPQueueTasks             => Labels.Get(25340804),
                TaskSettings.Types.ProclamationVoiceMail            => Labels.Get(25340909),
                TaskSettings.Types.ProclamationVoiceMailSmartPEG    => Labels.Get(25340881),
                TaskSettings.Types.ProclamationUpload               => Labels.Get(25340725),
                TaskSettings.Types.ProclamationUploadNY             => Labels.Get(25340696),
                TaskSettings.Types.MyVSaccountingFileImports        => Labels.Get(25340792),
                TaskSettings.Types.Milestone                        => Labels.Get(25340768),
                TaskSettings.Types.GetFaxStatus                     => Labels.Get(25340740),
                TaskSettings.Types.DeleteFilesFromFolders           => Labels.Get(25341096),
                _                                                   => Labels.Get(25341062),
            };
        }
        else
        {
            // Same keys as the branch above, each mapped to a different label id, again with a
            // default arm for any type without its own entry.
            return taskSettingType switch
            {
                TaskSettings.Types.AuomaticDocumentPosting          => Labels.Get(25330678),
                TaskSettings.Types.EmailFetcher                     => Labels.Get(25341169),
                TaskSettings.Types.EmailRules                       => Labels.Get(25341139),
                TaskSettings.Types.S3TransferClientSync             => Labels.Get(25340985),
                TaskSettings.Types.FTPOptimal                       => Labels.Get(25344265),
                TaskSettings.Types.MSProject                        => Labels.Get(25344756),
                TaskSettings.Types.SharedFolderImport               => Labels.Get(25344345),
                TaskSettings.Types.OD4B                             => Labels.Get(25344559),
                TaskSettings.Types.CSV                              => Labels.Get(25344632),
                TaskSettings.Types.Database                         => Labels.Get(25344945),
                TaskSettings.Types.EmailSender                      => Labels.Get(25340959),
                TaskSettings.Types.Scan                             => Labels.Get(25340928),
                TaskSettings.Types.PJL                              => Labels.Get(25341032),
                TaskSettings.Types.Batch                            => Labels.Get(25345029),
                TaskSettings.Types.Compression                      => Labels.Get(25341005),
                TaskSettings.Types.CompanyConnect                   => Labels.Get(25341358),
                TaskSettings.Types.ProfileFTPQueueTasks             => Labels.Get(25341323),
                TaskSettings.Types.ProclamationVoiceMail            => Labels.Get(25341423),
                TaskSettings.Types.ProclamationVoiceMailSmartPEG    => Labels.Get(25341392),
                TaskSettings.Types.ProclamationUpload               => Labels.Get(25341225),
                TaskSettings.Types.ProclamationUploadNY             => Labels.Get(25341194),
                TaskSettings.Types.MyVSaccountingFileImports        => Labels.Get(25341285),
                TaskSettings.Types.Milestone                        => Labels.Get(25341260),
                TaskSettings.Types.GetFaxStatus                     => Labels.Get(25341608),
                TaskSettings.Types.DeleteFilesFromFolders           => Labels.Get(25341577),
                _                                                   => Labels.Get(25341666),
            };
        }
    }

    /// <summary>
    /// Captures only the group-box sections that the manager reports through HasScreenshot, so
    /// nothing is captured for screenshots it does not request. The order is fixed: table-driven
    /// sections for the listed types, then the seven single sections, then
    /// CaptureRemainingTaskScreenshots.
    /// </summary>
    private static void CaptureTaskSettingsScreenshots(ScreenshotManager screenshotManager, ProfileSettingsForm settingsForm)
    {
        // Capture screenshots for each task settings page if they exist
        var taskSettingsForScreenshots = new[]
        {
            (TaskSettings.Types.AuomaticDocumentPosting,        Labels.Get(25341643)),
            (TaskSettings.Types.EmailFetcher,                   Labels.Get(25341498)),
            (TaskSettings.Types.EmailRules,                     Labels.Get(25341480)),
            (TaskSettings.Types.CSV,                            Labels.Get(25341465)),
            (TaskSettings.Types.Database,                       Labels.Get(25341455)),
            (TaskSettings.Types.EmailSender,                    Labels.Get(25341558)),
            (TaskSettings.Types.OD4B,                           Labels.Get(25341529)),
            (TaskSettings.Types.SharedFolderImport,             Labels.Get(25341886)),
            (TaskSettings.Types.Compression,                    Labels.Get(25341865)),
            (TaskSettings.Types.Batch,                          Labels.Get(25341840)),
            (TaskSettings.Types.CompanyConnect,                 Labels.Get(25341945)),
            (TaskSettings.Types.ProfileFTPQueueTasks,           Labels.Get(25341921)),
            (TaskSettings.Types.ProclamationVoiceMail,          Labels.Get(25341894)),
            (TaskSettings.Types.ProclamationVoiceMailSmartPEG,  Labels.Get(25341743)),
            (TaskSettings.Types.ProclamationUpload,             Labels.Get(25341715)),
            (TaskSettings.Types.ProclamationUploadNY,           Labels.Get(25341819)),
            (TaskSettings.Types.MyVSaccountingFileImports,      Labels.Get(25341797)),
            (TaskSettings.Types.Milestone,                      Labels.Get(25341775)),
            (TaskSettings.Types.GetFaxStatus,                   Labels.Get(25338043))
        };

        // Each tuple pairs a task type with a prefix that is used only in the capture site name;
        // the type itself drives both the HasScreenshot key and the group box lookup.
        // S3TransferClientSync, FTPOptimal, MSProject, Scan, PJL and DeleteFilesFromFolders have
        // header labels but are absent from this table, so this loop never captures them.
        foreach (var (taskSettingType, screenshotPrefix) in taskSettingsForScreenshots)
        {
            // The key is a fixed leading label, then the enum member's name as produced by string
            // interpolation, then a suffix label. For EmailRules the middle part is the text
            // EmailRules, so renaming an enum member changes every key built for it here.
            if (screenshotManager.HasScreenshot($"{Labels.Get(25338021)}{taskSettingType}{Labels.Get(25337991)}"))
            {
                // The panel-name label differs in each of the three blocks, so each block targets
                // a different group box on the same task page.
                var panel = FindGroupBoxByTaskSetting(settingsForm, taskSettingType, Labels.Get(25338104));
                // A missing group box is skipped without error: the requested screenshot is simply
                // not produced and the loop moves on.
                if (panel is not null)
                {
                    // The site name places the type's prefix between a shared leading label and a
                    // block-specific trailing label, then passes the result through
                    // GetCaptureSiteName.
                    var captureSite = GetCaptureSiteName(Labels.Get(25338090) + screenshotPrefix + Labels.Get(25338066));
                    screenshotManager.CaptureSectionScreenshot(panel, captureSite, 0, 0);
                }
            }

            // Second section per type: the same steps with a different key suffix, panel label and
            // trailing site label. The three blocks are independent, so any combination of them
            // may fire for one type.
            if (screenshotManager.HasScreenshot($"{Labels.Get(25338021)}{taskSettingType}{Labels.Get(25337915)}"))
            {
                var panel = FindGroupBoxByTaskSetting(settingsForm, taskSettingType, Labels.Get(25337903));
                if (panel is not null)
                {
                    var captureSite = GetCaptureSiteName(Labels.Get(25338090) + screenshotPrefix + Labels.Get(25337892));
                    screenshotManager.CaptureSectionScreenshot(panel, captureSite, 0, 0);
                }
            }

            // Third section per type, built the same way with its own suffix, panel label and
            // trailing site label.
            if (screenshotManager.HasScreenshot($"{Labels.Get(25338021)}{taskSettingType}{Labels.Get(25337870)}"))
            {
                var panel = FindGroupBoxByTaskSetting(settingsForm, taskSettingType, Labels.Get(25337980));
                if (panel is not null)
                {
                    var captureSite = GetCaptureSiteName(Labels.Get(25338090) + screenshotPrefix + Labels.Get(25337963));
                    screenshotManager.CaptureSectionScreenshot(panel, captureSite, 0, 0);
                }
            }
        }

        // Capture the single-section screenshots of individual task pages
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25337940), TaskSettings.Types.CSV, Labels.Get(25344180), Labels.Get(25321515));
        // These seven types also appear in the table above. Here the screenshot name, panel name
        // and site name are passed whole rather than assembled from the type, so both paths may
        // capture sections of the same task page.
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25338279), TaskSettings.Types.Database, Labels.Get(25338350), Labels.Get(25322123));
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25338332), TaskSettings.Types.EmailSender, Labels.Get(25338155), Labels.Get(25322309));
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25338141), TaskSettings.Types.OD4B, Labels.Get(25338228), Labels.Get(25322776));
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25338216), TaskSettings.Types.SharedFolderImport, Labels.Get(25338559), Labels.Get(25323518));
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25338547), TaskSettings.Types.EmailFetcher, Labels.Get(25338621), Labels.Get(25324914));
        CaptureSingleTaskSection(screenshotManager, settingsForm, Labels.Get(25338595), TaskSettings.Types.EmailRules, Labels.Get(25338413), Labels.Get(25325444));

        // Runs only after every section capture above has been attempted.
        CaptureRemainingTaskScreenshots(screenshotManager, settingsForm, 0, 0);
    }

    /// <summary>
    /// Single-section form of the loop body: it checks screenshotName, finds the group box by
    /// taskSettingType and panelName, and captures it under GetCaptureSiteName(siteName). Nothing
    /// happens when the screenshot is not requested or the group box is not found.
    /// </summary>
    private static void CaptureSingleTaskSection(ScreenshotManager screenshotManager, ProfileSettingsForm settingsForm, string screenshotName, TaskSettings.Types taskSettingType, string panelName, string siteName)
    {
        // Checking the request first means the form is searched only for sections the manager asks
        // for.
        if (screenshotManager.HasScreenshot(screenshotName))
        {
            var panel = FindGroupBoxByTaskSetting(settingsForm, taskSettingType, panelName);
            if (panel is not null)
            {
                // Unlike the loop, siteName goes to GetCaptureSiteName unchanged, with no shared
                // leading or trailing label added around it.
                var captureSite = GetCaptureSiteName(siteName);
                screenshotManager.CaptureSectionScreenshot(panel, captureSite, 0, 0);
            }
        }
    }
}
