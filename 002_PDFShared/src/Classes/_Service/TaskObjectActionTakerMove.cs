using static PDFShared.Classes.TaskSettings;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Class to take the "Move" action on a TaskObject.
    /// </summary>
    internal sealed class TaskObjectActionTakerMove : TaskObjectActionTakerBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="processData">The process data.</param>
        public TaskObjectActionTakerMove(ProcessData processData) : base(processData, Types.Move)
        {
        }
    }
}
