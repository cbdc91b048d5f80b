/*
 * Carries the input for one batch of work as a mutable set of properties: the files, the chosen
 * profiles by name and by id, a queue-only flag, an optional schedule run context, and the process
 * type and scope. It has no logic or validation, so whatever a caller assigns, including null, is
 * read back unchanged.
 */
using System.Collections.Generic;
using PDFShared.Classes;
using PDFShared.Classes._TaskSettings;
using static PDFShared.Classes.ProcessedItem;
namespace PDFShared.Classes._Service
{
  public class WorkerBatchDescriptor
  {
    /// <summary>
    /// Starts as an empty list, so callers can add files straight after construction; ProfileNames
    /// and ProfileIds, by contrast, stay null until they are assigned.
    /// </summary>
    List<SimpleFileInfo> _files = new List<SimpleFileInfo>();
    string _primaryProfileName = string.Empty;
    List<string> _profileNames;
    List<int> _profileIds;
    bool _forceQueueOnly;
    /// <summary>
    /// Stays null unless a caller sets it, so code reading ScheduleRun has to handle null.
    /// </summary>
    ScheduleRunContext _scheduleRun = null;
    ItemProcessType _processType;
    ProcessData.ProcessScopes _scope;

    public WorkerBatchDescriptor() { }

    public ItemProcessType ProcessType
    {
      get { return _processType; }
      set { _processType = value; }
    }

    public ProcessData.ProcessScopes Scope
    {
      get { return _scope; }
      set { _scope = value; }
    }

    public List<SimpleFileInfo> Files
    {
      get { return _files; }
      set { _files = value; }
    }

    public string PrimaryProfileName
    {
      get { return _primaryProfileName; }
      set { _primaryProfileName = value; }
    }

    public List<string> ProfileNames
    {
      get { return _profileNames; }
      set { _profileNames = value; }
    }

    public List<int> ProfileIds
    {
      get { return _profileIds; }
      set { _profileIds = value; }
    }

    public bool ForceQueueOnly
    {
      get { return _forceQueueOnly; }
      set { _forceQueueOnly = value; }
    }
    public ScheduleRunContext ScheduleRun
    {
      get { return _scheduleRun; }
      set { _scheduleRun = value; }
    }
  }
}
