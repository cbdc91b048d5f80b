using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Saves task data for the move task
    /// </summary>
    public class TaskDataMove : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        /// <summary>
        /// Starts empty rather than null, so later tasks can read it without a check even when only
        /// one file was produced.
        /// </summary>
        private List<string> mAdditionalFileNames = new List<string>();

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
        /// If there are more files for one task, all of them are saved and can be used in further tasks
        /// </summary>
        public List<string> AdditionalFileNames
        {
            get => mAdditionalFileNames;
            set => mAdditionalFileNames = value;
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // The serializer round trip gives the copy its own file-name list, so adding names to
            // it leaves this record unchanged.
            return Serializer.GetObjectCopy<TaskDataMove>(this)!;
        }

        #endregion
    }
}
