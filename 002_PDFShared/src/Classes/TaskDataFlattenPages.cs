namespace PDFShared.Classes
{
    /// <summary>
    /// Represents task data for the flatten pages task
    /// </summary>
    public class TaskDataFlattenPages : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        private int mPageCount = 0;

        #endregion

        #region Properties

        /// <summary>
        /// The destination directory for the flattened PDF
        /// </summary>
        public string Destination
        {
            get { return mDestination; }
            set { mDestination = value; }
        }

        /// <summary>
        /// The number of pages that were flattened
        /// </summary>
        public int PageCount
        {
            get { return mPageCount; }
            set { mPageCount = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Copies by serializer round trip, so the copy carries only what the serializer
            // writes.
            return Serializer.GetObjectCopy<TaskDataFlattenPages>(this)!;
        }

        #endregion
    }
}
