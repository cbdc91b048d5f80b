/*
 * Ties Service_ToolBase to the AddAnnotations task type; the class body adds nothing further.
 */
using PDFShared.Classes;
using PDFShared.Classes._Service;

namespace PDFShared._ProcessingTasks
{
  internal sealed class Service_AddAnnotations(ProcessData processData) : Service_ToolBase(processData, TaskSettings.Types.AddAnnotations)
  {
  }
}
