/*
 * Holds three settings for leftover files: whether they are moved, a waiting time in seconds, and
 * whether an empty parent folder is deleted. Values start as false and 0, and the setters store
 * any value without checks, so a negative waiting time passes through unchanged.
 */
namespace PDFShared.Classes
{
    public class MoveAdditionalFilesSettings
    {
        private bool _MoveRemainingFiles;

        private int _WaitingTimeInSeconds;

        private bool _DeleteParentDirectoryIfEmpty;

        public MoveAdditionalFilesSettings()
        {
        }

        public bool MoveRemainingFiles
        {
            get
            {
                return _MoveRemainingFiles;
            }

            set
            {
                _MoveRemainingFiles = value;
            }
        }

        public int WaitingTimeInSeconds
        {
            get
            {
                return _WaitingTimeInSeconds;
            }

            set
            {
                _WaitingTimeInSeconds = value;
            }
        }

        public bool DeleteParentDirectoryIfEmpty
        {
            get
            {
                return _DeleteParentDirectoryIfEmpty;
            }

            set
            {
                _DeleteParentDirectoryIfEmpty = value;
            }
        }
    }
}
