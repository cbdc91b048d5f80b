/*
 * Defines a task service bound to the SendEmail task type.
 */
namespace PDFShared.Classes._Service;

internal sealed class SendEmailTask : TaskServiceBase
{
    public SendEmailTask(ProcessData processData) : base(processData, TaskSettings.Types.SendEmail)
    {
    }
}
