public sealed partial class MultiTaskEditorControl
{
    /// <summary>
    /// Rebuilds the first tab's caption whenever its panel changes. The sender is cast to
    /// TaskEditorPanel, so these handlers belong only on task panels.
    /// </summary>
    void FirstTaskChanged(object sender, System.EventArgs e)
    {
        taskTabs.TabPages[0].Text = UpdateTabText(0, ((TaskEditorPanel)sender).IsTaskActive());
    }

    void SecondTaskChanged(object sender, System.EventArgs e)
    {
        taskTabs.TabPages[1].Text = UpdateTabText(1, ((TaskEditorPanel)sender).IsTaskActive());
    }

    void ThirdTaskChanged(object sender, System.EventArgs e)
    {
        taskTabs.TabPages[2].Text = UpdateTabText(2, ((TaskEditorPanel)sender).IsTaskActive());
    }

    /// <summary>
    /// A completed task can change the panel's height, so the control is resized to fit the
    /// selected editor.
    /// </summary>
    void FirstTaskCompleted(object sender, System.EventArgs e)
    {
        AdjustHeight();
    }

    void SecondTaskCompleted(object sender, System.EventArgs e)
    {
        AdjustHeight();
    }

    void ThirdTaskCompleted(object sender, System.EventArgs e)
    {
        AdjustHeight();
    }
}
