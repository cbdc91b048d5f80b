/*
 * Builds report lines about a profile and one analysed file by passing text, with an indent level,
 * to the Add*Line helpers for a shared List<ItemTag>. ReportFileAcrossProfiles checks a folder
 * against the profile's own monitored folders and names other profiles whose folders match it.
 * WriteProfileDetectionReport, WriteDataExtractionReport and WriteNotificationReport each add one
 * section, built from a FileAnalysis or from the profile's settings. Small helpers replace
 * placeholders, read a directory name without throwing, unwrap a marked display value and collapse
 * text to a single line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

public static partial class ProfileReportBuilder
{
    /// <summary>
    /// Reports how folderPath relates to profiles. It adds a warning or an error when the profile
    /// itself already monitors the path. It then adds one line naming every other profile that
    /// ProfileFolderMatcher matches, and asDetail picks detail style over info style for that line.
    /// </summary>
    private static void ReportFileAcrossProfiles(List<ItemTag> entries, PDFShared.Classes.Profile profile, List<PDFShared.Classes.Profile> allProfiles, string folderPath, int level, bool asDetail)
    {
        // The matcher holds the reference profile and the path, so MatchesOtherProfileFolder can
        // serve directly as the Where predicate below.
        var matcher = new ProfileFolderMatcher();
        matcher.ReferenceProfile = profile;
        matcher.FolderPath = folderPath;

        // The trimmed value is written back into the matcher, so later matching sees the same path
        // as these checks; a null path becomes empty.
        matcher.FolderPath = (matcher.FolderPath ?? string.Empty).Trim();
        // A blank path, or one still holding the [:ZEIT_SUBORDNER:] token, ends the method with no
        // lines added.
        if (matcher.FolderPath.Length == 0 || matcher.FolderPath.Contains("[:ZEIT_SUBORDNER:]"))
            return;

        if (IsPathMonitored(matcher.ReferenceProfile.MonitoredFolders, matcher.FolderPath))
        {
            // When the path is already watched, TreatRecurringFilesAsNew turns the error into a
            // warning; a missing General section counts as false.
            if (matcher.ReferenceProfile.General?.TreatRecurringFilesAsNew ?? false)
                AddWarningLine(entries, level, global::LocalizedStrings.LocalizedString23());
            else
                AddErrorLine(entries, level, global::LocalizedStrings.FolderAlreadyMonitoredText());
        }

        // A null allProfiles counts as empty. Matches are sorted by name with current-culture
        // rules and then mapped to labels. The ??= stores each DelegateCache delegate in a static
        // field the first time, and later calls reuse it.
        var otherProfiles = (allProfiles ?? new List<PDFShared.Classes.Profile>())
            .Where(matcher.MatchesOtherProfileFolder)
            .OrderBy(DelegateCache.ProfileNameSelector ??= DelegateCache.Instance.GetProfileName, StringComparer.CurrentCulture)
            .Select(DelegateCache.ProfileKeySelector ??= DelegateCache.Instance.FormatProfileLabel)
            .ToList();

        // No other matching profile means no line at all.
        if (otherProfiles.Count == 0)
            return;

        // All labels are joined with "; " into the single format argument of LocalizedString21.
        var message = string.Format(global::LocalizedStrings.LocalizedString21(), string.Join("; ", otherProfiles));
        if (asDetail)
            AddDetailLine(entries, level, message);
        else
            AddInfoLine(entries, level, message);
    }

    /// <summary>
    /// True when folderPath equals any non-blank monitored path, or lies beneath one while
    /// IncludingSubFolders is set; a null folders object or a null path list gives false.
    /// </summary>
    private static bool IsPathMonitored(MonitoredFolders monitoredFolders, string folderPath)
    {
        if (monitoredFolders?.Paths == null)
            return false;

        foreach (var monitoredPath in monitoredFolders.Paths.Where(DelegateCache.NonEmptyFilter ??= DelegateCache.Instance.IsNonBlank))
        {
            // An exception from either comparison is swallowed for that path only, and the loop
            // moves on to the next one.
            try
            {
                if (SubFolderHelper.FolderPathsEqual(folderPath, monitoredPath))
                    return true;

                if (monitoredFolders.IncludingSubFolders &&
                    SubFolderHelper.FolderPathIsWithin(folderPath, monitoredPath))
                {
                    return true;
                }
            }
            catch { }
        }
        return false;
    }

    /// <summary>
    /// Applies property placeholders from the PDF info and process date, then data placeholders
    /// from the extraction results, then the [:ZAEHLER:] token; null text starts as empty.
    /// </summary>
    private static string ReplacePlaceholders(string text, FileAnalysis analysis)
    {

        text = PDFShared.Classes.PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(text ?? string.Empty,
            analysis.GetPdfInfo(),
            analysis.GetProcessDate());
        text = PDFShared.Classes.DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(text,
            analysis.GetExtractionResults());

        // A negative page count leaves [:ZAEHLER:] untouched; with a count of 3, every [:ZAEHLER:]
        // becomes "3".
        if (analysis.GetPageCount() >= 0)
            text = text.Replace("[:ZAEHLER:]", analysis.GetPageCount().ToString());

        return text;
    }

    /// <summary>
    /// Gives an empty string instead of null or an exception, for example for a root path, where
    /// Path.GetDirectoryName returns null.
    /// </summary>
    private static string GetDirectoryNameSafe(string filePath)
    {
        try { return Path.GetDirectoryName(filePath) ?? string.Empty; }
        catch { return string.Empty; }
    }

    /// <summary>
    /// Writes nothing outside bulk mode. Otherwise one of four texts, chosen by candidate presence
    /// and filter match, opens the section. Numbered candidates follow at level 2, then warnings
    /// and errors about the filter match and skipped profiles.
    /// </summary>
    private static void WriteProfileDetectionReport(List<ItemTag> entries, PDFShared.Classes.Profile profile, FileAnalysis analysis)
    {
        if (!analysis.GetIsBulkMode())
            return;

        if (analysis.GetProfileCandidates().Count == 0)
            AddDetailLine(entries, 1, analysis.GetIsFilterMatch() ?
                global::LocalizedStrings.LocalizedString07() :
                global::LocalizedStrings.LocalizedString08());
        else
        {
            AddDetailLine(entries, 1, analysis.GetIsFilterMatch() ?
                global::LocalizedStrings.LocalizedString05() :
                global::LocalizedStrings.ProfileCandidatesText());

            var ruleNumber = 0;
            // Numbering follows the order from GetOrderedCandidates, starting at 1.
            foreach (var plan in analysis.GetOrderedCandidates(profile))
            {
                ruleNumber++;
                var line = $"{ruleNumber}. Regel: {plan.GetName()}";
                if (plan.GetDryRun())
                    line += " FEHLGESCHLAGEN: " + global::LocalizedStrings.DryRunText();
                else
                    line += " NO MATCH " + (plan.GetTaskTypes().Count > 0 ? string.Join("; ", plan.GetTaskTypes()) : global::LocalizedStrings.NoTaskTypesText());
                if (plan.GetStopProcessing())
                    line += " CASE SENSITIVE MODE " + global::LocalizedStrings.LocalizedString10();
                AddDetailLine(entries, 2, line);
            }
        }

        // Path warnings and per-path errors appear only on a filter match; each null path is
        // skipped.
        if (analysis.GetIsFilterMatch())
        {
            if (analysis.GetFirstValidPath() != null)
                AddWarningLine(entries, 1, string.Format(global::LocalizedStrings.LocalizedString04(), analysis.GetFirstValidPath()));

            if (analysis.GetFirstUnprocessedPath() != null)
                AddWarningLine(entries, 1, string.Format(global::LocalizedStrings.LocalizedString11(), analysis.GetFirstUnprocessedPath()));

            foreach (var error in analysis.GetEligibleCandidatePaths())
                AddErrorLine(entries, 1, string.Format(global::LocalizedStrings.LocalizedString12(), error));
        }

        if (analysis.GetSkippedProfileCount() > 0)
            AddErrorLine(entries, 1, string.Format(global::LocalizedStrings.LocalizedString43(), analysis.GetSkippedProfileCount()));
    }

    /// <summary>
    /// Trims the text, then returns the inner part of a value shaped as noText followed by [| ...
    /// |]. A bare noText, compared case-insensitively, becomes LocalizedString63, and anything else
    /// is returned trimmed.
    /// </summary>
    private static string UnwrapDisplayValue(string text)
    {
        text = (text ?? string.Empty).Trim();
        var noText = PDFShared.SharedGlobalStrings.Nein;

        if (text.StartsWith(noText + "[|", StringComparison.OrdinalIgnoreCase)
            && text.EndsWith("|]"))
        {
            // Strips the "<noText>[|" prefix (noText.Length + 2 chars) and the trailing "|]" (2
            // chars), hence length minus noText.Length minus 4 keeps the text between the markers;
            // e.g. noText "Nein", "Nein[|abc|]" gives "abc".
            return text.Substring(noText.Length + 2, text.Length - noText.Length - 4).Trim();
        }

        if (string.Equals(text, noText, StringComparison.OrdinalIgnoreCase))
            return global::LocalizedStrings.LocalizedString63();

        return text;
    }

    /// <summary>
    /// Adds a header carrying the rule count, then one line per extraction rule, labelled by the
    /// rule's name and data type description. Without a preview, only the label is shown.
    /// </summary>
    private static void WriteDataExtractionReport(List<ItemTag> entries, PDFShared.Classes.Profile profile, FileAnalysis analysis)
    {
        var rules = profile.ExtractionRules?.Items ?? new List<DataExtractionRule>();

        AddHeaderLine(entries, $"{(global::LocalizedStrings.DataExtractionHeaderText())}[|{rules.Count}|]");

        if (rules.Count == 0)
            AddInfoLine(entries, 1, global::LocalizedStrings.NoneText());

        // Computed once before the loop because the answer is the same for every rule.
        var previewAvailable = IsPreviewAvailable(analysis);
        foreach (var rule in rules)
        {
            var resultMatcher = new ProfileReportBuilder.ResultRuleMatcher();
            resultMatcher.Rule = rule;

            var ruleLabel = resultMatcher.Rule.General.Name + "[|" + PDFShared.Classes._Data.DataType.GetTypesDescription(resultMatcher.Rule.General.DataType.Type) + "|]";
            if (!previewAvailable)
            {
                AddInfoLine(entries, 1, ruleLabel);
                continue;
            }

            var ruleResults = analysis.GetExtractionResults().Where(resultMatcher.MatchesRule).ToList();
            // Prefers the first result that HasResultValue accepts and falls back to the first
            // matching result; this stays null when no result matched.
            var result = ruleResults.FirstOrDefault(ProfileReportBuilder.DelegateCache.ExtractionResultFilter ??= ProfileReportBuilder.DelegateCache.Instance.HasResultValue) ??
                ruleResults.FirstOrDefault();

            // A non-empty value is shown flattened, and an empty value allowed by option shows
            // LocalizedString64. Anything else, including no result, becomes a warning with
            // LocalizedString63, plus the error text inside [| |] when there is one.
            if (result != null && !string.IsNullOrEmpty(result.Value))
                AddDetailLine(entries, 1, ruleLabel + "[|color|]" + FlattenToSingleLine(result.Value));
            else if (result != null && result.IsEmptyByOption)
                AddDetailLine(entries, 1, ruleLabel + "[|color|]" + global::LocalizedStrings.LocalizedString64());
            else
            {
                var errorText = FlattenToSingleLine(result?.ErrorMessage ?? string.Empty);
                AddWarningLine(entries, 1, ruleLabel + "[|color|]" + global::LocalizedStrings.LocalizedString63() + (errorText.Length > 0 ? "[|" + errorText + "|]" : string.Empty));
            }
        }

        // The data read error is added once after all rules, and only when a preview was
        // available.
        if (previewAvailable && !string.IsNullOrWhiteSpace(analysis.GetDataReadError()))
            AddWarningLine(entries, 1, PDFShared.SharedGlobalStrings.VorschauNichtMöglich + "[|" + FlattenToSingleLine(analysis.GetDataReadError()));
    }

    /// <summary>
    /// Null becomes empty, "[-" becomes "[|", and CR and LF each become a space before trimming;
    /// "a\r\nb" gives "a  b".
    /// </summary>
    private static string FlattenToSingleLine(string text)
    {
        return (text ?? string.Empty).Replace("[-", "[|").Replace('\n', ' ').Replace('\r', ' ').Trim();
    }

    /// <summary>
    /// Writes a notifications header and offers one line per notification kind to
    /// AppendCheckedValueLine. State goes by ref, so any change to AnyAdded is visible to the final
    /// check, which adds a NoneText line when AnyAdded is still false.
    /// </summary>
    private static void WriteNotificationReport(List<ItemTag> entries, PDFShared.Classes.Profile profile)
    {
        var state = new ProfileReportBuilder.ExportState();
        state.Entries = entries;

        // A missing Notification section is read as a new default instance.
        var notification = profile.Notification ?? new Notification();
        AddHeaderLine(state.Entries, global::LocalizedStrings.NotificationsHeaderText());

        state.AnyAdded = false;

        AppendCheckedValueLine(notification.NotifyOnSuccess, global::LocalizedStrings.NotifyOnSuccessText(), notification.RecipientsOnSuccess, ref state);

        AppendCheckedValueLine(notification.NotifyOnError, global::LocalizedStrings.NotifyOnErrorText(), notification.RecipientsOnError, ref state);

        AppendCheckedValueLine(notification.NotifyOnNoMatch, global::LocalizedStrings.NotifyOnNoMatchText(), notification.RecipientsOnNoMatch, ref state);

        AppendCheckedValueLine(notification.NotifyOnNoFurtherRetries, global::LocalizedStrings.NotifyOnNoFurtherRetriesText(), notification.RecipientsOnNoFurtherRetries, ref state);

        AppendCheckedValueLine(notification.NotifyOnPartialProcessing, global::LocalizedStrings.NotifyOnPartialProcessingText(), notification.RecipientsOnPartialProcessing, ref state);

        // Inactivity is listed only when enabled with a mode other than Off. Custom uses the
        // profile's own day count and any other mode uses the global ProfileInactivityDays; Custom
        // with 5 days formats 5 into NotifyOnInactivityText.
        if (notification.NotifyOnInactivity && notification.InactivityMode != Notification.InactivityModes.Off)
        {
            var inactivityDays = notification.InactivityMode == Notification.InactivityModes.Custom ?
                notification.InactivityDays : PDFShared.Classes._Options.Options.Instance.Processing.ProfileInactivityDays;
            AppendCheckedValueLine(true, string.Format(global::LocalizedStrings.NotifyOnInactivityText(), inactivityDays), notification.RecipientsOnInactivity, ref state);
        }

        if (!state.AnyAdded)
            AddInfoLine(state.Entries, 1, global::LocalizedStrings.NoneText());
    }
}
