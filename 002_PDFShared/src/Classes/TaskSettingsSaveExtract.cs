/*
 * Holds settings for the SaveExtract task, giving each new instance separate storage, date,
 * execution and extract managers that callers may replace.
 */
namespace PDFShared.Classes
{
	public class TaskSettingsSaveExtract : TaskSettings, IExecutionManager, IStorageManager
	{
        public TaskSettingsSaveExtract()
		{
			// Storage receives SaveExtract as its TaskType through GetTaskType.
			StorageManager = new StorageManager { TaskType = GetTaskType() };
			DateManager = new DateManager();
			ExecutionManager = new ExecutionManager();
			ExtractManager = new ExtractManager();
		}


		public StorageManager StorageManager { get; set; }

        public DateManager DateManager { get; set; }

        public ExecutionManager ExecutionManager { get; set; }

        public ExtractManager ExtractManager { get; set; }

        public override TaskSettings.Types GetTaskType()
		{
			return TaskSettings.Types.SaveExtract;
		}
    }
}
