/*
 * Settings panel for a delete task. It is bound by index to one TaskSettingsDelete in a Profile.
 * Add copies that entry's active state and "delete parent directory if empty" flag into the
 * controls, and Save writes them back. Changes in the TaskTypeSelector are forwarded to the host's
 * change handler, and CreateParams turns on composited painting for the whole window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PDFShared.Classes;

using static ResourceStrings2;

public sealed class DeleteTaskSettingsPanel : UserControl, ITaskSettingsPanel
{
    #region  Properties 

    /// <summary>
    /// Windows extended style that paints all descendants bottom-to-top with double buffering,
    /// which reduces flicker in nested layouts.
    /// </summary>
    private const int WS_EX_COMPOSITED = 0x02000000;

    private TaskSettings.Types _Mode;
    private int _Index;
    private EventHandler _changed;
    private IContainer components;

    #endregion

    #region  Constructors 

    public DeleteTaskSettingsPanel()
    {
        InitializeComponent();
    }

    #endregion

    #region  Methods 

    public TaskSettings.Types GetTaskType() => _Mode;
    public void SetTaskType(TaskSettings.Types value) => _Mode = value;

    public int GetTaskIndex() => _Index;
    public void SetTaskIndex(int value) => _Index = value;

    public EventHandler GetChangedHandler() => _changed;
    public void SetChangedHandler(EventHandler value) => _changed = value;

    public bool IsActive() => pdfBrowser.IsActive();

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= WS_EX_COMPOSITED;

            return createParams;
        }
    }

    private void DeleteTaskSettingsPanel_Load(object sender, EventArgs e)
    {
        // The host handler is looked up when the event fires, so a handler set after Load is still
        // called; the args passed are the Load event's args.
        pdfBrowser.SetChangedHandler(pdfBrowser.GetChangedHandler() + new EventHandler((s, args) => GetChangedHandler()?.Invoke(this, e)));
    }

    private TaskSettingsDelete GetTaskSettings(Profile profile)
    {
        // The index counts only TaskSettingsDelete entries, so index 1 is the second delete task
        // even if tasks of other types come before it; ElementAt throws if there are too few.
        return profile.Tasks.List.OfType<TaskSettingsDelete>().ElementAt(GetTaskIndex());
    }

    public void Save(Profile profile)
    {
        TaskSettingsDelete settings = GetTaskSettings(profile);

        // The active state is taken from the selector, not from chkActive.
        settings.Active = pdfBrowser.IsActive();

        settings.DeleteSettings.DeleteParentDirectoryIfEmpty = chkDeleteIfEmptyDir.Checked;
    }

    public void Add(Profile profile)
    {
        pdfBrowser.SetLabelText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Delete) ?? string.Empty);

        TaskSettingsDelete settings = GetTaskSettings(profile);
        pdfBrowser.SetActive(settings.Active);

        chkDeleteIfEmptyDir.Checked = settings.DeleteSettings.DeleteParentDirectoryIfEmpty;
    }

    public bool Contains(Profile profile)
    {
        // Reports true for every profile, including one with no delete task.
        return true;
    }

    public string Translate(string text)
    {
        // The caller's text becomes part of the format string, so any braces in it are treated as
        // placeholders; 1 is the only argument supplied.
        return pdfBrowser.IsActive()
            ? string.Format(text + Lookup(-734812382), 1)
            : text;
    }

    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (components != null)) 
            components.Dispose();
      
        base.Dispose(Dispose2);
    }
    #endregion

    #region  Component Designer generated code 
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new (typeof(DeleteTaskSettingsPanel));
        this.tblLayoutPanel = new TableLayoutPanel();
        pdfBrowser = new TaskTypeSelector();
        grpOptions = new GroupBox();
        tblOptions = new TableLayoutPanel();
        chkDeleteIfEmptyDir = new CheckBox();
        chkActive = new CheckBox();
        this.tblLayoutPanel.SuspendLayout();
        grpOptions.SuspendLayout();
        tblOptions.SuspendLayout();
        this.SuspendLayout();
        
        // resources
        resources.ApplyResources(this.tblLayoutPanel, Lookup(-734791197));
        this.tblLayoutPanel.Controls.Add(pdfBrowser, 0, 0);
        this.tblLayoutPanel.Controls.Add(grpOptions, 0, 1);
        this.tblLayoutPanel.Name = Lookup(-734791197);
        
        // resources
        resources.ApplyResources(pdfBrowser, Lookup(-734818572));
        pdfBrowser.SetActive(false);
        pdfBrowser.BackColor = SystemColors.Window;
        pdfBrowser.Name = Lookup(-734818572);
        pdfBrowser.SetChangedHandler(null);
        pdfBrowser.SetTaskType(default(TaskSettings.Types));
        
        // resources
        resources.ApplyResources(grpOptions, Lookup(-734819767));
        grpOptions.Controls.Add(tblOptions);
        grpOptions.ForeColor = Color.Gray;
        grpOptions.Name = Lookup(-734819767);
        grpOptions.TabStop = false;
        
        // resources
        resources.ApplyResources(tblOptions, Lookup(-734806006));
        tblOptions.Controls.Add(chkDeleteIfEmptyDir, 0, 1);
        tblOptions.Controls.Add(chkActive, 0, 0);
        tblOptions.ForeColor = SystemColors.ControlText;
        tblOptions.Name = Lookup(-734806006);
        
        // resources
        resources.ApplyResources(chkDeleteIfEmptyDir, Lookup(-734814295));
        chkDeleteIfEmptyDir.Name = Lookup(-734814295);
        chkDeleteIfEmptyDir.UseVisualStyleBackColor = true;
        
        // resources
        resources.ApplyResources(chkActive, Lookup(-734819738));
        chkActive.Checked = true;
        chkActive.CheckState = CheckState.Checked;
        chkActive.ForeColor = Color.Gray;
        chkActive.Name = Lookup(-734819738);
        chkActive.UseVisualStyleBackColor = true;
        
        // resources
        resources.ApplyResources(this, Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(this.tblLayoutPanel);
        DoubleBuffered = true;
        Name = Lookup(-734819722);
        Load += new (DeleteTaskSettingsPanel_Load);
        this.tblLayoutPanel.ResumeLayout(false);
        this.tblLayoutPanel.PerformLayout();
        grpOptions.ResumeLayout(false);
        tblOptions.ResumeLayout(false);
        tblOptions.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    #region  Other 
    private TableLayoutPanel tblLayoutPanel;
    private TaskTypeSelector pdfBrowser;
    private GroupBox grpOptions;
    private CheckBox chkActive;
    private TableLayoutPanel tblOptions;
    private CheckBox chkDeleteIfEmptyDir;
    #endregion
}
