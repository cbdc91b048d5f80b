
/*
 * Records the outcome of automatically rotating a PDF's pages: the output destination and three
 * counters for total, rotated and OCR-analyzed pages. Status and error message come from TaskData,
 * and TaskData.GetTaskType reports AutoRotatePages for instances of this class.
 */
namespace PDFShared.Classes
{
    public class TaskDataAutoRotatePages : TaskData, IGetTaskDestination
    {
        #region Felder  

        private string _destination = string.Empty;

        /// <summary>
        /// All three counters start at 0, and the class does not relate them to one another;
        /// callers set each on its own.
        /// </summary>
        private int _totalPageCount;
        private int _rotatedPageCount;
        private int _ocrAnalyzedPageCount;

        #endregion

        #region Konstruktoren

        public TaskDataAutoRotatePages()
        {

        }
        #endregion

        #region Eigenschaften  

        public string Destination
        {
            get =>
                _destination;
            set =>
                _destination = value;
        }
        public int TotalPageCount
        {
            get => _totalPageCount;
            set => _totalPageCount = value;
        }
        public int RotatedPageCount
        {
            get => _rotatedPageCount;
            set => _rotatedPageCount = value;
        }
        public int OcrAnalyzedPageCount
        {
            get => _ocrAnalyzedPageCount;
            set => _ocrAnalyzedPageCount = value;
        }
        #endregion

        #region Methoden öffentlich  (#region nicht verwenden)

        /// <summary>
        /// Erstellt eine Kopie der Instanz.
        /// </summary>
        /// <returns>Eine Kopie der Instanz.</returns>
        public override object GetCopy()
        {
            // The result is typed object, so callers cast it back to TaskDataAutoRotatePages.
            return Serializer.GetObjectCopy(this);
        }
        #endregion

    }
}
