
/*
 * Holds the result of adding annotations to a PDF: the output destination, how many pages received
 * annotations out of how many, the annotation type, the embedding mode and the annotation text.
 * Status and error message come from TaskData, whose constructor runs before this one and sets
 * status None and an empty message. TaskData.GetTaskType maps instances to
 * TaskSettings.Types.AddAnnotations. The two text methods turn the stored counts and type into
 * display strings.
 */
namespace PDFShared.Classes
{
    public class TaskDataAddAnnotations : TaskData, IGetTaskDestination
    {
        #region Felder  

        /// <summary>
        /// Destination starts as an empty string rather than null, so callers reading it through
        /// IGetTaskDestination get a string even if it was never set.
        /// </summary>
        private string _destination = string.Empty;

        /// <summary>
        /// Both counters default to 0, and nothing here checks that the annotated count stays at or
        /// below the total.
        /// </summary>
        private int _annotatedPageCount;
        private int _totalPageCount;
        /// <summary>
        /// Until set, both enum fields hold whichever member has the underlying value 0.
        /// </summary>
        private AnnotationSettings.AnnotationTypes _annotationType;
        private AnnotationSettings.EmbeddingModes _embeddingMode;
        private string _annotationText = string.Empty;

        #endregion

        #region Konstruktoren
        public TaskDataAddAnnotations()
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
        public int AnnotatedPageCount
        {
            get
            {
                return _annotatedPageCount;
            }
            set
            {
                _annotatedPageCount = value;
            }
        }
        public int TotalPageCount
        {
            get
            {
                return _totalPageCount;
            }
            set
            {
                _totalPageCount = value;
            }
        }
        public AnnotationSettings.AnnotationTypes AnnotationType
        {
            get
            {
                return _annotationType;
            }
            set
            {
                _annotationType = value;
            }
        }

        public AnnotationSettings.EmbeddingModes EmbeddingMode
        {
            get
            {
                return _embeddingMode;
            }
            set
            {
                _embeddingMode = value;
            }
        }
        public string AnnotationText
        {
            get
            {
                return _annotationText;
            }
            set
            {
                _annotationText = value;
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
        /// Ruft einen Text für die Anzahl der annotierten Seiten ab.
        /// </summary>
        /// <returns>Der Text für die Anzahl der annotierten Seiten.</returns>
        public string GetAnnotatedPagesText()
        {
            // AnnotatedPageCount goes in as format argument 0 and TotalPageCount as argument 1, so
            // with 3 and 10 the resource's {0} becomes 3 and {1} becomes 10; string.Format throws
            // if the resource refers to an index above 1.
            return string.Format(SharedGlobalStrings.TaskDataAddAnnotations_AnnotatedPages, AnnotatedPageCount, TotalPageCount);
        }

        /// <summary>
        /// Ruft den Text für den Annotationstyp ab.
        /// </summary>
        /// <returns>Der Text für den Annotationstyp.</returns>
        public string GetAnnotationTypeText()
        {
            // The wording for the type lives in AnnotationSettings, so this class holds no text of
            // its own for it.
            return AnnotationSettings.GetAnnotationTypeDescription(AnnotationType);
        }
        #endregion

    }
}
