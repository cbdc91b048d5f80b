/*
 * Holds split-task helpers; the success check compares a template's process status.
 */
namespace PDFShared.Classes._Service
{
    internal sealed class SplitTasks
    {
        /// <summary>
        /// Runs once before the type is first used, so Pdfium is initialized beforehand.
        /// </summary>
        static SplitTasks()
        {
            PdfiumRuntime.EnsureInitialized();
        }

        public SplitTasks()
        {
        }

        public static bool IsProcessedSuccessfully(TaskObjects taskObjects, TaskDataUseTemplate template)
        {
            return template.ProcessStatus == PDFShared.Classes.TaskData.TaskProcessStatus.Success;
        }
    }
}
