/*
 * Records a detected file while it waits for profile time windows, identified by its original
 * path, size and UTC modification time. Those three fields drive both equality and the file hash,
 * while CurrentPath, DetectedDate and the waiting profile IDs describe its present state.
 */
namespace PDFShared.Classes._Service
{
    public class TimeWindowWaitInfo
    {

        private string _originalPath = string.Empty;
        private string _currentPath = string.Empty;
        private long _fileSize;
        private DateTime _modifiedDateUTC;
        private DateTime _detectedDate;
        private List<int> _waitingForProfileIds = new List<int>();      // Profile IDs that are still waiting for their inner timespan window to be met, so if empty then the file is free to be processed.
        /// <summary>
        /// Set to the UTC time the object is built; Clone copies it rather than taking a new time.
        /// </summary>
        private DateTime _createdDateUTC = DateTime.UtcNow;

        #region Public Properties

        public string OriginalPath
        {
            get => _originalPath;
            set => _originalPath = value;
        }
        public string CurrentPath
        {
            get => _currentPath;
            set => _currentPath = value;
        }
        public long FileSize
        {
            get => _fileSize;
            set => _fileSize = value;
        }
        public DateTime ModifiedDateUTC
        {
            get => _modifiedDateUTC;
            set => _modifiedDateUTC = value;
        }

        public DateTime DetectedDate
        {
            get => _detectedDate;
            set => _detectedDate = value;
        }
        
        public List<int> WaitingForProfileIds
        {
            get => _waitingForProfileIds;
            set => _waitingForProfileIds = value;
        }
        public DateTime CreatedDateUTC
        {
            get => _createdDateUTC;
            set => _createdDateUTC = value;
        }

        #endregion

        #region Public Methods

        public bool GetIsEqualTo(TimeWindowWaitInfo other)
        {
            // CurrentPath, DetectedDate, the waiting IDs and CreatedDateUTC are ignored, so a
            // moved copy of the same file still counts as equal; the path comparison is
            // case-sensitive.
            return OriginalPath == other.OriginalPath && FileSize == other.FileSize && ModifiedDateUTC == other.ModifiedDateUTC;
        }

        public string GetFileHash()
        {
            // Uses the same three fields as GetIsEqualTo, so infos that compare equal feed
            // identical inputs to the hash.
            return FileHashes.GetHash(OriginalPath, FileSize, ModifiedDateUTC);
        }

        public TimeWindowWaitInfo Clone()
        {
            // The waiting ID list is copied, so changes to the clone's list leave the original
            // untouched; a null list becomes an empty one.
            return new TimeWindowWaitInfo()
            {
                OriginalPath = OriginalPath,
                CurrentPath = CurrentPath,
                FileSize = FileSize,
                ModifiedDateUTC = ModifiedDateUTC,
                DetectedDate = DetectedDate,
                WaitingForProfileIds = WaitingForProfileIds == null ? new() : new List<int>(WaitingForProfileIds),
                CreatedDateUTC = CreatedDateUTC,
            };
        }

        public SimpleFileInfo ToSimpleFileInfo()
        {
            // Uses CurrentPath, not OriginalPath, so the result points at where the file is now;
            // the waiting IDs and CreatedDateUTC are dropped.
            return new SimpleFileInfo()
            {
                Path = CurrentPath,
                FileSize = FileSize,
                ModifiedDateUTC = ModifiedDateUTC,
                DetectedDate = DetectedDate,
            };
        }
        #endregion
    }
}
