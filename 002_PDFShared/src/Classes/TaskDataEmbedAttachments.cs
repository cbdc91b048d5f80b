/*
 * Holds the outcome of an attachment-embedding task: the embedded items, the skipped and
 * overwritten counters, the failed-file entries and the destination. GetCopy copies the object
 * through the shared Serializer. GetEmbedResultText turns the counts into one comma-separated line
 * of localized texts and leaves out any count that is zero.
 */
using System.Collections.Generic;

namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the EmbedAttachments task
    /// </summary>
    public class TaskDataEmbedAttachments : TaskData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        /// <summary>
        /// Starts as an empty list rather than null; GetEmbedResultText reads its Count, so
        /// assigning null through the setter would make that method throw.
        /// </summary>
        private List<EmbeddedAttachmentInfo> mEmbeddedAttachment = new List<EmbeddedAttachmentInfo>();
        private string mDestination = string.Empty;
        /// <summary>
        /// The skipped and overwritten counters are plain values that callers set; nothing in this
        /// class derives them from the lists.
        /// </summary>
        private int mSkippedCount = 0;
        /// <summary>
        /// Failed entries are stored here but never appear in the text that GetEmbedResultText
        /// builds.
        /// </summary>
        private List<string> mFailedFiles = new List<string>();
        private int mOverwrittenCount = 0;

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
        /// Embedded attachments
        /// </summary>
        public List<EmbeddedAttachmentInfo> EmbeddedAttachments
        {
            get { return mEmbeddedAttachment; }
            set { mEmbeddedAttachment = value; }
        }

        /// <summary>
        /// Count of attachments that were skipped (already exist)
        /// </summary>
        public int SkippedCount
        {
            get { return mSkippedCount; }
            set { mSkippedCount = value; }
        }

        /// <summary>
        /// Files that failed to embed with error descriptions
        /// </summary>
        public List<string> FailedFiles
        {
            get { return mFailedFiles; }
            set { mFailedFiles = value; }
        }

        /// <summary>
        /// Count of attachments that were overwritten
        /// </summary>
        public int OverwrittenCount
        {
            get { return mOverwrittenCount; }
            set { mOverwrittenCount = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            return Serializer.GetObjectCopy<TaskDataEmbedAttachments>(this)!;
        }

        /// <summary>
        /// Gets the result text for embedding
        /// </summary>
        public string GetEmbedResultText()
        {
            var resultParts = new List<string>();

            // The embedded figure is the list's Count, so it always matches the items the list
            // actually holds rather than a separate counter.
            if (EmbeddedAttachments.Count > 0)
            {
                resultParts.Add(string.Format(SharedGlobalStrings.TaskDataEmbedAttachments_EmbeddedCount, EmbeddedAttachments.Count));
            }

            if (SkippedCount > 0)
            {
                resultParts.Add(string.Format(SharedGlobalStrings.TaskDataEmbedAttachments_SkippedCount, SkippedCount));
            }

            if (OverwrittenCount > 0)
            {
                resultParts.Add(string.Format(SharedGlobalStrings.TaskDataEmbedAttachments_OverwrittenCount, OverwrittenCount));
            }

            // Parts are joined with a comma and a space in the order embedded, skipped,
            // overwritten. For example, 3 embedded, 0 skipped and 2 overwritten give only the
            // embedded and overwritten texts, and all zeros give an empty string.
            return string.Join(", ", resultParts);
        }

        #endregion
    }
}
