namespace PDFShared.Classes
{
    // Implemented by types that are used as a container for attachment data while processing
    public interface IGetAttachmentData : IGetTaskDestination
    {
        string AttachmentName { get; set; }

        /// <summary>
        /// The attachment bytes, which go with AttachmentName while it is processed.
        /// </summary>
        byte[] Content { get; set; }
    }
}
