/*
 * Shows an ordered task list as a stack of per-task editor controls docked top in a panel, with a
 * toolbar button that appends a task. Editors sit in reverse child order, so every method maps a
 * panel child index to a task index as Count - 1 - childIndex. Remove and move requests update
 * both the list and the child order, refresh button states, then SyncTasks copies each editor's
 * Task back and raises ItemsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Data._Editing;
using System.ComponentModel;
using System.Linq;
#nullable enable

public sealed class TaskListEditor : System.Windows.Forms.UserControl
{
    private EventHandler? itemsChanged = default;

    private EditingTasks tasks = new EditingTasks();

    private System.ComponentModel.IContainer components = default!;

    private System.Windows.Forms.Panel taskPanel = default!;

    private ScalableToolStrip toolStrip = default!;

    private System.Windows.Forms.ToolStripButton addButton = default!;

    /// <summary>
    /// Starts true, so SyncTasks stays silent until the Tasks setter has run once; the setter holds
    /// it true while editors are rebuilt.
    /// </summary>
    private bool isLoading = true;


    public TaskListEditor()
    {
        InitializeComponent();
    }


    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]//要把編輯的資料給外面存起來，進行這行設定，在設計工具時期就不會被搞亂掉
    public EditingTasks Tasks
    {
        get
        {
            // In design mode an empty list is returned; otherwise a new wrapper is built around
            // the current Items list.
            return !DesignMode ? new EditingTasks { Items = tasks.Items } : new EditingTasks();//複製資料
        }
        set
        {
            isLoading = true;
            tasks = value;
            RebuildEditors();
            isLoading = false;
        }
    }

    /// <summary>
    /// A delegate property rather than an event, so assigning replaces any earlier handler instead
    /// of adding one.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler? ItemsChanged
    {
        get => itemsChanged;
        set => itemsChanged = value;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            var cp = base.CreateParams;
            // Adds one extended window style bit to the base value before the window handle is
            // created.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    private void RebuildEditors()
    {
        // The reversed copy leaves tasks.Items untouched. Example: items A,B,C are added as C,B,A
        // at child indices 0,1,2, and docking puts index 2 (A) at the top.
        taskPanel.Controls.Clear();
        var reversed = new List<EditingTask>(tasks.Items);
        reversed.Reverse();
        taskPanel.SuspendLayout();

        foreach (var item in reversed)//新增新的Item
        {
            AddEditor(item);
        }
        taskPanel.ResumeLayout();
    }

    /// <summary>
    /// 新增一個編輯項
    /// </summary>
    /// <param name="item"></param>
    private void AddEditor(EditingTask item)
    {
        var editor = new EditingTaskEditor();
        taskPanel.Controls.Add(editor);
        editor.Parent = taskPanel;
        editor.Dock = DockStyle.Top;
        editor.Tag = item;

        editor.Task = item;
        // EditEnabled is off only for the first task and RemoveEnabled only for the last;
        // UpdateMoveButtons applies the same rule by child index.
        editor.EditEnabled = item != tasks.Items.First();
        editor.RemoveEnabled = item != tasks.Items.Last();
        // AddRequested, EditRequested and RemoveRequested are routed to remove, move-up and
        // move-down respectively.
        editor.AddRequested = RemoveEditorHandler;
        editor.EditRequested = MoveEditorUpHandler;
        editor.RemoveRequested = MoveEditorDownHandler;
        editor.Changed = EditorChangedHandler;
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        var newTask = new EditingTask();
        tasks = Tasks;
        tasks.Items.Add(newTask);
        taskPanel.SuspendLayout();
        AddEditor(newTask);
        // AddEditor appended the control at the highest child index; index 0 puts it at the
        // bottom, matching its place as the last task.
        taskPanel.Controls.SetChildIndex(taskPanel.Controls[taskPanel.Controls.Count - 1], 0);
        taskPanel.ResumeLayout();
    }

    private void RemoveEditor(EditingTaskEditor editor)
    {
        var childIndex = taskPanel.Controls.GetChildIndex(editor);
        // Example: with three tasks, child index 0 maps to task index 2, the last task.
        var taskIndex = tasks.Items.Count - 1 - childIndex;
        tasks = Tasks;
        tasks.Remove(tasks.Items[taskIndex]);
        taskPanel.Controls.Remove(editor);
        UpdateMoveButtons();
        SyncTasks();
    }

    private void MoveEditorUp(EditingTaskEditor editor)
    {
        var childIndex = taskPanel.Controls.GetChildIndex(editor);
        var taskIndex = tasks.Items.Count - 1 - childIndex;
        tasks = Tasks;
        tasks.MoveUp(tasks.Items[taskIndex]);
        // The task moved one place earlier, so its editor goes one child index higher. Example:
        // with three tasks, child 1 (task 1) becomes child 2, which maps to task 0.
        taskPanel.Controls.SetChildIndex(taskPanel.Controls[childIndex], ++childIndex);
        UpdateMoveButtons();
        SyncTasks();
    }

    private void MoveEditorDown(EditingTaskEditor editor)
    {
        var childIndex = taskPanel.Controls.GetChildIndex(editor);
        var taskIndex = tasks.Items.Count - 1 - childIndex;
        tasks = Tasks;
        tasks.MoveDown(tasks.Items[taskIndex]);
        // Mirror of MoveEditorUp: one child index lower, one slot nearer the bottom.
        taskPanel.Controls.SetChildIndex(taskPanel.Controls[childIndex], --childIndex);
        UpdateMoveButtons();
        SyncTasks();
    }

    private void UpdateMoveButtons()
    {
        foreach (var item in taskPanel.Controls.Cast<EditingTaskEditor>())
        {
            var childIndex = taskPanel.Controls.GetChildIndex(item);
            item.EditEnabled = childIndex != taskPanel.Controls.Count - 1;
            item.RemoveEnabled = childIndex != 0;
        }
    }

    private void SyncTasks()
    {
        if (!isLoading)
        {
            for (int index = 0; index < tasks.Items.Count; index++)
            {
                // Editors are matched by reference to the task in their Tag; list entry and Tag
                // are both replaced with the editor's current Task, so the next match still finds
                // it.
                var editor = taskPanel.Controls.Cast<EditingTaskEditor>().FirstOrDefault(candidate => (object)candidate.Tag! == tasks.Items[index]);
                if (editor != null)
                    editor.Tag = tasks.Items[index] = editor.Task;
            }
            ItemsChanged?.Invoke(this, EventArgs.Empty);
        }
    }

 

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources =

            new System.ComponentModel.ComponentResourceManager(typeof(TaskListEditor));
        taskPanel = new System.Windows.Forms.Panel();
        toolStrip = new ScalableToolStrip();
        addButton =
            new System.Windows.Forms.ToolStripButton();
        toolStrip.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(taskPanel, "_zTZGWDV85TYQ6V6Z_ejd");
        taskPanel.Name = "_zTZGWDV85TYQ6V6Z_ejd";
        resources.ApplyResources(toolStrip,

            "_zE8ZFKPFH7DJXCBA_ejd");
        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addButton });
        toolStrip.Name = "_zE8ZFKPFH7DJXCBA_ejd";
        resources.ApplyResources(addButton,


            "_zMWH359PH_ejd");
        addButton.Image = ImageResources.GetBitmap25401231();
        addButton.Name = "_zMWH359PH_ejd";
        addButton.Click +=
            AddButton_Click;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(taskPanel);
        Controls.Add(toolStrip);
        DoubleBuffered = true;
        Name = "_zV6P8AXN4EZMYX7SCF7QWTPNHXVHDPJMXXXX8BXBT5WLV8BQ_ejd";
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void RemoveEditorHandler(object sender, EventArgs e)
    {
        // The cast throws unless sender is an EditingTaskEditor.
        RemoveEditor
            ((EditingTaskEditor)sender);
    }

    private void MoveEditorUpHandler(object sender, EventArgs e)
    {
        MoveEditorUp
            ((EditingTaskEditor)sender);
    }

    private void MoveEditorDownHandler(object sender, EventArgs e)
    {
        MoveEditorDown
            ((EditingTaskEditor)sender);
    }

    private void EditorChangedHandler(object sender, EventArgs e)
    {
        // Any edit in one editor resyncs the whole list and notifies listeners.
        SyncTasks();
    }
}
