/*
 * Edits the settings of an embed-attachments task: a list of attachment rows (file path plus
 * description), a choice of what happens when an attachment already exists, a parent-folder
 * checkbox, and three nested controls for storage, dates and follow-up tasks. SetTaskSettings
 * fills every part of the UI from a TaskSettingsEmbedAttachments and its profile, and
 * GetTaskSettings builds a new settings object back from the UI. The add and edit buttons open
 * ExtractionSettingsForm with the extraction rules that SetTaskSettings stores, so SetTaskSettings
 * should run before those buttons are used. UpdateControls works out which list buttons are
 * enabled from the current selection.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

/// <summary>
/// Control for add files to pdf as attachments
/// </summary>
public sealed partial class EmbedAttachmentsControl : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    /// <summary>
    /// Data extraction rules
    /// </summary>
    DataExtractionRules _dataExtractionRules;

    /// <summary>
    /// Task type of this control.
    /// </summary>
    private TaskSettings.Types _TaskType;

    /// <summary>
    /// Set the task type.
    /// </summary>
    /// <param name="NewValue"></param>
    public void SetTaskType(TaskSettings.Types NewValue)
    {
        // The stored type is handed to the three nested controls only inside SetTaskSettings, so
        // it has to be set before that call to reach them.
        _TaskType = NewValue;
    }

    /// <summary>
    /// Local value to know from origin if this wind change something.
    /// </summary>
    private EventHandler _onWindowChange;

    /// <summary>
    /// The Load handler reads this field each time the switch fires, so a handler set after Load is
    /// still the one invoked.
    /// </summary>
    public EventHandler GetChangedHandler()
    {
        return _onWindowChange;
    }

    public void SetChangedHandler(EventHandler value)
    {
        _onWindowChange = value;
    }

    /// <summary>
    /// Return true if the task is active.
    /// </summary>
    /// <returns></returns>
    public bool IsActive()
    {
        // The same flag is written to Active by GetTaskSettings and gates both IsEnabled and
        // Translate.
        return control_TaskSettingsSwitch.IsPrimarySelected;
    }


    public EmbedAttachmentsControl()
    {
        InitializeComponent();
        // Must follow InitializeComponent, because it binds a data source to the combo box that
        // InitializeComponent creates.
        InitializeUserComponent();
    }

    /// <summary>
    /// Return the TaskType.
    /// </summary>
    /// <returns>The TaskType.</returns>
    public TaskSettings.Types GetTaskType()
    {
        return this._TaskType;
    }

    protected override System.Windows.Forms.CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Keeps all base creation parameters and only ORs one extra bit into the extended
            // style.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    /// <summary>
    /// When the user control load, hook the change notification, set the texts and block the mouse wheel on the combo box.
    /// </summary>
    /// <param name="sender">Object which call the method.</param>
    /// <param name="e">Arguments call.</param>
    private void Control_TaskSettingsEmbedAttachments_Load(object sender, EventArgs e)
    {
        TaskTypePicker controlSetting = control_TaskSettingsSwitch;
        // Adds to the picker's existing handler instead of replacing it, and forwards with this
        // control as sender and the Load event's arguments rather than the picker's.
        controlSetting.SetChangedHandler(controlSetting.GetChangedHandler() + new EventHandler((s, a) => { _onWindowChange?.Invoke(this, e); }));
        checkBoxIncludeAllFilesFromParentFolder.Text = LocalizedStrings.SettingEmbedInEmailFromFolder();
        // Marking the wheel event handled stops scrolling over the closed combo box from changing
        // the chosen option.
        this.comboBoxAttachments.MouseWheel += new MouseEventHandler((s, a) => { ((HandledMouseEventArgs)a).Handled = true; });
    }

    /// <summary>
    /// Create TaskSettingsEmbedAttachments and set the settings lat user value in.
    /// </summary>
    /// <returns>Return a TaskSettingsEmbedAttachments.</returns>
    public TaskSettings GetTaskSettings()
    {
        // A new object is built on every call, so nothing returned shares state with an earlier
        // result.
        TaskSettingsEmbedAttachments result = new TaskSettingsEmbedAttachments();
        result.Active = control_TaskSettingsSwitch.IsPrimarySelected;

        // Clearing first makes Items match the list view rows exactly and in display order.
        result.Items.Clear();
        foreach (System.Windows.Forms.ListViewItem listItem in listViewAttachments.Items)
        {
            // A row created with only one column yields an empty description instead of an
            // out-of-range index.
            result.Items.Add(new EmbedAttachmentItem()
            {
                FilePath = listItem.Text,
                Description = listItem.SubItems.Count > 1 ? listItem.SubItems[1].Text : string.Empty
            });
        }

        // When nothing is selected, SelectedValue is not an AttachmentExistsOptions, so the option
        // keeps whatever value the new object starts with.
        if (comboBoxAttachments.SelectedValue is AttachmentExistsOptions)
        {
            AttachmentExistsOptions namingExitOption = (AttachmentExistsOptions)this.comboBoxAttachments.SelectedValue;
            result.AttachmentExistsOption = namingExitOption;
        }

        result.IncludeAllFilesFromParentFolder = checkBoxIncludeAllFilesFromParentFolder.Checked;

        // MultiFileStorage
        this.control_TaskSettingsStorage.ApplyOutputSettings(result.StorageManager);

        // Dates
        this.control_TaskSettingsDateManager.ApplyDateSettings(result.DateManager);

        // TasksToExecute
        this.control_TaskSettingsExecutionManager.WriteSettings(result.ExecutionManager);

        return result;
    }

    /// <summary>
    /// Write all the settings in the TaskSettingsEmbedAttachments to the object.
    /// </summary>
    /// <param name="profile">Profile with the old information.</param>
    /// <param name="TT">TT from the object.</param>
    /// <param name="SS">SS get the setting.</param>
    public void SetTaskSettings(Profile profile, TaskSettings.Types TT, TaskSettings SS)
    {
        // The add and edit dialogs receive this stored result of Serializer.GetObjectCopy, not
        // profile.ExtractionRules itself.
        _dataExtractionRules = Serializer.GetObjectCopy<DataExtractionRules>(profile.ExtractionRules);

        control_TaskSettingsSwitch.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.EmbedAttachments) ?? string.Empty);
        // SS must be a TaskSettingsEmbedAttachments; otherwise the cast yields null and the next
        // line throws a NullReferenceException.
        TaskSettingsEmbedAttachments taskSettings = SS as TaskSettingsEmbedAttachments;
        control_TaskSettingsSwitch.IsPrimarySelected = taskSettings.Active;

        // Add items to the list view
        listViewAttachments.Items.Clear();
        // Rows are rebuilt in item order, each with the path as text and the description as the
        // second column, which is the layout GetTaskSettings reads back.
        foreach (EmbedAttachmentItem item in taskSettings.Items)
        {
            System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(item.FilePath);
            listItem.SubItems.Add(item.Description);
            listViewAttachments.Items.Add(listItem);
        }
        // Set the attachment exists option in the GUI
        this.comboBoxAttachments.SelectedValue = taskSettings.AttachmentExistsOption;
        // Set the include all files in folder in the GUI.
        this.checkBoxIncludeAllFilesFromParentFolder.Checked = taskSettings.IncludeAllFilesFromParentFolder;

        // MultiFileStorage
        this.control_TaskSettingsStorage.SetTaskType(this.GetTaskType());
        // Each nested control gets the type from SetTaskType before loading, not the TT argument.
        this.control_TaskSettingsStorage.LoadProfile(profile, taskSettings.StorageManager);

        // Dates
        this.control_TaskSettingsDateManager.SetTaskType(this.GetTaskType());
        this.control_TaskSettingsDateManager.LoadDateSettings(taskSettings.DateManager, profile.ExtractionRules);

        // TasksToExecute
        this.control_TaskSettingsExecutionManager.SetTaskType(this.GetTaskType());
        this.control_TaskSettingsExecutionManager.LoadSettings(profile, taskSettings.ExecutionManager);

        // The list was just rebuilt with no selection, so this disables edit, remove and both move
        // buttons.
        this.UpdateControls();
    }

    /// <summary>
    /// Check if the settings are OK or not.
    /// </summary>
    /// <param name="profile">Profile.</param>
    /// <returns>Return if the properties are OK.</returns>
    public bool IsEnabled(Profile profile)
    {
        // An inactive task always passes; when active, all three nested checks must succeed and
        // the && stops at the first failure.
        if (!control_TaskSettingsSwitch.IsPrimarySelected)
        {
            return true;
        }
        return this.control_TaskSettingsStorage.Validate()
            && this.control_TaskSettingsDateManager.IsValid()
            && this.control_TaskSettingsExecutionManager.Validate();
    }

    public string Translate(string input)
    {
        if (!control_TaskSettingsSwitch.IsPrimarySelected)
        {
            return input;
        }

        // The resource text is appended to input and any {0} in the combined text becomes 1;
        // braces inside input are parsed as format items too, so unescaped ones make Format throw.
        return string.Format(input + TASKS_SETTINGS.EmbedAttachments.NamingAttachment, 1);
    }

    /// <summary>
    /// Load the selected items
    /// </summary>
    private void InitializeUserComponent()
    {
        // Initialize the Naming "Destination file already exists" Settings
        this.comboBoxAttachments.DisplayMember = TEXT.Generic.Name;
        // Member names are set before DataSource so the binding uses them, which makes
        // SelectedValue return the enum that GetTaskSettings checks for; AddWithNumbering, the
        // first entry, is the initial choice.
        this.comboBoxAttachments.ValueMember = TEXT.Generic.Value;
        comboBoxAttachments.DataSource = new IdLabelPair<AttachmentExistsOptions, string>[]
        {
            new IdLabelPair<AttachmentExistsOptions, string>(AttachmentExistsOptions.AddWithNumbering, LocalizedStrings.GetResourceString25376664()),
            new IdLabelPair<AttachmentExistsOptions, string>(AttachmentExistsOptions.Skip, LocalizedStrings.RenumberDestFileAlreadyExistsPreventProcessingFile()),
            new IdLabelPair<AttachmentExistsOptions, string>(AttachmentExistsOptions.Overwrite, LocalizedStrings.RenumberDestFileAlreadyExistsOverwriteDestFile())
        }.ToList();
    }

    private void UpdateControls()
    {
        // Edit needs exactly one row, remove any number; a move needs one row not already at that
        // end, e.g. with 3 rows and index 2 selected, 2 < 2 is false so MoveDown is disabled.
        this.controlFlatButtonEdit.Enabled = this.listViewAttachments.SelectedItems.Count == 1;
        this.controlFlatButtonRemove.Enabled = this.listViewAttachments.SelectedItems.Count > 0;
        this.controlFlatButtonMoveUp.Enabled = (this.listViewAttachments.SelectedItems.Count == 1) && (this.listViewAttachments.SelectedIndices[0] > 0);
        this.controlFlatButtonMoveDown.Enabled = (this.listViewAttachments.SelectedItems.Count == 1) && (this.listViewAttachments.SelectedIndices[0] < (this.listViewAttachments.Items.Count - 1));
    }

    private void controlFlatButtonAdd_Click(object sender, EventArgs e)
    {
        // The using block disposes the dialog; only an OK result appends a row, at the end of the
        // list.
        using (ExtractionSettingsForm window = new ExtractionSettingsForm())
        {
            window.SetExtractionRules(_dataExtractionRules);
            if (window.ShowDialog() == DialogResult.OK)
            {
                var item = new ListViewItem(window.GetPath());
                item.SubItems.Add(window.GetSecondaryText());
                listViewAttachments.Items.Add(item);
            }
        }
    }

    private void controlFlatButtonEdit_Click(object sender, EventArgs e)
    {
        // Also guards the double-click path, which can arrive with zero or several rows selected.
        if (listViewAttachments.SelectedItems.Count != 1)
            return;

        var item = listViewAttachments.SelectedItems[0];
        using (ExtractionSettingsForm window = new ExtractionSettingsForm())
        {
            window.SetExtractionRules(_dataExtractionRules);
            window.SetPath(item.Text);
            window.SetSecondaryText(item.SubItems.Count > 1 ? item.SubItems[1].Text : string.Empty);
            if (window.ShowDialog() == DialogResult.OK)
            {
                item.Text = window.GetPath();
                // A row may have only its path column, so the description is added rather than
                // indexed.
                if (item.SubItems.Count > 1)
                    item.SubItems[1].Text = window.GetSecondaryText();
                else
                    item.SubItems.Add(window.GetSecondaryText());
            }
        }
    }

    private void controlFlatButtonRemove_Click(object sender, EventArgs e)
    {
        foreach (var item in listViewAttachments.SelectedItems.Cast<ListViewItem>())
        {
            listViewAttachments.Items.Remove(item);
        }
        // The removed rows leave the selection, so button states are recomputed.
        UpdateControls();
    }

    private void controlFlatButtonMoveUp_Click(object sender, EventArgs e)
    {
        if (listViewAttachments.SelectedItems.Count != 1)
            return;

        // Moves by removing and reinserting, e.g. index 2 goes back in at 1; reselecting the row
        // keeps it the target of the next click.
        var index = listViewAttachments.SelectedIndices[0];
        if (index > 0)
        {
            var item = listViewAttachments.Items[index];
            listViewAttachments.Items.RemoveAt(index);
            listViewAttachments.Items.Insert(index - 1, item);
            item.Selected = true;
        }
        UpdateControls();
    }

    private void controlFlatButtonMoveDown_Click(object sender, EventArgs e)
    {
        if (listViewAttachments.SelectedItems.Count != 1)
            return;

        var index = listViewAttachments.SelectedIndices[0];
        // Mirror of move up: index 1 of 3 rows is removed and reinserted at 2, the last position.
        if (index < listViewAttachments.Items.Count - 1)
        {
            var item = listViewAttachments.Items[index];
            listViewAttachments.Items.RemoveAt(index);
            listViewAttachments.Items.Insert(index + 1, item);
            item.Selected = true;
        }
        UpdateControls();
    }

    /// <summary>
    /// Every selection change refreshes the button states.
    /// </summary>
    private void listViewEmails_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void listViewAttachments_DoubleClick(object sender, EventArgs e)
    {
        // Reuses the edit handler, including its single-selection guard.
        controlFlatButtonEdit_Click(sender, e);
    }

    private void listViewAttachments_Resize(object sender, EventArgs e)
    {
        // The description column takes the width left after the file name column and a vertical
        // scrollbar, e.g. 400 - 150 - 17 = 233; at 50 or less the previous width is kept.
        var listViewWidth = this.listViewAttachments.ClientSize.Width - columnHeaderFileName.Width - SystemInformation.VerticalScrollBarWidth;
        if (listViewWidth > 50)
            columnHeaderDescription.Width = listViewWidth;
    }


    /// <inheritdoc/>
    public GroupBox GetOptionsGroupBox() => control_TaskSettingsStorage.GetGroupBox();

    /// <inheritdoc/>
    public GroupBox GetOutputGroupBox() => control_TaskSettingsDateManager.GetGroupBox();

    /// <inheritdoc/>
    public GroupBox GetFilterGroupBox() => control_TaskSettingsExecutionManager.GetGroupBox();

    /// <inheritdoc/>
    public Dictionary<string, Control> GetControlMap()
    {
        // A new dictionary is built per call, mapping this fixed key to the attachments group box.
        return new Dictionary<string, Control>
        {
            { "GroupBox_Pages_from_original_pdf", this.groupBoxAttachments }
        };
    }
}
