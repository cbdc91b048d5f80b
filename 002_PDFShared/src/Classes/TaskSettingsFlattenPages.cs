/*
 * Holds flatten-pages task settings, which need no options beyond the storage, date and execution
 * components. The constructor creates these with defaults, and the storage component records this
 * task's type.
 */
namespace PDFShared.Classes;

public class TaskSettingsFlattenPages : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{
    public TaskSettingsFlattenPages()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.FlattenPages;
    }
}
