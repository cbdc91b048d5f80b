using PDFShared.Classes;

// The names under which the Zugferd and remove-pages editors hand their task type to the output,
// date and program-execution controls; each is the control's own SetTaskType.

public sealed partial class TSBasePNF
{
    public void SetTaskSettingsType(TaskSettings.Types value) { SetTaskType(value); }
    public void SetSettingsType(TaskSettings.Types value) { SetTaskType(value); }
}

public sealed partial class DateExtractionControl
{
    public void SetTaskSettingsType(TaskSettings.Types value) { SetTaskType(value); }
    public void SetSettingsType(TaskSettings.Types value) { SetTaskType(value); }
}

public sealed partial class ExecutionSettingsControl
{
    public void SetTaskSettingsType(TaskSettings.Types value) { SetTaskType(value); }
    public void SetSettingsType(TaskSettings.Types value) { SetTaskType(value); }
}
