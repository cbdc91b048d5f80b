/*
 * Holds move-task settings with the same layout as the copy task: storage tagged with the task
 * type, settings for additional files, and date and execution components. All are created with
 * defaults in the constructor.
 */
namespace PDFShared.Classes;

public class TaskSettingsMove : TaskSettings, IExecutionManager, IStorageManager
{
    public TaskSettingsMove()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        MoveAdditionalFilesSettings = new MoveAdditionalFilesSettings();
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
    }


    public StorageManager StorageManager { get; set; }
    public MoveAdditionalFilesSettings MoveAdditionalFilesSettings { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }

    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.Move;
    }
}
