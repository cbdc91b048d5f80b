/*
 * Holds settings for the CreateZugferd task, including an XML file path that path normalization
 * rewrites. The constructor creates every component. NormalizePathPatterns first runs the shared
 * base normalization and then handles this one task-specific path.
 */
namespace PDFShared.Classes;

public class TaskSettingsCreateZugferd : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{

    public TaskSettingsCreateZugferd()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        ZugferdSettings = new ZugferdSettings();
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public ZugferdSettings ZugferdSettings { get; set; }

    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.CreateZugferd;
    }

    /// <summary>
    /// Base normalization runs first. The ZugferdSettings check is needed because its public setter
    /// lets it be replaced by null.
    /// </summary>
    public override void NormalizePathPatterns()
    {
        base.NormalizePathPatterns();

        if (ZugferdSettings != null)
        {
            ZugferdSettings.XmlFilePath = StorageManager.NormalizePathPattern(ZugferdSettings.XmlFilePath);
        }
    }
}
