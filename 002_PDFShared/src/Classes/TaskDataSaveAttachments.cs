using Newtonsoft.Json;

namespace PDFShared.Classes
{
    /// <summary>
    /// Task data for the save attachments task
    /// </summary>
    public class TaskDataSaveAttachments : TaskData, IGetAttachmentData, IGetTaskDestination, IGetTaskProcessStatus
    {
        #region Fields

        private string mDestination = string.Empty;
        private string mAttachmentName = string.Empty;
        private byte[] mContent;

        #endregion

        #region Properties

        /// <summary>
        /// The path of the directory where the attachment must be stored.
        /// </summary>
        public string Destination
        {
            get { return mDestination; }
            set { mDestination = value; }
        }

        /// <summary>
        /// The name of the attachment
        /// </summary>
        public string AttachmentName
        {
            get { return mAttachmentName; }
            set { mAttachmentName = value; }
        }

        /// <summary>
        /// Binary data of this attachment.
        /// </summary>
        [JsonIgnore]
        public byte[] Content
        {
            get { return mContent; }
            set { mContent = value; }
        }

        #endregion

        #region Methods

        public override object GetCopy()
        {
            // Content is marked JsonIgnore and so is lost in the round trip, which is why it is
            // set again just below.
            var oCopy = Serializer.GetObjectCopy<TaskDataSaveAttachments>(this)!;

            // copy content byte array too
            oCopy.Content = Content;

            return oCopy;
        }

        #endregion
    }
}
