/*
 * Builds the lines of a profile report for three sections: the general settings with the example
 * file's state, the monitored folders, and OCR support. Each method appends ItemTag entries to the
 * caller's shared list through AddHeaderLine, AddInfoLine, AddWarningLine and AddDetailLine, using
 * level 1 for lines under a header. The order in which the caller runs these methods sets the
 * order of the sections in the list. A missing General or MonitoredFolders object is replaced by a
 * default instance, while a missing OcrSupport object is reported as disabled.
 */
using System.Linq;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ProfileReportBuilder
{
    static void AppendGeneralSection(System.Collections.Generic.List<ItemTag> entries, PDFShared.Classes.Profile profile, ExampleFileInfo exampleFile)
    {
        // Falling back to a new default General keeps the later reads of Active, CreationTime,
        // Name and Comment from dereferencing null.
        var general = profile.General ?? new PDFShared.Classes.General();

        string zeTime;

        if (!general.Active)
        {
            zeTime = global::LocalizedStrings.InactiveText();
        }
        else
        {
            // A CreationTime of DateTime.MinValue counts as unset and is shown as a fixed resource
            // text. Any other value is formatted with a resource format string under
            // AppData.OriginalCulture.
            var creationDate = general.CreationTime != System.DateTime.MinValue ? general.CreationTime.ToString(StringResources.Get(25301464), PDFShared.Classes.AppData.OriginalCulture) : StringResources.Get(25302848);
            zeTime = string.Format(global::LocalizedStrings.ActiveSinceFormat(), creationDate);
        }

        AddHeaderLine(entries, $"{(global::LocalizedStrings.ProfileLabel())}{StringResources.Get(25305035)}{general.Name}{StringResources.Get(25303781)}{zeTime}{StringResources.Get(25303772)}");

        if (!string.IsNullOrWhiteSpace(general.Comment))
        {
            AddInfoLine(entries, 1, global::LocalizedStrings.CommentLabel() + StringResources.Get(25305035) + general.Comment.Trim());
        }

        // With no example file, the section ends after the header and any comment line, and no
        // entry is given ExampleFiles details.
        if (exampleFile == null)
        {
            return;
        }

        // An inactive example file takes precedence over any error message. Page and character
        // counts appear only when the file is active and its error message is null.
        if (!exampleFile.GetIsActive())
        {
            AddWarningLine(entries, 1, string.Format(global::LocalizedStrings.LocalizedString58(), exampleFile.GetSourcePath()));
        }
        else if (exampleFile.GetErrorMessage() != null)
        {
            AddWarningLine(entries, 1, string.Format(global::LocalizedStrings.LocalizedString59(), exampleFile.GetErrorMessage()));
        }
        else
        {
            var infoblocks = new System.Collections.Generic.List<string>
            {
                string.Format(global::LocalizedStrings.LocalizedString54(), exampleFile.GetPageCount(), exampleFile.GetCharacterCount())
            };
            // Any text layer state other than these three adds nothing beyond the page and
            // character counts.
            switch (exampleFile.GetTextLayerState())
            {
                case PDFShared.Classes.OcrRecommendationHelper.TextLayerStates.HardlyAny:
                    infoblocks.Add(global::LocalizedStrings.LocalizedString55());
                    break;
                case PDFShared.Classes.OcrRecommendationHelper.TextLayerStates.WrongLanguage:
                    infoblocks.Add(global::LocalizedStrings.LocalizedString57());
                    break;
                case PDFShared.Classes.OcrRecommendationHelper.TextLayerStates.Usable:
                    infoblocks.Add(global::LocalizedStrings.TextLayerOkText());
                    break;
            }

            AddDetailLine(entries, 1, 
                $"{(global::LocalizedStrings.LocalizedString50())}{StringResources.Get(25305035)}{System.IO.Path.GetFileName(exampleFile.GetSourcePath())}{StringResources.Get(25303781)}{string.Join(StringResources.Get(25305044), infoblocks)}{StringResources.Get(25303772)}");
        }

        // Marks the most recently appended entry, which is whichever warning or detail line the
        // branches above just added, with an ItemWithIndex for the ExampleFiles settings section
        // and index -1.
        entries[entries.Count - 1].SetDetails(new ItemWithIndex(ProfileSettingsForm.SettingsSection.ExampleFiles, -1, false));
    }

    static void AppendMonitoredFoldersSection(System.Collections.Generic.List<ItemTag> entries, PDFShared.Classes.Profile profile, bool checkWritable)
    {
        var monitoredFolders = profile.MonitoredFolders ?? new PDFShared.Classes.MonitoredFolders();

        // A null path list becomes empty and blank entries are dropped, so the header count
        // reflects only real paths. For example, ["C:\In", "", " "] yields a count of 1.
        var pathes = (monitoredFolders.Paths ?? new System.Collections.Generic.List<string>()).Where(a => !string.IsNullOrWhiteSpace(a)).ToList();

        var searchOption = monitoredFolders.IncludingSubFolders ? global::LocalizedStrings.IncludingSubFoldersText() : global::LocalizedStrings.WithoutSubFoldersText();

        AddHeaderLine(entries, $"{(global::LocalizedStrings.MonitoredFoldersLabel())}{StringResources.Get(25303781)}{pathes.Count}{StringResources.Get(25305044)}{searchOption}{StringResources.Get(25303772)}");

        // With no usable paths, a single warning follows the header and no per-folder lines are
        // added.
        if (pathes.Count == 0)
        {
            AddWarningLine(entries, 1, global::LocalizedStrings.NoMonitoredFoldersText());

            return;
        }

        foreach (string hotFolder in pathes)
        {
            // The writable check runs only when checkWritable is true. A folder is flagged only
            // when the result equals false; otherwise it is listed as a plain info line.
            if (checkWritable && RunWritableCheckWithTimeout(hotFolder) == false)
            {
                AddWarningLine(entries, 1, hotFolder + StringResources.Get(25303781) + global::LocalizedStrings.FolderNotWritableText() + StringResources.Get(25303772));
            }
            else
            {
                AddInfoLine(entries, 1, hotFolder);
            }
        }
    }

    static void AppendOcrSection(System.Collections.Generic.List<ItemTag> entries, PDFShared.Classes.Profile profile)
    {
        var ocrSupport = profile.OcrSupport;

        // A null or inactive OcrSupport produces only the disabled header and returns early, so
        // the platform warning below is never shown for it.
        if (ocrSupport == null || ocrSupport.Active == false)
        {
            AddHeaderLine(entries, PDFShared.SharedGlobalStrings.OcrUnterstützung + StringResources.Get(25305035) + global::LocalizedStrings.DisabledText());

            return;
        }

        AddHeaderLine(entries, $"{PDFShared.SharedGlobalStrings.OcrUnterstützung}{StringResources.Get(25305035)}{(global::LocalizedStrings.EnabledText())}{StringResources.Get(25303781)}{ocrSupport.GetOcrSettings().PrimaryLanguage}{StringResources.Get(25303772)}");

        // Text layer handling values other than these two add no info line.
        if (ocrSupport.TextLayerHandling == PDFShared.Classes.OcrSupport.TextLayerHandlings.RecognizeAll)
        {
            AddInfoLine(entries, 1, global::LocalizedStrings.LocalizedText66());
        }
        else if (ocrSupport.TextLayerHandling == PDFShared.Classes.OcrSupport.TextLayerHandlings.AddTextFromImages)
        {
            AddInfoLine(entries, 1, global::LocalizedStrings.TextLayerCheckedText());
        }

        // When OCR is active, this warning is added whatever the handling mode, as long as native
        // components are unsupported.
        if (PDFShared.Classes.WindowsVersionSupport.SupportsNativeComponents == false)
        {
            AddWarningLine(entries, 1, PDFShared.Classes.WindowsVersionSupport.GetTextRecognitionUnavailableMessage());
        }
    }
}
