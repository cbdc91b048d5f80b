/*
 * Shows an editable, reorderable list of editing tasks, one EditingTaskControl per task, docked to
 * the top of panelTasks. The panel's child order is the reverse of the task list, so a task index
 * is always derived as Items.Count − 1 − child index. Add, delete and move actions update both the
 * list and the child order, refresh the move buttons, then call OnChanged. OnChanged copies each
 * control's current task back into the list and raises the handler set with SetChangeHandler.
 * Assigning Tasks rebuilds every control while _isSettingValues is true, so no change is reported.
 */
#pragma warning disable CS1591, CS1572, CS1573, CS1570, CS0419

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Data;
using PDFShared.Classes._Data._Editing;

/// <summary>
/// Die Liste der Bearbeitungsaufgaben.
/// </summary>
public sealed class EditingTaskListControl : UserControl
{
    private EventHandler _changedEvent;
    private IContainer components;
    private Panel panelTasks;
    private ActionToolStrip toolStripActions;
    private ToolStripButton buttonAddNewTask;
    /// <summary>
    /// Source list for the controls; the Tasks getter returns a new EditingTasks that shares this
    /// object's Items list.
    /// </summary>
    private EditingTasks _editingTasks = new EditingTasks();
    private bool _isSettingValues = true;

    /// <summary>
    /// Erstellt die Liste der Bearbeitungsaufgaben.
    /// </summary>
    public EditingTaskListControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Die Bearbeitungsaufgaben.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EditingTasks Tasks
    {
        get
        {
            // Outside the designer the returned wrapper shares the same Items list, so edits to
            // its Items change this control's tasks too.
            return !DesignMode ? new EditingTasks { Items = _editingTasks.Items } : new EditingTasks();
        }

        set
        {
            _isSettingValues = true;
            _editingTasks = value;
            RefreshTasks();
            _isSettingValues = false;
        }
    }

    /// <summary>
    /// Die Methode, die aufgerufen wird, wenn sich die Bearbeitungsaufgaben ändern.
    /// </summary>
    public EventHandler GetChangeHandler()
    {
        return _changedEvent;
    }

    /// <summary>
    /// Setzt die Methode, die aufgerufen wird, wenn sich die Bearbeitungsaufgaben ändern.
    /// </summary>
    /// <param name="changedEvent">Die Methode, die aufgerufen wird.</param>
    public void SetChangeHandler(EventHandler changedEvent)
    {
        _changedEvent = changedEvent;
    }

    /// <summary>
    /// Liegt der für den Erstellungsparameter des Steuerelement erforderliche Stil
    /// des Steuerelement vor und gibt
    /// sie zurück.
    /// Überschreiben der Eigenschaft CreateParams.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            var createParams = base.CreateParams;
            // 0x02000000 is the Windows WS_EX_COMPOSITED style, which paints the control and its
            // children double-buffered to reduce flicker while task controls are added or
            // reordered.
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    private void RefreshTasks()
    {
        panelTasks.Controls.Clear();
        var tasks = new List<EditingTask>(_editingTasks.Items);
        // Reversed so the first task ends up with the highest child index; with tasks A, B, C the
        // controls are added C, B, A, giving A index 2 and C index 0.
        tasks.Reverse();
        panelTasks.SuspendLayout();

        foreach (var task in tasks)
        {
            InsertTaskControl(task);
        }

        panelTasks.ResumeLayout();
    }

    private void InsertTaskControl(EditingTask editingTask)
    {
        var taskControl = new EditingTaskControl();
        panelTasks.Controls.Add(taskControl);
        taskControl.Parent = panelTasks;
        taskControl.Dock = DockStyle.Top;
        taskControl.Tag = editingTask;
        taskControl.SetTask(editingTask);
        // Compared by reference: the first task cannot move up and the last cannot move down.
        taskControl.SetMoveUpEnabled(editingTask != _editingTasks.Items.First());
        taskControl.SetMoveDownEnabled(editingTask != _editingTasks.Items.Last());
        taskControl.SetDeleteRequestedHandler(TaskControlDeleteClick);
        taskControl.SetMoveUpRequestedHandler(TaskControlMoveUpClick);
        taskControl.SetMoveDownRequestedHandler(TaskControlMoveDownClick);
        taskControl.SetChangedHandler(TaskControlChanged);
    }

    private void ButtonAddNewTaskClick(object sender, EventArgs e)
    {
        var editingTask = new EditingTask();
        _editingTasks = Tasks;
        _editingTasks.Items.Add(editingTask);
        panelTasks.SuspendLayout();
        InsertTaskControl(editingTask);
        // The new control was appended at the highest child index; moving it to index 0 matches
        // its place as the last task in the list.
        panelTasks.Controls.SetChildIndex(panelTasks.Controls[panelTasks.Controls.Count - 1], 0);
        RefreshMoveButtons();
        panelTasks.ResumeLayout();
        OnChanged();
    }

