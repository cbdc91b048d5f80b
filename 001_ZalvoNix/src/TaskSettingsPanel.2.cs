/*
 * Edits one send-email task of a profile, chosen by the stored index into
 * profile.Tasks.TasksSendEmail. Add loads that task into the header and the child controls, and
 * GetTaskSettings writes the child values back into the same entry. Contains runs the child
 * checks. The Load handler adds handlers to child controls: header active changes go to this
 * panel's handler, send-method changes refresh the draft options, and source-method changes
 * restore the shared-files tab. Set the index before calling Add or GetTaskSettings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;

public partial class TaskSettingsPanel : UserControl, ITaskSettingsControl
{
    private TaskSettings.Types _taskType;
    private int _taskIndex;
    /// <summary>
    /// Called with this panel as sender when the header's active state changes. It may be null, in
    /// which case nothing is raised.
    /// </summary>
    private EventHandler _activeChanged;
    private Profile _profile;

    public TaskSettingsPanel()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return _taskType;
    }

    public void SetTaskType(TaskSettings.Types value)
    {
        _taskType = value;
    }

    public int GetProfileIndex()
    {
        return _taskIndex;
    }

    public void SetProfileIndex(int value)
    {
        _taskIndex = value;
    }

    public EventHandler GetActiveChangedHandler()
    {
        return _activeChanged;
    }

    public void SetActiveChangedHandler(EventHandler value)
    {
        _activeChanged = value;
    }

    public bool IsActive()
    {
        return taskSettingHeader.IsActive();
    }

    private void TaskSettingsPanel_Load(object sender, EventArgs e)
    {
        // Delegate.Combine keeps any handler already on the header and appends this one. The
        // handler is read when the event fires, so one set after Load still receives it.
        taskSettingHeader.SetActiveChangedHandler((EventHandler)Delegate.Combine(taskSettingHeader.GetActiveChangedHandler(), new EventHandler(delegate
        {
            if (GetActiveChangedHandler() != null)
                GetActiveChangedHandler().Invoke(this, e);
        })));
        optionsAttachmentsControl.SetSendMethodChanged((EventHandler)Delegate.Combine(optionsAttachmentsControl.GetSendMethodChanged(), new EventHandler(delegate
        {
            // A temporary task gathers only the attachments control's current values. This lets
            // the choice between custom send settings and the global
            // Options.Instance.Transmissions reflect unsaved edits.
            PDFShared.Classes.TaskSettingsSendEmail taskSettingsSendEmail = new PDFShared.Classes.TaskSettingsSendEmail();
            optionsAttachmentsControl.GetTaskSettings(taskSettingsSendEmail);
            OptionsTransmissions transmissionOptions = taskSettingsSendEmail.UseCustomSendSettings ? taskSettingsSendEmail.CustomSendSettings : Options.Instance.Transmissions;
            fileTransmissionControl.UpdateDraftOptionsVisibility(transmissionOptions);
        })));
        sourceFilesMethodControl.SetChangedSourceFilesMethod((EventHandler)Delegate.Combine(sourceFilesMethodControl.GetChangedSourceFilesMethod(), new EventHandler(delegate
        {
            // Changing the source-files method keeps the shared-files tab in tabControl1, so the
            // next save stores the chosen method.
            if (tabPageSharedFiles != null && !tabControl1.TabPages.Contains(tabPageSharedFiles))
                tabControl1.TabPages.Add(tabPageSharedFiles);
        })));
    }

    private TaskSettingsSendEmail GetSendEmailTask(Profile profile)
    {
        // An index outside the list makes this lookup throw.
        return profile.Tasks.TasksSendEmail[GetProfileIndex()];
    }

    public void GetTaskSettings(Profile profile)
    {
        TaskSettingsSendEmail taskSettings = GetSendEmailTask(profile);
        taskSettings.Active = taskSettingHeader.IsActive();
        fileTransmissionControl.GetTaskSettings(taskSettings);
        groupBoxInputFolder.GetTaskSettings(taskSettings);
        groupBoxRecipients.GetTaskSettings(taskSettings);
        groupBoxSubject.GetTaskSettings(taskSettings);
        groupBoxMessageBody.GetTaskSettings(taskSettings);
        optionsAttachmentsControl.GetTaskSettings(taskSettings);
        optionsExtractionRulesControl.GetTaskSettings(taskSettings);

        // Whether the shared-files tab is present decides what is saved. If it is present, the
        // control writes its files. If it was removed, the list is cleared, so the task is saved
        // with no other files.
        if (tabPageSharedFiles != null && tabControl1.TabPages.Contains(tabPageSharedFiles))
            sourceFilesMethodControl.GetTaskSettings(taskSettings);
        else
            taskSettings.OtherFilesFromSourceFolder.Clear();
    }

    public void Add(Profile profile)
    {
        _profile = profile;
        taskSettingHeader.Reset();
        // The ?? turns a null type name into an empty string.
        taskSettingHeader.SetExampleName(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SendEmail) ?? string.Empty);

        TaskSettingsSendEmail taskSettingsSendEmail = GetSendEmailTask(profile);
        taskSettingHeader.SetActive(taskSettingsSendEmail.Active);
        groupBoxInputFolder.LoadSettings(profile, taskSettingsSendEmail);
        fileTransmissionControl.LoadFromTask(profile, taskSettingsSendEmail);
        groupBoxRecipients.LoadSettings(taskSettingsSendEmail);
        groupBoxSubject.LoadSettings(profile, taskSettingsSendEmail);
        sourceFilesMethodControl.SetTaskSettings(taskSettingsSendEmail);
        groupBoxMessageBody.SetTaskSettings(profile, taskSettingsSendEmail);
        optionsAttachmentsControl.SetTaskSettings(taskSettingsSendEmail);
        optionsExtractionRulesControl.SetTaskSettings(taskSettingsSendEmail, profile.ExtractionRules);

        // The tab stays hidden for a task with no other files until the source-files method
        // changes.
        if (!taskSettingsSendEmail.OtherFilesFromSourceFolder.Any())
            tabControl1.TabPages.Remove(tabPageSharedFiles);
    }

    public bool Contains(Profile profile)
    {
        // An inactive task passes without any child control being checked.
        if (!taskSettingHeader.IsActive())
            return true;

        // The && chain stops at the first check that fails, so later controls are not run; the
        // order of the checks matters.
        return
            groupBoxInputFolder.ValidateInput() &&
            fileTransmissionControl.Validate() &&
            groupBoxRecipients.Validate() &&
            groupBoxMessageBody.ValidateSettings() &&
            groupBoxSubject.TryFocusExistingTab() &&
            sourceFilesMethodControl.ValidateSettings();
    }

    public string Translate(string itemText)
    {
        // itemText is ignored. The result is the display name of the type set by SetTaskType.
        return TaskSettings.GetTaskTypeAsString(GetTaskType());
    }
}
