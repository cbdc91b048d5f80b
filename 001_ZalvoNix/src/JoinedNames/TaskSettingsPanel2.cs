// Names under which files of this part call TaskSettingsPanel2; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The print page of the older profile dialog (frmProfileSettings): three print tasks, one a tab.
global using ucProfileTaskMultiPrint = TaskSettingsPanel2;

using PDFShared.Classes;

// That dialog's page contract (IProfileSettingsView) and task type under the names it calls.
partial class TaskSettingsPanel2 : ZalvoNix.Interfaces.IProfileSettingsView
{
    public TaskSettings.Types TaskType
    {
        get => GetTaskType();
        set => SetTaskType(value);
    }

    public void SetControlValues(Profile profile) => Add(profile);

    /// <summary>
    /// Writes each tab's print task back into the profile.
    /// </summary>
    public void GetControlValues(Profile profile)
    {
        foreach (var control in GetControls())
        {
            control.OnUISavedModuleTaskInfoInProfile(profile);
        }
    }

    public bool IsValid(Profile profile) => Contains(profile);

    public string GetFormattedCaption(string caption) => Translate(caption);
}
