/*
 * Binds the save-extract task type to the shared task handler base, which supplies all of its
 * behavior.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;
using PDFShared.Services.Workflow.Context;

namespace PDFShared.Services.Workflow.Tasks;

internal sealed class SaveExtractHandler : TaskHandlerBase
{
    public SaveExtractHandler(ProcessData processData)
        : base(processData, TaskSettings.Types.SaveExtract)
    {
    }
}
