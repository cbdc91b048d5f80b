using static PDFShared.Classes.TaskSettings;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Class to take the "RemovePages" action on a TaskObject.
    /// </summary>
    internal sealed class TaskObjectActionTakerRemovePages : TaskObjectActionTakerBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="processData">The process data.</param>
        public TaskObjectActionTakerRemovePages(ProcessData processData) : base(processData, Types.RemovePages)
        {
        }
    }
}
