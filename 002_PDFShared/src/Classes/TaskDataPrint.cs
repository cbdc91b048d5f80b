namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the print task
    /// </summary>
    public class TaskDataPrint : TaskData
    {
        #region Fields

        private string mPrinterName;
        private string mFileName;
        private string mPrintToFileDestination;

        #endregion

        #region Constructors

        /// <summary>
        /// All three strings start empty, so a print record never holds null text even when it was
        /// neither printed nor printed to a file.
        /// </summary>
        public TaskDataPrint()
        {
            mPrinterName = string.Empty;
            mFileName = string.Empty;
            mPrintToFileDestination = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The printer name if the file was printed
        /// </summary>
        public string PrinterName
        {
            get { return mPrinterName; }
            set { mPrinterName = value; }
        }

        /// <summary>
        /// The destination filename if print to file was selected
        /// </summary>
        public string FileName
        {
            get { return mFileName; }
            set { mFileName = value; }
        }

        /// <summary>
        /// The destination path if print to file was selected
        /// </summary>
        public string PrintToFileDestination
        {
            get { return mPrintToFileDestination; }
            set { mPrintToFileDestination = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Copies by serializer round trip, so the copy carries only what the serializer
            // writes.
            return Serializer.GetObjectCopy<TaskDataPrint>(this)!;
        }

        #endregion
    }
}
