namespace PDFShared.Classes
{
    /// <summary>
    /// Represents task data for the further process task
    /// </summary>
    public class TaskDataFurtherProcess : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        /// <summary>
        /// Defaults to true, so a record whose destination is never marked otherwise is treated as
        /// a file path.
        /// </summary>
        private bool mDestinationIsFile = true;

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
        /// true if the destination is a file, false if it is a folder
        /// </summary>
        public bool DestinationIsFile
        {
            get { return mDestinationIsFile; }
            set { mDestinationIsFile = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Copies by serializer round trip, so the copy carries only what the serializer
            // writes.
            return Serializer.GetObjectCopy<TaskDataFurtherProcess>(this)!;
        }

        #endregion
    }
}
