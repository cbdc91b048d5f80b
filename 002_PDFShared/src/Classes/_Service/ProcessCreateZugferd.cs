/*
 * A Zugferd-creation task that reuses the shared file-watching process behaviour, set up with the
 * CreateZugferd task type.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace PDFShared.Classes._Service
{
    internal sealed class ProcessCreateZugferd : ProcessFileSystemWatcher
    {
        public ProcessCreateZugferd(ProcessData processData) : base(processData, TaskSettings.Types.CreateZugferd) { }
    }
}
