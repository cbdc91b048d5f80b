/*
 * Holds delete-task settings: only a DeleteSettings object created inline, with no storage, date
 * or execution component.
 */
namespace PDFShared.Classes;

public class TaskSettingsDelete : TaskSettings
{
    public TaskSettingsDelete()
    {
    }

    public DeleteSettings DeleteSettings { get; set; } = new DeleteSettings();

    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.Delete;
    }
}
