/*
 * Pairs a file path with a description for an attachment to embed, and both start empty.
 */
namespace PDFShared.Classes
{
    public class EmbedAttachmentItem
    {
        public EmbedAttachmentItem()
        {

        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        private string _filePath = string.Empty;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _description = string.Empty;

        /// <summary>
        /// Copies both values into a new item; strings are immutable, so later edits to either item
        /// leave the other unchanged.
        /// </summary>
        public EmbedAttachmentItem GetCopy()
        {
            return new EmbedAttachmentItem()
            {
                FilePath = this.FilePath,
                Description = this.Description
            };
        }
    }
}
