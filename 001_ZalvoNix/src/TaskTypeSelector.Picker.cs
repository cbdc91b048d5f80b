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
}
