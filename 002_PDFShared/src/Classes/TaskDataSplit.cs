/*
 * Carries the result data of a split task. The properties without JsonIgnore hold the destination,
 * whether no part document was created, and the discarded-page counts. BatchIndex, BookmarkTitle,
 * SplittingValue and ContentTempPath are left out by Newtonsoft.Json. GetDestinationForDisplay
 * appends a localized discard note to the destination. GetCopy reassigns the four ignored
 * properties after Serializer.GetObjectCopy, so the copy keeps them.
 */
using Newtonsoft.Json;

namespace PDFShared.Classes
{
    public class TaskDataSplit : TaskData, IGetSplittingData, IGetTaskDestination, IGetTaskProcessStatus
    {
        private string destination = string.Empty;
        private int batchIndex = 1;
        private string bookmarkTitle = string.Empty;
        private string splittingValue = string.Empty;
        private bool noPartDocumentCreated = false;
        private int discardedPageCount = 0;
        private int pageCountBeforeExclusion = 0;
        private bool discardedBeforeSplitting = false;
        /// <summary>
        /// Has no initializer, so ContentTempPath is null until set, unlike the other strings,
        /// which start empty.
        /// </summary>
        private string contentTempPath;

        // ---------------------------------------------
        #region Constructor
        // ---------------------------------------------
        public TaskDataSplit()
        {
        }
        // ---------------------------------------------
        #endregion Constructor
        // ---------------------------------------------

        // ---------------------------------------------
        #region Properties
        // ---------------------------------------------
        public string Destination { get { return this.destination; } set { this.destination = value; } }
        public bool NoPartDocumentCreated { get { return this.noPartDocumentCreated; } set { this.noPartDocumentCreated = value; } }
        public int DiscardedPageCount { get { return this.discardedPageCount; } set { this.discardedPageCount = value; } }
        public int PageCountBeforeExclusion { get { return this.pageCountBeforeExclusion; } set { this.pageCountBeforeExclusion = value; } }
        public bool DiscardedBeforeSplitting { get { return this.discardedBeforeSplitting; } set { this.discardedBeforeSplitting = value; } }

        /// <summary>
        /// Builds the destination text for display. Example: Destination "out.pdf",
        /// DiscardedPageCount 2, PageCountBeforeExclusion 10 and DiscardedBeforeSplitting true give
        /// "out.pdf (" + the SeitenVerworfenVorDemTrennenXvonY text formatted with 2 and 10 + ")".
        /// </summary>
        public string GetDestinationForDisplay()
        {
            // A count of zero or below, or a run that created no part document, shows the bare
            // destination; only this path turns a null destination into an empty string.
            if (this.DiscardedPageCount <= 0 || this.NoPartDocumentCreated)
            {
                return this.Destination ?? string.Empty;
            }

            // Both resources receive the discarded count as format argument 0 and the page count
            // before exclusion as argument 1; the flag only picks which text is used.
            var readinText = this.DiscardedBeforeSplitting
                ? string.Format(SharedGlobalStrings.SeitenVerworfenVorDemTrennenXvonY, this.DiscardedPageCount, this.PageCountBeforeExclusion)
                : string.Format(SharedGlobalStrings.SeitenVerworfenXvonY, this.DiscardedPageCount, this.PageCountBeforeExclusion);

            return this.Destination + " (" + readinText + ")";
        }

        [Newtonsoft.Json.JsonIgnore]
        public int BatchIndex { get { return this.batchIndex; } set { this.batchIndex = value; } }
        [Newtonsoft.Json.JsonIgnore]
        public string BookmarkTitle { get { return this.bookmarkTitle; } set { this.bookmarkTitle = value; } }
        [Newtonsoft.Json.JsonIgnore]
        public string SplittingValue { get { return this.splittingValue; } set { this.splittingValue = value; } }
        [Newtonsoft.Json.JsonIgnore]
        public string ContentTempPath { get { return this.contentTempPath; } set { this.contentTempPath = value; } }
        // ---------------------------------------------
        #endregion Properties
        // ---------------------------------------------

        // ---------------------------------------------
        #region TaskData
        // ---------------------------------------------
        public override object GetCopy()
        {
            var copy = Serializer.GetObjectCopy<TaskDataSplit>(this);

            // Newtonsoft.Json ignores these four, so they are copied by hand to make the copy
            // match the original whatever GetObjectCopy carries over.
            copy.BatchIndex = this.BatchIndex;
            copy.BookmarkTitle = this.BookmarkTitle;
            copy.SplittingValue = this.SplittingValue;
            copy.ContentTempPath = this.ContentTempPath;

            return copy;
        }
        // ---------------------------------------------
        #endregion TaskData
        // ---------------------------------------------
    }
}
