/*
 * Holds remove-pages settings: page removal options alongside storage, date and execution
 * components, all created in the constructor so none starts null.
 */
namespace PDFShared.Classes;

public class TaskSettingsRemovePages : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{
    public TaskSettingsRemovePages()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        PageRemovalSettings = new PageRemovalSettings();
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }

    public PageRemovalSettings PageRemovalSettings { get; set; }

    /// <summary>
    /// The same constant feeds StorageManager.TaskType in the constructor, keeping the two in step.
    /// </summary>
    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.RemovePages;
    }
}
