/*
 * Settings for the auto-rotate-pages task. The constructor creates a StorageManager tagged with
 * this task's type, plus a DateManager and an ExecutionManager. Two OCR options sit alongside
 * them: a flag for using OCR on non-searchable pages, off by default, and an IronOcr language
 * whose default comes from the system language when the object is created.
 */
namespace PDFShared.Classes
{
    public class TaskSettingsAutoRotatePages : TaskSettings, IExecutionManager, IStorageManager, IDateManager
    {
        private StorageManager storageManager;
        private DateManager dateManager;
        private ExecutionManager executionManager;
        private bool useOcrForNonSearchablePages = false;
        /// <summary>
        /// Field initializers run before the constructor body, so the language is picked once per
        /// instance; a later change of the system language doesn't affect existing objects.
        /// </summary>
        private IronOcr.OcrLanguage ocrLanguage = GetDefaultOcrLanguage();

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskSettingsAutoRotatePages()
        {
            // GetTaskType returns a constant, so calling it here yields AutoRotatePages even
            // though construction isn't finished.
            this.StorageManager = new StorageManager() { TaskType = this.GetTaskType() };
            this.DateManager = new DateManager();
            this.ExecutionManager = new ExecutionManager();
        }
        // ---------------------------------------------
        #endregion Constructor
        // ---------------------------------------------

        // ---------------------------------------------
        #region Properties
        // ---------------------------------------------
        public StorageManager StorageManager { get { return this.storageManager; } set { this.storageManager = value; } }
        public DateManager DateManager { get { return this.dateManager; } set { this.dateManager = value; } }
        public ExecutionManager ExecutionManager { get { return this.executionManager; } set { this.executionManager = value; } }
        public bool UseOcrForNonSearchablePages { get { return this.useOcrForNonSearchablePages; } set { this.useOcrForNonSearchablePages = value; } }
        public IronOcr.OcrLanguage OcrLanguage { get { return this.ocrLanguage; } set { this.ocrLanguage = value; } }
        // ---------------------------------------------
        #endregion Properties
        // ---------------------------------------------


        // ---------------------------------------------
        #region Task
        // ---------------------------------------------
        public override Types GetTaskType()
        {
            return Types.AutoRotatePages;
        }

        /// <summary>
        /// String == compares ordinally, so only exactly "de" gives German; "DE", "de-DE" or null
        /// give English.
        /// </summary>
        private static IronOcr.OcrLanguage GetDefaultOcrLanguage()
        {
            if (PDFShared.Classes._Options.OptionsGeneral.GetSystemLanguage() == "de")
            {
                return IronOcr.OcrLanguage.German;
            }

            return IronOcr.OcrLanguage.English;
        }
        // ---------------------------------------------
        #endregion Task
        // ---------------------------------------------
    }
}
