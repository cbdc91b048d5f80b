/*
 * Builds the task section of a profile report as a flat list of ItemTag entries, each added at a
 * nesting level through the Add*Line helpers. AppendProfileTasks writes the header and the
 * profile-wide warnings, then works out which file previews apply and passes them to
 * AppendTaskLines, which walks the tasks in order. For each active task, the preview list picks
 * one of three paths: null runs an overwrite check, one preview calls AppendTaskPreview directly,
 * and several call AppendMultiPreviewLines. The previewShown flag is passed by ref, so every
 * preview call made for one profile shares it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ProfileReportBuilder
{
    private static void AppendProfileTasks(List<ItemTag> entries, Profile profile,
        FilePreview preview, List<Profile> allProfiles, bool showDetails)
    {
        // A profile without a task collection counts as having zero tasks. The header then shows
        // zero counts, and the missing-task warning below is raised. With three tasks of which two
        // are active, the header carries 2 and then 3.
        List<TaskSettings> tasks = profile.Tasks?.List ?? new List<TaskSettings>();
        AddHeaderLine(entries, global::LocalizedStrings.ProfileTasksHeader() + EncodedStrings.Get(25303781) + $"{tasks.Count(task => task.Active)}" + EncodedStrings.Get(25299487) + tasks.Count + EncodedStrings.Get(25303772));
        
        // This also fires on an empty list, because Any is false when there are no tasks.
        if (!tasks.Any(task => task.GetTaskType() == TaskSettings.Types.ReplaceContent))
            AddWarningLine(entries, 1, global::LocalizedStrings.MissingTaskWarning());
        
        if (IsPreviewAvailable(preview) && preview.CanPreviewGroup() && !preview.GetPrimaryFiles().Any())
        {
            AddErrorLine(entries, 1, global::LocalizedStrings.PreviewUnavailableError());
        }
        
        // previews stays null when no preview is available. AppendTaskLines reads that null as its
        // signal to run an overwrite check instead of a preview.
        List<FilePreview> previews = null;
        if (IsPreviewAvailable(preview))
        {
            // With zero or one child preview, the parent preview stands in as the only entry. With
            // two or more, only the available children are kept, so the list can shrink to one or
            // even zero.
            previews = (preview.GetChildPreviews().Count <= 1
                ? new List<FilePreview>
                {
                    preview
                }
                : preview.GetChildPreviews().Where(child => IsPreviewAvailable(child))
                .ToList());
        }

        AppendTaskLines(entries, profile, previews, 1,
            allProfiles, showDetails, true);
        
        // The note compares the primary file count with the raw child preview count, not with the
        // filtered previews count.
        if (previews != null && previews.Count > 1)
        {
            AddUnpreviewedFilesNote(entries, 2,
                preview.GetPrimaryFiles().Count,
                preview.GetChildPreviews().Count);
        }
    }

    private static void AppendTaskLines(List<ItemTag> entries, Profile profile,
        List<FilePreview> previews, int level, List<Profile> allProfiles,
        bool showDetails, bool tagWithTaskIndex)
    {
        List<TaskSettings> tasks = profile.Tasks?.List ?? new List<TaskSettings>();
        int taskNumber = 0;
        bool previewShown = false;

        foreach (TaskSettings task in tasks)
        {
            taskNumber++;
            // Recording the start index lets the tagging loop at the end cover exactly this task's
            // lines, including those added by the preview helpers.
            int firstEntryIndex = entries.Count;

            var stepLines = new List<string>();
            string description = BuildDescription(task, profile, stepLines, showDetails);
            // Task numbers start at 1. The separator and description are added only when the
            // description is not empty.
            string title = $"{taskNumber}." + EncodedStrings.Get(25299479) + TaskSettings.GetTaskTypeAsString(task.GetTaskType()) +
                                   (description.Length > 0 ? EncodedStrings.Get(25305035) + description : string.Empty);

            var executionHint = DescribeProgramExecution(task);
            if (task.Active)
            {
                AddInfoLine(entries, level, title);
                foreach (var step in stepLines)
                    AddWarningLine(entries, level + 1, step);
                if (executionHint != null)
                    AddInfoLine(entries, level + 1, executionHint);

                // Subtracting 1 turns the 1-based task number into the 0-based list index that
                // TaskOrderHints expects.
                int tasksAfterDelete = PDFShared.Classes.TaskOrderHints.GetActiveTasksAfterDelete(tasks, taskNumber - 1);
                if (tasksAfterDelete > 0)
                {
                    AddWarningLine(entries, level + 1,
                        string.Format(global::LocalizedStrings.LocalizedString44(), tasksAfterDelete));
                }
                if (PDFShared.Classes.TaskOrderHints.GetDeleteFollowsMove(tasks, taskNumber - 1))
                {
                    AddWarningLine(entries, level + 1, global::LocalizedStrings.LocalizedString45());
                }

                // A null list means there is no preview at all, while a count of 1 means a single
                // file or a parent without children.
                if (previews == null)
                {
                    AppendOverwriteCheck(entries, task, profile, allProfiles, level + 1);
                }
                else if (previews.Count == 1)
                {
                    AppendTaskPreview(entries, task, profile, previews[0], allProfiles,
                        ref previewShown, level + 1);
                }
                else
                {
                    AppendMultiPreviewLines(entries, task, profile, previews, allProfiles,
                        ref previewShown, level + 1);
                }
            }
            else
            {
                // An inactive task shows its title, steps and run hint as errors, and gets no
                // order hints, preview or overwrite check.
                AddErrorLine(entries, level, title + EncodedStrings.Get(25303781) + global::LocalizedStrings.TaskInactive() + EncodedStrings.Get(25303772));
                foreach (var step in stepLines)
                    AddErrorLine(entries, level + 1, step);
                if (executionHint != null)
                    AddErrorLine(entries, level + 1, executionHint);
            }

            if (tagWithTaskIndex)
            {
                for (int entryIndex = firstEntryIndex; entryIndex < entries.Count; entryIndex++)
                {
                    // Every line for this task points back to its 0-based index in the Tasks
                    // section of the settings form.
                    entries[entryIndex].SetDetails(new ItemWithIndex(ProfileSettingsForm.SettingsSection.Tasks, taskNumber - 1, false));
                }
            }
        }
    }

    private static string DescribeProgramExecution(TaskSettings task)
    {
        // This returns null unless the task runs a program whose path is not blank. A path made
        // only of whitespace counts as missing.
        var executionOwner = task as IExecutionManager;
        if (executionOwner == null || executionOwner.ExecutionManager == null || !executionOwner.ExecutionManager.RunProgram ||
            string.IsNullOrWhiteSpace(executionOwner.ExecutionManager.ProgramFullPath))
            return null;

        // A null parameter becomes empty text, and TrimEnd removes any trailing whitespace from
        // the formatted hint.
        string hint = string.Format(global::LocalizedStrings.RunProgramFormat(),
            executionOwner.ExecutionManager.ProgramFullPath.Trim(),
            (executionOwner.ExecutionManager.ProgramParameter ?? string.Empty).Trim()).TrimEnd();

        if (task is TaskSettingsSplit)
        {
            // Only split tasks append a description of their splitting option.
            hint += EncodedStrings.Get(25303781) + ExecutionManager.GetSplittingOptionDescription(executionOwner.ExecutionManager.SplittingOption) + EncodedStrings.Get(25303772);
        }
        return hint;
    }
    
    private static void AppendOverwriteCheck(List<ItemTag> entries, TaskSettings task, Profile profile,
        List<Profile> allProfiles, int level)
    {
        // Split tasks, tasks without a storage manager, and tasks that overwrite the original are
        // skipped. Every other task has its target folder checked against all profiles.
        if (task.GetTaskType() == TaskSettings.Types.Split || !(task is IStorageManager storageOwner) || storageOwner.StorageManager == null || storageOwner.StorageManager.OverwriteOriginal)
            return;

        ReportFileAcrossProfiles(entries, profile, allProfiles,
            storageOwner.StorageManager.FolderPath, level, false);
    }
    
    private static void AppendMultiPreviewLines(List<ItemTag> entries, TaskSettings task, Profile profile,
        List<FilePreview> previews, List<Profile> allProfiles, ref bool previewShown, int level)
    {
        // The label set lives for every preview of this one task, so each header label is kept
        // only the first time it appears.
        HashSet<string> sharedLabels = new HashSet<string>();

        foreach (var preview in previews)
        {
            int firstEntryIndex = entries.Count;
            AppendTaskPreview(entries, task, profile, preview, allProfiles, ref previewShown, level);

            string filePrefix = Path.GetFileName(preview.GetSourcePath()) + EncodedStrings.Get(25305035);
            // Walking backward lets RemoveAt run without shifting entries that have not been
            // visited yet. If entries 10 to 12 were added and 11 is removed, 10 is still checked
            // correctly.
            for (int entryIndex = entries.Count - 1; entryIndex >= firstEntryIndex; entryIndex--)
            {
                var entry = entries[entryIndex];
                if (entry.GetGroup() == EntryKind.Header)
                {
                    if (!sharedLabels.Add(entry.GetLabel()))
                    {
                        entries.RemoveAt(entryIndex);
                    }
                }
                else
                {
                    // The entry is rebuilt with the file-name prefix. Task-index tagging happens
                    // later in AppendTaskLines, so rebuilt entries still get their details.
                    entries[entryIndex] = new ItemTag(entry.GetGroup(),
                        entry.GetIndex(),
                        filePrefix + entry.GetLabel());
                }
            }
        }
    }
    
    private static void AddUnpreviewedFilesNote(List<ItemTag> entries, int level, int totalCount, int previewedCount)
    {
        int skippedCount = totalCount - previewedCount;
        // With a total of 10 and 4 previewed, the note reports 4 previewed and 6 skipped. Nothing
        // is written when all files were previewed or when none were.
        if (totalCount > previewedCount && previewedCount > 0)
        {
            AddErrorLine(entries, level,
                string.Format(global::LocalizedStrings.PreviewLimitFormat(), previewedCount, skippedCount));
        }
    }
}
