/*
 * Shows a profile's processing tasks as a column of clickable labels under a toolbar with add,
 * remove, move-up and move-down buttons, and puts the selected task's settings editor into a panel
 * supplied from outside. Each label's Tag holds its ITaskSettingsProvider editor, and taskControls
 * holds the same editors in the same top-to-bottom order, so adding, removing and moving must
 * change both together. LoadProfile builds labels and editors from a profile, SaveTasks writes the
 * editors' settings back in list order, and ValidateTasks and ShowFirstInvalidTask select the
 * first task that fails a check. LoadProfile must supply the profile provider and SetEditorPanel
 * must supply the editor panel before any task is selected, because SelectTask uses both.
 * Selection changes are reported through the selectionChanged delegate, which also refreshes the
 * toolbar's enabled state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PDFShared;
using PDFShared.Classes;
using PDFShared.Helpers;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

/// <summary>
/// Task labels are docked to the top and inserted at child index 0, so their on-screen order is the
/// reverse of their child-index order; GetTaskLabels relies on this to return them top to bottom.
/// </summary>
public sealed class TaskListControl : UserControl
{
    /// <summary>
    /// Cached profile; SelectTask replaces it with a fresh one from profileProvider on every
    /// selection, and AddTask fills it only when it is still null.
    /// </summary>
    private PDFShared.Classes.Profile profile;
    /// <summary>
    /// Multicast delegate used as the selection-changed event; TaskListControl_Load adds
    /// UpdateButtons to it through TaskListControl_SelectionChanged.
    /// </summary>
    private EventHandler selectionChanged;
    /// <summary>
    /// Raised by RemoveButton_Click once the last task has been removed.
    /// </summary>
    private EventHandler listEmptied;


    Panel editorPanel;
    Label selectedLabel;
    /// <summary>
    /// Set only by LoadProfile; SelectTask calls it with no null check, so LoadProfile must run,
    /// even with an empty task list, before any task can be selected.
    /// </summary>
    IProfileProvider profileProvider;

    private System.ComponentModel.IContainer components;
    private ScalableToolStrip toolStrip;
    private System.Windows.Forms.ToolStripDropDownButton addButton;
    private System.Windows.Forms.ToolStripButton removeButton;
    private System.Windows.Forms.ToolStripButton moveUpButton;
    private System.Windows.Forms.ToolStripButton moveDownButton;
    private System.Windows.Forms.Panel separatorPanel1;
    private System.Windows.Forms.Panel separatorPanel2;
    private System.Windows.Forms.Panel separatorPanel3;

    /// <summary>
    /// Display name for each task type, computed once per instance. It supplies both the menu and
    /// label texts, and FillAddMenu offers only the types that are keys here. All 25 keys also have
    /// cases in CreateTaskControl and CreateTaskSettings.
    /// </summary>
    Dictionary<PDFShared.Classes.TaskSettings.Types, string> taskTypeNames = new Dictionary<PDFShared.Classes.TaskSettings.Types, string>()
    {
        { PDFShared.Classes.TaskSettings.Types.Rename, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Rename) },
        { PDFShared.Classes.TaskSettings.Types.Move, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Move) },
        { PDFShared.Classes.TaskSettings.Types.Copy, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Copy) },
        { PDFShared.Classes.TaskSettings.Types.OCR, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.OCR) },
        { PDFShared.Classes.TaskSettings.Types.SaveAttachments, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.SaveAttachments) },
        { PDFShared.Classes.TaskSettings.Types.SaveExtract, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.SaveExtract) },
        { PDFShared.Classes.TaskSettings.Types.Merge, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Merge) },
        { PDFShared.Classes.TaskSettings.Types.Split, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Split) },
        { PDFShared.Classes.TaskSettings.Types.Print, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Print) },
        { PDFShared.Classes.TaskSettings.Types.SendEmail, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.SendEmail) },
        { PDFShared.Classes.TaskSettings.Types.Delete, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Delete) },
        { PDFShared.Classes.TaskSettings.Types.ChangeFileProtection, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.ChangeFileProtection) },
        { PDFShared.Classes.TaskSettings.Types.UseTemplate, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.UseTemplate) },
        { PDFShared.Classes.TaskSettings.Types.EmbedAttachments, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.EmbedAttachments) },
        { PDFShared.Classes.TaskSettings.Types.CreateZugferd, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.CreateZugferd) },
        { PDFShared.Classes.TaskSettings.Types.Compress, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.Compress) },
        { PDFShared.Classes.TaskSettings.Types.ConvertToPdfA, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.ConvertToPdfA) },
        { PDFShared.Classes.TaskSettings.Types.RemovePages, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.RemovePages) },
        { PDFShared.Classes.TaskSettings.Types.AddAnnotations, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.AddAnnotations) },
        { PDFShared.Classes.TaskSettings.Types.InsertBarcode, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.InsertBarcode) },
        { PDFShared.Classes.TaskSettings.Types.ReplaceContent, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.ReplaceContent) },
        { PDFShared.Classes.TaskSettings.Types.FlattenPages, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.FlattenPages) },
        { PDFShared.Classes.TaskSettings.Types.AutoRotatePages, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.AutoRotatePages) },
        { PDFShared.Classes.TaskSettings.Types.RedactText, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.RedactText) },
        { PDFShared.Classes.TaskSettings.Types.SaveToDatabase, PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.SaveToDatabase) }
    };
    /// <summary>
    /// Editors in display order, top to bottom. Its order is the order SaveTasks writes and the
    /// order SelectTaskAt indexes, so every move must swap entries here as well as the labels'
    /// child indices.
    /// </summary>
    List<ITaskSettingsProvider> taskControls = new List<ITaskSettingsProvider>();


    #region Constructor

    public TaskListControl()
    {
        InitializeComponent();
    }

    #endregion





    #region Public Methods

    public Profile GetProfile()
    {
        return profile;
    }

    public void SetProfile(PDFShared.Classes.Profile value)
    {
        profile = value;
    }

    /// <summary>
    /// The getter and setter stand in for an event: whatever delegate was last set is the one that
    /// gets invoked.
    /// </summary>
    public EventHandler GetSelectionChanged()
    {
        return selectionChanged;
    }
    /// <summary>
    /// Replaces the whole delegate, including the handler combined in at Load; to add a listener,
    /// combine it with GetSelectionChanged() rather than overwriting it.
    /// </summary>
    public void SetSelectionChanged(EventHandler value)
    {
        selectionChanged = value;
    }


    public EventHandler GetListEmptied()
    {
        return listEmptied;
    }
    public void SetListEmptied(EventHandler value)
    {
        listEmptied = value;
    }

    #endregion





    #region Private Events

    /// <summary>
    /// Runs once when the control first loads: it builds the add menu, disables the buttons that
    /// need a selection, and hooks UpdateButtons into the selection-changed delegate.
    /// </summary>
    private void TaskListControl_Load(object sender, EventArgs e)
    {
        FillAddMenu();

        removeButton.Enabled = moveUpButton.Enabled = moveDownButton.Enabled = false;


        // EventHandler.Combine keeps any handler a caller set before Load and adds this control's
        // own handler after it.
        SetSelectionChanged((EventHandler)EventHandler.Combine(GetSelectionChanged(), new EventHandler(TaskListControl_SelectionChanged)));
    }

    #endregion

    /// <summary>
    /// Derives each button's state from the current label order. Example: with a single label that
    /// is selected, remove is enabled, but up and down are not, because that label is both first
    /// and last.
    /// </summary>
    private void UpdateButtons()
    {
        List<Label> labels = GetTaskLabels();

        removeButton.Enabled = labels.Any() && selectedLabel != null;
        moveUpButton.Enabled = labels.Any() && selectedLabel != null && selectedLabel != labels.First();
        moveDownButton.Enabled = labels.Any() && selectedLabel != null && selectedLabel != labels.Last();
    }


    #region Protected Events

    /// <summary>
    /// Disposes each editor still in taskControls, whatever the value of disposing, because an
    /// editor is not parented here while another task is being shown.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        foreach (ITaskSettingsProvider taskControl in taskControls)
        {
            ((Control)taskControl).Dispose();
        }

        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion


    #region Public Methods

    /// <summary>
    /// Invokes selectionChanged twice, once before the highlight is removed and once after
    /// selectedLabel is null, so subscribers see both the old and the new state. Nothing happens
    /// when nothing is selected.
    /// </summary>
    public void ClearSelection()
    {
        if (selectedLabel != null)
        {
            GetSelectionChanged()?.Invoke(this, EventArgs.Empty);

            selectedLabel.BackColor = SystemColors.Window;
            selectedLabel.ForeColor = SystemColors.ControlText;

            selectedLabel = null;

            GetSelectionChanged()?.Invoke(this, EventArgs.Empty);
        }
    }
    public void SetEditorPanel(Panel panel)
    {
        editorPanel = panel;
    }

    /// <summary>
    /// For each task in the profile, AddTask creates a label and an editor filled with default
    /// settings, and the next call then overwrites those defaults with the stored settings. The
    /// profile's Active flags are kept because isNew is false.
    /// </summary>
    public void LoadProfile(Profile profileToLoad, IProfileProvider provider)
    {
        // This must be set before AddTask, which falls back to profileProvider when no profile has
        // been cached yet.
        profileProvider = provider;

        for (int index = 0; index < profileToLoad.Tasks.List.Count; index++)
        {
            PDFShared.Classes.TaskSettings settings = profileToLoad.Tasks.List[index];
            PDFShared.Classes.TaskSettings.Types taskType = settings.GetTaskType();
            AddTask(taskType, false);

            // Last() is the editor that AddTask just appended through CreateTaskLabel.
            taskControls.Last().SetTaskSettings(profileToLoad, taskType, settings);
        }
    }

    /// <summary>
    /// Clears the target list and refills it from the editors in display order, so the saved order
    /// matches the labels from top to bottom.
    /// </summary>
    public void SaveTasks(Profile targetProfile)
    {
        targetProfile.Tasks.List.Clear();

        foreach (ITaskSettingsProvider taskControl in taskControls)
        {
            PDFShared.Classes.TaskSettings settings = taskControl.GetTaskSettings();
            targetProfile.Tasks.List.Add(settings);
        }
    }

    /// <summary>
    /// Stops at the first editor whose IsEnabled check fails, selects it so its editor is visible,
    /// and returns false; returns true when every editor passes, including when there are none.
    /// </summary>
    public bool ValidateTasks(Profile targetProfile)
    {
        foreach (ITaskSettingsProvider taskControl in taskControls)
        {
            if (!taskControl.IsEnabled(targetProfile))
            {
                Label label = GetLabelOf(taskControl);
                SelectTask(label, taskControl);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true (the opposite sense of ValidateTasks) when a problem was found and its task has
    /// been selected. The checks run in order with short-circuiting: storage placeholders, then
    /// email placeholders, then extraction rules. Only the first failing check shows its message
    /// box.
    /// </summary>
    public bool ShowFirstInvalidTask()
    {
        bool result = false;

        ITaskSettingsProvider invalidTask;

        if (HasOrphanedStoragePlaceholders(out invalidTask) || HasOrphanedEmailPlaceholders(out invalidTask) || HasMissingExtractionRules(out invalidTask))
        {
            Label label = GetLabelOf(invalidTask);
            // label.Tag is the same editor as invalidTask, because GetLabelOf matched it by
            // reference.
            SelectTask(label, (ITaskSettingsProvider)label.Tag);

            return true;
        }

        return result;
    }

    /// <summary>
    /// Reads the saved tasks in the profile, not the editors, so edits that SaveTasks has not yet
    /// written are not seen. For each save-extract task, it passes that task's checked rule infos
    /// to the profile's extraction rules.
    /// </summary>
    public void UpdateExtractionRules()
    {
        for (int index = 0; index < GetProfile().Tasks.List.Count; index++)
        {
            PDFShared.Classes.TaskSettingsSaveExtract extractSettings = GetProfile().Tasks.List[index] as PDFShared.Classes.TaskSettingsSaveExtract;
            if (extractSettings != null)
            {
                GetProfile().ExtractionRules.UpdateRuleInfos(extractSettings.ExtractManager.CheckedRuleInfos);
            }
        }
    }

    /// <summary>
    /// Adds one drop-down item per offered type, in enum declaration order, and stores the type in
    /// the item's Tag so AddTaskMenuItem_Click can read it back.
    /// </summary>
    private void FillAddMenu()
    {
        // Lookup is never offered, nor are the names 002 lists for other versions' captures: only the
        // types with an entry in taskTypeNames.
        List<PDFShared.Classes.TaskSettings.Types> taskTypes = Enum.GetValues(typeof(PDFShared.Classes.TaskSettings.Types))
            .Cast<PDFShared.Classes.TaskSettings.Types>()
            .Except(new PDFShared.Classes.TaskSettings.Types[] { PDFShared.Classes.TaskSettings.Types.None })
            .Where(taskTypeNames.ContainsKey).ToList();

        foreach (PDFShared.Classes.TaskSettings.Types taskType in taskTypes)
        {
            var item = addButton.DropDownItems.Add(taskTypeNames[taskType]);
            item.Tag = taskType;

            item.Click += AddTaskMenuItem_Click;
        }
    }

    /// <summary>
    /// Adds the task as new, selects it at once, and for OCR then asks whether to turn off the
    /// processing options for files without text.
    /// </summary>
    private void AddTaskMenuItem_Click(object sender, EventArgs e)
    {
        PDFShared.Classes.TaskSettings.Types taskType = (PDFShared.Classes.TaskSettings.Types)(sender as ToolStripItem).Tag;

        Label label = AddTask(taskType, true);

        SelectTask(label, (ITaskSettingsProvider)label.Tag);

        if (taskType == PDFShared.Classes.TaskSettings.Types.OCR)
        {
            ConfirmDisableFilesWithoutTextOptions();
        }
    }

    /// <summary>
    /// Changes the global Options.Instance.Processing settings, not the profile. If any of the
    /// three without-text options is on and the user answers Yes, all three are cleared; No leaves
    /// all three as they were.
    /// </summary>
    private void ConfirmDisableFilesWithoutTextOptions()
    {
        var processingOptions = Options.Instance.Processing;
        if (processingOptions.MoveFilesWithoutText || processingOptions.IgnoreFilesWithoutText || processingOptions.SendFilesWithoutText)
        {
            if (MessageBox.Show(LocalizedStrings.GetResourceString25376373(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                processingOptions.MoveFilesWithoutText = false;
                processingOptions.IgnoreFilesWithoutText = false;
                processingOptions.SendFilesWithoutText = false;
            }
        }
    }

    /// <summary>
    /// Creates the label and editor, then new settings that are given to the editor, and finally
    /// raises selectionChanged. isNew distinguishes a user-added task (made active, extraction
    /// rules prefilled) from one that LoadProfile will overwrite straight away.
    /// </summary>
    private Label AddTask(PDFShared.Classes.TaskSettings.Types taskType, bool isNew)
    {
        Label label = CreateTaskLabel(taskType);
        Controls.Add(label);
        // Child index 0 makes this label the last control docked to the top, which places it below
        // the existing task labels; GetTaskLabels depends on this ordering.
        Controls.SetChildIndex(label, 0);

        PDFShared.Classes.TaskSettings settings = CreateTaskSettings(taskType);
        if (isNew)
        {
            settings.Active = true;
        }

        // A task added from the menu before any selection finds no cached profile, so it is
        // fetched here.
        if (GetProfile() == null)
        {
            SetProfile(profileProvider.GetProfile());
        }

        if (isNew)
        {
            // A new save-extract task starts with one rule info per distinct rule name, using the
            // Id of that name's first rule. Example: rules (A, 1), (A, 2), (B, 3) give [(1, A),
            // (3, B)].
            if (settings is PDFShared.Classes.TaskSettingsSaveExtract)
            {
                ((PDFShared.Classes.TaskSettingsSaveExtract)settings).ExtractManager.CheckedRuleInfos = GetProfile().ExtractionRules.Items.GroupBy(rule => rule.General.Name).Select(g => new PDFShared.Classes.RuleInfo() { ID = g.First().General.Id, Name = g.Key }).ToList();
            }
        }

        // Relies on CreateTaskLabel having appended this task's editor to taskControls.
        taskControls.Last().SetTaskSettings(GetProfile(), taskType, settings);

        // Sizes the editor to its content before it is placed in the editor panel.
        AutoSizeHelper.FitHeightToContent(taskControls.Last() as UserControl);

        GetSelectionChanged()?.Invoke(this, EventArgs.Empty);

        return label;
    }



    /// <summary>
    /// Creates the editor and appends it to taskControls before the label exists, so a type with no
    /// case in CreateTaskControl throws before anything has been added.
    /// </summary>
    private Label CreateTaskLabel(PDFShared.Classes.TaskSettings.Types taskType)
    {
        Label taskLabel;

        ITaskSettingsProvider taskControl = CreateTaskControl(taskType);
        taskControls.Add(taskControl);

        // The row height is the add button's height plus 4 pixels scaled by DpiScaling for this
        // control's window handle. Tag is the only link from the label to its editor.
        taskLabel = new Label
        {
            AutoSize = false,
            Dock = DockStyle.Top,
            TextAlign = ContentAlignment.MiddleLeft,
            Height = addButton.Height + DpiScaling.ScaleLength(Handle, 4),
            Tag = taskControl,
            Text = taskTypeNames[taskType],
            Padding = new System.Windows.Forms.Padding(7, 0, 0, 0)
        };
        // The lambda captures taskLabel and reads its Tag when clicked, so the click still selects
        // the right editor after moves have changed the list positions.
        taskLabel.Click += delegate (object clickSender, EventArgs e)
        {
            SelectTask(taskLabel, (ITaskSettingsProvider)taskLabel.Tag);
        };

        return taskLabel;
    }

    /// <summary>
    /// Raises selectionChanged before the old highlight is cleared and again after the new editor
    /// is shown. The editor's own settings are reapplied with a freshly fetched profile so that it
    /// sees the profile's current state.
    /// </summary>
    private void SelectTask(Label label, ITaskSettingsProvider task)
    {
        if (selectedLabel != null)
        {
            GetSelectionChanged()?.Invoke(this, EventArgs.Empty);

            //reset other labels
            selectedLabel.BackColor = SystemColors.Window;
            selectedLabel.ForeColor = SystemColors.ControlText;
        }

        selectedLabel = label;

        label.BackColor = SystemColors.Highlight;
        label.ForeColor = SystemColors.HighlightText;

        // Fetched again on every selection; it needs LoadProfile to have set profileProvider.
        SetProfile(profileProvider.GetProfile());

        ITaskSettingsProvider taskControl = task;
        PDFShared.Classes.TaskSettings settings = taskControl.GetTaskSettings();
        taskControl.SetTaskSettings(GetProfile(), settings.GetTaskType(), settings);

        // Clearing the panel only unparents the previous editor; that editor stays in taskControls
        // and is shown again when its label is selected.
        editorPanel.Controls.Clear();

        // A new scroll panel is created on every selection. The right and bottom padding of 8
        // keeps the editor clear of the scroll bars.
        var scrollPanel = new EditorScrollPanel { Padding = new Padding(0, 0, 8, 8), Dock = DockStyle.Fill };
        editorPanel.Controls.Add(scrollPanel);

        scrollPanel.Controls.Add(taskControl as UserControl);
        (taskControl as UserControl).Dock = DockStyle.Top;
        (taskControl as UserControl).Visible = true;

        AutoSizeHelper.FitHeightToContent(taskControl as UserControl);

        // AutoScroll is enabled only after the editor has been docked and sized, so the scroll
        // range fits the editor's final height.
        scrollPanel.AutoScroll = true;

        GetSelectionChanged()?.Invoke(this, EventArgs.Empty);

    }

    /// <summary>
    /// Matches the Tag by reference. First throws InvalidOperationException if no label holds this
    /// editor.
    /// </summary>
    private Label GetLabelOf(ITaskSettingsProvider task)
    {
        return Controls.Cast<Control>().Where(control => control is Label).Cast<Label>().First(label => (ITaskSettingsProvider)label.Tag == task);
    }

    /// <summary>
    /// Eight of the types share GeneralTaskControl, which is told its type; each of the other types
    /// has its own editor. Every type needs a case here as well as in CreateTaskSettings and
    /// taskTypeNames.
    /// </summary>
    private ITaskSettingsProvider CreateTaskControl(PDFShared.Classes.TaskSettings.Types taskType)
    {
        switch (taskType)
        {
            case PDFShared.Classes.TaskSettings.Types.Rename:
            case PDFShared.Classes.TaskSettings.Types.Move:
            case PDFShared.Classes.TaskSettings.Types.Copy:
            case PDFShared.Classes.TaskSettings.Types.OCR:
            case PDFShared.Classes.TaskSettings.Types.SaveAttachments:
            case PDFShared.Classes.TaskSettings.Types.SaveExtract:
            case PDFShared.Classes.TaskSettings.Types.Merge:
            case PDFShared.Classes.TaskSettings.Types.Split:
                GeneralTaskControl generalControl = new GeneralTaskControl();
                generalControl.SetTaskType(taskType);
                return generalControl;
            case PDFShared.Classes.TaskSettings.Types.Print:
                PrintTaskControl printControl = new PrintTaskControl();
                printControl.SetTaskType(taskType);
                return printControl;
            case PDFShared.Classes.TaskSettings.Types.SendEmail:
                TaskSettingsPanel emailControl = new TaskSettingsPanel();
                emailControl.SetTaskType(taskType);
                return emailControl;
            case PDFShared.Classes.TaskSettings.Types.Delete:
                DeleteTaskSettingsControl deleteControl = new DeleteTaskSettingsControl();
                deleteControl.SetTaskType(taskType);
                return deleteControl;
            case PDFShared.Classes.TaskSettings.Types.ChangeFileProtection:
                ChangeFileProtectionControl protectionControl = new ChangeFileProtectionControl();
                protectionControl.SetTaskType(taskType);
                return protectionControl;
            case PDFShared.Classes.TaskSettings.Types.UseTemplate:
                TemplateTaskControl templateControl = new TemplateTaskControl();
                templateControl.SetTaskType(taskType);
                return templateControl;
            case PDFShared.Classes.TaskSettings.Types.Compress:
                CompressionSettingsControl compressionControl = new CompressionSettingsControl();
                compressionControl.SetTaskType(taskType);
                return compressionControl;
            case PDFShared.Classes.TaskSettings.Types.EmbedAttachments:
                EmbedAttachmentsControl attachmentsControl = new EmbedAttachmentsControl();
                attachmentsControl.SetTaskType(taskType);
                return attachmentsControl;
            case PDFShared.Classes.TaskSettings.Types.CreateZugferd:
                ZugferdTaskPanel zugferdControl = new ZugferdTaskPanel();
                zugferdControl.SetTaskSettingsType(taskType);
                return zugferdControl;
            case PDFShared.Classes.TaskSettings.Types.ConvertToPdfA:
                ConvertToPdfAPanel pdfAControl = new ConvertToPdfAPanel();
                pdfAControl.SetTaskType(taskType);
                return pdfAControl;
            case PDFShared.Classes.TaskSettings.Types.RemovePages:
                RemovePagesControl removePagesControl = new RemovePagesControl();
                removePagesControl.SetSettingsType(taskType);
                return removePagesControl;
            case PDFShared.Classes.TaskSettings.Types.AddAnnotations:
                AddAnnotationsControl annotationsControl = new AddAnnotationsControl();
                annotationsControl.SetTaskType(taskType);
                return annotationsControl;
            case PDFShared.Classes.TaskSettings.Types.InsertBarcode:
                InsertBarcodeControl barcodeControl = new InsertBarcodeControl();
                barcodeControl.SetTaskType(taskType);
                return barcodeControl;
            case PDFShared.Classes.TaskSettings.Types.ReplaceContent:
                ReplaceContentEditor replaceControl = new ReplaceContentEditor();
                replaceControl.SetTaskType(taskType);
                return replaceControl;
            case PDFShared.Classes.TaskSettings.Types.FlattenPages:
                FlattenPagesSettingsControl flattenControl = new FlattenPagesSettingsControl();
                flattenControl.SetTaskType(taskType);
                return flattenControl;
            case PDFShared.Classes.TaskSettings.Types.AutoRotatePages:
                AutoRotatePagesPanel rotateControl = new AutoRotatePagesPanel();
                rotateControl.SetTaskType(taskType);
                return rotateControl;
            case PDFShared.Classes.TaskSettings.Types.RedactText:
                RedactTextSettingsControl redactControl = new RedactTextSettingsControl();
                redactControl.SetTaskType(taskType);
                return redactControl;
            case PDFShared.Classes.TaskSettings.Types.SaveToDatabase:
                SaveToDatabaseControl databaseControl = new SaveToDatabaseControl();
                databaseControl.SetTaskType(taskType);
                return databaseControl;
            default:
                throw new ArgumentOutOfRangeException(nameof(taskType));
        }
    }

    /// <summary>
    /// Returns a default settings object for the type; each case mirrors one in CreateTaskControl.
    /// </summary>
    private PDFShared.Classes.TaskSettings CreateTaskSettings(PDFShared.Classes.TaskSettings.Types taskType)
    {
        switch (taskType)
        {
            case PDFShared.Classes.TaskSettings.Types.Rename:
                return new PDFShared.Classes.TaskSettingsRename();
            case PDFShared.Classes.TaskSettings.Types.Move:
                return new PDFShared.Classes.TaskSettingsMove();
            case PDFShared.Classes.TaskSettings.Types.Copy:
                return new PDFShared.Classes.TaskSettingsCopy();
            case PDFShared.Classes.TaskSettings.Types.OCR:
                return new PDFShared.Classes.TaskSettingsOCR();
            case PDFShared.Classes.TaskSettings.Types.SaveAttachments:
                return new PDFShared.Classes.TaskSettingsSaveAttachments();
            case PDFShared.Classes.TaskSettings.Types.SaveExtract:
                return new PDFShared.Classes.TaskSettingsSaveExtract();
            case PDFShared.Classes.TaskSettings.Types.Merge:
                return new PDFShared.Classes.TaskSettingsMerge();
            case PDFShared.Classes.TaskSettings.Types.Split:
                return new PDFShared.Classes.TaskSettingsSplit();
            case PDFShared.Classes.TaskSettings.Types.Print:
                return new PDFShared.Classes.TaskSettingsPrint();
            case PDFShared.Classes.TaskSettings.Types.SendEmail:
                return new PDFShared.Classes.TaskSettingsSendEmail();
            case PDFShared.Classes.TaskSettings.Types.Delete:
                return new PDFShared.Classes.TaskSettingsDelete();
            case PDFShared.Classes.TaskSettings.Types.ChangeFileProtection:
                return new PDFShared.Classes.TaskSettingsChangeFileProtection();
            case PDFShared.Classes.TaskSettings.Types.UseTemplate:
                return new PDFShared.Classes.TaskSettingsUseTemplate();
            case PDFShared.Classes.TaskSettings.Types.Compress:
                return new PDFShared.Classes.TaskSettingsCompress();
            case PDFShared.Classes.TaskSettings.Types.EmbedAttachments:
                return new PDFShared.Classes.TaskSettingsEmbedAttachments();
            case PDFShared.Classes.TaskSettings.Types.CreateZugferd:
                return new PDFShared.Classes.TaskSettingsCreateZugferd();
            case PDFShared.Classes.TaskSettings.Types.ConvertToPdfA:
                return new PDFShared.Classes.TaskSettingsConvertToPdfA();
            case PDFShared.Classes.TaskSettings.Types.RemovePages:
                return new PDFShared.Classes.TaskSettingsRemovePages();
            case PDFShared.Classes.TaskSettings.Types.AddAnnotations:
                return new PDFShared.Classes.TaskSettingsAddAnnotations();
            case PDFShared.Classes.TaskSettings.Types.InsertBarcode:
                return new PDFShared.Classes.TaskSettingsInsertBarcode();
            case PDFShared.Classes.TaskSettings.Types.ReplaceContent:
                return new PDFShared.Classes.TaskSettingsReplaceContent();
            case PDFShared.Classes.TaskSettings.Types.FlattenPages:
                return new PDFShared.Classes.TaskSettingsFlattenPages();
            case PDFShared.Classes.TaskSettings.Types.AutoRotatePages:
                return new PDFShared.Classes.TaskSettingsAutoRotatePages();
            case PDFShared.Classes.TaskSettings.Types.RedactText:
                return new PDFShared.Classes.TaskSettingsRedactText();
            case PDFShared.Classes.TaskSettings.Types.SaveToDatabase:
                return new PDFShared.Classes.TaskSettingsSaveToDatabase();
            default:
                throw new ArgumentOutOfRangeException(nameof(taskType));
        }
    }

    /// <summary>
    /// The neighbour has to be found before the label is removed, because GetNeighborLabel uses the
    /// selected label's current position. Selection moves to the task below, or the task above if
    /// none is below, and listEmptied fires when no tasks are left.
    /// </summary>
    private void RemoveButton_Click(object sender, EventArgs e)
    {
        if (selectedLabel == null)
        {
            return;
        }

        Label removedLabel = selectedLabel;
        Label nextLabel = GetNeighborLabel();
        Controls.Remove(removedLabel);

        ITaskSettingsProvider removedTask = (ITaskSettingsProvider)removedLabel.Tag;
        // Keeps taskControls in step with the labels, so the removed editor is left out of
        // SaveTasks and validation.
        taskControls.Remove(removedTask);

        if (nextLabel != null)
        {
            SelectTask(nextLabel, (ITaskSettingsProvider)nextLabel.Tag);
        }
        else if (taskControls.Count > 0)
        {
            SelectTask(removedLabel, (ITaskSettingsProvider)removedLabel.Tag);
        }

        if (taskControls.Count == 0)
        {
            GetListEmptied()?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Enabled only when a label other than the first is selected. Raising the child index by 1
    /// makes the label dock one place earlier, which is one row higher; the editors are swapped to
    /// match. Example: editors [A, B, C] with B selected become [B, A, C].
    /// </summary>
    private void MoveUpButton_Click(object sender, EventArgs e)
    {
        int childIndex = Controls.GetChildIndex(selectedLabel);
        Controls.SetChildIndex(selectedLabel, childIndex + 1);

        ITaskSettingsProvider task = (ITaskSettingsProvider)selectedLabel.Tag;
        int taskIndex = taskControls.IndexOf(task);
        int previousIndex = taskIndex - 1;
        ITaskSettingsProvider previousTask = taskControls[previousIndex];
        taskControls[taskIndex] = previousTask;
        taskControls[previousIndex] = task;

        // Reselecting raises selectionChanged, which updates the buttons now that the label may
        // have become first or last.
        SelectTask(selectedLabel, (ITaskSettingsProvider)selectedLabel.Tag);
    }

    /// <summary>
    /// The mirror of MoveUpButton_Click: lowering the child index by 1 moves the label one row
    /// down, and the selected editor is swapped with the one after it. Enabled only when the
    /// selected label is not last.
    /// </summary>
    private void MoveDownButton_Click(object sender, EventArgs e)
    {
        int childIndex = Controls.GetChildIndex(selectedLabel);
        Controls.SetChildIndex(selectedLabel, childIndex - 1);

        ITaskSettingsProvider task = (ITaskSettingsProvider)selectedLabel.Tag;
        int taskIndex = taskControls.IndexOf(task);
        int nextIndex = taskIndex + 1;
        ITaskSettingsProvider nextTask = taskControls[nextIndex];
        taskControls[taskIndex] = nextTask;
        taskControls[nextIndex] = task;

        SelectTask(selectedLabel, (ITaskSettingsProvider)selectedLabel.Tag);
    }

    /// <summary>
    /// Uses the top-to-bottom order. Example: for [A, B, C], selecting B gives C, selecting C gives
    /// B, and a single label gives null.
    /// </summary>
    private Label GetNeighborLabel()
    {
        List<Label> labels = GetTaskLabels();
        int index = labels.IndexOf(selectedLabel);

        if (index < labels.Count - 1)
        {
            return labels[index + 1];
        }
        if (index > 0)
        {
            return labels[index - 1];
        }
        return null;
    }

    /// <summary>
    /// Descending child index gives the on-screen order from top to bottom; the toolbar and the
    /// separator panels are filtered out because they are not Labels. Example: after adding A, B
    /// and C, their child indices are 2, 1 and 0, which gives A, B, C.
    /// </summary>
    private List<Label> GetTaskLabels()
    {
        List<Label> labels = new List<Label>();
        foreach (Control control in Controls.Cast<Control>().OrderByDescending(GetControlIndex))
        {
            if (control is Label label)
            {
                labels.Add(label);
            }
        }
        return labels;
    }

    private int GetControlIndex(Control control)
    {
        return Controls.GetChildIndex(control);
    }

    /// <summary>
    /// Checks only active tasks whose settings implement IStorageManager, and stops at the first
    /// whose storage placeholders fail, after that failure's message has been shown.
    /// </summary>
    private bool HasOrphanedStoragePlaceholders(out ITaskSettingsProvider invalidTask)
    {
        invalidTask = null;

        foreach (ITaskSettingsProvider taskControl in taskControls)
        {
            PDFShared.Classes.TaskSettings settings = taskControl.GetTaskSettings();

            if (settings.Active && settings is PDFShared.Classes.IStorageManager)
            {
                if (!ValidateStoragePlaceholders(((PDFShared.Classes.IStorageManager)settings).StorageManager))
                {
                    invalidTask = taskControl;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks only active send-email tasks, and stops at the first whose placeholders refer to
    /// something the profile's extraction rules no longer provide.
    /// </summary>
    private bool HasOrphanedEmailPlaceholders(out ITaskSettingsProvider invalidTask)
    {
        invalidTask = null;

        foreach (ITaskSettingsProvider taskControl in taskControls)
        {
            if (taskControl.GetTaskSettings() is PDFShared.Classes.TaskSettingsSendEmail)
            {
                PDFShared.Classes.TaskSettingsSendEmail settings = (PDFShared.Classes.TaskSettingsSendEmail)taskControl.GetTaskSettings();
                if (settings.Active && !ValidateEmailPlaceholders(settings))
                {
                    invalidTask = taskControl;
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Checks only active save-extract tasks, and stops at the first that references a rule found
    /// by neither Id nor name.
    /// </summary>
    private bool HasMissingExtractionRules(out ITaskSettingsProvider invalidTask)
    {
        invalidTask = null;

        foreach (ITaskSettingsProvider taskControl in taskControls)
        {
            if (taskControl.GetTaskSettings() is PDFShared.Classes.TaskSettingsSaveExtract)
            {
                PDFShared.Classes.TaskSettingsSaveExtract settings = (PDFShared.Classes.TaskSettingsSaveExtract)taskControl.GetTaskSettings();
                if (settings.Active && !ValidateExtractionRules(settings.ExtractManager))
                {
                    invalidTask = taskControl;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A null or empty orphan list counts as valid. Otherwise the message shows the localized
    /// heading, a blank line, and one orphaned name per line.
    /// </summary>
    private bool ValidateStoragePlaceholders(PDFShared.Classes.StorageManager storageManager)
    {
        List<string> orphaned = storageManager.GetOrphanedPlaceHolders(GetProfile().ExtractionRules);
        if (orphaned != null && orphaned.Any())
        {
            MessageBox.Show(LocalizedStrings.GetOrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphaned), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        return true;
    }

    private bool ValidateEmailPlaceholders(PDFShared.Classes.TaskSettingsSendEmail emailSettings)
    {
        List<string> orphaned = emailSettings.GetOrphanedPlaceHolders(GetProfile().ExtractionRules);
        if (orphaned != null && orphaned.Any())
        {
            MessageBox.Show(LocalizedStrings.GetOrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphaned), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Uses the same message layout as the placeholder checks, listing the names of the missing
    /// rules.
    /// </summary>
    private bool ValidateExtractionRules(PDFShared.Classes.ExtractManager extractManager)
    {
        List<string> orphaned = GetMissingRules(extractManager.CheckedRuleInfos, GetProfile().ExtractionRules);
        if (orphaned != null && orphaned.Any())
        {
            MessageBox.Show(LocalizedStrings.GetOrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphaned), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        return true;
    }

    /// <summary>
    /// A rule info counts as missing only when no rule matches its ID and none matches its Name.
    /// Example: an info (5, Total) is still found when rule 7 is named Total.
    /// </summary>
    private List<string> GetMissingRules(List<PDFShared.Classes.RuleInfo> ruleInfos, PDFShared.Classes._Data.DataExtractionRules extractionRules)
    {
        List<string> missing = new List<string>();
        foreach (PDFShared.Classes.RuleInfo ruleInfo in ruleInfos)
        {
            if (extractionRules.Items.FirstOrDefault(rule => rule.General.Id == ruleInfo.ID) == null &&
                extractionRules.Items.FirstOrDefault(rule => rule.General.Name == ruleInfo.Name) == null)
            {
                missing.Add(ruleInfo.Name);
            }
        }
        return missing;
    }


    /// <summary>
    /// Selects the first task of the given type in top-to-bottom order, then processes pending
    /// window messages through Application.DoEvents; returns false when no task has that type.
    /// </summary>
    public bool SelectTaskOfType(PDFShared.Classes.TaskSettings.Types taskType)
    {
        var labels = GetTaskLabels();
        foreach (var label in labels)
        {
            if (label.Tag is ITaskSettingsProvider taskControl && taskControl.GetTaskSettings().GetTaskType() == taskType)
            {
                SelectTask(label, taskControl);
                Application.DoEvents();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The index is a position in taskControls, which is the same as the display position. An index
    /// out of range returns false without changing the selection.
    /// </summary>
    public bool SelectTaskAt(int index)
    {
        if (index < 0 || index >= taskControls.Count)
            return false;

        ITaskSettingsProvider taskControl = taskControls[index];
        var labels = GetTaskLabels();
        var taskLabel = labels.FirstOrDefault(lbl => lbl.Tag == taskControl);
        if (taskLabel == null) return false;
        SelectTask(taskLabel, taskControl);
        Application.DoEvents();
        return true;
    }

    #endregion

    /// <summary>
    /// Does the same as choosing the type from the add menu, except that the OCR prompt is not
    /// shown, and then processes pending window messages.
    /// </summary>
    public void AddAndSelectTask(PDFShared.Classes.TaskSettings.Types taskType)
    {
        Label lbl = AddTask(taskType, true);
        SelectTask(lbl, (ITaskSettingsProvider)lbl.Tag);
        Application.DoEvents();
    }

    /// <summary>
    /// Returns null when nothing is selected.
    /// </summary>
    public ITaskSettingsProvider GetSelectedTask()
    {
        return selectedLabel?.Tag as ITaskSettingsProvider;
    }
    /// <summary>
    /// Builds the toolbar and the three separator panels and applies their layout from resources.
    /// Only remove, up and down get click handlers here; the add button's items are created by
    /// FillAddMenu at Load.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskListControl));
        this.separatorPanel1 = new System.Windows.Forms.Panel();
        this.separatorPanel2 = new System.Windows.Forms.Panel();
        this.separatorPanel3 = new System.Windows.Forms.Panel();
        this.toolStrip = new ScalableToolStrip();
        this.addButton = new System.Windows.Forms.ToolStripDropDownButton();
        this.removeButton = new System.Windows.Forms.ToolStripButton();
        this.moveUpButton = new System.Windows.Forms.ToolStripButton();
        this.moveDownButton = new System.Windows.Forms.ToolStripButton();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // separatorPanel1
        // 
        this.separatorPanel1.BackColor = System.Drawing.Color.DarkGray;
        resources.ApplyResources(this.separatorPanel1, "dje_zV9YS9NFTXTJFCEZ_ejd");
        this.separatorPanel1.Name = "dje_zV9YS9NFTXTJFCEZ_ejd";
        // 
        // separatorPanel2
        // 
        this.separatorPanel2.BackColor = System.Drawing.Color.DarkGray;
        resources.ApplyResources(this.separatorPanel2, "dje_z8B49YCYNQGXRK7Q_ejd");
        this.separatorPanel2.Name = "dje_z8B49YCYNQGXRK7Q_ejd";
        // 
        // separatorPanel3
        // 
        this.separatorPanel3.BackColor = System.Drawing.Color.DarkGray;
        resources.ApplyResources(this.separatorPanel3, "dje_z72ZJNWDQ8394Y7Q_ejd");
        this.separatorPanel3.Name = "dje_z72ZJNWDQ8394Y7Q_ejd";
        // 
        // toolStrip
        // 
        this.toolStrip.SetClickActivation(true);
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addButton,
        this.removeButton,
        this.moveUpButton,
        this.moveDownButton});
        resources.ApplyResources(this.toolStrip, "dje_zE8ZFKPFH7DJXCBA_ejd");
        this.toolStrip.Name = "dje_zE8ZFKPFH7DJXCBA_ejd";
        // 
        // addButton
        // 
        this.addButton.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(this.addButton, "dje_zWP79VCSEXCUB4SZ_ejd");
        this.addButton.Name = "dje_zWP79VCSEXCUB4SZ_ejd";
        // 
        // removeButton
        // 
        this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.removeButton.Image = ImageResources.GetBitmap25397369();
        resources.ApplyResources(this.removeButton, "dje_z7FGQSKJ2_ejd");
        this.removeButton.Margin = new System.Windows.Forms.Padding(6, 2, 6, 4);
        this.removeButton.Name = "dje_z7FGQSKJ2_ejd";
        this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
        // 
        // moveUpButton
        // 
        this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveUpButton.Image = ImageResources.GetBitmap25401107();
        resources.ApplyResources(this.moveUpButton, "dje_z5XJG2VXB5Z3RTU2_ejd");
        this.moveUpButton.Margin = new System.Windows.Forms.Padding(0, 2, 6, 4);
        this.moveUpButton.Name = "dje_z5XJG2VXB5Z3RTU2_ejd";
        this.moveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
        // 
        // moveDownButton
        // 
        this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveDownButton.Image = ImageResources.GetBitmap25401287();
        resources.ApplyResources(this.moveDownButton, "dje_zZ73A2L2AWK2U7KZ_ejd");
        this.moveDownButton.Name = "dje_zZ73A2L2AWK2U7KZ_ejd";
        this.moveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
        // 
        // TaskListControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.separatorPanel3);
        this.Controls.Add(this.separatorPanel2);
        this.Controls.Add(this.toolStrip);
        this.Controls.Add(this.separatorPanel1);
        this.DoubleBuffered = true;
        this.Name = "dje_zRKMHCAN9EEP8367E9XEFVKV7VL2YFAS5VCCCPMMT_ejd";
        this.Load += new System.EventHandler(this.TaskListControl_Load);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    /// <summary>
    /// Subscribed at Load, so every selectionChanged invocation refreshes the button states.
    /// </summary>
    private void TaskListControl_SelectionChanged(object sender, EventArgs e)
    {
        UpdateButtons();
    }

}