    private void TaskControlDelete(EditingTaskControl taskControl)
    {
        var index = panelTasks.Controls.GetChildIndex(taskControl);
        // Example: with four tasks, child index 0 maps to task index 3 and child index 3 maps to
        // task 0.
        var tasksIndex = _editingTasks.Items.Count - 1 - index;
        _editingTasks = Tasks;
        _editingTasks.Remove(_editingTasks.Items[tasksIndex]);
        panelTasks.Controls.Remove(taskControl);
        RefreshMoveButtons();
        OnChanged();
    }

    private void TaskControlMoveUp(EditingTaskControl taskControl)
    {
        var index = panelTasks.Controls.GetChildIndex(taskControl);
        var tasksIndex = _editingTasks.Items.Count - 1 - index;
        _editingTasks = Tasks;
        _editingTasks.MoveUp(_editingTasks.Items[tasksIndex]);
        // Moving a task up in the list raises its child index by one, for example from 1 to 2.
        panelTasks.Controls.SetChildIndex(panelTasks.Controls[index], ++index);
        RefreshMoveButtons();
        OnChanged();
    }

    private void TaskControlMoveDown(EditingTaskControl taskControl)
    {
        var index = panelTasks.Controls.GetChildIndex(taskControl);
        var tasksIndex = _editingTasks.Items.Count - 1 - index;
        _editingTasks = Tasks;
        _editingTasks.MoveDown(_editingTasks.Items[tasksIndex]);
        // Moving a task down lowers its child index by one.
        panelTasks.Controls.SetChildIndex(panelTasks.Controls[index], --index);
        RefreshMoveButtons();
        OnChanged();
    }

    private void RefreshMoveButtons()
    {
        // The control with the highest child index cannot move up, and the one at index 0 cannot
        // move down.
        foreach (EditingTaskControl task in panelTasks.Controls)
        {
            var index = panelTasks.Controls.GetChildIndex(task);
            task.SetMoveUpEnabled(index != panelTasks.Controls.Count - 1);
            task.SetMoveDownEnabled(index != 0);
        }
    }

    private void OnChanged()
    {
        if (_isSettingValues)
            return;

        // Finds each list item's control by reference through its Tag, then stores the control's
        // GetTask result in both the list and the Tag, so later Tag lookups still match.
        for (var index = 0; index < _editingTasks.Items.Count; index++)
        {
            var task = panelTasks.Controls
                .Cast<EditingTaskControl>()
                .FirstOrDefault(t => (EditingTask)t.Tag == _editingTasks.Items[index]);

            // A list item that no control references is left unchanged.
            if (task == null)
                continue;

            task.Tag = _editingTasks.Items[index] = task.GetTask();
        }

        GetChangeHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(EditingTaskListControl));
        panelTasks = new Panel();
        toolStripActions = new ActionToolStrip();
        buttonAddNewTask = new ToolStripButton();
        toolStripActions.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(panelTasks, ResourceStrings2.Lookup(-734805412));
        panelTasks.Name = ResourceStrings2.Lookup(-734805412);
        resources.ApplyResources(toolStripActions, ResourceStrings2.Lookup(-734791381));
        toolStripActions.GripStyle = ToolStripGripStyle.Hidden;
        toolStripActions.Items.AddRange(new ToolStripItem[] { buttonAddNewTask });
        toolStripActions.Name = ResourceStrings2.Lookup(-734791381);
        resources.ApplyResources(buttonAddNewTask, ResourceStrings2.Lookup(-734805399));
        buttonAddNewTask.Image = ImageResources.GetBitmap01();
        buttonAddNewTask.Name = ResourceStrings2.Lookup(-734805399);
        buttonAddNewTask.Click += ButtonAddNewTaskClick;
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(panelTasks);
        Controls.Add(toolStripActions);
        DoubleBuffered = true;
        Name = ResourceStrings2.Lookup(-734822638);
        toolStripActions.ResumeLayout(false);
        toolStripActions.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void TaskControlDeleteClick(object sender, EventArgs e)
    {
        // The sender is assumed to be the EditingTaskControl that raised the request.
        TaskControlDelete((EditingTaskControl)sender);
    }

    private void TaskControlMoveUpClick(object sender, EventArgs e)
    {
        TaskControlMoveUp((EditingTaskControl)sender);
    }

    private void TaskControlMoveDownClick(object sender, EventArgs e)
    {
        TaskControlMoveDown((EditingTaskControl)sender);
    }

    private void TaskControlChanged(object sender, EventArgs e)
    {
        OnChanged();
    }
}
#pragma warning restore CS1591, CS1572, CS1573, CS1570, CS0419
