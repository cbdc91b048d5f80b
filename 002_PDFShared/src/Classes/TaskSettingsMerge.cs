/*
 * Holds merge-task settings: merge options plus storage, date and execution components. Each is
 * created fresh in the constructor, and the storage component is tagged with this task's type.
 */
namespace PDFShared.Classes;

public class TaskSettingsMerge : TaskSettings, IExecutionManager, IStorageManager
{
    public TaskSettingsMerge()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        MergeSettings = new MergeSettings();
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
    }

    public StorageManager StorageManager { get; set; }
    public MergeSettings MergeSettings { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }

    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.Merge;
    }
}
