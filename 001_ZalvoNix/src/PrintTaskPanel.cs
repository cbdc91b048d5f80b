/*
 * Edits one print task of a profile. A checkbox header (TaskTypeSelector) sets the task's Active
 * flag, and a PrintSettingsView edits its settings. The module index chooses the task, counted
 * among print tasks only, so SetModuleIndex must come before Add, saving or visibility calls. Add
 * loads the header and view from the profile, OnUISavedModuleTaskInfoInProfile writes them back,
 * and Load forwards header checkbox changes to the handler stored here.
 */
using System;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class PrintTaskPanel : UserControl, IModuleUserControl
{
    private TaskSettings.Types mModuleType;
    
    private int mModuleIndex;
    /// <summary>
    /// Receives the header's checkbox changes once Load has wired the forwarding; may be null.
    /// </summary>
    private EventHandler mCheckboxChangedEvent;

    private System.ComponentModel.IContainer components = null;
    private PrintSettingsView mTaskModulePrint;
    private TaskTypeSelector mCollapsablePanel;
    private TableLayoutPanel mTableLayoutPanel;
    private Label mLabelInfo;
    
    public PrintTaskPanel()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetModuleType()
    {
        return mModuleType;
    }

    public void SetModuleType(TaskSettings.Types _value)
    {
        mModuleType = _value;
    }

    public int GetModuleIndex()
    {
        return mModuleIndex;
    }

    public void SetModuleIndex(int _value)
    {
        mModuleIndex = _value;
    }

    public EventHandler GetCheckboxChangedEvent()
    {
        return mCheckboxChangedEvent;
    }

    public void SetCheckboxChangedEvent(EventHandler _value)
    {
        mCheckboxChangedEvent = _value;
    }

    public bool GetCheckboxValue()
    {
        return mCollapsablePanel.GetCheckboxValue();
    }

    // The names under which TaskSettingsPanel2, the three-tab page of this panel, calls these members.
    public EventHandler TabTextUpdated
    {
        get { return GetCheckboxChangedEvent(); }
        set { SetCheckboxChangedEvent(value); }
    }

    public void SetTabIndex(int value) => SetModuleIndex(value);

    public void SetTaskType(TaskSettings.Types value) => SetModuleType(value);

    public bool IsCopyTransferToRights() => GetCheckboxValue();

    /// <summary>
    /// The panel shows only when the profile has a print task at its index.
    /// </summary>
    public void SetControlVisibility(Profile profile) => Visible = profile.Tasks.List.OfType<TaskSettingsPrint>().Count() > GetModuleIndex();

    /// <summary>
    /// Adds the composited extended style so child controls paint together, reducing flicker.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams handleParam = base.CreateParams;
            handleParam.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED       
            return handleParam;
        }
    }

    private void TaskPrint_Load(object sender, EventArgs e)
    {
        // Adds to the header's existing handler instead of replacing it. The stored handler is
        // read on each change, so it may be set after Load, and nothing is raised while it is
        // null.
        mCollapsablePanel.SetCheckboxChangedEvent(mCollapsablePanel.GetCheckboxChangedEvent() + new EventHandler((sCheckboxChanged, eCheckboxChanged) => GetCheckboxChangedEvent()?.Invoke(this, e)));
    }

    private TaskSettingsPrint GetModuleProfile(Profile _profile)
    {
        // With tasks [Print, Email, Print] and index 1, this returns the third task; an index at
        // or past the print-task count throws.
        return _profile.Tasks.List.OfType<TaskSettingsPrint>().ElementAt(GetModuleIndex());
    }

    public void OnUISavedModuleTaskInfoInProfile(Profile _profile)
    {
        TaskSettingsPrint printTask = GetModuleProfile(_profile);
        {
            // The view's SaveSettings runs after Active is set from the header checkbox.
            printTask.Active = mCollapsablePanel.GetCheckboxValue();
            mTaskModulePrint.SaveSettings(printTask);
        }
    }

    public void Add(Profile _profile)
    {
        mCollapsablePanel.ResetTitleAndLevelStatus();
        // The header is reset before the title is set; the title falls back to empty when no name
        // exists for the print type.
        mCollapsablePanel.SetTitle(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Print) ?? string.Empty);

        TaskSettingsPrint printTask = GetModuleProfile(_profile);
        {
            mCollapsablePanel.SetCheckboxValue(printTask.Active);
            mTaskModulePrint.LoadSettings(printTask);
        }
    }

    public bool Contains(Profile _profile)
    {
        return (true);
    }

    public string Translate(string _saveTypeString)
    {
        return TaskSettings.GetTaskTypeAsString(GetModuleType());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The header goes in row 0, the settings view in row 1 and the gray info label in row 2, with
    /// layout suspended until all resources are applied.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintTaskPanel));
        this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.mLabelInfo = new System.Windows.Forms.Label();
        this.mCollapsablePanel = new TaskTypeSelector();
        this.mTaskModulePrint = new PrintSettingsView();
        this.mTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mTableLayoutPanel
        // 
        resources.ApplyResources(this.mTableLayoutPanel, ResourceStrings2.Lookup(-734791197));
        this.mTableLayoutPanel.Controls.Add(this.mLabelInfo, 0, 2);
        this.mTableLayoutPanel.Controls.Add(this.mCollapsablePanel, 0, 0);
        this.mTableLayoutPanel.Controls.Add(this.mTaskModulePrint, 0, 1);
        this.mTableLayoutPanel.Name = ResourceStrings2.Lookup(-734791197);
        // 
        // mLabelInfo
        // 
        resources.ApplyResources(this.mLabelInfo, ResourceStrings2.Lookup(-734791388));
        this.mLabelInfo.ForeColor = System.Drawing.Color.Gray;
        this.mLabelInfo.Name = ResourceStrings2.Lookup(-734791388);
        // 
        // mCollapsablePanel
        // 
        this.mCollapsablePanel.SetCheckboxValue(false);
        resources.ApplyResources(this.mCollapsablePanel, ResourceStrings2.Lookup(-734818572));
        this.mCollapsablePanel.BackColor = System.Drawing.SystemColors.Window;
        this.mCollapsablePanel.Name = ResourceStrings2.Lookup(-734818572);
        this.mCollapsablePanel.SetCheckboxChangedEvent(null);
        this.mCollapsablePanel.SetModuleType(default(TaskSettings.Types));
        // 
        // mTaskModulePrint
        // 
        resources.ApplyResources(this.mTaskModulePrint, ResourceStrings2.Lookup(-734815595));
        this.mTaskModulePrint.BackColor = System.Drawing.SystemColors.Window;
        this.mTaskModulePrint.Name = ResourceStrings2.Lookup(-734815595);
        // 
        // PrintTaskPanel
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mTableLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734821255);
        this.Load += new System.EventHandler(this.TaskPrint_Load);
        this.mTableLayoutPanel.ResumeLayout(false);
        this.mTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
