/*
 * Handles OCR tasks, passing its process data and the OCR task type to TaskHandlerBase.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace _ExtDLLOCRTemplatesService
{
    /// <summary>
    /// OCR Task
    /// </summary>
    internal sealed class OcrTaskHandler : TaskHandlerBase
    {
        public OcrTaskHandler(ProcessData processData) : base(processData, TaskSettings.Types.OCR)
        {
        }
    }
}
