/*
 * Holds text-redaction settings: a list of redaction items, empty at construction, plus storage,
 * date and execution components built with defaults. The storage component is tagged with this
 * task's type.
 */
using PDFShared.Classes._TaskSettings;

namespace PDFShared.Classes;

public class TaskSettingsRedactText : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{
    public TaskSettingsRedactText()
    {
        Items = [];
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
    }
    public List<RedactTextItem> Items { get; set; }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }

    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.RedactText;
    }
}
