using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace PDFCore.Methods._Pages
{
    /// <summary>
    /// Converts pages to PDFA.
    /// </summary>
    /// <param name="processData">FinalProcessData.</param>
    internal sealed class ConvertPagesToPDFA(ProcessData processData) : PageProcessorBase(processData, TaskSettings.Types.ConvertToPdfA)
    {
    }
}
