/*
 * Shows a toolbar whose drop-down lists every Tasks value; picking one builds a task editor
 * control of the matching kind and a top-docked title label that refers to it through its Tag.
 * Clicking a title label highlights it, stores its editor as the selected one and calls the change
 * callback so the host can react. Created editors are kept in a list, so LoadFromProfile hands a
 * profile to each of them and Dispose disposes them. The drop-down is filled on the Load event,
 * after InitializeComponent has created the add button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using PDFShared.Classes;
using PDFShared;

public sealed class TaskSelectorControl : UserControl
{
	private Profile mProfile;
	private TaskUserControl mSelectedTaskControl;
	EventHandler mSelectedControlChanged;
	private Label mSelectedControlLabel;
	private System.ComponentModel.IContainer cont;
	private ActionToolStrip toolStrip;
	private ToolStripDropDownButton addTaskButton;
	private ToolStripButton toolStripButton1;
	private ToolStripButton toolStripButton2;
	private ToolStripButton toolStripButton3;
	private Panel topBorderPanel;
	private Panel toolStripBorderPanel;
	private Panel bottomBorderPanel;
    /// <summary>
    /// Supplies the text for both the drop-down items and the title labels; every Tasks value needs
    /// an entry, or the indexer in CreateMenuItem throws KeyNotFoundException during Load.
    /// </summary>
    Dictionary<Tasks, string> mTaskTypeNames = new Dictionary<Tasks, string>()
    {
        {Tasks.TaskChangeFileProtection, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskChangeFileProtection)},
        {Tasks.TaskCopy, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskCopy)},
        {Tasks.TaskDelete, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskDelete)},
        {Tasks.TaskMerge, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskMerge)},
        {Tasks.TaskMove, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskMove)},
        {Tasks.TaskOCR, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskOCR)},
        {Tasks.TaskPrint, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskPrint)},
        {Tasks.TaskRename, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskRename)},
        {Tasks.TaskSaveAttachment, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskSaveAttachment)},
        {Tasks.TaskSaveExtract, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskSaveExtract)},
        {Tasks.TaskSendEmail, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskSendEmail)},
        {Tasks.TaskSplit, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskSplit)},
        {Tasks.TaskUseTemplate, TaskSettings.GetTaskTypeAsString(TaskSettings.Types.TaskUseTemplate)}
    };

    /// <summary>
    /// Editors in creation order, filled by CreateControl and walked by LoadFromProfile and
    /// Dispose.
    /// </summary>
    List<TaskUserControl> mControls = new List<TaskUserControl>();

	/// <summary>
	/// Enum.GetValues returns values sorted by their underlying number, so this declaration order
	/// is the drop-down order, from TaskRename first to TaskUseTemplate last.
	/// </summary>
	public enum Tasks 
	{
		TaskRename,
		TaskMove,
		TaskCopy,
		TaskOCR,
		TaskSaveAttachment,
		TaskSaveExtract,
        TaskChangeFileProtection,
		TaskMerge,
        TaskSplit,
		TaskPrint, 
		TaskSendEmail,
		TaskDelete,
		TaskUseTemplate,
	}

	public TaskSelectorControl()
	{
		InitializeComponent();
	}
    public Profile GetProfile()
	{
		return mProfile;
	}
	/// <summary>
	/// Only stores the profile; the editors receive a profile through LoadFromProfile.
	/// </summary>
	public void SetProfile(Profile pValue)
	{
		mProfile = pValue;
	}

    public TaskUserControl GetSelectedTaskControl()
	{
		return mSelectedTaskControl;
	}
    /// <summary>
    /// Changes the selection without moving the label highlight and without calling the change
    /// callback.
    /// </summary>
    public void SetSelectedTaskControl(TaskUserControl pValue)
	{
		mSelectedTaskControl = pValue;
	}

	public EventHandler GetOnSelectedTaskControlChanged()
	{
		return mSelectedControlChanged;
	}
	/// <summary>
	/// A single delegate rather than an event, so setting it replaces any earlier handler; null
	/// means no handler.
	/// </summary>
	public void SetOnSelectedTaskControlChanged(EventHandler pValue)
	{
		mSelectedControlChanged = pValue;
	}

	private void TaskSelectorControl_Load(object sender, System.EventArgs e)
	{
		CreateMenuItem();
	}

	/// <summary>
	/// Editors are disposed on every call, also when disposing is false; the component container
	/// only when disposing is true.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
        foreach (TaskUserControl c in mControls)
            ((Control)c).Dispose();
		if( disposing )
		{
			if(cont != null)
			{
				cont.Dispose();
			}
		}
		base.Dispose(disposing);
	}


    public void RefreshView()
	{
	}

    /// <summary>
    /// Passes the same profile to each editor in creation order; it does not update the stored
    /// profile, and with no editors it does nothing.
    /// </summary>
    public void LoadFromProfile(Profile pProfile)
	{
        foreach (TaskUserControl c in mControls)
            c.LoadFromProfile(pProfile);
	}
	
	#region Private Functions
	/// <summary>
	/// The Tag of each item keeps its Tasks value so OnAddTask can recover it from the sender.
	/// </summary>
	private void CreateMenuItem()
	{
		foreach(Tasks t in Enum.GetValues(typeof(Tasks)))
		{
            ToolStripItem m = addTaskButton.DropDownItems.Add(mTaskTypeNames[t]);
			m.Tag = t;
			m.Click += new EventHandler(OnAddTask);
		}
	}

    /// <summary>
    /// Every click adds a fresh editor, even when that task type was already added, and the new
    /// label is not selected.
    /// </summary>
    private void OnAddTask(object sender, EventArgs e)
	{
		Tasks task = (Tasks)((ToolStripItem)sender).Tag;
		
		// Each title label docks to the top. Top-docked controls are laid out from the highest child
		// index down, so child index 0 docks last and the new label appears below the top border,
		// the toolbar and the labels added before it.
		Label lblNew = CreateControl(task);
		Controls.Add(lblNew);
		Controls.SetChildIndex(lblNew, 0);
		
        if (mSelectedControlChanged != null)
            GetOnSelectedTaskControlChanged()(this, EventArgs.Empty);

	}

    /// <summary>
    /// The editor is not added to this control's children; it is reached only through the label Tag
    /// and the selection after a click.
    /// </summary>
    private Label CreateControl(Tasks pType)
	{
		TaskUserControl oControl = CreateNewTaskControl(pType);
		mControls.Add(oControl);

        Label lblTitle = new Label()
         {
             AutoSize = false,
             Dock = DockStyle.Top,
             TextAlign = ContentAlignment.MiddleLeft,
             Height = addTaskButton.Height - DpiScaler.X(this.Handle, 3),
             Tag = oControl,
             Text = mTaskTypeNames[pType],
             Margin = new System.Windows.Forms.Padding(DpiScaler.X(this.Handle, 15),0,3,0),
             Padding = new System.Windows.Forms.Padding(7, 0,0,0)
         };
		
        // This replaces the Margin from the initializer, so the left margin in effect comes from
        // DpiScaler.X with 25.
        lblTitle.Margin = new Padding(DpiScaler.X(this.Handle, 25), 0, 3, 0);
        // The lambda captures the label, so the click reports that label and the editor stored in
        // its Tag.
        lblTitle.Click += (s, e) => OnTitleClick(lblTitle, (TaskUserControl)lblTitle.Tag);
		
        return lblTitle;
	}

    /// <summary>
    /// Resetting the previous label to Window and ControlText, which match this control's
    /// BackColor, keeps at most one label highlighted; clicking the selected label again keeps it
    /// highlighted and still calls the callback.
    /// </summary>
    private void OnTitleClick(Label pLabel, TaskUserControl pControl)
	{
		if(mSelectedControlLabel != null)
		{
			mSelectedControlLabel.BackColor = SystemColors.Window;
			mSelectedControlLabel.ForeColor = SystemColors.ControlText;
		}
		mSelectedControlLabel = pLabel;
		mSelectedTaskControl = pControl;
		pLabel.BackColor = SystemColors.Highlight;
		pLabel.ForeColor = SystemColors.HighlightText;
		// The change event fires after the new selection is stored, for every selection.
		GetOnSelectedTaskControlChanged()?.Invoke(this, EventArgs.Empty);
	}

    /// <summary>
    /// Several values share a control class: Copy, OCR, SaveAttachment, SaveExtract, Merge and
    /// Split use TaskPathOnlyControl, and Rename and Move use TaskEditorPanel, so SetTaskType is
    /// what tells each instance its task. A number cast to Tasks that no case handles reaches the
    /// default and throws.
    /// </summary>
    private TaskUserControl CreateNewTaskControl(Tasks pType)
	{
		switch(pType)
		{
			case Tasks.TaskRename:
                {
                     TaskEditorPanel c = new TaskEditorPanel();
                     c.SetTaskType(TaskSettings.Types.TaskRename);
                     return c;
                }
			case Tasks.TaskMove:
                {
                    TaskEditorPanel c = new TaskEditorPanel();
                    c.SetTaskType(TaskSettings.Types.TaskMove);
                    return c;
                }
			case Tasks.TaskCopy:
                {
                    TaskPathOnlyControl c = new TaskPathOnlyControl();
                    c.SetTaskType(TaskSettings.Types.TaskCopy);
                    return c;
                }
			case Tasks.TaskOCR:
                {
                    TaskPathOnlyControl c = new TaskPathOnlyControl();
                    c.SetTaskType(TaskSettings.Types.TaskOCR);
                    return c;
                }
			case Tasks.TaskSaveAttachment:
                {
                    TaskPathOnlyControl c = new TaskPathOnlyControl();
                    c.SetTaskType(TaskSettings.Types.TaskSaveAttachment);
                    return c;
                }
			case Tasks.TaskSaveExtract:
                {
                    TaskPathOnlyControl c = new TaskPathOnlyControl();
                    c.SetTaskType(TaskSettings.Types.TaskSaveExtract);
                    return c;
                }
			case Tasks.TaskSendEmail:
                {
                    TaskSendEmailControl c = new TaskSendEmailControl();
                    c.SetTaskType(TaskSettings.Types.TaskSendEmail);
                    return c;
                }
            case Tasks.TaskChangeFileProtection:
                {                     
                    FileProtectionPanel c = new FileProtectionPanel();
                    c.SetTaskType(TaskSettings.Types.TaskChangeFileProtection);
                    return c;
                }
            case Tasks.TaskDelete:
                {
                    DeleteTaskSettingsPanel c = new DeleteTaskSettingsPanel();
                    c.SetTaskType(TaskSettings.Types.TaskDelete);
                    return c;
                }
            case Tasks.TaskUseTemplate:
                {
                    ProfileTasksControl c = new ProfileTasksControl();
                    c.SetTaskType(TaskSettings.Types.TaskUseTemplate);
                    return c;
                }
			case Tasks.TaskMerge:
                {
                    TaskPathOnlyControl c = new TaskPathOnlyControl();
                    c.SetTaskType(TaskSettings.Types.TaskMerge);
                    return c;
                }
            case Tasks.TaskSplit:
                {
                    TaskPathOnlyControl c = new TaskPathOnlyControl();
                    c.SetTaskType(TaskSettings.Types.TaskSplit);
                    return c;
                }
			case Tasks.TaskPrint:
                {
                    TaskSettingsPanel2 c = new TaskSettingsPanel2();
                    c.SetTaskType(TaskSettings.Types.TaskPrint);
                    return c;
                }
			default: throw new Exception(Localizations.Generic.Error);
		}
	}

	#endregion

	/// <summary>
	/// Children are added as bottom border, toolbar border, toolbar, top border, so the top border
	/// has the highest index and docks first; the toolbar, whose ToolStrip default Dock is Top,
	/// follows, then its border, which is why labels inserted at index 0 land below all three.
	/// Layout is suspended while the parts are built and resumed at the end.
	/// </summary>
	private void InitializeComponent()
	{
		toolStrip = new ActionToolStrip();
		addTaskButton = new ToolStripDropDownButton();
		toolStripButton1 = new ToolStripButton();
		toolStripButton2 = new ToolStripButton();
		toolStripButton3 = new ToolStripButton();
		topBorderPanel = new Panel();
		toolStripBorderPanel = new Panel();
		bottomBorderPanel = new Panel();
		toolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// toolStrip
		// 
		toolStrip.SetFlatStyle(true);
		toolStrip.GripStyle = ToolStripGripStyle.Hidden;
		toolStrip.ImageScalingSize = new Size(32, 32);
		toolStrip.Items.AddRange(new ToolStripItem[] { addTaskButton, toolStripButton1, toolStripButton2, toolStripButton3 });
		toolStrip.Location = new Point(0, 1);
		toolStrip.Name = ResourceStrings2.Lookup(-734791381);
		toolStrip.Padding = new Padding(6);
		toolStrip.Size = new Size(451, 54);
		toolStrip.TabIndex = 0;
		toolStrip.Text = ResourceStrings2.Lookup(-734791381);
		// 
		// addTaskButton
		// 
		addTaskButton.Image = (Image)ImageResources.GetBitmap01();
		addTaskButton.ImageScaling = ToolStripItemImageScaling.None;
		addTaskButton.ImageTransparentColor = Color.Magenta;
		addTaskButton.Name = ResourceStrings2.Lookup(-734821677);
		addTaskButton.Size = new Size(271, 36);
		addTaskButton.Text = ResourceStrings2.Lookup(-734821663);
		// 
		// toolStripButton1
		// 
		toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
		toolStripButton1.Image = (Image)ImageResources.GetBitmap21();
		toolStripButton1.ImageScaling = ToolStripItemImageScaling.None;
		toolStripButton1.ImageTransparentColor = Color.Magenta;
		toolStripButton1.Margin = new Padding(6, 2, 6, 4);
		toolStripButton1.Name = ResourceStrings2.Lookup(-734809246);
		toolStripButton1.Size = new Size(46, 36);
		toolStripButton1.Text = ResourceStrings2.Lookup(-734821640);
		// 
		// toolStripButton2
		// 
		toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
		toolStripButton2.Image = (Image)ImageResources.GetBitmap08();
		toolStripButton2.ImageScaling = ToolStripItemImageScaling.None;
		toolStripButton2.ImageTransparentColor = Color.Magenta;
		toolStripButton2.Margin = new Padding(0, 2, 6, 4);
		toolStripButton2.Name = ResourceStrings2.Lookup(-734817044);
		toolStripButton2.Size = new Size(46, 36);
		toolStripButton2.Text = ResourceStrings2.Lookup(-734821752);
		// 
		// toolStripButton3
		// 
		toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
		toolStripButton3.Image = (Image)ImageResources.GetBitmap05();
		toolStripButton3.ImageScaling = ToolStripItemImageScaling.None;
		toolStripButton3.ImageTransparentColor = Color.Magenta;
		toolStripButton3.Name = ResourceStrings2.Lookup(-734817028);
		toolStripButton3.Size = new Size(46, 36);
		toolStripButton3.Text = ResourceStrings2.Lookup(-734821727);
		// 
		// topBorderPanel
		// 
		topBorderPanel.BackColor = Color.DarkGray;
		topBorderPanel.Dock = DockStyle.Top;
		topBorderPanel.Location = new Point(0, 0);
		topBorderPanel.Margin = new Padding(0);
		topBorderPanel.Name = ResourceStrings2.Lookup(-734821698);
		topBorderPanel.Size = new Size(451, 1);
		topBorderPanel.TabIndex = 1;
		// 
		// toolStripBorderPanel
		// 
		toolStripBorderPanel.BackColor = Color.DarkGray;
		toolStripBorderPanel.Dock = DockStyle.Top;
		toolStripBorderPanel.Location = new Point(0, 55);
		toolStripBorderPanel.Margin = new Padding(0);
		toolStripBorderPanel.Name = ResourceStrings2.Lookup(-734821809);
		toolStripBorderPanel.Size = new Size(451, 1);
		toolStripBorderPanel.TabIndex = 2;
		// 
		// bottomBorderPanel
		// 
		bottomBorderPanel.BackColor = Color.DarkGray;
		bottomBorderPanel.Dock = DockStyle.Bottom;
		bottomBorderPanel.Location = new Point(0, 659);
		bottomBorderPanel.Margin = new Padding(0);
		bottomBorderPanel.Name = ResourceStrings2.Lookup(-734821796);
		bottomBorderPanel.Size = new Size(451, 1);
		bottomBorderPanel.TabIndex = 3;
		// 
		// TaskSelectorControl
		// 
		this.AutoScaleDimensions = new SizeF(13f, 32f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = SystemColors.Window;
		this.Controls.Add(bottomBorderPanel);
		this.Controls.Add(toolStripBorderPanel);
		this.Controls.Add(toolStrip);
		this.Controls.Add(topBorderPanel);
		this.DoubleBuffered = true;
		this.Font = new Font(ResourceStrings2.Lookup(-734790369), 9f);
		this.Margin = new Padding(3, 4, 3, 4);
		this.Name = ResourceStrings2.Lookup(-734821779);
		this.Size = new Size(451, 660);
		this.Load += new EventHandler(TaskSelectorControl_Load);
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
