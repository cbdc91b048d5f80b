/*
 * Holds copy-task settings: a storage component tagged with this task type, settings for
 * additional files, and date and execution components, each created fresh in the constructor.
 */
namespace PDFShared.Classes;

public class TaskSettingsCopy : TaskSettings, IExecutionManager, IStorageManager
{
    public TaskSettingsCopy()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        CopyAdditionalFilesSettings = new CopyAdditionalFilesSettings();
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
    }




    public StorageManager StorageManager { get; set; }
    public CopyAdditionalFilesSettings CopyAdditionalFilesSettings { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }

    /// <summary>
    /// Also supplies the value stored in StorageManager.TaskType during construction.
    /// </summary>
    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.Copy;
    }



}
