namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the insert barcode task
    /// </summary>
    public class TaskDataInsertBarcode : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        private int mInsertedPageCount = 0;
        private int mTotalPageCount = 0;
        /// <summary>
        /// No initializer, so a new record holds the enum's zero value until the task sets it.
        /// </summary>
        private BarcodeSettings.BarcodeFormats mBarcodeFormat;
        private string mBarcodeContent = string.Empty;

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
        /// Number of pages that received a barcode
        /// </summary>
        public int InsertedPageCount
        {
            get { return mInsertedPageCount; }
            set { mInsertedPageCount = value; }
        }

        /// <summary>
        /// Total number of pages in the document
        /// </summary>
        public int TotalPageCount
        {
            get { return mTotalPageCount; }
            set { mTotalPageCount = value; }
        }

        /// <summary>
        /// The barcode format used
        /// </summary>
        public BarcodeSettings.BarcodeFormats BarcodeFormat
        {
            get { return mBarcodeFormat; }
            set { mBarcodeFormat = value; }
        }

        /// <summary>
        /// The barcode content
        /// </summary>
        public string BarcodeContent
        {
            get { return mBarcodeContent; }
            set { mBarcodeContent = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            return Serializer.GetObjectCopy<TaskDataInsertBarcode>(this)!;
        }

        /// <summary>
        /// Gets the formatted string for inserted pages
        /// </summary>
        public string GetInsertedPagesText()
        {
            // The inserted count fills the first placeholder and the total the second, e.g. 3 and
            // 10 for three of ten pages; neither is checked against the other.
            return string.Format(SharedGlobalStrings.TaskDataInsertBarcode_InsertedPages, InsertedPageCount, TotalPageCount);
        }

        /// <summary>
        /// Gets the text representation of the barcode format
        /// </summary>
        public string GetBarcodeFormatText()
        {
            // Turns the stored format into display text, so the field itself stays the raw enum
            // value.
            return BarcodeSettings.GetBarcodeFormatDescription(BarcodeFormat);
        }

        #endregion
    }
}
