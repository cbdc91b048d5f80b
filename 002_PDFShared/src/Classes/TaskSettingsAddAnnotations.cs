/*
 * Settings for the add-annotations task. The constructor creates a StorageManager tagged with this
 * task's type, a DateManager, an ExecutionManager and a default AnnotationSettings, so all four
 * are set on a new instance. Implementing IStorageManager lets the inherited NormalizePathPatterns
 * reach this StorageManager.
 */
namespace PDFShared.Classes
{
    public class TaskSettingsAddAnnotations : TaskSettings, IExecutionManager, IStorageManager, IDateManager
    {
        private StorageManager storageManager;
        private DateManager dateManager;
        private ExecutionManager executionManager;
        private AnnotationSettings annotation;

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskSettingsAddAnnotations()
        {
            // GetTaskType is virtual and is called here before any subclass constructor body runs.
            // It returns the constant AddAnnotations, so the storage manager learns the type
            // without relying on other fields.
            this.StorageManager = new StorageManager() { TaskType = this.GetTaskType() };
            this.DateManager = new DateManager();
            this.ExecutionManager = new ExecutionManager();
            this.Annotation = new AnnotationSettings();
        }
        // ---------------------------------------------
        #endregion Contructor
        // ---------------------------------------------


        // ---------------------------------------------
        #region Task Properties
        // ---------------------------------------------
        public StorageManager StorageManager { get { return this.storageManager; } set { this.storageManager = value; } }
        public DateManager DateManager { get { return this.dateManager; } set { this.dateManager = value; } }
        public ExecutionManager ExecutionManager { get { return this.executionManager; } set { this.executionManager = value; } }
        public AnnotationSettings Annotation { get { return this.annotation; } set { this.annotation = value; } }
        // ---------------------------------------------
        #endregion Task Properties
        // ---------------------------------------------

        // ---------------------------------------------
        #region Task
        // ---------------------------------------------
        public override Types GetTaskType()
        {
            // The constructor and the static helpers use this value: AddAnnotations gets a label,
            // counts as creating new documents and supports overwriting the original.
            return Types.AddAnnotations;
        }
        // ---------------------------------------------
        #endregion Task
        // ---------------------------------------------
    }
}
