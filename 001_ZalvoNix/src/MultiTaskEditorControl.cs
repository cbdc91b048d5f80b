/*
 * Hosts three task editor panels on tabs, one per task slot of a single task type, and edits a
 * profile through them. Add pushes the type, slot index and profile into each panel in order, then
 * refreshes the tab captions and the height. Save writes each panel back to the profile, and
 * Contains checks the panels in order. Change and completion handlers, attached on load, keep the
 * captions and height current. The control's height follows the editor on the selected tab.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class MultiTaskEditorControl : System.Windows.Forms.UserControl, ITaskProfileEditor
{
    PDFShared.Classes.TaskSettings.Types taskType;

    /// <summary>
    /// The control starts hidden; showing it raises VisibleChanged, which resizes it to the
    /// selected editor.
    /// </summary>
    public MultiTaskEditorControl()
    {
        this.Visible = false;
        InitializeComponent();
    }

    public PDFShared.Classes.TaskSettings.Types GetTaskType()
    {
        return taskType;
    }

    public void SetTaskType(PDFShared.Classes.TaskSettings.Types type)
    {
        taskType = type;
    }

    /// <summary>
    /// In the designer the panels get no handlers. At runtime each new handler is combined with
    /// whatever delegate the panel already holds.
    /// </summary>
    private void ControlLoad(object sender, System.EventArgs e)
    {
        if (this.DesignMode)
            return;

        firstTaskPanel.SetChangedHandler(firstTaskPanel.GetChangedHandler() + new EventHandler(FirstTaskChanged));
        secondTaskPanel.SetChangedHandler(secondTaskPanel.GetChangedHandler() + new EventHandler(SecondTaskChanged));
        thirdTaskPanel.SetChangedHandler(thirdTaskPanel.GetChangedHandler() + new EventHandler(ThirdTaskChanged));
        firstTaskPanel.SetCompletedHandler(firstTaskPanel.GetCompletedHandler() + new EventHandler(FirstTaskCompleted));
        secondTaskPanel.SetCompletedHandler(secondTaskPanel.GetCompletedHandler() + new EventHandler(SecondTaskCompleted));
        thirdTaskPanel.SetCompletedHandler(thirdTaskPanel.GetCompletedHandler() + new EventHandler(ThirdTaskCompleted));
    }

    public void SetHeaderText(string text)
    {
        headerLabel.Text = text;
    }

    /// <summary>
    /// A new array in fixed order, so array index 0 to 2 matches tab page index 0 to 2, which
    /// ApplyPage and ValidatePage depend on.
    /// </summary>
    TaskEditorPanel[] GetTaskPanels()
    {
        return new[] { firstTaskPanel, secondTaskPanel, thirdTaskPanel };
    }

    public void Save(PDFShared.Classes.Profile profile)
    {
        foreach (TaskEditorPanel page in GetTaskPanels())
            page.SaveToTask(profile);
    }

    public void Add(PDFShared.Classes.Profile profile)
    {
        // When the type has no string form, the header is set to empty instead of null.
        SetHeaderText(PDFShared.Classes.TaskSettings.GetTaskTypeAsString(GetTaskType()) ?? string.Empty);

        int pageIndex = 0;
        foreach (TaskEditorPanel page in GetTaskPanels())
        {
            ApplyPage(page, pageIndex++, profile);
        }

        AdjustHeight();
    }

    void AdjustHeight()
    {
        // Reading this.Handle creates the window handle if it does not exist yet, so the
        // DPI-scaled header height can be computed.
        headerLabel.Height = DpiScaler.ScaleLength(this.Handle, 27);

        // The difference between the tab control and page heights is the tab strip and border;
        // adding it once with the page's padding and the panel height sizes the control to the
        // selected editor. With 300 control, 270 page, no padding and 200 panel, that gives
        // (300-270)+0+200 = 230.
        if (taskTabs.SelectedTab == firstTabPage)
            taskTabs.Height = (taskTabs.Height - firstTabPage.Height) + firstTabPage.Padding.Vertical + firstTaskPanel.Height;
        else if (taskTabs.SelectedTab == secondTabPage)
            taskTabs.Height = (taskTabs.Height - secondTabPage.Height) + secondTabPage.Padding.Vertical + secondTaskPanel.Height;
        else if (taskTabs.SelectedTab == thirdTabPage)
            taskTabs.Height = (taskTabs.Height - thirdTabPage.Height) + thirdTabPage.Padding.Vertical + thirdTaskPanel.Height;

        // The total height stacks the header, the spacer and the resized tab control.
        this.Height = headerLabel.Height + spacerPanel.Height + taskTabs.Height;
    }

    public bool Contains(PDFShared.Classes.Profile profile)
    {
        // The loop stops at the first panel that rejects the profile. ValidatePage has already
        // selected that tab, and the later panels are not checked.
        for (int pageIndex = 0; pageIndex < GetTaskPanels().Length; pageIndex++)
        {
            if (!ValidatePage(pageIndex, profile))
                return false;
        }
        return true;
    }

    public string Translate(string text)
    {
        // With no active panel, the text is returned unchanged. Otherwise the text plus a
        // looked-up suffix is used as a format string with the active count as its argument, so
        // any braces in the text are read as format items.
        int pagesCount = GetTaskPanels().Count(page => page.IsTaskActive());

        if (GetTaskPanels().Count(page => page.IsTaskActive()) <= 0)
            return text;
        else
            return string.Format(text + ResourceStrings2.Lookup(-734812382), pagesCount);
    }

    string UpdateTabText(int tabPageIndex, bool enabled)
    {
        // The caption is the tab format filled with the one-based number, so index 2 gives 3. The
        // active text, wrapped in two looked-up pieces, is added only when enabled. The caption is
        // assigned to the tab and also returned.
        return taskTabs.TabPages[tabPageIndex].Text = string.Format(ResourceStrings.GetTaskTabFormat(), tabPageIndex + 1) + (enabled ? ResourceStrings2.Lookup(-734810003) + ResourceStrings.GetActiveText() + ResourceStrings2.Lookup(-734809996) : string.Empty);
    }

    private void TaskTabsSelectedIndexChanged(object sender, System.EventArgs e)
    {
        AdjustHeight();
    }

    private void ControlVisibleChanged(object sender, System.EventArgs e)
    {
        AdjustHeight();
    }
}
