/*
 * Data holder for an attachment already embedded: its name before and after embedding, its size
 * and its MIME type. Strings start empty and the size at zero, so an unset instance has no null
 * fields.
 */
namespace PDFShared.Classes
{
    public class EmbeddedAttachmentInfo
    {
        public EmbeddedAttachmentInfo()
        {

        }

        public string OriginalFileName
        {
            get { return _originalFileName; }
            set { _originalFileName = value; }
        }
        private string _originalFileName = string.Empty;

        public string EmbeddedFileName
        {
            get { return _embeddedFileName; }
            set { _embeddedFileName = value; }
        }
        private string _embeddedFileName = string.Empty;

        public long FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
        private long _fileSize = 0;

        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }
        private string _mimeType = string.Empty;
    }
}
