using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Represents the evaluated execution plan of a profile
/// </summary>
public sealed class ProfileExecutionPlan
{
    // Private state
    private bool DryRun;
    private bool SortsBefore;
    private bool StopProcessing;
    private bool HasDeleteTasks;
    private bool HasMoveOrRenameTasks;
    private string Name = string.Empty;
    /// <summary>
    /// GetTaskTypes hands out this same list, so callers that change it change the plan. Create
    /// relies on this to fill it.
    /// </summary>
    private readonly List<string> TaskTypes = new();

    /// <summary>
    /// Returns the profile name
    /// </summary>
    public string GetName() => Name;

    /// <summary>
    /// Set the profile name
    /// </summary>
    private void SetName(string name) => Name = name;

    /// <summary>
    /// Returns whether this is a dry run
    /// </summary>
    public bool GetDryRun() => DryRun;

    /// <summary>
    /// Set the dry run state
    /// </summary>
    private void SetDryRun(bool dryRun) => DryRun = dryRun;

    /// <summary>
    /// Returns whether the profile sorts before the previous profile
    /// </summary>
    public bool GetSortsBefore() => SortsBefore;

    /// <summary>
    /// Set the sorts before state
    /// </summary>
    private void SetSortsBefore(bool sortsBefore) => SortsBefore = sortsBefore;

    /// <summary>
    /// Returns whether processing stops after applying the profile
    /// </summary>
    public bool GetStopProcessing() => StopProcessing;

    /// <summary>
    /// Set the stop processing state
    /// </summary>
    private void SetStopProcessing(bool stopProcessing) => StopProcessing = stopProcessing;

    /// <summary>
    /// Returns whether there are active delete tasks
    /// </summary>
    public bool GetHasDeleteTasks() => HasDeleteTasks;

    /// <summary>
    /// Set the delete tasks state
    /// </summary>
    private void SetHasDeleteTasks(bool has) => HasDeleteTasks = has;

    /// <summary>
    /// Returns whether there are active move or rename tasks
    /// </summary>
    public bool GetHasMoveOrRenameTasks() => HasMoveOrRenameTasks;

    /// <summary>
    /// Set the move or rename tasks state
    /// </summary>
    private void SetHasMoveOrRenameTasks(bool has) => HasMoveOrRenameTasks = has;

    /// <summary>
    /// Returns the list of active task types
    /// </summary>
    public List<string> GetTaskTypes() => TaskTypes;

    /// <summary>
    /// Creates the execution plan from profiles
    /// </summary>
    internal static ProfileExecutionPlan Create(
        PDFShared.Classes.Profile profile,
        PDFShared.Classes.Profile oldProfile,
        bool dryRun)
    {
        // A missing task list is treated as empty. Null and inactive entries are dropped, so every
        // flag and type below reflects active tasks only.
        var activeTasks = (profile.Tasks?.List ?? new List<PDFShared.Classes.TaskSettings>())
            .Where(task => task != null && task.Active)
            .ToList();
        
        // A missing name becomes empty, which also affects the ordering check below.
        var profileName = profile.General?.Name ?? string.Empty;
        var evals = new ProfileExecutionPlan();
        evals.SetName(profileName);
        evals.SetDryRun(dryRun);
        // Always false on a dry run. Names compare under the current thread culture, so the order
        // can vary between machines. A missing old name counts as empty, and no name sorts before
        // empty, so the result is false.
        evals.SetSortsBefore(
            !dryRun &&
            string.Compare(profileName, oldProfile?.General?.Name ?? string.Empty, StringComparison.CurrentCulture) < 0
        );
        // A profile without general settings never stops processing.
        evals.SetStopProcessing(profile.General?.StopProcessingAfterApplying ?? false);
        evals.SetHasDeleteTasks(
            activeTasks.Any(task => task is PDFShared.Classes.TaskSettingsDelete)
        );
        evals.SetHasMoveOrRenameTasks(
            activeTasks.Any(task => task is PDFShared.Classes.TaskSettingsMove || task is PDFShared.Classes.TaskSettingsRename)
        );
        // Adds one entry per active task in list order, so a type used twice appears twice.
        evals.GetTaskTypes().AddRange(
            activeTasks.Select(task => PDFShared.Classes.TaskSettings.GetTaskTypeAsString(task.GetTaskType()))
        );
        return evals;
    }
}
