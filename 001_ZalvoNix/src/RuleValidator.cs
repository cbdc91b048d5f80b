/*
 * Checks one profile for configuration problems and collects them as FolderTaskSpec entries.
 * Validate runs its checks in a fixed order, and each check adds at most one finding. A finding
 * holds a warning code, a long text, a short text and an ItemWithIndex target. The target names
 * the settings section to open and, for tasks, the task index. Checks that compare profiles use
 * one list built from allProfiles, in which this profile appears exactly once. The private text
 * helpers cut localized messages down to a first line or first sentence for the short text, and
 * RemoveTrailingNoteLine drops a final note line from the long text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using ZalvoNix.Settings.Forms.Profiles;

public static class RuleValidator
{
    /// <summary>Returns the warnings for the given profile: filters referencing deleted or invalid rules, missing folders, example files and tasks, overwrite risks, overlapping and stopping profiles, OCR conflicts and network drives the service cannot resolve.
    /// <paramref name="isCrossProfile"/> skips the checks for a missing monitored folder and a missing active task.</summary>
    public static List<FolderTaskSpec> Validate(PDFShared.Classes.Profile profile, IEnumerable<PDFShared.Classes.Profile> allProfiles, bool isCrossProfile)
    {
        // This is the only list returned, so a null profile yields an empty list instead of an
        // exception.
        List<FolderTaskSpec> etValidationFindings = new();
        if (profile == null)
        {
            return etValidationFindings;
        }

        // Replacing missing sections with empty lists lets every later check run on a partly
        // filled profile without its own null checks.
        List<DataExtractionRule> extractionRules = profile.ExtractionRules?.Items ?? new List<DataExtractionRule>();
        List<PDFShared.Classes.ExtractionResultFilterItem> etFilterItems = profile.Filter?.PDF_ExtractionResult?.Items ?? new List<PDFShared.Classes.ExtractionResultFilterItem>();
        List<TaskSettings> tasks = profile.Tasks?.List ?? new List<TaskSettings>();

        // Both filter findings reuse this target with index -1 and a true third argument, where
        // every other target passes false.
        ItemWithIndex filterTarget = new ItemWithIndex(ProfileSettingsForm.SettingsSection.Filter, -1, true);

        // active filter items referencing extraction rules that no longer exist
        if (etFilterItems.Any(item => item.GetIsActive() && !extractionRules.Any(rule => rule.General.Id == item.RuleId)))
        {
            // The full localized string is the long text and its first line is the short text.
            etValidationFindings.Add(new(
                ProfileWarningCode.FilterReferencesDeletedRule,
                SharedGlobalStrings.FilterVerweistAufGelöschteRegel,
                GetFirstLine(SharedGlobalStrings.FilterVerweistAufGelöschteRegel),
                filterTarget,
                true));
        }

        // filter items whose rule group references a sequential number
        foreach (PDFShared.Classes.ExtractionResultFilterItem etFilterItem in etFilterItems)
        {
            // Unlike the deleted-rule check above, inactive items are examined too, and items
            // whose rule Id no longer exists are skipped here.
            DataExtractionRule etFilterRule = extractionRules.FirstOrDefault(rule => rule.General.Id == etFilterItem.RuleId);
            if (etFilterRule != null && DataExtractionManager.GetGroupReferencesSequentialNumber(extractionRules, etFilterRule.General.Name))
            {
                string etMessage = string.Format(SharedGlobalStrings.FilterRegelFortlaufendeNummerUnzulässig, etFilterRule.General.Name);
                etValidationFindings.Add(new(
                    ProfileWarningCode.FilterReferencesSequentialNumber,
                    etMessage,
                    etMessage,
                    filterTarget,
                    true));
                // Only the first offending rule is named, so this check adds at most one finding
                // however many items qualify.
                break;
            }
        }

        // Cross-profile validation leaves out the folder check here and the active-task check
        // further down.
        if (!isCrossProfile)
        {
            // no monitored folder
            if (!(profile.MonitoredFolders?.Paths ?? new List<string>()).Any(folder => !string.IsNullOrWhiteSpace(folder)))
            {
                // A list holding only blank or whitespace entries, such as ["", " "], counts as
                // having no monitored folder.
                etValidationFindings.Add(new(
                    ProfileWarningCode.NoMonitoredFolder,
                    LocalizedStrings.NoMonitoredFolder(),
                    LocalizedStrings.NoMonitoredFolder(),
                    new ItemWithIndex(ProfileSettingsForm.SettingsSection.MonitoredFolders, -1, false),
                    true));
            }
        }

        // extraction rules without an example file
        if (profile.ExtractionRules?.Items?.Any() == true)
        {
            // As with folders, example file entries that are blank or whitespace do not count.
            if (!(profile.ExampleFiles ?? new List<string>()).Any(file => !string.IsNullOrWhiteSpace(file)))
            {
                etValidationFindings.Add(new(
                    ProfileWarningCode.RulesWithoutExampleFiles,
                    LocalizedStrings.ExampleFileMissingHint(),
                    LocalizedStrings.ExampleFileMissingHint(),
                    new ItemWithIndex(ProfileSettingsForm.SettingsSection.ExampleFiles, -1, false),
                    true));
            }
        }

        // a delete task ahead of active tasks
        int deleteTaskIndex = TaskOrderHints.FindDeleteBeforeActiveTasks(tasks);
        // A negative index means no delete task precedes an active task.
        if (deleteTaskIndex >= 0)
        {
            // The index goes into the message 1-based, so a delete task at index 2 is shown as
            // task 3, while the target keeps the 0-based index.
            string etHelp = RemoveTrailingNoteLine(string.Format(LocalizedStrings.LocalizedString49(), deleteTaskIndex + 1, TaskOrderHints.GetActiveTasksAfterDelete(tasks, deleteTaskIndex)));
            etValidationFindings.Add(new(
                ProfileWarningCode.DeleteBeforeTasks,
                etHelp,
                GetFirstLine(etHelp),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.Tasks, deleteTaskIndex, false),
                false));
        }

        // an active task overwrites the original file
        bool etPrimaryProfile = tasks.Any(task => task.Active
            && ((task as IStorageManager)?.StorageManager?.OverwriteOriginal == true
                || (task as TaskSettingsPrint)?.PrintSettings?.PrintToFileStorage?.OverwriteOriginal == true));
        // etPrimaryProfile is true when any active task overwrites the original, either through
        // its storage manager or through print-to-file storage; both this warning and the
        // reprocess warning need it.
        if ((profile.General?.TreatRecurringFilesAsNew ?? false) && etPrimaryProfile)
        {
            etValidationFindings.Add(new(
                ProfileWarningCode.RecurringFilesAndOverwrite,
                LocalizedStrings.RecurringFilesAsNewOverwriteHint(),
                GetFirstSentence(LocalizedStrings.RecurringFilesAsNewOverwriteHint()),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.Advanced, -1, false),
                true));
        }

        // reprocessing a file together with an overwriting task
        if ((profile.General?.ReprocessFile ?? false) && etPrimaryProfile)
        {
            // This finding points at the same Advanced section as the recurring-files warning, so
            // both can appear together.
            etValidationFindings.Add(new(
                ProfileWarningCode.ReprocessAndOverwrite,
                LocalizedStrings.ReprocessResetsFileHint(),
                GetFirstSentence(LocalizedStrings.ReprocessResetsFileHint()),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.Advanced, -1, false),
                true));
        }

        // checked file group rules that no extraction rule defines, neither by id nor by name
        List<string> undefinedFileGroupOrderRules = (profile.FileGroup?.CheckedRuleInfos ?? new List<RuleInfo>())
            .Where(ruleInfo => !extractionRules.Any(rule => rule.General.Id == ruleInfo.ID)
                            && !extractionRules.Any(rule => rule.General.Name == ruleInfo.Name))
            .Select(ruleInfo => ruleInfo.Name)
            .ToList();
        // A checked rule counts as defined if any extraction rule matches it by Id or by name. For
        // example, a rule renamed after being checked still matches through its Id.
        if (undefinedFileGroupOrderRules.Count > 0)
        {
            // The short text joins names with CRLF after a single line break. The long text uses
            // Environment.NewLine with an empty line before the names.
            string etRuleNames = string.Join("\r\n", undefinedFileGroupOrderRules);
            etValidationFindings.Add(new(
                ProfileWarningCode.FileGroupOrphanedPlaceholders,
                LocalizedStrings.UndefinedFileGroupRules()
                    + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, undefinedFileGroupOrderRules),
                LocalizedStrings.UndefinedFileGroupRules()
                    + Environment.NewLine + etRuleNames,
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.FileGroup, -1, false),
                true));
        }

        // Profiles without General, and any copy sharing this profile's Id, are dropped before the
        // current instance is appended. The list therefore holds this profile once, in its current
        // state.
        List<PDFShared.Classes.Profile> etProfiles = (allProfiles ?? Enumerable.Empty<PDFShared.Classes.Profile>())
            .Where(other => other?.General != null && other.General.Id != profile.General?.Id)
            .ToList();
        etProfiles.Add(profile);

        // a monitored folder shared by several active profiles without filters
        if (PDFShared.Classes._Options.Options.Instance?.Other?.CheckMonitoredFoldersForOverlappingWhenSaving ?? false)
        {
            // Folder keys are compared ordinally and ignoring case, so "C:\In" and "c:\in" are one
            // folder, but paths are not otherwise normalized.
            Dictionary<string, HashSet<string>> etOwnersByFolder = new(StringComparer.OrdinalIgnoreCase);

            // Only active profiles with at least one extraction rule and zero filters own a
            // folder. A null Filter makes the comparison false, so such profiles are left out.
            foreach (PDFShared.Classes.Profile etOtherProfile in etProfiles.Where(other => other.General.Active
                && other.Filter?.GetTotalFilterCount() == 0
                && other.ExtractionRules?.Items?.Any() == true))
            {
                foreach (string etOtherFolder in etOtherProfile.MonitoredFolders?.Paths ?? new List<string>())
                {
                    if (string.IsNullOrWhiteSpace(etOtherFolder))
                    {
                        continue;
                    }
                    if (!etOwnersByFolder.TryGetValue(etOtherFolder, out HashSet<string> etOwners))
                    {
                        // Owners are stored by profile name, so two profiles with the same name
                        // count as one owner.
                        etOwnersByFolder[etOtherFolder] = etOwners = new HashSet<string>();
                    }
                    etOwners.Add(etOtherProfile.General.Name);
                }
            }

            // Only the first folder with more than one owner is reported. This profile is flagged
            // even if it does not qualify itself, as long as two other qualifying profiles share
            // one of its folders.
            string etFolderWithOverlap = (profile.MonitoredFolders?.Paths ?? new List<string>()).FirstOrDefault(folder => !string.IsNullOrWhiteSpace(folder) && etOwnersByFolder.TryGetValue(folder, out HashSet<string> etOwnerNames) && etOwnerNames.Count > 1);
            if (etFolderWithOverlap != null)
            {
                // Owner names are sorted and joined with CRLF into the message.
                string etMessage = string.Format(LocalizedStrings.MonitoredFolderUsedByOtherProfiles(), etFolderWithOverlap, string.Join("\r\n", etOwnersByFolder[etFolderWithOverlap].OrderBy(name => name)));
                etValidationFindings.Add(new(
                    ProfileWarningCode.FolderMonitoredBySeveralProfiles,
                    etMessage,
                    GetFirstSentence(etMessage),
                    new ItemWithIndex(ProfileSettingsForm.SettingsSection.Filter, -1, false),
                    true));
            }
        }

        if (!isCrossProfile)
        {
            // no active task
            if (!tasks.Any(task => task.Active))
            {
                etValidationFindings.Add(new(
                    ProfileWarningCode.NoActiveTask,
                    LocalizedStrings.NoActiveTask(),
                    LocalizedStrings.NoActiveTask(),
                    new ItemWithIndex(ProfileSettingsForm.SettingsSection.Tasks, -1, false),
                    true));
            }
        }

        // profiles suppressed by this profile's Stop
        List<string> etStopSuppressedProfiles = StopProfileOverlapDetector.GetProfilesSuppressedByStop(profile, etProfiles);
        // This constructor overload also takes the list of affected profile names plus a separate
        // note text and help text.
        if (etStopSuppressedProfiles.Count > 0)
        {
            // The help text appends the suppressed profile names, one per CRLF line, after the
            // localized help and line break.
            etValidationFindings.Add(new(
                ProfileWarningCode.StopSuppressesProfiles,
                string.Format(LocalizedStrings.StopProfileSuppressesOthers(), profile.General.Name),
                etStopSuppressedProfiles,
                RemoveTrailingNoteLine(LocalizedStrings.StopPostProfileTasksNotRun()),
                LocalizedStrings.StopSuppressesOthersHelp() + SharedGlobalStrings.Zeilenumbruch + string.Join("\r\n", etStopSuppressedProfiles),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.General, -1, false),
                false));
        }

        // earlier profiles whose Stop covers this profile
        List<string> etEarlierStopProfiles = StopProfileOverlapDetector.GetEarlierStopProfilesCovering(profile, etProfiles);
        // The note text combines two formatted lines that both name this profile, separated by
        // Environment.NewLine.
        if (etEarlierStopProfiles.Count > 0)
        {
            etValidationFindings.Add(new(
                ProfileWarningCode.EarlierStopProfiles,
                string.Format(LocalizedStrings.EarlierStopProfileReplaces(), profile.General.Name),
                etEarlierStopProfiles,
                string.Format(LocalizedStrings.ProfileIsEarlierInOrder(), profile.General.Name) + Environment.NewLine + string.Format(LocalizedStrings.EarlierStopProfileReturn(), profile.General.Name),
                LocalizedStrings.EarlierStopProfilesHelp() + SharedGlobalStrings.Zeilenumbruch + string.Join("\r\n", etEarlierStopProfiles),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.General, -1, false),
                false));
        }

        // secondary profiles fed by this profile's tasks
        List<string> secondaryChainProfiles = FileGroupChainDetector.GetSecondaryProfilesFedByPrimaryTasks(profile);
        // Unlike the Stop checks, this detector receives only the profile and not the combined
        // profile list.
        if (secondaryChainProfiles.Count > 0)
        {
            etValidationFindings.Add(new(
                ProfileWarningCode.FileGroupChain,
                string.Format(LocalizedStrings.FileGroupChainRestart(), profile.General.Name),
                secondaryChainProfiles,
                RemoveTrailingNoteLine(LocalizedStrings.FileGroupChainNotMonitored()),
                LocalizedStrings.FileGroupChainPartnersHelp() + Environment.NewLine + string.Join("\r\n", secondaryChainProfiles),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.FileGroup, -1, false),
                false));
        }

        // an active OCR task while OCR support is switched off
        bool ocrTaskWithoutOcrSupport = profile.OcrSupport?.Active != true
            && tasks.Any(task => task.Active && task.GetTaskType() == TaskSettings.Types.OCR);
        // OCR support counts as off unless it is explicitly active, so a missing OcrSupport
        // section together with an active OCR task triggers both OCR checks.
        if (ocrTaskWithoutOcrSupport)
        {
            // Either text filter field being non-empty is enough.
            if (!string.IsNullOrEmpty(profile.Filter?.PDF_Text) || !string.IsNullOrEmpty(profile.Filter?.PDF_TextDNC))
            {
                etValidationFindings.Add(new(
                    ProfileWarningCode.OcrTaskWithTextFilter,
                    RemoveTrailingNoteLine(LocalizedStrings.OcrTaskWithTextFilter()),
                    LocalizedStrings.OcrSupportDisabled() + SharedGlobalStrings.Zeilenumbruch + GetFirstLine(LocalizedStrings.OcrTaskWithTextFilter()),
                    new ItemWithIndex(ProfileSettingsForm.SettingsSection.OcrSupport, -1, false),
                    false));
            }
        }
        // filter items whose rule reads the document text
        if (ocrTaskWithoutOcrSupport
            && etFilterItems.Any(item =>
            {
                // The item's rule is found by Id, and then every rule with the same name is
                // searched. A name group therefore counts if any member reads the document text.
                DataExtractionRule matchedRule = extractionRules.FirstOrDefault(rule => rule.General.Id == item.RuleId);
                return matchedRule != null
                    && extractionRules.Any(rule => rule.General.Name == matchedRule.General.Name && rule.General.DataDetermination.GetSourceIsDocumentText());
            }))
        {
            etValidationFindings.Add(new(
                ProfileWarningCode.OcrTaskWithExtractionFilter,
                RemoveTrailingNoteLine(LocalizedStrings.OcrTaskWithExtractionFilter()),
                LocalizedStrings.OcrSupportDisabled() + SharedGlobalStrings.Zeilenumbruch + GetFirstLine(LocalizedStrings.OcrTaskWithExtractionFilter()),
                new ItemWithIndex(ProfileSettingsForm.SettingsSection.OcrSupport, -1, false),
                false));
        }

        // network drive letters the service cannot resolve
        PDFShared.Classes.ServiceDriveLetters.Finding unresolvableDriveFinding = PDFShared.Classes.ServiceDriveLetters.FindFirstUnresolvable(profile);
        // Only the first unresolvable drive is reported.
        if (unresolvableDriveFinding != null)
        {
            string etHint = FormatDriveFinding(unresolvableDriveFinding);
            // The full formatted hint is the long text and the drive-only message is the short
            // text. The target is the monitored folders section when the drive comes from a
            // folder, otherwise the tasks section.
            etValidationFindings.Add(new(
                ProfileWarningCode.NetworkDriveNotVisibleToService,
                etHint,
                string.Format(LocalizedStrings.NetworkDriveMissing(), unresolvableDriveFinding.Drive),
                new ItemWithIndex(unresolvableDriveFinding.IsMonitoredFolder ? ProfileSettingsForm.SettingsSection.MonitoredFolders : ProfileSettingsForm.SettingsSection.Tasks, -1, false),
                false));
        }

        return etValidationFindings;
    }

    public static string FormatDriveFinding(PDFShared.Classes.ServiceDriveLetters.Finding finding)
    {
        // A null or empty suggestion switches to the fixed no-suggestion text instead of
        // formatting an empty value.
        string etSuggestion = string.IsNullOrEmpty(finding.Suggestion)
            ? LocalizedStrings.NoDriveSuggestion()
            : string.Format(LocalizedStrings.DriveSuggestion(), finding.Suggestion);
        // The localized format receives the drive, the path and the suggestion text, in that
        // order.
        return string.Format(LocalizedStrings.DriveNotVisibleToService(), finding.Drive, finding.Path, etSuggestion);
    }

    /// <summary>Trims the text and drops its last line when that line ends with the note marker.</summary>
    public static string RemoveTrailingNoteLine(string text)
    {
        // Null becomes an empty string, and the trim removes trailing line breaks so that the last
        // break found belongs to a real last line.
        text = (text ?? string.Empty).Trim();
        int lastBreak = text.LastIndexOf('\n');
        // Only the text after the last '\n' is tested. Single-line text is never shortened, even
        // when it ends with the marker.
        if (lastBreak >= 0 && text.Substring(lastBreak + 1).Trim().EndsWith(EncodedStrings.Get(25302848)))
        {
            // The remaining text is trimmed again, which also strips a '\r' left from a CRLF
            // break.
            text = text.Substring(0, lastBreak).Trim();
        }
        return text;
    }

    private static string GetFirstLine(string text)
    {
        text = (text ?? string.Empty).Trim();
        // Searching for '\n' alone covers both LF and CRLF, because the final Trim removes a
        // trailing '\r'. For example, "A\r\nB" gives "A".
        int firstBreak = text.IndexOf('\n');
        return (firstBreak >= 0 ? text.Substring(0, firstBreak) : text).Trim();
    }

    private static string GetFirstSentence(string text)
    {
        string firstLine = GetFirstLine(text);
        // The search is ordinal and limited to the first line. A result of 0 or -1 (marker at the
        // start, or not found) returns the whole line.
        int sentenceEnd = firstLine.IndexOf(EncodedStrings.Get(25299479), StringComparison.Ordinal);
        if (sentenceEnd <= 0)
        {
            return firstLine;
        }
        // The cut keeps one character past the match start, so the marker's first character stays.
        // A match at index 10 returns 11 characters.
        return firstLine.Substring(0, sentenceEnd + 1);
    }
}
