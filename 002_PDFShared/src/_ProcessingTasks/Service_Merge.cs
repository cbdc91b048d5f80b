/*
 * Ties Service_ToolBase to the Merge task type; the class body adds nothing further.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace PDFShared._ProcessingTasks
{
  internal sealed class Service_Merge(ProcessData processData) : Service_ToolBase(processData, TaskSettings.Types.Merge)
  {
  }
}
