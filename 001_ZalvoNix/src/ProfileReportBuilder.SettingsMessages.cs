/*
 * Builds report entries that describe a profile's subsequent file moves, its non-default general
 * settings and its file-group subgroups, with optional preview results for a processed group. Each
 * section appends header, info, detail, warning or error lines to the shared entries list, with an
 * indent level, so the order of the calls sets the order of the report. Setting texts come from
 * lazily loaded resource managers and fall back to the lookup key when a text is missing. Two
 * helpers check for a file or directory on a worker task and return null when the check takes
 * longer than two seconds.
 */
using PDFShared;
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

public static partial class ProfileReportBuilder
{
    /// <summary>
    /// Writes nothing unless at least one move option is enabled; otherwise it writes the header
    /// and one indented line, with its target folder, for each enabled option.
    /// </summary>
    private static void AddSubsequentOperationMessages(List<ItemTag> entries, Profile profile)
    {
        SubsequentOperations subsequentOperations = profile.SubsequentOperations;
        if (subsequentOperations == null)
            return;
        if (!subsequentOperations.MoveFilesCausingAnyErrors && !subsequentOperations.MoveFilesNotMatchingFilterCriteria)
            return;

        AddHeaderLine(entries, LocalizedStrings.SubsequentOperationsHeader());

        if (subsequentOperations.MoveFilesCausingAnyErrors)
            AddInfoLine(entries, 1, string.Format(LocalizedStrings.MoveErrorFilesFormat(), subsequentOperations.PathForFilesCausingAnyErrors));

        if (subsequentOperations.MoveFilesNotMatchingFilterCriteria)
            AddInfoLine(entries, 1, string.Format(LocalizedStrings.MoveUnmatchedFilesFormat(), subsequentOperations.PathForFilesNotMatchingFilterCriteria));
    }

    private static void AddProfileSettingsMessages(List<ItemTag> entries, Profile profile)
    {
        // A missing General block is replaced by a default-constructed one, so the checks below
        // read its default values instead of dereferencing null.
        var general = profile.General ?? new General();
        // Messages are collected first so that their count can appear in the header before any of
        // them is written.
        var messages = new List<string>();

        if (general.ExtractValuesOnlyOnce)
            messages.Add(GetLocalizedString(nameof(General.ExtractValuesOnlyOnce)));
        // The wait mode is listed only when it differs from WaitForAll.
        if (general.FileGroupWaitMode != General.FileGroupWaitModes.WaitForAll)
            messages.Add(General.GetFileGroupWaitModeDescription(general.FileGroupWaitMode));
        if (general.UseProfileProcessingSchedule)
            messages.Add(GetLocalizedString(nameof(General.UseProfileProcessingSchedule)));
        // A delay of zero or less is left out.
        if (general.DelayBeforeProcessingSeconds > 0)
            messages.Add(string.Format(LocalizedStrings.DelayBeforeProcessingFormat(), general.DelayBeforeProcessingSeconds));
        if (general.RevalidateFilterBeforeEachTask)
            messages.Add(GetLocalizedString(nameof(General.RevalidateFilterBeforeEachTask)));
        if (general.ContinueTasksAfterNotOverwritten)
            messages.Add(GetLocalizedString(nameof(General.ContinueTasksAfterNotOverwritten)));
        if (general.KeepSignedFilesUnchanged)
            messages.Add(GetLocalizedString(nameof(General.KeepSignedFilesUnchanged)));
        if (general.RetrySettings != null && general.RetrySettings.Active)
            messages.Add(GetLocalizedString(nameof(General.RetrySettings)));
        if (general.TreatRecurringFilesAsNew)
            messages.Add(GetLocalizedString(nameof(General.TreatRecurringFilesAsNew)));
        if (general.ReprocessFile)
            messages.Add(GetLocalizedString(nameof(General.ReprocessFile)));
        // A postponement is shown only when it is present and active, as its label, its value and
        // the name of its unit.
        if (general.Postponement != null && general.Postponement.PostponeProcessing)
            messages.Add(string.Format(global::LocalizedStrings.LocalizedString18(), GetLocalizedString(nameof(General.Postponement)), general.Postponement.Value, Postponement.GetUnitName(general.Postponement.Unit)));

        var notification = profile.Notification;
        // Off adds nothing, Default adds a fixed text, and any other mode adds the configured
        // number of inactivity days.
        if (notification != null && notification.InactivityMode != Notification.InactivityModes.Off)
            messages.Add(notification.InactivityMode == Notification.InactivityModes.Default ? LocalizedStrings.InactivityAlwaysText() : string.Format(LocalizedStrings.InactivityDaysFormat(), notification.InactivityDays));

        // The header carries the count; for example three enabled settings give the header text
        // followed by "(3)". With a count of zero, a single no-special-settings line is written
        // instead.
        AddHeaderLine(entries, LocalizedStrings.GeneralSettingsHeader() + "(" + messages.Count + ")");
        if (messages.Count == 0)
            AddInfoLine(entries, 1, LocalizedStrings.NoSpecialSettingsText());

        foreach (var message in messages)
            AddInfoLine(entries, 1, message);
    }

