/*
 * Carries the results of a save-extract task: a destination string and an ExtractManager. It
 * derives from TaskData and implements IGetExtractManager, IGetTaskDestination and
 * IGetTaskProcessStatus, so code can read it through those interfaces without knowing this type.
 * GetCopy passes the instance to Serializer.GetObjectCopy typed as TaskDataSaveExtract.
 */
namespace PDFShared.Classes
{
    public class TaskDataSaveExtract : TaskData, IGetExtractManager, IGetTaskDestination, IGetTaskProcessStatus
    {
        private string destination = string.Empty;
        /// <summary>
        /// Starts as a new instance, so ExtractManager is non-null until something assigns null
        /// through the setter.
        /// </summary>
        private ExtractManager extractManager = new ExtractManager();

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskDataSaveExtract()
        {
        }
        // ---------------------------------------------
        #endregion Constructor
        // ---------------------------------------------

        // ---------------------------------------------
        #region Properties
        // ---------------------------------------------
        public string Destination { get { return this.destination; } set { this.destination = value; } }
        public ExtractManager ExtractManager { get { return this.extractManager; } set { this.extractManager = value; } }
        // ---------------------------------------------
        #endregion Properties
        // ---------------------------------------------


        // ---------------------------------------------
        #region TaskData
        // ---------------------------------------------
        public override object GetCopy()
        {
            // The type argument makes the returned object a TaskDataSaveExtract, so callers can
            // cast the object result back to this class.
            return Serializer.GetObjectCopy<TaskDataSaveExtract>(this);
        }
        // ---------------------------------------------
        #endregion TaskData
        // ---------------------------------------------
    }
}
