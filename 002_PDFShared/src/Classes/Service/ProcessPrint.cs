/*
 * A print task that reuses the shared file-watching process behaviour, set up with the Print task
 * type.
 */
using PDFShared.Classes._Service;

namespace PDFShared.Classes.Service
{
    internal sealed class ProcessPrint : ProcessFileSystemWatcher
    {
        public ProcessPrint(ProcessData processData) : base(processData, TaskSettings.Types.Print) { }
    }
}
