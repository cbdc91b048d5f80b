/*
 * Declares no members of its own, so all its page work comes from PageProcessorBase, run with the
 * AutoRotatePages task type.
 */
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace PDFCore.Methods._Pages
{
    internal sealed class AutoRotatePages(ProcessData processData) : PageProcessorBase(processData, TaskSettings.Types.AutoRotatePages)
    {
    }
}
