using PDFShared.Classes._Service;
using static PDFShared.Classes.TaskSettings;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Class to take the "SaveToDatabase" action on a TaskObject.
    /// </summary>
    internal sealed class TaskObjectActionTakerSaveToDatabase : TaskObjectActionTakerBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="processData">The process data.</param>
        public TaskObjectActionTakerSaveToDatabase(ProcessData processData) : base(processData, Types.SaveToDatabase)
        {
        }
    }
}
