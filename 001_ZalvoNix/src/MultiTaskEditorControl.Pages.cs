public sealed partial class MultiTaskEditorControl
{
    /// <summary>
    /// The panel gets the task type and its slot index before the profile is loaded into it, and
    /// then its tab caption is refreshed.
    /// </summary>
    void ApplyPage(TaskEditorPanel page, int pageIndex, PDFShared.Classes.Profile profile)
    {
        page.SetTaskType(GetTaskType());
        page.SetTaskIndex(pageIndex);

        page.Add(profile);

        taskTabs.TabPages[pageIndex].Text = UpdateTabText(pageIndex, page.IsTaskActive());
    }

    /// <summary>
    /// If the panel at this index rejects the profile, its tab is selected so the failing editor is
    /// shown, and false is returned.
    /// </summary>
    bool ValidatePage(int pageIndex, PDFShared.Classes.Profile profile)
    {
        if (!GetTaskPanels()[pageIndex].Contains(profile))
        {
            taskTabs.SelectedTab = taskTabs.TabPages[pageIndex];

            return false;
        }

        return true;
    }
}
