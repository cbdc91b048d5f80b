/*
 * Builds a flat list of report lines describing one profile's settings, section by section, and
 * turns such lists into indented plain text. BuildProfileLines calls each section builder in a
 * fixed order on one shared list. Before each section it records the list length, so that
 * ApplySectionToLines tags only that section's new lines with the settings section they belong to.
 * FormatLines renders the list as text. CreatePreview does this for many profiles, optionally
 * building test data from each profile's first example file, under one heading that carries the
 * current time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ProfileReportBuilder
{
    // Using Lazy<ComponentResourceManager> to defer resource manager creation
    private static readonly Lazy<System.ComponentModel.ComponentResourceManager> LocalizedResources = new Lazy<ComponentResourceManager>(() => new System.ComponentModel.ComponentResourceManager(typeof(ProfileOptionsEditor)));
    private static readonly Lazy<System.ComponentModel.ComponentResourceManager> FallbackResources = new Lazy<ComponentResourceManager>(() => new System.ComponentModel.ComponentResourceManager(typeof(ChangeFileProtectionControl)));

    public static List<ItemTag> BuildProfileLines(PDFShared.Classes.Profile item, bool exportPasswords, TestDataResult? testData, IEnumerable<PDFShared.Classes.Profile>? allProfiles, bool filterFolders)
    {
        var result = new List<ItemTag>();
        if (item is null)
            return result;

        // Profiles are taken from allProfiles first, then from the test data's matching profiles,
        // then from an empty sequence, so later steps never see a null collection.
        var hierarchyProfiles = allProfiles ?? testData?.GetMatchingProfiles() ?? Enumerable.Empty<PDFShared.Classes.Profile>();
        // The type test is false for null references, so this only drops null entries and gives a
        // list that the validator and subgroup steps can reuse.
        var folderLookup = hierarchyProfiles
            .Where(p => p is PDFShared.Classes.Profile)
            .ToList();

        var startIndex = result.Count;
        AppendGeneralSection(result, item, testData);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.General);

        // The example file section has no ApplySectionToLines call; its lines get their details
        // from each validator result's mode instead.
        AddExampleFileSection(result, item, folderLookup, filterFolders);
        // startIndex must be read right before each section, or the section tag would fall on
        // lines from the previous section.
        startIndex = result.Count;
        AppendMonitoredFoldersSection(result, item, exportPasswords);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.MonitoredFolders);

        startIndex = result.Count;
        AppendOcrSection(result, item);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.OcrSupport);

        startIndex = result.Count;
        AppendProcessingSchedule(result, item, testData);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.Advanced);

        startIndex = result.Count;
        BuildFilterReport(result, item, testData);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.Filter);

        startIndex = result.Count;
        WriteDataExtractionReport(result, item, testData);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.Rules);

        startIndex = result.Count;
        AddSubgroupMessages(result, item, testData, folderLookup, exportPasswords);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.FileGroup);

        startIndex = result.Count;
        AppendProfileTasks(result, item, testData, folderLookup, exportPasswords);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.Tasks);

        startIndex = result.Count;
        WriteNotificationReport(result, item);
        AddSubsequentOperationMessages(result, item);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.Subsequently);

        // Both the processing schedule lines and these lines are tagged Advanced.
        startIndex = result.Count;
        AddProfileSettingsMessages(result, item);
        ApplySectionToLines(result, startIndex, ProfileSettingsForm.SettingsSection.Advanced);

        return result;
    }

    /// <summary>
    /// Header lines are not counted, and a null input gives 0.
    /// </summary>
    public static int CountLines(IEnumerable<ItemTag> profileProps) => profileProps?.Count(x => x.GetGroup() != EntryKind.Header) ?? 0;

    public static string GetLineKindLabel(int level)
    {
        // Level 1 and level 0 have fixed labels, and any other level is formatted into a text, so
        // level 3 yields LevelIndent() with 3 filled in.
        return level switch
        {
            1 => global::LocalizedStrings.Titel(),
            0 => global::LocalizedStrings.Kapitel(),
            _ => string.Format(global::LocalizedStrings.LevelIndent(), level)
        };
    }

    public static string FormatLines(IEnumerable<ItemTag> profileProps)
    {
        var sb = new StringBuilder();
        var first = true;
        foreach (var prop in profileProps ?? Enumerable.Empty<ItemTag>())
        {
            // A blank line separates sections, but not before the very first entry, so the output
            // never starts with an empty line.
            if (prop.GetGroup() == EntryKind.Header && !first)
            {
                sb.AppendLine();
            }

            first = false;

            // Each index step adds two spaces, so an entry with index 2 is indented by four
            // spaces.
            var indent = new string(' ', prop.GetIndex() * 2);
            var prefix = prop.GetGroup() == EntryKind.Warning ? "*" : string.Empty;
            sb.AppendLine($"{indent}{prefix}{prop.GetLabel()}");
        }

        // TrimEnd drops the line break that AppendLine leaves after the last entry.
        return sb.ToString().TrimEnd();
    }

    public static string CreatePreview(IEnumerable<PDFShared.Classes.Profile> profilesToPreview, bool imagesMustBeCreated)
    {
        var sb = new StringBuilder();
        sb.AppendLine(PDFShared.Classes.AppData.AppNamePlusVersion + AdvancedPasswordManagementDataExportStrings.SettingsOverviewSeparator + PDFShared.SharedGlobalStrings.Übersicht + AdvancedPasswordManagementDataExportStrings.SettingsOverviewFrom + DateTime.Now.ToString(AdvancedPasswordManagementDataExportStrings.DateTimeStringFormat, PDFShared.Classes.AppData.OriginalCulture) + AdvancedPasswordManagementDataExportStrings.ClosingParenthesis);

        // Null profiles are dropped, and this same list is passed to every test data creation and
        // line build as the full profile set.
        var profilesList = (profilesToPreview ?? Enumerable.Empty<PDFShared.Classes.Profile>()).Where(x => x is not null).ToList();

        // The OCR provider is created only when images are needed and is shared by all profiles. A
        // null value is allowed in a using declaration, and the provider is disposed when the
        // method returns.
        using var tempOCRProvider = imagesMustBeCreated ? new PDFShared.Classes.TempOCRProvider() : null;
        foreach (var profile in profilesList)
        {
            sb.AppendLine();
            sb.AppendLine(new string('=', 72));

            TestDataResult? testData = null;
            if (imagesMustBeCreated)
            {
                // Entries that end in a backslash are folders, not files, so the first real file
                // is used. Null and empty entries are skipped before the last character is indexed.
                var exampleFile = profile.ExampleFiles?.FirstOrDefault(x => !string.IsNullOrEmpty(x) && x[^1] != '\\');
                if (exampleFile is not null)
                {
                    try
                    {
                        // If creation fails, the error is logged and a message line is written,
                        // and the profile is still listed below with null test data.
                        testData = TestDataResult.Create(profile, exampleFile, tempOCRProvider, null, profilesList);
                    }
                    catch (Exception ex)
                    {
                        PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
                        // The inner exception's message is preferred, because it is usually the
                        // more specific one.
                        sb.AppendLine(AdvancedPasswordManagementDataExportStrings.ErrorIndentMarker + PDFShared.SharedGlobalStrings.VorschauNichtMöglich + AdvancedPasswordManagementDataExportStrings.SettingsOverviewFrom + (ex.InnerException ?? ex).Message);
                    }
                }
            }

            // Previews always pass true for exportPasswords and false for filterFolders.
            sb.AppendLine(FormatLines(BuildProfileLines(profile, true, testData, profilesList, false)));
        }

        return sb.ToString();
    }

    private static void AddExampleFileSection(List<ItemTag> result, PDFShared.Classes.Profile profile, List<PDFShared.Classes.Profile> allFolders, bool filterFolders)
    {
        List<FolderTaskSpec> folderItems;
        try
        {
            // Any exception from the validator is logged and the whole section is left out, so one
            // bad profile does not stop the rest of the report.
            folderItems = RuleValidator.Validate(profile, allFolders, filterFolders)
                .Where(x => x is not null)
                .ToList();
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
            return;
        }

        // When there are no results, no header is written, so an empty section leaves no trace.
        if (folderItems.Count == 0)
            return;

        AddHeaderLine(result, string.Format(global::LocalizedStrings.LocalizedString38(), folderItems.Count));

        // The header takes the first result's mode, so selecting the header leads to the same
        // place as its first line.
        result[result.Count - 1].SetDetails(folderItems[0].GetMode());

        foreach (var item in folderItems)
        {
            // Each result becomes a level 1 warning line, which FormatLines prints with a leading
            // asterisk. The label is flattened so that a multi-line label does not break the
            // indentation.
            AddWarningLine(result, 1, FlattenToSingleLine(item.GetLabel()));
            result[result.Count - 1].SetDetails(item.GetMode());
        }
    }

    private static void ApplySectionToLines(List<ItemTag> result, int startIndex, ProfileSettingsForm.SettingsSection section)
    {
        for (var i = startIndex; i < result.Count; i++)
        {
            // Lines that already have details keep them, and the rest get the section with index
            // -1 and false.
            result[i].SetDetails(result[i].GetDetails() ?? new ItemWithIndex(section, -1, false));
        }
    }

    /// <summary>
    /// Headers are always level 0, which is what FormatLines tests for when it adds blank lines.
    /// </summary>
    private static void AddHeaderLine(List<ItemTag> result, string title) => result.Add(new ItemTag(EntryKind.Header, 0, title));
    private static void AddInfoLine(List<ItemTag> result, int level, string title) => result.Add(new ItemTag(EntryKind.Info, level, title));
    private static void AddWarningLine(List<ItemTag> result, int level, string title) => result.Add(new ItemTag(EntryKind.Warning, level, title));
    private static void AddErrorLine(List<ItemTag> result, int level, string title) => result.Add(new ItemTag(EntryKind.Error, level, title));
    private static void AddDetailLine(List<ItemTag> result, int level, string title) => result.Add(new ItemTag(EntryKind.Detail, level, title));

    /// <summary>
    /// A preview needs test data that is present and readable.
    /// </summary>
    private static bool IsPreviewAvailable(TestDataResult testData) => testData is not null && testData.IsReadable();
}
