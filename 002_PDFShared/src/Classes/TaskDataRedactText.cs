namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the redact task
    /// </summary>
    public class TaskDataRedactText : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        private int mRedactedAreaCount = 0;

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
        /// Count of areas that have been redacted
        /// </summary>
        public int RedactedAreaCount
        {
            get { return mRedactedAreaCount; }
            set { mRedactedAreaCount = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Copies by serializer round trip, so the copy carries only what the serializer
            // writes.
            return Serializer.GetObjectCopy<TaskDataRedactText>(this)!;
        }

        #endregion
    }
}
