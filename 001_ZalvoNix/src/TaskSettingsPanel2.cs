/*
 * Builds a panel with a header label, a spacer and a three-tab control, each tab holding one
 * PrintTaskPanel. Add sets the header, then gives each panel the stored task type, its tab index
 * and the profile, captions each tab and resizes the panel to fit. Contains asks each panel in
 * turn and selects the first tab that fails. Translate appends a suffix when any panel reports
 * IsCopyTransferToRights. After Load, panels raise TabTextUpdated to recaption their tabs.
 */
using PDFShared.Classes;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class TaskSettingsPanel2 : UserControl, ITaskUserControl
{
    /// <summary>
    /// Stays at its default until SetTaskType; SetNewTaskControl passes it to every panel, so set
    /// it before calling Add.
    /// </summary>
    private TaskSettings.Types taskType;
    private System.ComponentModel.IContainer components;
    private TabControl TaskTabControl;
    private TabPage TaskTabPage1;
    private TabPage TaskTabPage2;
    private TabPage TaskTabPage3;
    private Label TaskLabel;
    private Panel ControlSpacing;
    private PrintTaskPanel RetrieveMessage;
    private PrintTaskPanel QueuedFile;
    private PrintTaskPanel CompletedFile;

    public TaskSettingsPanel2()
    {
        // Runs before InitializeComponent attaches the VisibleChanged handler, so
        // UpdateTaskControlSize cannot run while the child controls are still null.
        Visible = false;
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return taskType;
    }
    public void SetTaskType(TaskSettings.Types taskType)
    {
        this.taskType = taskType;
    }

    private void TaskUserControlBase_Load(object sender, EventArgs e)
    {
        // InitializeComponent clears these events, so a panel's caption updates are only handled
        // from Load onward.
        RetrieveMessage.TabTextUpdated += RetrieveMessage_TabTextUpdated;
        QueuedFile.TabTextUpdated += QueuedFile_TabTextUpdated;
        CompletedFile.TabTextUpdated += CompletedFile_TabTextUpdated;
    }
    public void SetHeaderText(string labelText)
    {
        TaskLabel.Text = labelText;
    }
    private PrintTaskPanel[] GetControls()
    {
        // Array position doubles as tab page index: 0, 1 and 2.
        return new PrintTaskPanel[] { RetrieveMessage, QueuedFile, CompletedFile };
    }
    public void SetControlVisibility(Profile profile)
    {
        foreach (var control in GetControls())
        {
            control.SetControlVisibility(profile);
        }
    }
    public void Add(Profile profile)
    {
        // The header always uses the AllTasksPage text, whatever taskType holds; a null result
        // becomes empty.
        SetHeaderText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.AllTasksPage) ?? string.Empty);
        var i = 0;
        foreach (var control in GetControls())
        {
            SetNewTaskControl(control, i++, profile);
        }
        UpdateTaskControlSize();
    }
    private void UpdateTaskControlSize()
    {
        // Reading Handle creates the window handle if it does not exist yet, which the DPI lookup
        // needs.
        TaskLabel.Height = DpiScaler.ScaleLength(Handle, 27);
        // Keeps the tab strip and border overhead (control height minus page height) once, then
        // adds the page's padding and the first panel's height, so page 1 sizes all three tabs.
        TaskTabControl.Height = (TaskTabControl.Height - TaskTabPage1.Height) + TaskTabPage1.Padding.Vertical + RetrieveMessage.Height;
        // All three children dock to the top, so their heights stack to give the panel's height.
        Height = TaskLabel.Height + ControlSpacing.Height + TaskTabControl.Height;
    }
    public bool Contains(Profile profile)
    {
        // Stops at the first failing panel, so later panels are not checked and only that tab is
        // selected.
        for (var i = 0; i < GetControls().Length; i++)
        {
            if (!ValidateNewTaskControl(i, profile))
            {
                return false;
            }
        }
        return true;
    }
    public string Translate(string message)
    {
        var total = GetControls().Count(x => x.IsCopyTransferToRights());
        // With no flagged panels the message is returned untouched and never passed through
        // string.Format.
        if (GetControls().Count(x => x.IsCopyTransferToRights()) <= 0)
        {
            return message;
        }
        // With two flagged panels, total is 2 and becomes the format argument for the appended
        // suffix.
        return string.Format(message + ResourceStrings2.Lookup(-734812382), total);
    }
    private string GetTabText(int tabPageIndex, bool isCopyTransferToRights)
    {
        // Assigns the caption itself as well as returning it; index 0 unflagged gives "Task 1",
        // and a flagged panel adds a second line naming the right.
        return TaskTabControl.TabPages[tabPageIndex].Text = $"Task {tabPageIndex + 1}" + (isCopyTransferToRights ? $"{CommonMethods.NewLine()}(Editing has are permission determined by the {ScreenText.PatientRelationshipRightTypes.CopyTransferTo.GetDescription()} patient relationship right.)" : string.Empty);
    }
    private void TaskSettingsPanel2_VisibleChanged(object sender, EventArgs e)
    {
        UpdateTaskControlSize();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Controls added later dock first, so the label sits on top, the spacer below it and the tabs
    /// last; every panel starts with tab index 0 and the default task type until Add.
    /// </summary>
    private void InitializeComponent()
    {
        TaskTabControl = new TabControl();
        TaskTabPage1 = new TabPage();
        RetrieveMessage = new PrintTaskPanel();
        TaskTabPage2 = new TabPage();
        QueuedFile = new PrintTaskPanel();
        TaskTabPage3 = new TabPage();
        CompletedFile = new PrintTaskPanel();
        TaskLabel = new Label();
        ControlSpacing = new Panel();
        TaskTabControl.SuspendLayout();
        TaskTabPage1.SuspendLayout();
        TaskTabPage2.SuspendLayout();
        TaskTabPage3.SuspendLayout();
        SuspendLayout();
        TaskTabControl.Controls.Add(TaskTabPage1);
        TaskTabControl.Controls.Add(TaskTabPage2);
        TaskTabControl.Controls.Add(TaskTabPage3);
        TaskTabControl.Dock = DockStyle.Top;
        TaskTabControl.Location = new Point(0, 37);
        TaskTabControl.Name = ResourceStrings2.Lookup(-734819383);
        TaskTabControl.SelectedIndex = 0;
        TaskTabControl.Size = new Size(1037, 498);
        TaskTabControl.TabIndex = 41;
        TaskTabPage1.Controls.Add(RetrieveMessage);
        TaskTabPage1.Location = new Point(4, 24);
        TaskTabPage1.Name = ResourceStrings2.Lookup(-734811976);
        TaskTabPage1.Padding = new Padding(3);
        TaskTabPage1.Size = new Size(1029, 470);
        TaskTabPage1.TabIndex = 0;
        TaskTabPage1.Text = ResourceStrings2.Lookup(-734811976);
        TaskTabPage1.UseVisualStyleBackColor = true;
        RetrieveMessage.AutoSize = true;
        RetrieveMessage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        RetrieveMessage.BackColor = SystemColors.Window;
        RetrieveMessage.Dock = DockStyle.Top;
        RetrieveMessage.Font = new Font(ResourceStrings2.Lookup(-734790369), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        RetrieveMessage.Location = new Point(3, 3);
        RetrieveMessage.Margin = new Padding(6);
        RetrieveMessage.Name = ResourceStrings2.Lookup(-734819361);
        RetrieveMessage.TabTextUpdated = null;
        RetrieveMessage.Size = new Size(1023, 451);
        RetrieveMessage.TabIndex = 0;
        RetrieveMessage.SetTabIndex(0);
        RetrieveMessage.SetTaskType(default(TaskSettings.Types));
        TaskTabPage2.Controls.Add(QueuedFile);
        TaskTabPage2.Location = new Point(4, 24);
        TaskTabPage2.Name = ResourceStrings2.Lookup(-734819352);
        TaskTabPage2.Padding = new Padding(3);
        TaskTabPage2.Size = new Size(1029, 470);
        TaskTabPage2.TabIndex = 1;
        TaskTabPage2.Text = ResourceStrings2.Lookup(-734819352);
        TaskTabPage2.UseVisualStyleBackColor = true;
        QueuedFile.AutoSize = true;
        QueuedFile.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        QueuedFile.BackColor = SystemColors.Window;
        QueuedFile.Dock = DockStyle.Top;
        QueuedFile.Font = new Font(ResourceStrings2.Lookup(-734790369), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        QueuedFile.Location = new Point(3, 3);
        QueuedFile.Margin = new Padding(6);
        QueuedFile.Name = ResourceStrings2.Lookup(-734819335);
        QueuedFile.TabTextUpdated = null;
        QueuedFile.Size = new Size(1023, 451);
        QueuedFile.TabIndex = 1;
        QueuedFile.SetTabIndex(0);
        QueuedFile.SetTaskType(default(TaskSettings.Types));
        TaskTabPage3.Controls.Add(CompletedFile);
        TaskTabPage3.Location = new Point(4, 24);
        TaskTabPage3.Name = ResourceStrings2.Lookup(-734819446);
        TaskTabPage3.Padding = new Padding(3);
        TaskTabPage3.Size = new Size(1029, 470);
        TaskTabPage3.TabIndex = 2;
        TaskTabPage3.Text = ResourceStrings2.Lookup(-734819446);
        TaskTabPage3.UseVisualStyleBackColor = true;
        CompletedFile.AutoSize = true;
        CompletedFile.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        CompletedFile.BackColor = SystemColors.Window;
        CompletedFile.Dock = DockStyle.Top;
        CompletedFile.Font = new Font(ResourceStrings2.Lookup(-734790369), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        CompletedFile.Location = new Point(3, 3);
        CompletedFile.Margin = new Padding(6);
        CompletedFile.Name = ResourceStrings2.Lookup(-734819429);
        CompletedFile.TabTextUpdated = null;
        CompletedFile.Size = new Size(1023, 451);
        CompletedFile.TabIndex = 1;
        CompletedFile.SetTabIndex(0);
        CompletedFile.SetTaskType(default(TaskSettings.Types));
        TaskLabel.BackColor = Color.FromArgb(240, 240, 240);
        TaskLabel.Dock = DockStyle.Top;
        TaskLabel.Font = new Font(ResourceStrings2.Lookup(-734790369), 10.2F, FontStyle.Bold);
        TaskLabel.ForeColor = Color.DimGray;
        TaskLabel.ImeMode = ImeMode.NoControl;
        TaskLabel.Location = new Point(0, 0);
        TaskLabel.Margin = new Padding(0, 0, 0, 21);
        TaskLabel.Name = ResourceStrings2.Lookup(-734813635);
        TaskLabel.Size = new Size(1037, 27);
        TaskLabel.TabIndex = 40;
        TaskLabel.Text = ResourceStrings2.Lookup(-734793506);
        TaskLabel.TextAlign = ContentAlignment.MiddleLeft;
        ControlSpacing.Dock = DockStyle.Top;
        ControlSpacing.Location = new Point(0, 27);
        ControlSpacing.Name = ResourceStrings2.Lookup(-734808259);
        ControlSpacing.Size = new Size(1037, 10);
        ControlSpacing.TabIndex = 39;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(TaskTabControl);
        Controls.Add(ControlSpacing);
        Controls.Add(TaskLabel);
        DoubleBuffered = true;
        Font = new Font(ResourceStrings2.Lookup(-734790369), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = ResourceStrings2.Lookup(-734819404);
        Size = new Size(1037, 572);
        Load += TaskUserControlBase_Load;
        VisibleChanged += TaskSettingsPanel2_VisibleChanged;
        TaskTabControl.ResumeLayout(false);
        TaskTabPage1.ResumeLayout(false);
        TaskTabPage1.PerformLayout();
        TaskTabPage2.ResumeLayout(false);
        TaskTabPage2.PerformLayout();
        TaskTabPage3.ResumeLayout(false);
        TaskTabPage3.PerformLayout();
        ResumeLayout(false);
    }
    private void RetrieveMessage_TabTextUpdated(object sender, EventArgs e)
    {
        // Uses the flag of the panel that raised the event, so only its own tab's caption changes.
        TaskTabControl.TabPages[0].Text = GetTabText(0, ((PrintTaskPanel)sender).IsCopyTransferToRights());
    }
    private void QueuedFile_TabTextUpdated(object sender, EventArgs e)
    {
        TaskTabControl.TabPages[1].Text = GetTabText(1, ((PrintTaskPanel)sender).IsCopyTransferToRights());
    }
    private void CompletedFile_TabTextUpdated(object sender, EventArgs e)
    {
        TaskTabControl.TabPages[2].Text = GetTabText(2, ((PrintTaskPanel)sender).IsCopyTransferToRights());
    }
    private void SetNewTaskControl(PrintTaskPanel taskUserControl, int tabPageIndex, Profile profile)
    {
        // Type and index are set before the panel's Add, and the caption is built afterwards so it
        // reflects the profile just added.
        taskUserControl.SetTaskType(GetTaskType());
        taskUserControl.SetTabIndex(tabPageIndex);
        taskUserControl.Add(profile);
        TaskTabControl.TabPages[tabPageIndex].Text = GetTabText(tabPageIndex, taskUserControl.IsCopyTransferToRights());
    }
    private bool ValidateNewTaskControl(int tabPageIndex, Profile profile)
    {
        if (!GetControls()[tabPageIndex].Contains(profile))
        {
            // Brings the failing panel's tab to the front for the user.
            TaskTabControl.SelectedTab = TaskTabControl.TabPages[tabPageIndex];
            return false;
        }
        return true;
    }
}

/// <summary>
/// The line break of the tab captions (TaskSettingsPanel2).
/// </summary>
internal static class CommonMethods
{
    public static string NewLine() => Environment.NewLine;
}

/// <summary>
/// The right whose permission an active task's tab caption names (TaskSettingsPanel2); its description is its name.
/// </summary>
internal static class ScreenText
{
    public enum PatientRelationshipRightTypes
    {
        CopyTransferTo
    }

    public static string GetDescription(this PatientRelationshipRightTypes right) => right.ToString();
}
