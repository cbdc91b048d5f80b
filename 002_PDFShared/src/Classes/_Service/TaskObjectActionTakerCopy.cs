using PDFShared.Classes._Service;
using static PDFShared.Classes.TaskSettings;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Class to take the "Copy" action on a TaskObject.
    /// </summary>
    internal sealed class TaskObjectActionTakerCopy : TaskObjectActionTakerBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="processData">The process data.</param>
        public TaskObjectActionTakerCopy(ProcessData processData) : base(processData, Types.Copy)
        {
        }
    }
}
