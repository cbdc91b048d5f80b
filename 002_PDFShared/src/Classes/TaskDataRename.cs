/*
 * Keeps the destination and the old and new names of a rename task. All three start as empty
 * strings, so they are not null unless a caller assigns null. GetCopy returns a copy made by the
 * shared Serializer.
 */
namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the rename task
    /// </summary>
    public class TaskDataRename : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        private string mOldName = string.Empty;
        private string mNewName = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Destination
        /// </summary>
        public string Destination
        {
            get { return mDestination; }
            set { mDestination = value; }
        }

        /// <summary>
        /// Old name
        /// </summary>
        public string OldName
        {
            get { return mOldName; }
            set { mOldName = value; }
        }

        /// <summary>
        /// New name
        /// </summary>
        public string NewName
        {
            get { return mNewName; }
            set { mNewName = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Passes the concrete type so the copy is built as a TaskDataRename; callers receive
            // it as object and must cast it back.
            return Serializer.GetObjectCopy<TaskDataRename>(this)!;
        }

        #endregion
    }
}
