/*
 * Binds the flatten-pages task type to the shared task handler base, adding nothing of its own.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;
using PDFShared.Services.Workflow.Context;

namespace PDFShared.Services.Workflow.Tasks;

internal sealed class FlattenPagesHandler(ProcessData processData)
    : TaskHandlerBase(processData, TaskSettings.Types.FlattenPages)
{
}
