/*
 * Binds the redact-text task type to the shared task handler base, with no behavior of its own.
 */
using PDFShared.Classes;
using PDFShared.Services.Workflow.Context;

namespace PDFShared.Services.Workflow.Tasks;

internal sealed class RedactTextHandler : TaskHandlerBase
{
    public RedactTextHandler(Classes._Service.ProcessData processData)
        : base(processData, TaskSettings.Types.RedactText)
    {
    }
}
