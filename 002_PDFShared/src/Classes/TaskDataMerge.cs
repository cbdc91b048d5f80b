/*
 * Records where a merge task wrote its result as a single Destination string that starts empty,
 * and copies itself for the TaskData GetCopy contract.
 */
namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the merge task
    /// </summary>
    public class TaskDataMerge : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;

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

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Passes the concrete type, so callers get a TaskDataMerge back typed as object.
            return Serializer.GetObjectCopy<TaskDataMerge>(this)!;
        }

        #endregion
    }
}
