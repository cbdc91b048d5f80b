namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the OCR task
    /// </summary>
    public class TaskDataOCR : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// The destination where the ocred file was saved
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
            // Copies by serializer round trip, so the copy carries only what the serializer
            // writes.
            return Serializer.GetObjectCopy<TaskDataOCR>(this)!;
        }

        #endregion
    }
}
