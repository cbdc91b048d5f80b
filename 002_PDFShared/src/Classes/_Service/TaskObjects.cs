/*
 * Holds the working state used while one item is processed: profile, PDF, task settings, storage
 * objects and data extraction helpers. ResetItemSpecificObjects clears it between items and builds
 * fresh extraction and OCR helpers, so nothing from the previous item carries over except
 * ProcessDate and ProcessType, which the reset leaves as they are.
 */
using PDFShared.Classes._Data;

namespace PDFShared.Classes._Service
{
    public class TaskObjects
    {
        #region Private Variables

        private Profile _profile;
        private PDFInfo _pdfInfo;
        private TaskSettings _task;
        /// <summary>
        /// Not cleared by ResetItemSpecificObjects, so it keeps its value across items until set
        /// again.
        /// </summary>
        private DateTime _processDate;
        private string _folderPath;
        private bool _emailSent;
        private StorageManager _storageManager;
        private StorageManagerConfig _storageManagerConfig;
        private List<DataExtractionResult> _extractionResults;
        private List<SubgroupInfo> _subgroupInfos;
        private ProcessedItem.ItemProcessType _processType;
        private DataExtractionManager _dataExtractionManager;
        private TempOCRProvider _tempOCRProvider;

        #endregion

        #region Public Properties

        public Profile Profile
        {
            get => _profile;
            set => _profile = value;
        }

        public PDFInfo PDFInfo
        {
            get => _pdfInfo;
            set => _pdfInfo = value;
        }

        public TaskSettings Task
        {
            get => _task;
            set => _task = value;
        }

        public DateTime ProcessDate
        {
            get => _processDate;
            set => _processDate = value;
        }

        public string FolderPath
        {
            get => _folderPath;
            set => _folderPath = value;
        }
        public bool EmailSent
        {
            get => _emailSent;
            set => _emailSent = value;
        }
        public StorageManager StorageManager
        {
            get => _storageManager; set => _storageManager = value;
        }
        public StorageManagerConfig StorageManagerConfig
        {
            get => _storageManagerConfig; set => _storageManagerConfig = value;
        }
        public List<DataExtractionResult> ExtractionResults
        {
            get => _extractionResults;
            set => _extractionResults = value;
        }


        public List<SubgroupInfo> SubgroupInfos
        {
            get => _subgroupInfos;
            set => _subgroupInfos = value;
        }

        public ProcessedItem.ItemProcessType ProcessType
        {
            get => _processType;
            set => _processType = value;
        }


        public DataExtractionManager DataExtractionManager
        {
            get => _dataExtractionManager;
            set => _dataExtractionManager = value;
        }

        public TempOCRProvider TempOCRProvider
        {
            get => _tempOCRProvider;
            set => _tempOCRProvider = value;
        }

        #endregion

        #region Methods for Public Use

        /// <summary>
        /// After this call ExtractionResults is null while SubgroupInfos is an empty list, so code
        /// adding subgroup entries need not check for null.
        /// </summary>
        public void ResetItemSpecificObjects()
        {
            Profile = null;
            PDFInfo = null;
            Task = null;
            FolderPath = null;
            EmailSent = false;
            StorageManager = null;
            StorageManagerConfig = null;
            ExtractionResults = null;
            SubgroupInfos = new();

            DataExtractionManager = new DataExtractionManager();
            // The old OCR provider is cleaned up before it is replaced; on the first call it is
            // null and the cleanup is skipped.
            TempOCRProvider?.Cleanup();
            TempOCRProvider = new TempOCRProvider();
            // Giving the new provider to the new manager makes this holder and the manager share
            // one instance, which the next reset cleans up.
            DataExtractionManager.TempOCRProvider = TempOCRProvider;
        }

        #endregion
    }
}
