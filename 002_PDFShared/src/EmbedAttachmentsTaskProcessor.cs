namespace PDFShared
{
    // Processes the task that embeds attachments into PDF files.
    internal sealed class EmbedAttachmentsTaskProcessor : TaskProcessorBase
    {
        /// <summary>
        /// The task type is fixed to EmbedAttachments, so this processor is set up only for that
        /// task kind.
        /// </summary>
        public EmbedAttachmentsTaskProcessor(PDFShared.Classes._Service.ProcessData processData) : base(processData, PDFShared.Classes.TaskSettings.Types.EmbedAttachments)
        {
            // Set the task type
        } // #END# Constructor
    } // #END# EmbedAttachmentsTaskProcessor
}
