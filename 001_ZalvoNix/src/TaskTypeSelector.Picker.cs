using PDFShared.Classes;
using System;
using System.Windows.Forms;

/// <summary>
/// The names the task editors use for the header's members (the header is TaskTypePicker there).
/// </summary>
public sealed partial class TaskTypeSelector
{
    /// <summary>
    /// The primary button is the task's "active" switch.
    /// </summary>
    public bool IsPrimarySelected
    {
        get { return GetPrimarySelected(); }
        set { SetPrimarySelected(value); }
    }

    public EventHandler GetChangedHandler() { return GetSelectionChanged(); }
    public void SetChangedHandler(EventHandler value) { SetSelectionChanged(value); }

    public void SetStatusText(string text) { SetDescription(text); }
    public void ShowStatus() { this.labelDescription.Visible = true; }

    public void SetTaskSettingsType(TaskSettings.Types value) { SetTaskType(value); }
    public void SetSettingsType(TaskSettings.Types value) { SetTaskType(value); }

    public GroupBox GetGroupBox() { return groupBoxOptions; }

    // Other versions' task pages (TaskEditorPanel, FileProtectionPanel, DeleteTaskSettingsPanel, PrintTaskPanel) call
    // the header by these names.
    public bool IsTaskActive() { return GetPrimarySelected(); }
    public void SetTaskActive(bool value) { SetPrimarySelected(value); }
    public bool IsActive() { return GetPrimarySelected(); }
    public void SetActive(bool value) { SetPrimarySelected(value); }
    public bool GetCheckboxValue() { return GetPrimarySelected(); }
    public void SetCheckboxValue(bool value) { SetPrimarySelected(value); }
    public EventHandler GetCheckboxChangedEvent() { return GetSelectionChanged(); }
    public void SetCheckboxChangedEvent(EventHandler value) { SetSelectionChanged(value); }
    public void SetModuleType(TaskSettings.Types value) { SetTaskType(value); }
    public void SetText(string text) { SetDescription(text); }
    public void SetTitle(string text) { SetDescription(text); }
    public void SetTaskName(string text) { SetDescription(text); }
    public void SetLabelText(string text) { SetDescription(text); }
    public void ResetTitleAndLevelStatus() { SetDescription(string.Empty); }
    /// <summary>
    /// The options group (the active switch) is shown for the task types with more than a target.
    /// </summary>
    public void SetAdvancedVisible() { groupBoxOptions.Visible = true; }
}
