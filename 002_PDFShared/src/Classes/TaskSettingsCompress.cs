/*
 * Holds the settings for a compression task. The constructor gives each component a fresh default,
 * so a new instance has no null parts.
 */
namespace PDFShared.Classes;

public class TaskSettingsCompress : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{


    public TaskSettingsCompress()
    {
        // The storage component is tagged with GetTaskType, which returns a constant and so can
        // run before other properties are set.
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        CompressionSettings = new CompressionSettings();
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public CompressionSettings CompressionSettings { get; set; }



    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.Compress;
    }

}
