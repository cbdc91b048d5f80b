/*
 * Carries the result of a use-template task, which here is only the destination string, exposed
 * through IGetTaskDestination together with IGetTaskProcessStatus. GetCopy passes the instance to
 * Serializer.GetObjectCopy typed as TaskDataUseTemplate, so its result can be cast back to this
 * class.
 */
namespace PDFShared.Classes
{
    public class TaskDataUseTemplate : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        /// <summary>
        /// Starts empty rather than null, so Destination reads as an empty string on a fresh
        /// instance.
        /// </summary>
        private string destination = string.Empty;

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskDataUseTemplate()
        {
        }
        // ---------------------------------------------
        #endregion Constructor
        // ---------------------------------------------

        // ---------------------------------------------
        #region Properties
        // ---------------------------------------------
        public string Destination { get { return this.destination; } set { this.destination = value; } }
        // ---------------------------------------------
        #endregion Properties
        // ---------------------------------------------


        // ---------------------------------------------
        #region TaskData
        // ---------------------------------------------
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy<TaskDataUseTemplate>(this);
        }
        // ---------------------------------------------
        #endregion TaskData
        // ---------------------------------------------
    }
}
