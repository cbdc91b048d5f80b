/*
 * Holds settings for the SaveAttachments task; each instance starts with its own storage,
 * attachment, date and execution managers, all replaceable through setters.
 */
namespace PDFShared.Classes
{
	public class TaskSettingsSaveAttachments : TaskSettings, IExecutionManager, IStorageManager
	{
        public TaskSettingsSaveAttachments()
		{
			// Storage is tagged with SaveAttachments, the type this class reports.
			StorageManager = new StorageManager { TaskType = GetTaskType() };
            AttachmentManager = new AttachmentManager();
			DateManager = new DateManager();
			ExecutionManager = new ExecutionManager();
		}


		public StorageManager StorageManager { get; set; }

        public AttachmentManager AttachmentManager { get; set; }

		public DateManager DateManager { get; set; }

		public ExecutionManager ExecutionManager { get; set; }

        public override TaskSettings.Types GetTaskType()
		{
			return TaskSettings.Types.SaveAttachments;
		}
    }
}
