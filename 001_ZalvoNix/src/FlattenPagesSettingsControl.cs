/*
 * A WinForms user control for a flatten-pages task's settings, with three child controls for
 * storage, dates and execution. SetTaskSettings loads a TaskSettingsFlattenPages into the picker
 * and children, and GetTaskSettings builds a new one from them. SetTaskType should come first,
 * because SetTaskSettings passes GetTaskType to each child. On Load, changes in the picker are
 * forwarded to the state-changed handler.
 */
using System.ComponentModel;

using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed class FlattenPagesSettingsControl : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    /// <summary>
    /// Stays at the enum's default until SetTaskType runs.
    /// </summary>
    private TaskSettings.Types _taskType;
    private EventHandler _toggleActive;

    private IContainer components = null;
    private TableLayoutPanel mainLayout;
    private TaskTypePicker FeatureFlags;
    private GroupBox grpOptionsParameters;
    private TableLayoutPanel tlpanGeneralOptions;
    private CheckBox chkNoJavaScript;
    private CheckBox chkNoAnnotations;
    private StorageControl ctlFlattenStorage;
    private DateExtractionControl ctlDates;
    private ExecutionSettingsControl ctlExecution;

    public FlattenPagesSettingsControl()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return _taskType;
    }

    public void SetTaskType(TaskSettings.Types aprofileTaskType)
    {
        _taskType = aprofileTaskType;
    }

    public EventHandler GetStateChanged()
    {
        return _toggleActive;
    }
    public void SetStateChanged(EventHandler avalue)
    {
        _toggleActive = avalue;
    }

    public bool IsEnabled()
    {
        return FeatureFlags.IsPrimarySelected;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Adds one extended window style bit to the creation parameters of the control's
            // window handle.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    private void FlattenPagesPanel_Load(object sender, EventArgs e)
    {
        // Appends to the picker's existing handler. The stored handler is read each time the event
        // fires, so SetStateChanged may run after Load. The Load event's args are forwarded, not
        // the picker's.
        FeatureFlags.SetChangedHandler(FeatureFlags.GetChangedHandler() + new EventHandler((asender, ae) => { GetStateChanged()?.Invoke(this, e); }));
    }

    public TaskSettings GetTaskSettings()
    {
        // A fresh settings object is built on each call, and each child writes its section into
        // it.
        TaskSettingsFlattenPages lTaskSettings = new TaskSettingsFlattenPages();
        lTaskSettings.Active = FeatureFlags.IsPrimarySelected;

        ctlFlattenStorage.ApplyOutputSettings(lTaskSettings.StorageManager);
        ctlDates.ApplyDateSettings(lTaskSettings.DateManager);
        ctlExecution.WriteSettings(lTaskSettings.ExecutionManager);

        return lTaskSettings;
    }

    public void SetTaskSettings(Profile aprofile, TaskSettings.Types ataskType, TaskSettings lTaskSettings)
    {
        FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.FlattenPages) ?? string.Empty);
        // The settings must be a TaskSettingsFlattenPages; any other type makes the cast null and
        // the next line throws.
        TaskSettingsFlattenPages lTaskRemoveColor = lTaskSettings as TaskSettingsFlattenPages;
        FeatureFlags.IsPrimarySelected = lTaskRemoveColor.Active;

        ctlFlattenStorage.SetTaskType(GetTaskType());
        ctlFlattenStorage.LoadProfile(aprofile, lTaskRemoveColor.StorageManager);
        ctlDates.SetTaskType(GetTaskType());
        ctlDates.LoadDateSettings(lTaskRemoveColor.DateManager, aprofile.ExtractionRules);
        ctlExecution.SetTaskType(GetTaskType());
        ctlExecution.LoadSettings(aprofile, lTaskRemoveColor.ExecutionManager);
    }

    public bool IsEnabled(Profile aprofile)
    {
        // An inactive task counts as valid, so it never blocks the profile.
        if (!FeatureFlags.IsPrimarySelected)
        {
            return true;
        }

        // Checks run in order storage, dates, execution, and stop at the first failure.
        return
            (
                ctlFlattenStorage.Validate() &&
                ctlDates.IsValid() &&
                ctlExecution.Validate()
            );
    }


    public string Translate(string amessage)
    {
        if (!FeatureFlags.IsPrimarySelected)
        {
            return amessage;
        }

        // The appended resource text is formatted with 1 as argument {0}, so a "{0}" in the
        // combined string becomes "1".
        return string.Format(amessage + StringResources.GetValue("TaskUsageMessage"), 1);
    }

    public GroupBox GetOptionsGroupBox()
    {
        // Each group-box getter returns the group box of one child control.
        return ctlFlattenStorage.GetGroupBox();
    }

    public GroupBox GetOutputGroupBox()
    {
        return ctlDates.GetGroupBox();
    }

    public GroupBox GetFilterGroupBox()
    {
        return ctlExecution.GetGroupBox();
    }

    public Dictionary<string, Control> GetControlMap()
    {
        // Maps a localized resource string to the options group box.
        return new Dictionary<string, Control> { { StringResources.GetValue("cFlatten2"), grpOptionsParameters } };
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
    /// Layout stays suspended while children are added. Each child starts with task type None until
    /// SetTaskSettings assigns the real one.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FlattenPagesSettingsControl));
        mainLayout = new TableLayoutPanel();
        FeatureFlags = new TaskTypePicker();
        grpOptionsParameters = new GroupBox();
        tlpanGeneralOptions = new TableLayoutPanel();
        chkNoJavaScript = new CheckBox();
        chkNoAnnotations = new CheckBox();
        ctlFlattenStorage = new StorageControl();
        ctlDates = new DateExtractionControl();
        ctlExecution = new ExecutionSettingsControl();
        mainLayout.SuspendLayout();
        grpOptionsParameters.SuspendLayout();
        tlpanGeneralOptions.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "tlpanManager");
        mainLayout.Controls.Add(FeatureFlags, 0, 0);
        mainLayout.Controls.Add(grpOptionsParameters, 0, 1);
        mainLayout.Controls.Add(ctlFlattenStorage, 0, 2);
        mainLayout.Controls.Add(ctlDates, 0, 3);
        mainLayout.Controls.Add(ctlExecution, 0, 4);
        mainLayout.Name = "tlpanManager";
        // 
        // FeatureFlags
        // 
        resources.ApplyResources(FeatureFlags, "ctlTaskSettings");
        FeatureFlags.BackColor = SystemColors.Window;
        FeatureFlags.Name = "ctlTaskSettings";
        FeatureFlags.SetChangedHandler(null);
        FeatureFlags.SetTaskType(TaskSettings.Types.None);
        // 
        // grpOptionsParameters
        // 
        resources.ApplyResources(grpOptionsParameters, "grpOptionsParameters");
        grpOptionsParameters.Controls.Add(tlpanGeneralOptions);
        grpOptionsParameters.ForeColor = Color.Gray;
        grpOptionsParameters.Name = "grpOptionsParameters";
        grpOptionsParameters.TabStop = false;
        // 
        // tlpanGeneralOptions
        // 
        resources.ApplyResources(tlpanGeneralOptions, "tlpanGeneralOptions");
        tlpanGeneralOptions.Controls.Add(chkNoJavaScript, 0, 0);
        tlpanGeneralOptions.Controls.Add(chkNoAnnotations, 0, 1);
        tlpanGeneralOptions.ForeColor = SystemColors.ControlText;
        tlpanGeneralOptions.Name = "tlpanGeneralOptions";
        // 
        // chkNoJavaScript
        // 
        resources.ApplyResources(chkNoJavaScript, "chkNoJavaScript");
        chkNoJavaScript.Checked = true;
        chkNoJavaScript.CheckState = CheckState.Checked;
        chkNoJavaScript.ForeColor = Color.Gray;
        chkNoJavaScript.Name = "chkNoJavaScript";
        chkNoJavaScript.UseVisualStyleBackColor = true;
        // 
        // chkNoAnnotations
        // 
        resources.ApplyResources(chkNoAnnotations, "chkNoAnnotations");
        chkNoAnnotations.Checked = true;
        chkNoAnnotations.CheckState = CheckState.Checked;
        chkNoAnnotations.ForeColor = Color.Gray;
        chkNoAnnotations.Name = "chkNoAnnotations";
        chkNoAnnotations.UseVisualStyleBackColor = true;
        // 
        // ctlFlattenStorage
        // 
        resources.ApplyResources(ctlFlattenStorage, "ctlFlattenStorage");
        ctlFlattenStorage.BackColor = SystemColors.Window;
        ctlFlattenStorage.Name = "ctlFlattenStorage";
        ctlFlattenStorage.SetTaskType(TaskSettings.Types.None);
        // 
        // ctlDates
        // 
        resources.ApplyResources(ctlDates, "ctlDates");
        ctlDates.BackColor = SystemColors.Window;
        ctlDates.Name = "ctlDates";
        ctlDates.SetTaskType(TaskSettings.Types.None);
        // 
        // ctlExecution
        // 
        resources.ApplyResources(ctlExecution, "ctlExecution");
        ctlExecution.BackColor = SystemColors.Window;
        ctlExecution.Name = "ctlExecution";
        ctlExecution.SetTaskType(TaskSettings.Types.None);
        // 
        // FlattenPagesSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        Name = "FlattenPagesPanel";
        Load += FlattenPagesPanel_Load;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        grpOptionsParameters.ResumeLayout(false);
        grpOptionsParameters.PerformLayout();
        tlpanGeneralOptions.ResumeLayout(false);
        tlpanGeneralOptions.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
