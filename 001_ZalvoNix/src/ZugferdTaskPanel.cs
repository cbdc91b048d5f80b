/*
 * Edits the settings of a create-ZUGFeRD task. SetTaskSettings fills _data from the profile's
 * example files and extraction rules, loads the version, conformance level, XML path and
 * parent-folder options into the controls, then passes the profile to the storage, date and
 * execution child controls. GetTaskSettings reads the same controls back into a new
 * TaskSettingsCreateZugferd and has each child write its own section. The _loading flag keeps the
 * parent-folder checkbox handler quiet while values are being set. Toggling the active picker
 * raises whatever handler was stored through SetChangedHandler.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using static PDFShared.Classes.ZugferdSettings;
using ZalvoNix.Interfaces;

public sealed partial class ZugferdTaskPanel : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    private TaskSettings.Types _type;

    private EventHandler? _typeChanged;
    private readonly PlaceholderMenuBuilder _dataRulesCodeControl;
    /// <summary>
    /// Starts true so that checkbox events raised before or during SetTaskSettings do not change
    /// enabled states. Only the end of SetTaskSettings clears it.
    /// </summary>
    private bool _loading = true;
    /// <summary>
    /// Holds the profile's example files and extraction rules. The rule menu is built from it each
    /// time the test link is clicked.
    /// </summary>
    private readonly Data _data = new Data();

    /// <summary>
    /// Initializes a new instance of the <see cref="ZugferdTaskPanel"/>
    /// </summary>
    public ZugferdTaskPanel()
    {
        InitializeComponent();

        InitComponents();

        // Binds the placeholder menu builder to the context menu and the XML path box. It gets no
        // extra sections, and the OCR and SaveExtract items are hidden by their lower-cased enum
        // names.
        _dataRulesCodeControl = new(contextMenuStripXmlFileRules, xmlFilePath);
        _dataRulesCodeControl.SetSections(Array.Empty<PlaceholderMenuBuilder.MenuSection>());
        _dataRulesCodeControl.HideItems([
            // ReSharper disable once StringLiteralTypo
            TaskSettings.Types.OCR.ToString().ToLower(),
            // ReSharper disable once StringLiteralTypo
            TaskSettings.Types.SaveExtract.ToString().ToLower()
        ]);
    }

    public TaskSettings.Types GetTaskType()
    {
        return _type;
    }

    public void SetTaskSettingsType(TaskSettings.Types value)
    {
        _type = value;
    }

    public EventHandler? GetChangedHandler()
    {
        return _typeChanged;
    }

    public void SetChangedHandler(EventHandler? value)
    {
        _typeChanged = value;
    }

    public bool IsActive()
    {
        return checkBoxActive.IsPrimarySelected;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Adds the Win32 WS_EX_COMPOSITED extended style, so the window and its children are
            // painted composited, which reduces flicker while the nested layouts resize.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    private void UserSetting_Load(object? sender, EventArgs e)
    {
        // Appends to the picker's existing handler instead of replacing it. The panel's handler is
        // looked up at the moment of the toggle, so a handler stored after Load is still called,
        // with this panel as the sender.
        checkBoxActive.SetChangedHandler(checkBoxActive.GetChangedHandler() + new EventHandler((_, _) => GetChangedHandler()?.Invoke(this, e)));
        // Marks wheel events on both combo boxes as handled, so scrolling over them does not
        // change the selected version or level.
        foreach (
            ComboBox comboBox in
            new[] { comboBoxVersion, comboBoxConformanceLevel }
        )
            comboBox.MouseWheel += (_, ev) => { ((HandledMouseEventArgs)ev).Handled = true; };
    }

    public TaskSettings GetTaskSettings()
    {
        TaskSettingsCreateZugferd tasksettings = new()
        {
            Active = checkBoxActive.IsPrimarySelected
        };

        ZugferdSettings settings = tasksettings.ZugferdSettings;
        // SelectedValue is the Id of the IdLabelPair bound in InitComponents, that is, the enum
        // value itself. If nothing is selected it is null, and the unboxing cast throws.
        settings.Version = (ZugferdVersions)comboBoxVersion.SelectedValue;
        settings.ConformanceLevel = (ZugferdConformanceLevels)comboBoxConformanceLevel.SelectedValue;
        settings.XmlFilePath = xmlFilePath.Text;
        settings.SearchInParentFolder = checkBoxSearchInParentFolder.Checked;
        settings.ParentFolderFileName = textSearchInParentFolderName.Text;
        // Each child control writes its own part into the matching sub-object of the new settings.
        _storageManager.ApplyOutputSettings(tasksettings.StorageManager);
        _dateManager.ApplyDateSettings(tasksettings.DateManager);
        _executionManager.WriteSettings(tasksettings.ExecutionManager);
        return tasksettings;
    }

    public void SetTaskSettings(
        Profile profile,
        TaskSettings.Types type,
        TaskSettings taskSettings
    )
    {
        _loading = true;
        _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
        // The status text always comes from the CreateZugferd type, whatever type is passed in. A
        // null description becomes an empty string.
        checkBoxActive.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.CreateZugferd) ?? string.Empty);
        // Throws InvalidCastException if settings of another task type are passed.
        TaskSettingsCreateZugferd settings = (TaskSettingsCreateZugferd)taskSettings;
        checkBoxActive.IsPrimarySelected = settings.Active;
        ZugferdSettings settingsZugferd = settings.ZugferdSettings;
        comboBoxVersion.SelectedValue = settingsZugferd.Version;
        comboBoxConformanceLevel.SelectedValue = settingsZugferd.ConformanceLevel;
        // Placeholders in the stored path are updated against the profile's current extraction
        // rules before the path is shown.
        xmlFilePath.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(settingsZugferd.XmlFilePath, _data.ExtractionRules.Items);
        checkBoxSearchInParentFolder.Checked = settingsZugferd.SearchInParentFolder;
        textSearchInParentFolderName.Text = settingsZugferd.ParentFolderFileName;
        // Each child receives the panel's own task type, not the type argument, before it loads
        // its section.
        _storageManager.SetTaskSettingsType(GetTaskType());
        _storageManager.LoadProfile(profile, settings.StorageManager);
        _dateManager.SetTaskSettingsType(GetTaskType());
        _dateManager.LoadDateSettings(settings.DateManager, profile.ExtractionRules);
        _executionManager.SetTaskSettingsType(GetTaskType());
        _executionManager.LoadSettings(profile, settings.ExecutionManager);
        _loading = false;
        // The CheckedChanged event raised by the assignment above was ignored while loading, so
        // the enabled state is applied once here for the loaded value.
        ManageEnabledStateSearch();
    }

    public bool IsEnabled(Profile profile)
    {
        // An inactive task always passes. An active one needs all three children to validate, and
        // && stops at the first one that fails.
        if (!checkBoxActive.IsPrimarySelected)
            return true;
        return _storageManager.Validate() && _dateManager.IsValid() && _executionManager.Validate();
    }

    public string Translate(
        string label
    )
    {
        if (!checkBoxActive.IsPrimarySelected)
            return label;
        // Appends " page" and formats with 1. For example, "Step {0}" becomes "Step 1 page", and a
        // label with no placeholder just gets " page" added.
        return string.Format(label + " page", 1);
    }

    // ReSharper disable once StringLiteralTypo
    private void InitComponents()
    {
        // The member names come from IdLabelPair<int, string>. The enum-typed pairs bound below
        // have the same property names, so SelectedValue yields the enum.
        comboBoxVersion.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        comboBoxVersion.ValueMember = nameof(IdLabelPair<int, string>.Id);
        comboBoxVersion.DataSource = GetAvailableVersions().Select(par => new IdLabelPair<ZugferdVersions, string>(par, GetVersionDescription(par)))
            .ToList();
        comboBoxConformanceLevel.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        comboBoxConformanceLevel.ValueMember = nameof(IdLabelPair<int, string>.Id);
        comboBoxConformanceLevel.DataSource = GetAvailableConformanceLevels().Select(par => new IdLabelPair<ZugferdConformanceLevels, string>(par, GetConformanceLevelDescription(par)))
            .ToList();
    }

    private void ManageEnabledStateSearch()
    {
        // When checked, the file is located by name in the parent folder, so the explicit path
        // controls are disabled and the name controls enabled. Unchecked reverses this.
        var state = checkBoxSearchInParentFolder.Checked;
        xmlFilePath.Enabled = !state;
        buttonSelectXmlFile.Enabled = !state;
        labelXmlFilePath.Enabled = !state;
        linkLabelXmlFileTest.Enabled = !state;
        textSearchInParentFolderName.Enabled = state;
        labelSearchInParentFolderName.Enabled = state;
    }

    private void CheckBoxSearchInParentFolderCheckedChanged(object? sender, EventArgs e)
    {
        if (_loading)
            return;
        ManageEnabledStateSearch();
    }

    private void ButtonSelectXmlFileClick(object? sender, EventArgs e)
    {
        using OpenFileDialog openFile = new();
        openFile.Filter = LocalizedStrings.GetFileFilter();
        // FilterIndex is 1-based, so this selects the first filter.
        openFile.FilterIndex = 1;
        openFile.RestoreDirectory = true;
        if (openFile.ShowDialog() == DialogResult.OK)
        {
            xmlFilePath.Text = openFile.FileName;
        }
    }

    private void LinkLabelXmlFileTestClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        // Rebuilds the menu from the current _data on every click, then opens it one pixel below
        // the link label.
        _dataRulesCodeControl.BuildExtractionRuleMenu(_data);
        // ReSharper disable once PossibleNullReferenceException
        contextMenuStripXmlFileRules.Show(linkLabelXmlFileTest, 0, (linkLabelXmlFileTest.Height + 1));
    }

    /// <summary>
    /// The options group box comes from the storage manager, the output box from the date control
    /// and the filter box from the execution control.
    /// </summary>
    public GroupBox GetOptionsGroupBox()
    {
        return _storageManager.GetGroupBox();
    }

    public GroupBox GetOutputGroupBox()
    {
        return _dateManager.GetGroupBox();
    }

    public GroupBox GetFilterGroupBox()
    {
        return _executionManager.GetGroupBox();
    }

    public Dictionary<string, Control> GetControlMap()
    {
        // Maps the storage-manager key to this panel's ZUGFeRD section and the execution-manager
        // key to its XML file section.
        return new()
        {
            { "groupBoxStorageManager", groupBoxSectionZuGFeRD },
            { "groupBoxExecutionManager", groupBoxSectionXMLFile }
        };
    }
}