    private static string GetLocalizedString(string key)
    {
        return GetResourceText(LocalizedResources, key);
    }

    private static string GetFallbackString(string key)
    {
        return GetResourceText(FallbackResources, key);
    }

    /// <summary>
    /// Looks up key + ".Text", so ExtractValuesOnlyOnce reads "ExtractValuesOnlyOnce.Text". A value
    /// such as "Extract once:" loses its colons and surrounding spaces and becomes "Extract once".
    /// A blank value or any exception returns the key itself, so the report still gets a line.
    /// </summary>
    private static string GetResourceText(Lazy<ComponentResourceManager> resources, string key)
    {
        try
        {
            var text = resources.Value.GetString(key + ".Text");
            return string.IsNullOrWhiteSpace(text) ? key : text.Replace(":", string.Empty).Trim().TrimEnd(':');
        }
        catch
        {
            return key;
        }
    }

    /// <summary>
    /// Returns the result of File.Exists, or null if the check throws or has not finished within
    /// 2000 ms. This lets a caller tell "unknown" apart from "not found". The task is not cancelled
    /// on timeout and keeps running in the background.
    /// </summary>
    private static bool? RunFileExistsCheckWithTimeout(string path)
    {
        try
        {
            var checkTask = Task.Run(() => File.Exists(path));

            if (!checkTask.Wait(2000))
                return null;

            return checkTask.Result;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Works like the file check but calls Directory.Exists, giving null on a timeout of 2000 ms or
    /// on an exception.
    /// </summary>
    private static bool? RunWritableCheckWithTimeout(string path)
    {
        try
        {
            var checkTask = Task.Run(() => Directory.Exists(path));

            if (!checkTask.Wait(2000))
                return null;

            return checkTask.Result;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Describes the subgroup layout, then the preview status of the group, then one block per
    /// secondary subgroup with its match result and its task lines. It returns at once when there
    /// is no file group or no subgroups.
    /// </summary>
    private static void AddSubgroupMessages(List<ItemTag> entries, Profile profile, ProcessPdfFileResult group, List<Profile> allProfiles, bool includePreview)
    {
        var fileGroup = profile.FileGroup;
        if (fileGroup == null || !fileGroup.GetHasSubgroups())
            return;

        var summaryParts = new List<string>();
        // A single secondary subgroup uses its own wording; two or more use a format that takes
        // the count.
        if (fileGroup.SecondarySubgroups.Any())
            summaryParts.Add(fileGroup.SecondarySubgroups.Count == 1 ? LocalizedStrings.OneSecondarySubgroupText() : string.Format(LocalizedStrings.SecondarySubgroupsCountFormat(), fileGroup.SecondarySubgroups.Count));
        if (fileGroup.PrimarySubgroupCanContainMultipleFiles)
            summaryParts.Add(LocalizedStrings.PrimarySubgroupMultipleFilesText());

        AddHeaderLine(entries, LocalizedStrings.SubgroupsHeader() + ": " + string.Join("; ", summaryParts));
        // Only one line is chosen: individual processing wins, otherwise extended task execution,
        // otherwise the remaining default text.
        if (fileGroup.PrimarySubgroupCanContainMultipleFiles)
            AddInfoLine(entries, 1, fileGroup.ProcessFilesIndividually ? LocalizedStrings.ProcessFilesIndividuallyText() : fileGroup.GetExtendTaskExecutionToPrimarySubgroup() ? LocalizedStrings.ExtendTaskExecutionText() : global::LocalizedStrings.LocalizedString01());

        // Preview status lines, secondary state lookups and the closing summary all require both
        // an available preview and a previewed group.
        var isPreviewed = IsPreviewAvailable(group) && group.GetIsGroupPreviewed();
        if (isPreviewed)
        {
            // Checked in order: a failed group gives an error line, a group error gives a warning,
            // and only otherwise are completeness and the primary files reported.
            if (group.GetIsGroupFailed())
                AddErrorLine(entries, 1, LocalizedStrings.GroupFailedText());
            else if (group.GetGroupError() != null)
                AddWarningLine(entries, 1, string.Format(LocalizedStrings.PreviewErrorFormat(), FlattenToSingleLine(group.GetGroupError())));
            else
            {
                if (group.GetIsGroupComplete())
                    AddDetailLine(entries, 1, LocalizedStrings.GroupCompleteText());
                else
                    AddWarningLine(entries, 1, LocalizedStrings.GroupIncompleteText() + (string.IsNullOrWhiteSpace(group.GetGroupFailureReason()) ? string.Empty : ": " + FlattenToSingleLine(group.GetGroupFailureReason())));
                if (fileGroup.PrimarySubgroupCanContainMultipleFiles)
                    AddDetailLine(entries, 1, string.Format(LocalizedStrings.PrimaryFilesFormat(), group.GetPrimaryFiles().Count, GetFileNames(group.GetPrimaryFiles())));
                else
                    AddDetailLine(entries, 1, string.Format(LocalizedStrings.PrimaryFileFormat(), System.IO.Path.GetFileName(group.GetSourcePath())));
            }
        }

        for (int index = 0; index < fileGroup.SecondarySubgroups.Count; index++)
        {
            var subgroup = fileGroup.SecondarySubgroups[index];
            var subgroupProfile = subgroup.Profile ?? new Profile();
            AddInfoLine(entries, 1, string.Format(LocalizedStrings.SecondarySubgroupFormat(), subgroupProfile.General?.Name, SecondarySubgroup.GetExistenceTypeDescription(subgroup.ExistenceType)));
            SecondaryGroupState state = null;
            // A state is first matched by subgroup reference. If none matches, the state at the
            // same list index is used, or null when the index is past the end.
            if (isPreviewed && group.CanPreviewGroup())
                state = group.GetSecondaryGroups().FirstOrDefault(x => x.GetSecondarySubgroup() == subgroup) ?? (index < group.GetSecondaryGroups().Count ? group.GetSecondaryGroups()[index] : null);

            if (state != null)
            {
                string resultDescription = SecondarySubgroup.GetResultDescription(state.GetResults());
                // Result values other than these four cases write no result line.
                switch (state.GetResults())
                {
                    case SecondarySubgroup.Results.MatchingFile:
                        AddDetailLine(entries, 2, resultDescription + ": " + GetFileNames(state.GetNames()));
                        break;
                    case SecondarySubgroup.Results.MissingFile:
                        AddErrorLine(entries, 2, resultDescription + "(" + SecondarySubgroup.GetExistenceTypeDescription(SecondarySubgroup.ExistenceTypes.CanExist) + ")");
                        break;
                    case SecondarySubgroup.Results.MultiMatchError:
                        AddWarningLine(entries, 2, resultDescription + (subgroupProfile.ExampleFiles.Any() ? string.Empty : ":" + LocalizedStrings.NoExampleFilesText()));
                        break;
                    case SecondarySubgroup.Results.NoFile:
                        AddWarningLine(entries, 2, resultDescription + ": " + GetFileNames(state.GetNames()));
                        break;
                }
            }

            List<ProcessPdfFileResult> previewedItems = null;
            // Items that cannot be previewed each get a warning, using their own error message or
            // the default no-preview text. Only previewable items are passed on, and an empty list
            // is turned into null.
            if (state != null && state.GetItems().Any())
            {
                foreach (var item in state.GetItems().Where(f => !IsPreviewAvailable(f)))
                    AddWarningLine(entries, 2, Path.GetFileName(item.GetSourcePath()) + ": " + FlattenToSingleLine(item.GetErrorMessage() ?? SharedGlobalStrings.VorschauNichtMöglich));

                previewedItems = state.GetItems().Where(f => IsPreviewAvailable(f)).ToList();
                if (previewedItems.Count == 0)
                    previewedItems = null;
            }

            // Task lines are written at indent level 2 for the subgroup's profile, with null items
            // when nothing could be previewed.
            AppendTaskLines(entries, subgroupProfile, previewedItems, 2, allProfiles, includePreview, false);
            if (state != null)
                AddUnpreviewedFilesNote(entries, 3, state.GetNames().Count, state.GetItems().Count);
        }

        // The summary line appears only for a previewed group that neither failed nor reported a
        // group error.
        if (isPreviewed && !group.GetIsGroupFailed() && group.GetGroupError() == null)
            AddDetailLine(entries, 1, LocalizedStrings.GroupSummaryText());
    }
}
