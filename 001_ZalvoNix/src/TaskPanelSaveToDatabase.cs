using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed partial class ExcelCapture : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    private Profile _profile = null;
    private bool _isLoading = false;
    private TextBox _itemOptionsTextBox = null;
    private PlaceholderMenuBuilder _placeholderMenuBuilder = null;
    private TaskSettings.Types _type;
    private EventHandler _taskTypeChanged;
    private bool _isDisposed = false;
    private IContainer components;
    private TableLayoutPanel mainLayout;
    private TaskTypePicker FeatureFlags;
    private GroupBox pagesGroup;
    private TableLayoutPanel pagesLayout;
    private Label rangeLabel;
    private ComboBox rangeCombo;
    private Label customPagesLabel;
    private TextBox customPagesBox;
    private Label prefixLabel;
    private TextBox _textBox_Database;
    private CheckBox prefixCheck;
    private Label suffixLabel;
    private TextBox suffixBox;
    private Label passwordLabel;
    private TextBox passwordBox;
    private CheckBox passwordCheck;
    private Label _label_Dsn;
    private ComboBox outputCombo;
    private Label notesLabel;
    private TextBox _textBox_ConnectionString;
    private Label intervalLabel;
    private NumericUpDown intervalUpDown;
    private TableLayoutPanel _tableLayout_ConnectionTest;
    private Button cancelButton;
    private Label progressStatusLabel;
    private GroupBox optionsGroup;
    private TableLayoutPanel optionsLayout;
    private RadioButton firstRadio;
    private TableLayoutPanel listLayout;
    private Label listLabel;
    private TableLayoutPanel listPickLayout;
    private ComboBox listCombo;
    private Button browseButton;
    private Label fileListLabel;
    private ListView fileList;
    private ColumnHeader nameColumn;
    private ColumnHeader sizeColumn;
    private ColumnHeader pathColumn;
    private TableLayoutPanel fileButtonsLayout;
    private Button addButton;
    private Button removeButton;
    private Button clearButton;
    private Label orderLabel;
    private ComboBox orderCombo;
    private Label modeLabel;
    private TableLayoutPanel modeLayout;
    private TextBox modeBox;
    private LinkLabel modeLink;
    private Button modeButton;
    private TableLayoutPanel _tableLayout_SqlServerDriver;
    private Label _label_SqlServerDriver;
    private ComboBox sortCombo;
    private Label hintLabel;
    private Label sortKeyLabel;
    private ComboBox sortKeyCombo;
    private Label footerLabel;
    private RadioButton secondRadio;
    private TableLayoutPanel commentLayout;
    private TextBox commentBox;
    private LinkLabel commentLink;
    private Label commentHintLabel;
    private CheckBox enableCheck;
    private Button previewButton;
    private TableLayoutPanel bottomLayout;
    private Label bottomLabel;
    private ComboBox bottomCombo;
    private ProgressBar _progressBarPositions;
    private ContextMenuStrip contextMenu;

    public ExcelCapture()
    {
        this.InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return this._type;
    }

    public void SetTaskType(TaskSettings.Types aValue)
    {
        this._type = aValue;
    }

    public EventHandler GetTaskTypeChanged()
    {
        return this._taskTypeChanged;
    }

    public void SetTaskTypeChanged(EventHandler aValue)
    {
        this._taskTypeChanged = aValue;
    }

    public bool GetActive()
    {
        return this.FeatureFlags.IsPrimarySelected;
    }

    /// <summary>
    /// Adds WS_EX_COMPOSITED so Windows paints the panel and its children in one double-buffered
    /// pass, which cuts flicker while the many nested layouts resize.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            const int WS_EX_COMPOSITED = 0x2000000;
            var createParams = base.CreateParams;
            createParams.ExStyle |= WS_EX_COMPOSITED;
            return createParams;
        }
    }

    private void TaskPanel_SaveToDatabase_Load(Object sender, EventArgs e)
    {
        var raiser = new EventRaiser();
        raiser.owner = this;
        raiser.args = e;
        var picker = this.FeatureFlags;
        // Chains onto any handler the picker already has instead of replacing it, so every
        // existing subscriber still runs when the active state changes.
        picker.SetChangedHandler((EventHandler)Delegate.Combine(picker.GetChangedHandler(), new EventHandler(raiser.RaiseEvent)));

        // Filled only when empty, so running Load again does not add the items twice.
        if (this.rangeCombo.Items.Count == 0)
        {
            this.rangeCombo.Items.Add(LocalizedStrings.GetSqlServerConnectionText());
            this.rangeCombo.Items.Add(LocalizedStrings.GetOdbcDsnConnectionText());
            this.rangeCombo.Items.Add(LocalizedStrings.GetOdbcConnectionStringConnectionText());

            if (this.rangeCombo.SelectedIndex < 0)
                this.rangeCombo.SelectedIndex = 0;
        }

        PopulateSqlServerDriverList();

        if (this.sortKeyCombo.Items.Count == 0)
        {
            this.sortKeyCombo.Items.Add(LocalizedStrings.GetUpdateDuplicatesText());
            this.sortKeyCombo.Items.Add(LocalizedStrings.GetIgnoreDuplicatesText());
            this.sortKeyCombo.Items.Add(LocalizedStrings.GetAbortOnDuplicateText());

            if (this.sortKeyCombo.SelectedIndex < 0)
                this.sortKeyCombo.SelectedIndex = 0;
        }

        // Sizes are given in logical pixels and scaled to the current DPI; at 150 % the list
        // height 170 becomes 255 device pixels.
        this.fileList.Height = LogicalToDeviceUnits(170);
        this.nameColumn.Width = LogicalToDeviceUnits(180);
        this.sizeColumn.Width = LogicalToDeviceUnits(200);
        this.pathColumn.Width = LogicalToDeviceUnits(420);

        this._progressBarPositions.Size = new(LogicalToDeviceUnits(120), LogicalToDeviceUnits(16));
        this.bottomCombo.Width = LogicalToDeviceUnits(320);
        this.commentBox.Height = LogicalToDeviceUnits(130);
        this._textBox_ConnectionString.Height = LogicalToDeviceUnits(52);

        foreach (var x in new ComboBox[] {
            this.rangeCombo,
            this.outputCombo,
            this.listCombo,
            this.orderCombo,
            this.sortKeyCombo,
            this.sortCombo})
        {
            // All these combos share one wheel handler from the shared delegate cache.
            x.MouseWheel += new MouseEventHandler(DelegateCache.Instance.OnComboMouseWheel);
        }

        this.UpdateConnectionFormat();
        BuildExampleFilesContextMenu();
        UpdateModeControls();
        AttachLabelWidthSynchronizer(this.hintLabel, this.pagesLayout);
        AttachLabelWidthSynchronizer(this.footerLabel, this.listLayout);
        AttachLabelWidthSynchronizer(this.commentHintLabel, this.commentLayout);
    }

    /// <summary>
    /// Hooks both SizeChanged and Layout so the label width follows the panel on every resize, then
    /// sizes it once immediately.
    /// </summary>
    private static void AttachLabelWidthSynchronizer(Label aLabel, TableLayoutPanel aPanel)
    {
        var synchronizer = new LabelWidthSynchronizer();
        synchronizer.TablePanel = aPanel;
        synchronizer.TargetLabel = aLabel;
        synchronizer.TablePanel.SizeChanged += new EventHandler(synchronizer.OnPanelResized);
        synchronizer.TablePanel.Layout += new LayoutEventHandler(synchronizer.OnPanelLayout);
        synchronizer.ResizeLabel();
    }

    /// <summary>
    /// Builds a new settings object from the controls each call; text fields are trimmed except the
    /// password and the command text, which keep their exact contents.
    /// </summary>
    public TaskSettings GetTaskSettings()
    {
        var settings = new TaskSettingsSaveToDatabase();
        settings.Active = this.FeatureFlags.IsPrimarySelected;
        var connection = settings.Connection;
        connection.ConnectionType = GetConnectionType();
        connection.Server = this.customPagesBox.Text.Trim();
        connection.Database = this._textBox_Database.Text.Trim();
        connection.UseWindowsAuthentication = this.prefixCheck.Checked;
        connection.UserName = this.suffixBox.Text.Trim();
        connection.Password = this.passwordBox.Text;
        connection.EncryptConnection = this.passwordCheck.Checked;
        // Index 0 of the driver list counts as no explicit driver and is stored as an empty
        // string; only a later entry's text is saved.
        connection.SqlServerDriver = (this.sortCombo.SelectedIndex > 0 ? this.sortCombo.SelectedItem.ToString() : string.Empty);
        connection.DsnName = this.outputCombo.Text.Trim();
        connection.ConnectionString = this._textBox_ConnectionString.Text.Trim();
        connection.CommandTimeoutSeconds = (int)this.intervalUpDown.Value;

        settings.Mode = (this.secondRadio.Checked ? TaskSettingsSaveToDatabase.Modes.CustomCommand : TaskSettingsSaveToDatabase.Modes.Insert);
        settings.TableName = this.listCombo.Text.Trim();
        settings.Columns = this.fileList.Items.Cast<ListViewItem>().Select<ListViewItem, DatabaseColumnMapping>(DelegateCache.Instance.CreateMapping).ToList();
        // A negative SelectedIndex (nothing selected) becomes 0, the first entry; any other index
        // is cast straight to the enum, so the item order added in Load must match the enum order.
        settings.DuplicateHandling = (TaskSettingsSaveToDatabase.DuplicateHandlings)(this.sortKeyCombo.SelectedIndex > 0 ? this.sortKeyCombo.SelectedIndex : 0);
        settings.CommandText = this.commentBox.Text;
        settings.EmptyValuesAsNull = this.enableCheck.Checked;

        return settings;
    }

    public void SetTaskSettings(Profile aProfile, TaskSettings.Types aType, TaskSettings aSettings)
    {
        // Set before any control is touched so change handlers fired by the assignments below can
        // tell a load from a user edit; it is cleared only at the end, so an exception part way
        // through leaves it set.
        this._isLoading = true;
        this._profile = aProfile;

        this.FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SaveToDatabase));

        // A null or differently typed settings object falls back to defaults rather than failing.
        var settings = aSettings as TaskSettingsSaveToDatabase ?? new TaskSettingsSaveToDatabase();
        this.FeatureFlags.IsPrimarySelected = settings.Active;

        var connection = settings.Connection ?? new DatabaseConnectionSettings();

        this.SetConnectionType();
        // The connection type enum value is used directly as an index, so its order must match the
        // three items added in Load; a value past the last item throws.
        this.rangeCombo.SelectedIndex = (int)connection.ConnectionType;
        this.customPagesBox.Text = connection.Server;
        this._textBox_Database.Text = connection.Database;
        this.prefixCheck.Checked = connection.UseWindowsAuthentication;
        this.suffixBox.Text = connection.UserName;
        this.passwordBox.Text = connection.Password;
        this.passwordCheck.Checked = connection.EncryptConnection;

        // Refilled before selecting the stored driver so the selection is made against the current
        // list.
        this.PopulateSqlServerDriverList();
        this.SetSqlServerDriver(connection.SqlServerDriver);

        this.outputCombo.Text = connection.DsnName;
        this._textBox_ConnectionString.Text = connection.ConnectionString;

        // Clamped into the spinner's range because assigning a Value outside Minimum..Maximum
        // throws; a stored timeout of 0 with Minimum 1 loads as 1, and 99999 with Maximum 3600
        // loads as 3600.
        this.intervalUpDown.Value = Math.Min(this.intervalUpDown.Maximum, Math.Max(this.intervalUpDown.Minimum, connection.CommandTimeoutSeconds));

        this.secondRadio.Checked = settings.Mode == TaskSettingsSaveToDatabase.Modes.CustomCommand;
        this.firstRadio.Checked = !this.secondRadio.Checked;
        this.listCombo.Text = settings.TableName;
        this.fileList.Items.Clear();
        // A null column list loads as empty; the list is cleared first so repeated loads never add
        // to old rows.
        foreach (var mapping in (settings.Columns ?? new List<DatabaseColumnMapping>()))
        {
            var item = this.GetListViewItemFromDatabaseColumnMapping(mapping.ColumnName, mapping.TypeName, mapping.ValueTemplate);
            item.Checked = mapping.IsKey;
            SetItemAutoGenerated(item, mapping.IsAutoGenerated);
        }
        // Run after all rows are added so it sees the complete list.
        UpdateItems();
        // Cast straight to an index, so DuplicateHandling must stay within the three entries added
        // in Load.
        this.sortKeyCombo.SelectedIndex = (int)settings.DuplicateHandling;
        this.orderCombo.Items.Clear();
        // Rebuilt from the list rows just loaded, so its entries follow the column mappings in the
        // same order.
        this.orderCombo.Items.AddRange(this.fileList.Items.Cast<ListViewItem>().Select<ListViewItem, object>(DelegateCache.Instance.GetItemDisplay).ToArray());

        this.commentBox.Text = settings.CommandText;
        this.enableCheck.Checked = settings.EmptyValuesAsNull;

        this.progressStatusLabel.Text = string.Empty;

        this.bottomCombo.Items.Clear();
        // Only file names are shown, so two example files with the same name in different folders
        // look identical here.
        foreach (var file in aProfile?.ExampleFiles ?? new List<String>())
        {
            this.bottomCombo.Items.Add(Path.GetFileName(file));
        }
        if (this.bottomCombo.Items.Count > 0)
            this.bottomCombo.SelectedIndex = 0;

        // The picker is shown only with two or more example files; with one it stays hidden while
        // that file is still selected.
        this.bottomLabel.Visible = this.bottomCombo.Visible = this.bottomCombo.Items.Count > 1;

        // Cleared before UpdateConnectionFormat so that call runs as a normal refresh against the
        // values just loaded.
        this._isLoading = false;
        this.UpdateConnectionFormat();
        BuildExampleFilesContextMenu();
    }
}
