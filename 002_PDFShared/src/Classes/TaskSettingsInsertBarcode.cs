/*
 * Holds insert-barcode settings: barcode options and a page selector alongside the common storage,
 * date and execution components, all created in the constructor so none starts null.
 */
namespace PDFShared.Classes;

public partial class TaskSettingsInsertBarcode : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{
    public TaskSettingsInsertBarcode()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        Barcode = new BarcodeSettings();
        // Created here so a new task has a page selector ready without the caller supplying one.
        PageSelector = new PageSelectorSettings();
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public BarcodeSettings Barcode { get; set; }
    public PageSelectorSettings PageSelector { get; set; }



    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.InsertBarcode;
    }
}
