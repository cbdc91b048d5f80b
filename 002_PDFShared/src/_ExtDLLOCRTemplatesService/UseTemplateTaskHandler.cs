/*
 * Handles use-template tasks, passing its process data and the UseTemplate task type to
 * TaskHandlerBase.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace _ExtDLLOCRTemplatesService
{
    /// <summary>
    /// Use template Task
    /// </summary>
    internal sealed class UseTemplateTaskHandler : TaskHandlerBase
    {
        public UseTemplateTaskHandler(ProcessData processData) : base(processData, TaskSettings.Types.UseTemplate)
        {
        }
    }
}
