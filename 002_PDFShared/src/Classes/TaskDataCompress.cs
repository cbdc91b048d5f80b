
/*
 * Holds the result of compressing a PDF: the destination, the size before and after in bytes, a
 * ratio, and a flag that, when set, replaces the ratio text with a fixed skipped message.
 * GetCompressionResultText is the only member here that reads the ratio and the flag, and
 * TaskData.GetTaskType maps instances to Compress.
 */
namespace PDFShared.Classes
{
    public class TaskDataCompress : TaskData, IGetTaskDestination
    {
        #region Felder  

        private string _destination = string.Empty;

        /// <summary>
        /// The sizes are long so values beyond the int range fit; both default to 0. The ratio is
        /// not computed from them here, so callers must set all three themselves.
        /// </summary>
        private long _originalSizeBytes;
        private long _compressedSizeBytes;
        private double _compressionRatio;
        private bool _wasSkippedBecauseLarger;

        #endregion

        #region Konstruktoren

        public TaskDataCompress()
        {

        }
        #endregion

        #region Eigenschaften  

        public string Destination
        {
            get
            {
                return _destination;
            }
            set
            {
                _destination = value;
            }
        }
        public long OriginalSizeBytes
        {
            get
            {
                return _originalSizeBytes;
            }
            set
            {
                _originalSizeBytes = value;
            }
        }
        public long CompressedSizeBytes
        {
            get
            {
                return _compressedSizeBytes;
            }
            set
            {
                _compressedSizeBytes = value;
            }
        }
        public double CompressionRatio
        {
            get
            {
                return _compressionRatio;
            }
            set
            {
                _compressionRatio = value;
            }
        }
        public bool WasSkippedBecauseLarger
        {
            get
            {
                return _wasSkippedBecauseLarger;
            }
            set
            {
                _wasSkippedBecauseLarger = value;
            }
        }
        #endregion

        #region Methoden öffentlich  (#region nicht verwenden)

        /// <summary>
        /// Erstellt eine Kopie der Instanz.
        /// </summary>
        /// <returns>Eine Kopie der Instanz.</returns>
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy(this);
        }

        /// <summary>
        /// Ruft einen Text für das Ergebnis der Komprimierung ab.
        /// </summary>
        /// <returns>Der Text für das Ergebnis der Komprimierung.</returns>
        public string GetCompressionResultText()
        {
            // The skipped flag takes precedence, so any stored ratio is ignored once it is true.
            if (WasSkippedBecauseLarger)
            {
                return SharedGlobalStrings.TaskDataCompress_SkippedBecauseLarger;
            }

            // The ratio is divided by 100 before formatting: a stored 35 reaches the format string
            // as 0.35. A ratio never set stays 0 and yields the formatted zero, not the skipped
            // text.
            return string.Format(SharedGlobalStrings.TaskDataCompress_CompressionResult, CompressionRatio / 100.0);
        }
        #endregion

    }
}
