/*
 * Holds the settings for a PDF/A conversion task: storage, date, execution and PDF/A components,
 * each given a fresh default in the constructor.
 */
namespace PDFShared.Classes;

public class TaskSettingsConvertToPdfA : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{
    public TaskSettingsConvertToPdfA()
    {
        // The storage component carries the task type, taken from the overridden GetTaskType
        // rather than repeated as a literal.
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        PdfASettings = new PdfASettings();
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public PdfASettings PdfASettings { get; set; }



    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.ConvertToPdfA;
    }
}
