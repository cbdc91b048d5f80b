/*
 * Settings for the change-file-protection task, holding a FileProtectionManager, a DateManager and
 * an ExecutionManager. The class has no constructor, so field initializers create all three. It
 * implements only IExecutionManager, not IStorageManager or IDateManager, so the inherited
 * NormalizePathPatterns does nothing for it and its DateManager can't be reached through
 * IDateManager.
 */
namespace PDFShared.Classes
{
    public class TaskSettingsChangeFileProtection : TaskSettings, IExecutionManager
    {
        private FileProtectionManager fileProtectionManager = new FileProtectionManager();
        private DateManager dateManager = new DateManager();
        private ExecutionManager executionManager = new ExecutionManager();

        // ---------------------------------------------
        #region Task Properties
        // ---------------------------------------------
        public FileProtectionManager FileProtectionManager { get { return this.fileProtectionManager; } set { this.fileProtectionManager = value; } }
        public DateManager DateManager { get { return this.dateManager; } set { this.dateManager = value; } }
        public ExecutionManager ExecutionManager { get { return this.executionManager; } set { this.executionManager = value; } }
        // ---------------------------------------------
        #endregion Task Properties
        // ---------------------------------------------

        // ---------------------------------------------
        #region Task
        // ---------------------------------------------
        public override Types GetTaskType()
        {
            // ChangeFileProtection counts as creating new documents in CreatesNewDocuments but
            // doesn't support overwriting the original.
            return Types.ChangeFileProtection;
        }
        // ---------------------------------------------
        #endregion Task
        // ---------------------------------------------
    }
}
