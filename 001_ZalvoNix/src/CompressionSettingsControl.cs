using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

/// <summary>
/// Control for PDF compression task settings.
/// </summary>
public sealed partial class CompressionSettingsControl : UserControl,
    ITaskSettingsProvider,
    IGroupBoxSource,
    IGroupBoxProvider,
    IControlMapProvider
{
    private TaskSettings.Types _taskType;
    private EventHandler _onActiveStateChanged;
    /// <summary>
    /// Stays true until the first SetTaskSettings call finishes. While it is true, the change
    /// handlers skip UpdateUIState, so designer setup and the bulk loading of values do not trigger
    /// repeated enable/disable passes.
    /// </summary>
    private bool loaded = true;

    /// <summary>
    /// Initializes a new instance of the CompressionSettingsControl class.
    /// </summary>
    public CompressionSettingsControl()
    {
        InitializeComponent();
        InitializeControls();
    }

    /// <summary>
    /// Gets the task type.
    /// </summary>
    public TaskSettings.Types GetTaskType()
    {
        return _taskType;
    }

    /// <summary>
    /// Sets the task type.
    /// </summary>
    public void SetTaskType(TaskSettings.Types value)
    {
        _taskType = value;
    }

    /// <summary>
    /// Gets the event handler for active state changes.
    /// </summary>
    public EventHandler GetSettingsChanged()
    {
        return _onActiveStateChanged;
    }

    /// <summary>
    /// Sets the event handler for active state changes.
    /// </summary>
    public void SetSettingsChanged(EventHandler value)
    {
        _onActiveStateChanged = value;
    }

    /// <summary>
    /// Gets whether the task is active.
    /// </summary>
    /// <returns>True if the task is active; otherwise, false.</returns>
    public bool IsActive()
    {
        return FeatureFlags.IsPrimarySelected;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Adds WS_EX_COMPOSITED, which makes Windows paint this control and all its children
            // double-buffered. This reduces flicker when the tall, nested layout scrolls or
            // resizes.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    private void OnControlLoad(object sender, EventArgs e)
    {
        // Looks up the handler each time it fires, so a later SetSettingsChanged call still takes
        // effect. The EventArgs passed on are the ones from Load, not the picker's.
        void OnActiveStateChangedHandler(object _, EventArgs __) => GetSettingsChanged()?.Invoke(this, e);
        // Adds to any handler already on the picker instead of replacing it.
        FeatureFlags.SetChangedHandler(FeatureFlags.GetChangedHandler() + new EventHandler(OnActiveStateChangedHandler));

        // Swallows mouse-wheel events on the drop-downs, so scrolling the page over them does not
        // change the selected mode or DPI.
        foreach (var combobox in new[] { cmbResolutionMode, cmbMaxDpi })
            combobox.MouseWheel += (_, args) => ((HandledMouseEventArgs)args).Handled = true;
    }

    /// <summary>
    /// Builds the compression task settings from the current control values.
    /// </summary>
    /// <returns>Compression task settings.</returns>
    public TaskSettings GetTaskSettings()
    {
        var taskSettings = new TaskSettingsCompress();
        taskSettings.Active = FeatureFlags.IsPrimarySelected;

        // Compression settings
        var compressionSettings = taskSettings.CompressionSettings;
        compressionSettings.CompressImages = chkCompressImages.Checked;
        compressionSettings.ImageQuality = trkImageQuality.Value;
        // The unboxing casts require a selected item. A null SelectedValue throws here. Binding a
        // non-empty list normally selects the first entry.
        compressionSettings.ImageResolutionMode = (CompressionSettings.ImageResolutionModes)cmbResolutionMode.SelectedValue;
        compressionSettings.MaxImageDpi = (int)cmbMaxDpi.SelectedValue;
        compressionSettings.ConvertToGrayscale = chkGrayscale.Checked;

        // Optimization settings
        compressionSettings.RemoveMetadata = chkRemoveMetadata.Checked;
        compressionSettings.RemoveAttachments = chkRemoveAttachments.Checked;
        compressionSettings.RemoveBookmarks = chkRemoveBookmarks.Checked;
        compressionSettings.RemoveThumbnails = chkRemoveThumbnails.Checked;
        compressionSettings.RemoveJavaScriptActions = chkRemoveJavascript.Checked;
        compressionSettings.RemoveLogicalStructure = chkRemoveLogicalStructure.Checked;

        // Advanced settings
        compressionSettings.UseObjectStreams = chkUseObjectStreams.Checked;
        compressionSettings.SkipIfLarger = chkSkipIfLarger.Checked;

        fileStruckerControl.ApplyOutputSettings(taskSettings.StorageManager);
        dateControl.ApplyDateSettings(taskSettings.DateManager);
        executionControl.WriteSettings(taskSettings.ExecutionManager);

        return taskSettings;
    }

    /// <summary>
    /// Loads the profile into the control.
    /// </summary>
    /// <param name="profile">The profile to load.</param>
    /// <param name="taskType">The task type.</param>
    /// <param name="taskSettings">The task settings to load.</param>
    public void SetTaskSettings(Profile profile, TaskSettings.Types taskType, TaskSettings taskSettings)
    {
        FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.Compress) ?? string.Empty);

        // The settings must be a TaskSettingsCompress. Any other type yields null, and the next
        // line then throws.
        var compressSettings = taskSettings as TaskSettingsCompress;
        FeatureFlags.IsPrimarySelected = compressSettings.Active;

        var compressionSettings = compressSettings.CompressionSettings;
        
        // Load compression settings
        chkCompressImages.Checked = compressionSettings.CompressImages;
        // Clamps the stored quality to the slider's range of 1 to 100, because TrackBar rejects
        // values outside it. For example, 0 becomes 1 and 150 becomes 100.
        trkImageQuality.Value = Math.Max(1, Math.Min(100, compressionSettings.ImageQuality));
        // Set explicitly because ValueChanged does not fire when the value is already equal, which
        // would leave the label stale.
        lblImageQualityValue.Text = $"{trkImageQuality.Value}%";
        cmbResolutionMode.SelectedValue = compressionSettings.ImageResolutionMode;
        cmbMaxDpi.SelectedValue = compressionSettings.MaxImageDpi;
        chkGrayscale.Checked = compressionSettings.ConvertToGrayscale;
        
        // Load optimization settings
        chkRemoveMetadata.Checked = compressionSettings.RemoveMetadata;
        chkRemoveAttachments.Checked = compressionSettings.RemoveAttachments;
        chkRemoveBookmarks.Checked = compressionSettings.RemoveBookmarks;
        chkRemoveThumbnails.Checked = compressionSettings.RemoveThumbnails;
        chkRemoveJavascript.Checked = compressionSettings.RemoveJavaScriptActions;
        chkRemoveLogicalStructure.Checked = compressionSettings.RemoveLogicalStructure;
        
        // Load advanced settings
        chkUseObjectStreams.Checked = compressionSettings.UseObjectStreams;
        chkSkipIfLarger.Checked = compressionSettings.SkipIfLarger;
        
        // Each child control gets the task type before its data is loaded.
        fileStruckerControl.SetTaskType(GetTaskType());
        fileStruckerControl.LoadProfile(profile, compressSettings.StorageManager);
        dateControl.SetTaskType(GetTaskType());
        dateControl.LoadDateSettings(compressSettings.DateManager, profile.ExtractionRules);
        executionControl.SetTaskType(GetTaskType());
        executionControl.LoadSettings(profile, compressSettings.ExecutionManager);

        // Cleared only after every value has been assigned. The single UpdateUIState call then
        // applies the final state once.
        loaded = false;
        UpdateUIState();
    }

    /// <summary>
    /// Validates the task settings.
    /// </summary>
    /// <param name="profile">The profile to validate against.</param>
    /// <returns>True if validation passes; otherwise, false.</returns>
    public bool IsEnabled(Profile profile)
    {
        // An inactive task always passes, whatever its child controls contain.
        if (!FeatureFlags.IsPrimarySelected)
            return true;

        // Evaluation short-circuits, so once one validator fails the later ones are not run.
        return fileStruckerControl.Validate() &&
               dateControl.IsValid() &&
               executionControl.Validate();
    }

    /// <summary>
    /// Gets the task label with numbering.
    /// </summary>
    /// <param name="label">The base label.</param>
    /// <returns>The task label with numbering.</returns>
    public string Translate(string label)
    {
        if (!FeatureFlags.IsPrimarySelected)
            return label;

        // The number is always 1. For example, "Compress" becomes "Compress 1".
        return string.Format(label + " {0}", 1);
    }
    
    private void InitializeControls()
    {
        // Setup Resolution Mode combo box
        cmbResolutionMode.DisplayMember = "Key";
        // The DisplayMember and ValueMember names must match the anonymous type's Key and Value
        // properties; renaming either side breaks the binding. The members are set before
        // DataSource, so the list binds once with the right columns.
        cmbResolutionMode.ValueMember = "Value";
        cmbResolutionMode.DataSource = Enum.GetValues(typeof(CompressionSettings.ImageResolutionModes))
            .Cast<CompressionSettings.ImageResolutionModes>()
            .Select(mode => new { Value = mode, Key = CompressionSettings.GetImageResolutionModeDescription(mode) })
            .ToList();
        
        // Setup Max DPI combo box
        cmbMaxDpi.DisplayMember = "Key";
        cmbMaxDpi.ValueMember = "Value";
        cmbMaxDpi.DataSource = CompressionSettings.GetAvailableMaxDpiValues()
            .Select(dpi => new { Value = dpi, Key = $"{dpi} DPI" })
            .ToList();
    }
    
    private void UpdateUIState()
    {
        // Enable/disable controls based on compression settings
        var compressImages = chkCompressImages.Checked;
        trkImageQuality.Enabled = compressImages;
        lblImageQuality.Enabled = compressImages;
        lblImageQualityValue.Enabled = compressImages;
        cmbResolutionMode.Enabled = compressImages;
        lblResolutionMode.Enabled = compressImages;
        // The type pattern also covers a null or missing selection, which leaves the DPI choice
        // disabled.
        var maxDpiEnabled = compressImages && 
            (cmbResolutionMode.SelectedValue is CompressionSettings.ImageResolutionModes mode) && 
             mode == CompressionSettings.ImageResolutionModes.ReduceToMaxDpi;
        cmbMaxDpi.Enabled = maxDpiEnabled;
        lblMaxResolution.Enabled = maxDpiEnabled;
    }
    
    private void OnSettingsChanged(object sender, EventArgs e)
    {
        // Ignored until loading has completed.
        if (loaded) return;
        UpdateUIState();
    }
    
    private void OnResolutionModeChanged(object sender, EventArgs e)
    {
        if (loaded) return;
        UpdateUIState();
    }

    private void OnImageQualityValueChanged(object sender, EventArgs e)
    {
        lblImageQualityValue.Text = $"{trkImageQuality.Value}%";
    }

    // Public methods for dynamic translation support
    public GroupBox GetGroupBox() => compressionSettingsGroupBox;
    public GroupBox GetOptionsGroupBox() => fileStruckerControl.GetGroupBox();
    public GroupBox GetOutputGroupBox() => dateControl.GetGroupBox();
    public GroupBox GetFilterGroupBox() => executionControl.GetGroupBox();

    /// <summary>
    /// Gets all labels that need translation updates.
    /// </summary>
    /// <returns>Dictionary of label ID to label control mappings.</returns>
    public Dictionary<string, Control> GetControlMap()
    {
        // The keys are translation IDs, not control names. Each maps to the group box whose
        // caption gets translated.
        return new Dictionary<string, Control>
        {
            ["lblImageCompression"] = imageSettingsGroupBox,
            ["lblOptimizationSettings"] = optimizationSettingsGroupBox,
            ["lblAdvancedSettings"] = advancedSettingsGroupBox,
            ["lblExecutionSettings"] = executionSettingsGroupBox
        };
    }
}
