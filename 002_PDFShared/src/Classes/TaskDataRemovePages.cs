using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Represents task data for the remove pages task
    /// </summary>
    public class TaskDataRemovePages : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        private int mOriginalPageCount = 0;
        private int mRemovedPageCount = 0;
        private int mFinalPageCount = 0;
        private List<int> mRemovedPageNumbers = new List<int>();

        #endregion

        #region Properties

        /// <summary>
        /// The destination directory for the PDF with removed pages
        /// </summary>
        public string Destination
        {
            get { return mDestination; }
            set { mDestination = value; }
        }

        /// <summary>
        /// The original number of pages in the PDF
        /// </summary>
        public int OriginalPageCount
        {
            get { return mOriginalPageCount; }
            set { mOriginalPageCount = value; }
        }

        /// <summary>
        /// The number of pages that were removed
        /// </summary>
        public int RemovedPageCount
        {
            get { return mRemovedPageCount; }
            set { mRemovedPageCount = value; }
        }

        /// <summary>
        /// The final number of pages in the PDF after removal
        /// </summary>
        public int FinalPageCount
        {
            get { return mFinalPageCount; }
            set { mFinalPageCount = value; }
        }

        /// <summary>
        /// List of page numbers that were removed (zero-based)
        /// </summary>
        public List<int> RemovedPageNumbers
        {
            get { return mRemovedPageNumbers; }
            set { mRemovedPageNumbers = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // The serializer round trip gives the copy its own removed-page list.
            return Serializer.GetObjectCopy<TaskDataRemovePages>(this)!;
        }

        /// <summary>
        /// Gets a formatted description of what was removed
        /// </summary>
        /// <returns>Formatted string with removal information</returns>
        public string GetRemovalResultText()
        {
            // A zero count returns fixed localized text in place of a ratio; RemovedPageNumbers is
            // not checked here.
            if (RemovedPageCount == 0)
            {
                return global::PDFShared.SharedGlobalStrings.Keine_Seitenzahlen_angegeben;
            }
            // Example: 2 removed from 10 pages gives "2/10"; the final page count is not used.
            return $"{RemovedPageCount}/{OriginalPageCount}";
        }

        #endregion
    }
}
