// Names under which files of this part call ProgramTaskControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The subsequent-program section of the older store task page (ucProfileTaskStore).
global using ucProfileSubsequent = ProgramTaskControl;

using PDFShared.Classes;

// That page's section under the names it calls: the task type, the values it writes back and its check.
partial class ProgramTaskControl
{
    public TaskSettings.Types TaskType
    {
        get => GetTaskType();
        set => SetTaskType(value);
    }

    public void GetControlValues(ExecutionManager executionManager) => SaveToExecutionManager(executionManager);

    public bool IsValid() => ValidateParameters();
}
