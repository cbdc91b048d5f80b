using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Represents task data for the replace content task
    /// </summary>
    public class TaskDataReplaceContent : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private int mReplacedImageCount = 0;
        private string mDestination = string.Empty;
        private List<ReplacementResultItem> mResults = new List<ReplacementResultItem>();

        #endregion

        #region Properties

        /// <summary>
        /// The destination directory for the PDF with replaced content
        /// </summary>
        public string Destination
        {
            get => mDestination;
            set => mDestination = value;
        }

        /// <summary>
        /// The detailed results for each replacement
        /// </summary>
        public List<ReplacementResultItem> Results
        {
            get => mResults;
            set => mResults = value;
        }

        /// <summary>
        /// Gets the count of successful replacements
        /// </summary>
        public int SuccessfulReplacementCount => Results.FindAll(item => item.Success).Count;

        /// <summary>
        /// Gets the count of failed replacements
        /// </summary>
        public int FailedReplacementCount => Results.FindAll(item => !item.Success).Count;

        /// <summary>
        /// The number of images that were replaced
        /// </summary>
        public int ReplacedImageCount
        {
            // Kept apart from Results and never derived from it, so it can differ from the success
            // count.
            get => mReplacedImageCount;
            set => mReplacedImageCount = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a copy of the object
        /// </summary>
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy<TaskDataReplaceContent>(this)!;
        }

        /// <summary>
        /// Gets a formatted result summary
        /// </summary>
        public string GetReplacementSummary()
        {
            // An empty result list returns fixed localized text, so the ratio below never shows a
            // zero total.
            if (Results.Count == 0)
            {
                return global::PDFShared.SharedGlobalStrings.Keine_Seitenzahlen_angegeben;
            }
            // Example: 3 of 4 items succeeding gives "3/4 replacements successful"; this suffix is
            // fixed English text, unlike the localized empty case.
            return $"{SuccessfulReplacementCount}/{Results.Count} replacements successful";
        }

        #endregion
    }
}
