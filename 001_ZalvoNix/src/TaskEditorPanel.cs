/*
 * Edits one task of a profile through a set of child panels. The task is picked by task type and
 * index, so SetTaskType and SetTaskIndex must be called before Add, SaveToTask or anything else
 * that resolves the task. Add reads the task's settings into the shared naming, date and program
 * panels plus the one panel for that type, and makes that panel visible. SaveToTask writes the
 * panel values back into the same task object, and Contains validates the panels before saving.
 * The Load handler connects child-panel change events to this control's own changed and completed
 * handlers and to refresh routines that keep the naming panel's preview, extension and
 * exists-option up to date.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class TaskEditorPanel : UserControl, ITaskSelectionControl
{
    #region Data
    /// <summary>
    /// Chooses both the concrete settings subclass looked up in the profile and the type-specific
    /// panel that is loaded, saved and validated.
    /// </summary>
    private TaskSettings.Types _TaskType;
    /// <summary>
    /// Counts only among tasks of the same concrete type, not across the whole task list (see
    /// GetTaskSettings).
    /// </summary>
    private int _TaskIndex;
    private EventHandler _changedHandler;
    private EventHandler _completedHandler;
    private Filter _Filter;
    /// <summary>
    /// Holds the profile's first example file, set in Add, for the attachment preview;
    /// FirstOrDefault can leave it null, which the preview treats the same as blank.
    /// </summary>
    private string _ExampleFilePath = string.Empty;
    #endregion
    #region Constructor
    public TaskEditorPanel()
    {
        InitializeComponent();
    }
    #endregion
    #region Accessors
    public PDFShared.Classes.TaskSettings.Types GetTaskType()
    {
        return this._TaskType;
    }
    public void SetTaskType(PDFShared.Classes.TaskSettings.Types type)
    {
        this._TaskType = type;
    }
    public int GetTaskIndex()
    {
        return this._TaskIndex;
    }
    public void SetTaskIndex(int index)
    {
        this._TaskIndex = index;
    }
    public EventHandler GetChangedHandler()
    {
        return this._changedHandler;
    }
    public void SetChangedHandler(EventHandler value)
    {
        this._changedHandler = value;
    }
    public EventHandler GetCompletedHandler()
    {
        return this._completedHandler;
    }
    public void SetCompletedHandler(EventHandler handler)
    {
        this._completedHandler = handler;
    }
    public bool IsTaskActive()
    {
        return panel_TaskType.IsTaskActive();
    }
    #endregion

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Sets the Win32 WS_EX_COMPOSITED extended style, which double-buffers painting of
            // this window and all its child controls to reduce flicker when the many nested panels
            // redraw.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }
    #region Events
    private void TaskSelectionControl_Load(object sender, EventArgs e)
    {
        // Skips the wiring in the designer, where no profile or handlers exist.
        if (this.DesignMode)
        {
            return;
        }

        // Combining with the existing delegate keeps any handler already set on the child; a
        // type-selector change is re-raised as this control's changed event, with this control as
        // sender.
        panel_TaskType.SetChangedHandler(panel_TaskType.GetChangedHandler() + new EventHandler((object sender_, EventArgs e_) =>
        {
            this.GetChangedHandler()?.Invoke(this, e);
        }));
        // A splitting-settings change raises the completed handler rather than the changed
        // handler.
        panel_Splitting.SetChangedHandler(panel_Splitting.GetChangedHandler() + new EventHandler((object sender_, EventArgs e_) =>
        {
            this.GetCompletedHandler()?.Invoke(this, EventArgs.Empty);
        }));
        // Any change to the attachment settings recomputes the attachment preview shown in the
        // naming panel.
        panel_Attachment.SetAttachmentChanged(panel_Attachment.GetAttachmentChanged() + new EventHandler(this.TaskSelectionControl_ControlAdded));
        // Format and collective-file changes keep the naming panel's file extension and
        // exists-option in step with the extract options.
        panel_ExtractOptions.SetFileFormatChanged(panel_ExtractOptions.GetFileFormatChanged() + new EventHandler(this.combobox_AttachmentType_ValueChanged));
        panel_ExtractOptions.SetCollectiveFileChanged(panel_ExtractOptions.GetCollectiveFileChanged() + new EventHandler(this.combobox_SaveExtractType_ValueChanged));
    }
    /// <summary>
    /// Filters the task list down to one concrete type, then takes the element at the task index;
    /// for a list [Rename, Move, Rename] with type Rename and index 1 this returns the third entry.
    /// ElementAt throws if the index is past the matching count, and unlisted types yield null.
    /// </summary>
    private PDFShared.Classes.TaskSettings GetTaskSettings(Profile profile)
    {
        switch (this.GetTaskType())
        {
            case TaskSettings.Types.Rename:
                return profile.Tasks.List.OfType<TaskSettingsRename>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.Move:
                return profile.Tasks.List.OfType<TaskSettingsMove>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.Copy:
                return profile.Tasks.List.OfType<TaskSettingsCopy>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.OCR:
                return profile.Tasks.List.OfType<TaskSettingsOCR>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.SaveAttachments:
                return profile.Tasks.List.OfType<TaskSettingsSaveAttachments>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.SaveExtract:
                return profile.Tasks.List.OfType<TaskSettingsSaveExtract>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.Merge:
                return profile.Tasks.List.OfType<TaskSettingsMerge>().ElementAt(this.GetTaskIndex());
            case TaskSettings.Types.Split:
                return profile.Tasks.List.OfType<TaskSettingsSplit>().ElementAt(this.GetTaskIndex());
            default:
                return null;
        }
    }
    public void SaveToTask(Profile profile)
    {
        // A null result for an unlisted type would throw on the next line.
        var target = this.GetTaskSettings(profile);
        target.Active = panel_TaskType.IsTaskActive();
        // Members are resolved at run time, so every settings type reached here must expose
        // StorageManager, DateManager and ExecutionManager, plus the type-specific member used
        // below, or a binder exception is thrown.
        dynamic settings = target;

        panel_OutputNaming.SaveSettings(settings.StorageManager);
        panel_DateOptions.SaveSettings(settings.DateManager);
        panel_ProgramTask.SaveToExecutionManager(settings.ExecutionManager);

        // Only the panel matching the task type is written back; the other type panels are left
        // untouched.
        if (this.GetTaskType() == TaskSettings.Types.SaveAttachments)
        {
            panel_Attachment.ExportAttachment(settings.AttachmentManager);
        }
        else if (this.GetTaskType() == TaskSettings.Types.SaveExtract)
        {
            panel_ExtractOptions.SaveOptions(settings.ExtractManager);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Merge)
        {
            panel_Merge.SaveSettings(settings.MergeSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Split)
        {
            panel_Splitting.CodeControl(settings.SplittingSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.OCR)
        {
            panel_Ocr.ApplyToSettings(settings.OCRSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Move)
        {
            panel_Move.ApplyToSettings(settings.MoveAdditionalFilesSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Copy)
        {
            panel_Copy.SaveToSettings(settings.CopyAdditionalFilesSettings);
        }
    }
    public void Add(Profile profile)
    {
        this._ExampleFilePath = profile.ExampleFiles.FirstOrDefault();
        this._Filter = profile.Filter;

        // Scrolls back to the top so a newly loaded task does not keep the previous task's scroll
        // offset.
        this.AutoScrollPosition = default;
        panel_TaskType.SetTaskActive(this.GetTaskSettings(profile).Active);

        // Rename and Move are the only listed types that do not get the advanced section shown.
        if (this.GetTaskType() == TaskSettings.Types.Copy || this.GetTaskType() == TaskSettings.Types.Merge || this.GetTaskType() == TaskSettings.Types.Split || this.GetTaskType() == TaskSettings.Types.OCR || this.GetTaskType() == TaskSettings.Types.SaveExtract || this.GetTaskType() == TaskSettings.Types.SaveAttachments)
        {
            panel_TaskType.SetAdvancedVisible();
        }
        panel_TaskType.SetText(TaskSettings.GetTaskTypeAsString(this.GetTaskType()) ?? string.Empty);
        // The naming panel is given the type before LoadProfile so it loads with the right task
        // type.
        panel_OutputNaming.SetTaskType(this.GetTaskType());

        dynamic settings = this.GetTaskSettings(profile);
        panel_OutputNaming.LoadProfile(profile, settings.StorageManager);
        if (this.GetTaskType() == TaskSettings.Types.SaveAttachments)
        {
            panel_Attachment.Visible = true;
            panel_Attachment.ImportAttachment(settings.AttachmentManager);
            // Runs the preview refresh once so the naming panel shows an attachment name for the
            // loaded settings straight away.
            this.TaskSelectionControl_ControlAdded(this, EventArgs.Empty);
        }
        else if (this.GetTaskType() == TaskSettings.Types.SaveExtract)
        {
            panel_ExtractOptions.Visible = true;
            panel_ExtractOptions.LoadOptions(settings.ExtractManager, profile.ExtractionRules);
            // Both refreshes are run once so the extension and exists-option match the loaded
            // extract options.
            this.combobox_AttachmentType_ValueChanged(this, EventArgs.Empty);
            this.combobox_SaveExtractType_ValueChanged(this, EventArgs.Empty);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Merge)
        {
            panel_Merge.Visible = true;
            panel_Merge.LoadSettings(profile, settings.MergeSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Split)
        {
            panel_Splitting.Visible = true;
            panel_Splitting.LoadFromSettings(settings.SplittingSettings, profile.ExtractionRules);
        }
        else if (this.GetTaskType() == TaskSettings.Types.OCR)
        {
            panel_Ocr.Visible = true;
            panel_Ocr.LoadSettings(settings.OCRSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Move)
        {
            panel_Move.Visible = true;
            panel_Move.LoadFromSettings(settings.MoveAdditionalFilesSettings);
        }
        else if (this.GetTaskType() == TaskSettings.Types.Copy)
        {
            panel_Copy.Visible = true;
            panel_Copy.LoadFromSettings(settings.CopyAdditionalFilesSettings);
        }

        // As with the naming panel, the date and program panels receive the type before their
        // settings are loaded.
        panel_DateOptions.SetTaskType(this.GetTaskType());
        panel_DateOptions.LoadSettings(settings.DateManager, profile.ExtractionRules);
        panel_ProgramTask.SetTaskType(this.GetTaskType());
        panel_ProgramTask.LoadFromProfile(profile, settings.ExecutionManager);
    }
    public bool Contains(Profile profile)
    {
        // An inactive task passes validation without any panel being checked.
        if (!panel_TaskType.IsTaskActive())
        {
            return true;
        }

        switch (this.GetTaskType())
        {
            case TaskSettings.Types.Rename:
            case TaskSettings.Types.Move:
            case TaskSettings.Types.Copy:
                return this.FilteringOptionsAreValid();
            case TaskSettings.Types.OCR:
                return this.FilteringOptionsAreValid() && panel_Ocr.IsValid();
            case TaskSettings.Types.SaveAttachments:
                return this.FilteringOptionsAreValid() && panel_Attachment.Validate();
            case TaskSettings.Types.SaveExtract:
                return this.FilteringOptionsAreValid() && this.DataExtractionInfoIsValid() && panel_ExtractOptions.ValidateOptions();
            case TaskSettings.Types.Merge:
                return this.FilteringOptionsAreValid() && panel_Merge.ValidateSettings();
            case TaskSettings.Types.Split:
                return this.FilteringOptionsAreValid() && panel_Splitting.IsValid();
            default:
                return true;
        }
    }
    private bool FilteringOptionsAreValid()
    {
        // The && chain short-circuits, so once one panel fails, the panels after it are not
        // validated.
        return
            panel_OutputNaming.ValidateInputs() &&
            panel_DateOptions.ValidateInputs() &&
            panel_ProgramTask.ValidateParameters();
    }
    private bool DataExtractionInfoIsValid()
    {
        // A collective output file needs an output filename; for example, collective on and no
        // filename gives false, and a message box is shown.
        bool result = !panel_ExtractOptions.IsCollectiveFile() || panel_OutputNaming.HasFilename();

        if (!result)
        {
            _ = MessageBox.Show(ResourceStrings.OutputFilenameRequired(), ResourceStrings.GeneralInformation(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return result;
    }
    public string Translate(string taskName)
    {
        // Only active tasks get the suffix, so "Rename" becomes "Rename (1)".
        if (!panel_TaskType.IsTaskActive())
        {
            return taskName;
        }
        return string.Format(taskName + " ({0})", 1);
    }

    private void TaskSelectionControl_ControlAdded(object sender, EventArgs e)
    {
        // A scratch manager is filled from the panel's current state so the attachment rules can
        // be tested without changing the profile.
        var attachmentManager = new AttachmentManager();
        panel_Attachment.ExportAttachment(attachmentManager);

        var filename = string.Empty;
        var path = string.Empty;
        // The preview ends in one of four states: no example file, metadata failing to load, no
        // matching attachment (each gives an empty filename and a message in path), or a matching
        // attachment name with an empty path.
        if (string.IsNullOrWhiteSpace(this._ExampleFilePath))
        {
            path = ResourceStrings.PreviewNoExampleFile();
        }
        else
        {
            if (PDFDataProvider.Instance.TryGetMetadata(this._ExampleFilePath, out var pdfMetadata, out var error))
            {
                // Takes the first attachment name in the example file that the current attachment
                // rules accept.
                filename = pdfMetadata.AttachmentNames.FirstOrDefault(x => attachmentManager.GetIsValid(x));
                if (string.IsNullOrWhiteSpace(filename))
                {
                    path = ResourceStrings.PreviewExampleFileContainsNoValidAttachment();
                }
            }
            else
            {
                path = ResourceStrings.GeneralFileDataCouldNotBeLoaded() + ": " + this._ExampleFilePath;
            }
        }

        panel_OutputNaming.SetAttachmentAndOutputPath(filename, path);
    }

    private void combobox_AttachmentType_ValueChanged(object sender, EventArgs e)
    {
        // A scratch manager reads the panel's current format without touching the profile's stored
        // settings.
        var manager = new ExtractManager();
        panel_ExtractOptions.SaveOptions(manager);

        panel_OutputNaming.SetFileExtension(ExtractManager.GetFileExtension(manager.FileFormat));
    }
    private void combobox_SaveExtractType_ValueChanged(object sender, EventArgs e)
    {
        var value = new ExtractManager();
        panel_ExtractOptions.SaveOptions(value);
        // The exists-option is shown only when the extract is not written as one collective CSV
        // file.
        panel_OutputNaming.SetExistsOptionVisible(!value.CSVCollectiveFile);
    }
    #endregion
}
