/*
 * Holds settings for the Rename task, creating fresh storage, date and execution managers for each
 * instance.
 */
namespace PDFShared.Classes
{
	public class TaskSettingsRename : TaskSettings, IExecutionManager, IStorageManager
	{
        public TaskSettingsRename()
		{
			// Tags storage with Rename, the value GetTaskType returns below.
			StorageManager = new StorageManager { TaskType = GetTaskType() };
			DateManager = new DateManager();
			ExecutionManager = new ExecutionManager();
		}


		public StorageManager StorageManager { get; set; }

		public DateManager DateManager { get; set; }

		public ExecutionManager ExecutionManager { get; set; }

		public override TaskSettings.Types GetTaskType()
		{
			return TaskSettings.Types.Rename;
		}
    }
}
