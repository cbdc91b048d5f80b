/*
 * Holds OCR task settings: OCR options plus storage, date and execution components, all built in
 * the constructor so none is left null. The storage component records the OCR task type.
 */
namespace PDFShared.Classes;
public class TaskSettingsOCR : TaskSettings, IExecutionManager, IStorageManager
{
    public TaskSettingsOCR()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        OCRSettings = new OCRSettings();
    }
    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public OCRSettings OCRSettings { get; set; }

    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.OCR;
    }
}
