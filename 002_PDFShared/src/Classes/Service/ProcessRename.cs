/*
 * A rename task that reuses the shared file-watching process behaviour, set up with the Rename
 * task type.
 */
using PDFShared.Classes._Service;

namespace PDFShared.Classes.Service
{
    internal sealed class ProcessRename : ProcessFileSystemWatcher
    {
        public ProcessRename(ProcessData processData) : base(processData, TaskSettings.Types.Rename) { }
    }
}
