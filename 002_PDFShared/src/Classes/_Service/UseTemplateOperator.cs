namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Writes the filled template to every storage target of the task through the same
    /// destination handling the storage tasks use.
    /// </summary>
    internal static class UseTemplateOperator
    {
        public static bool PerformTask(TaskObjects taskObjects, TaskDataUseTemplate taskData)
        {
            var success = false;
            taskObjects.StorageManagerConfig = new StorageManagerConfig
            {
                DataExtractionResults = taskObjects.ExtractionResults,
                PDFInfo = taskObjects.PDFInfo,
                ProcessedDate = taskObjects.ProcessDate
            };

            foreach (var storageManager in ((IStorageManager)taskObjects.Task).StorageManager.GetStorageManagers(taskObjects.StorageManagerConfig))
            {
                taskObjects.StorageManager = storageManager;
                success = TaskHelper.GetTaskDestination(taskObjects, taskData);
            }

            return success;
        }
    }
}
