/*
 * Edits the settings of a save-to-database task in a Windows Forms panel. SetTaskSettings copies a
 * TaskSettingsSaveToDatabase into the connection, mode, column and option controls, and
 * GetTaskSettings builds a new one from those controls. The Load handler fills the fixed combo box
 * lists, scales sizes for DPI, keeps the mouse wheel from changing closed combo boxes and forwards
 * the picker's change event to the handler stored by SetTaskTypeChanged. Three nested helper
 * classes hold the state that those event subscriptions and LINQ projections need.
 */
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
    /// <summary>
    /// The profile last passed to SetTaskSettings.
    /// </summary>
    private Profile _profile = null;
    /// <summary>
    /// True while SetTaskSettings copies stored values into the controls, and lowered just before
    /// its final panel refresh.
    /// </summary>
    private bool _isLoading = false;
    private TextBox _itemOptionsTextBox = null;
    private PlaceholderMenuBuilder _placeholderMenuBuilder = null;
    private TaskSettings.Types _type;
    /// <summary>
    /// Called by EventRaiser when the picker reports a change; while null, nothing is raised.
    /// </summary>
    private EventHandler _taskTypeChanged;
    private bool _isDisposed = false;
    private IContainer components;
    private TableLayoutPanel mainLayout;
    private GroupBox pagesGroup;
    private Label rangeLabel;
    private Label customPagesLabel;
    private Label prefixLabel;
    private Label suffixLabel;
    private Label passwordLabel;
    private Label _label_Dsn;
    private Label notesLabel;
    private Label intervalLabel;
    private TableLayoutPanel _tableLayout_ConnectionTest;
    private Button cancelButton;
    private GroupBox optionsGroup;
    private TableLayoutPanel optionsLayout;
    private Label listLabel;
    private TableLayoutPanel listPickLayout;
    private Button browseButton;
    private Label fileListLabel;
    private TableLayoutPanel fileButtonsLayout;
    private Button addButton;
    private Button removeButton;
    private Button clearButton;
    private Label orderLabel;
    private Label modeLabel;
    private TableLayoutPanel modeLayout;
    private TextBox modeBox;
    private LinkLabel modeLink;
    private Button modeButton;
    private TableLayoutPanel _tableLayout_SqlServerDriver;
    private Label _label_SqlServerDriver;
    private Label sortKeyLabel;
    private LinkLabel commentLink;
    private Button previewButton;
    private TableLayoutPanel bottomLayout;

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

    /// <summary>
    /// Reads the same picker flag that GetTaskSettings stores as Active.
    /// </summary>
    public bool GetActive()
    {
        return this.model.IsPrimarySelected;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            // This Win32 extended style makes the window paint itself and its child controls
            // bottom to top with double buffering, which cuts flicker when the many nested layouts
            // resize.
            const int WS_EX_COMPOSITED = 0x2000000;
            var createParams = base.CreateParams;
            createParams.ExStyle |= WS_EX_COMPOSITED;
            return createParams;
        }
    }

    private void TaskPanel_SaveToDatabase_Load(Object sender, EventArgs e)
    {
        // The raiser keeps the Load event's args, so every later change is raised with those args
        // and this panel as sender. Delegate.Combine appends it, so handlers already on the picker
        // keep running.
        var raiser = new EventRaiser();
        raiser.owner = this;
        raiser.args = e;
        var picker = this.model;
        picker.SetChangedHandler((EventHandler)Delegate.Combine(picker.GetChangedHandler(), new EventHandler(raiser.RaiseEvent)));

        // The count check stops a second Load from adding the items again. Their order matters,
        // because SetTaskSettings selects by casting the connection type enum to an index.
        if (this.connectionTypeComboBox.Items.Count == 0)
        {
            this.connectionTypeComboBox.Items.Add(LocalizedStrings.GetSqlServerConnectionText());
            this.connectionTypeComboBox.Items.Add(LocalizedStrings.GetOdbcDsnConnectionText());
            this.connectionTypeComboBox.Items.Add(LocalizedStrings.GetOdbcConnectionStringConnectionText());

            // Items.Add selects nothing, so the index is still -1 here and the first type becomes
            // the default.
            if (this.connectionTypeComboBox.SelectedIndex < 0)
                this.connectionTypeComboBox.SelectedIndex = 0;
        }

        PopulateOdbcDriverItems();

        // The item order must follow the DuplicateHandlings enum, because GetTaskSettings and
        // SetTaskSettings convert between the enum and the index by casting.
        if (this.duplicateHandlingComboBox.Items.Count == 0)
        {
            this.duplicateHandlingComboBox.Items.Add(LocalizedStrings.GetUpdateDuplicatesText());
            this.duplicateHandlingComboBox.Items.Add(LocalizedStrings.GetIgnoreDuplicatesText());
            this.duplicateHandlingComboBox.Items.Add(LocalizedStrings.GetAbortOnDuplicateText());

            if (this.duplicateHandlingComboBox.SelectedIndex < 0)
                this.duplicateHandlingComboBox.SelectedIndex = 0;
        }

        // Sizes are given at 96 DPI and scaled to the monitor. For example, at 144 DPI the height
        // of 170 becomes 255 pixels.
        this.columnsListView.Height = DpiScaling.LogicalToDeviceUnits(this, 170);
        this.nameColumnHeader.Width = DpiScaling.LogicalToDeviceUnits(this, 180);
        this.typeColumnHeader.Width = DpiScaling.LogicalToDeviceUnits(this, 200);
        this.templateColumnHeader.Width = DpiScaling.LogicalToDeviceUnits(this, 420);

        this.testProgressBar.Size = new(DpiScaling.LogicalToDeviceUnits(this, 120), DpiScaling.LogicalToDeviceUnits(this, 16));
        this.exampleFileBox.Width = DpiScaling.LogicalToDeviceUnits(this, 320);
        this.commandTextBox.Height = DpiScaling.LogicalToDeviceUnits(this, 130);
        this.connectionStringTextBox.Height = DpiScaling.LogicalToDeviceUnits(this, 52);

        foreach (var x in new ComboBox[] {
            this.connectionTypeComboBox,
            this.dsnComboBox,
            this.tableNameComboBox,
            this.keyColumnBox,
            this.duplicateHandlingComboBox,
            this.driverComboBox})
        {
            x.MouseWheel += new MouseEventHandler(DelegateCache.Instance.OnComboMouseWheel);
        }

        // Runs after the lists are filled, so the panels match the connection type selected above.
        this.RefreshConnectionPanels();
        BuildExampleFilesContextMenu();
        RefreshModeLayouts();
        AttachLabelWidthSynchronizer(this.connectionLabel, this.connectionLayout);
        AttachLabelWidthSynchronizer(this.modeLabel, this.modeRadioLayout);
        AttachLabelWidthSynchronizer(this.commandLabel, this.commandLayout);
    }

    /// <summary>
    /// The synchronizer is kept alive only by the panel's event subscriptions. The first
    /// ResizeLabel call sizes the label before any resize or layout event has fired.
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

    public TaskSettings GetTaskSettings()
    {
        var settings = new TaskSettingsSaveToDatabase();
        settings.Active = this.model.IsPrimarySelected;
        var connection = settings.Connection;
        connection.ConnectionType = SelectedConnectionType();
        connection.Server = this.serverTextBox.Text.Trim();
        connection.Database = this.databaseTextBox.Text.Trim();
        connection.UseWindowsAuthentication = this.windowsAuthCheckBox.Checked;
        connection.UserName = this.userNameTextBox.Text.Trim();
        // The password is left untrimmed, so any leading or trailing spaces are kept.
        connection.Password = this.passwordTextBox.Text;
        connection.EncryptConnection = this.encryptCheckBox.Checked;
        // Index 0 of the driver list counts as no explicit driver and gives an empty string, as
        // does index -1.
        connection.SqlServerDriver = (this.driverComboBox.SelectedIndex > 0 ? this.driverComboBox.SelectedItem.ToString() : string.Empty);
        connection.DsnName = this.dsnComboBox.Text.Trim();
        connection.ConnectionString = this.connectionStringTextBox.Text.Trim();
        // The decimal value is truncated to whole seconds.
        connection.CommandTimeoutSeconds = (int)this.timeoutNumericUpDown.Value;

        // Only the update radio button gives CustomCommand. Any other state, including neither
        // button checked, gives FillTable.
        settings.Mode = (this.updateRadioButton.Checked ? TaskSettingsSaveToDatabase.Modes.CustomCommand : TaskSettingsSaveToDatabase.Modes.FillTable);
        settings.TableName = this.tableNameComboBox.Text.Trim();
        // Each list row becomes one mapping through CreateMapping, in display order.
        settings.Columns = this.columnsListView.Items.Cast<ListViewItem>().Select<ListViewItem, DatabaseColumnMapping>(DelegateCache.Instance.CreateMapping).ToList();
        // An index of -1 becomes 0. Any other index is cast directly, so index 2 gives the enum
        // value 2.
        settings.DuplicateHandling = (TaskSettingsSaveToDatabase.DuplicateHandlings)(this.duplicateHandlingComboBox.SelectedIndex > 0 ? this.duplicateHandlingComboBox.SelectedIndex : 0);
        settings.CommandText = this.commandTextBox.Text;
        settings.EmptyValuesAsNull = this.emptyAsNullCheckBox.Checked;

        return settings;
    }

    public void SetTaskSettings(Profile aProfile, TaskSettings.Types aType, TaskSettings aSettings)
    {
        this._isLoading = true;
        this._profile = aProfile;

        this.model.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SaveToDatabase));

        // A null settings object, or one of another task type, is replaced by default settings.
        var settings = aSettings as TaskSettingsSaveToDatabase ?? new TaskSettingsSaveToDatabase();
        this.model.IsPrimarySelected = settings.Active;

        var connection = settings.Connection ?? new DatabaseConnectionSettings();

        this.PopulateConnectionTypes();
        this.connectionTypeComboBox.SelectedIndex = (int)connection.ConnectionType;
        this.serverTextBox.Text = connection.Server;
        this.databaseTextBox.Text = connection.Database;
        this.windowsAuthCheckBox.Checked = connection.UseWindowsAuthentication;
        this.userNameTextBox.Text = connection.UserName;
        this.passwordTextBox.Text = connection.Password;
        this.encryptCheckBox.Checked = connection.EncryptConnection;

        // The driver list is rebuilt first, so that the stored driver name can be found and
        // selected.
        this.PopulateOdbcDriverItems();
        this.SelectOdbcDriver(connection.SqlServerDriver);

        this.dsnComboBox.Text = connection.DsnName;
        this.connectionStringTextBox.Text = connection.ConnectionString;

        // Setting NumericUpDown.Value outside Minimum..Maximum throws, so the stored value is
        // clamped first. For example, with a Maximum of 600, a stored 900 shows as 600.
        this.timeoutNumericUpDown.Value = Math.Min(this.timeoutNumericUpDown.Maximum, Math.Max(this.timeoutNumericUpDown.Minimum, connection.CommandTimeoutSeconds));

        this.updateRadioButton.Checked = settings.Mode == TaskSettingsSaveToDatabase.Modes.CustomCommand;
        // The insert button is set explicitly as the opposite of the update button, so exactly one
        // of the two ends up checked.
        this.insertRadioButton.Checked = !this.updateRadioButton.Checked;
        this.tableNameComboBox.Text = settings.TableName;
        this.columnsListView.Items.Clear();
        // A null column list adds no rows. IsKey goes to the row's check box, which CreateMapping
        // reads back as IsKey.
        foreach (var mapping in (settings.Columns ?? new List<DatabaseColumnMapping>()))
        {
            var item = this.AddKeyColumn(mapping.ColumnName, mapping.TypeName, mapping.ValueTemplate);
            item.Checked = mapping.IsKey;
            SetItemMarked(item, mapping.IsAutoGenerated);
        }
        UpdateItems();
        this.duplicateHandlingComboBox.SelectedIndex = (int)settings.DuplicateHandling;
        this.keyColumnBox.Items.Clear();
        // Filled only after the list view has been rebuilt, so the key choices are exactly the
        // current column names.
        this.keyColumnBox.Items.AddRange(this.columnsListView.Items.Cast<ListViewItem>().Select<ListViewItem, object>(DelegateCache.Instance.GetItemDisplay).ToArray());

        this.commandTextBox.Text = settings.CommandText;
        this.emptyAsNullCheckBox.Checked = settings.EmptyValuesAsNull;

        this.statusLabel.Text = string.Empty;

        this.exampleFileBox.Items.Clear();
        // Only the file names are listed, without directories. A null profile or file list leaves
        // the box empty.
        foreach (var file in aProfile?.ExampleFiles ?? new List<String>())
        {
            this.exampleFileBox.Items.Add(Path.GetFileName(file));
        }
        if (this.exampleFileBox.Items.Count > 0)
            this.exampleFileBox.SelectedIndex = 0;

        // The label and box show only when there are two or more files. A single file is still
        // selected at index 0 but stays hidden.
        this.exampleLabel.Visible = this.exampleFileBox.Visible = this.exampleFileBox.Items.Count > 1;

        // Cleared before the refresh, so RefreshConnectionPanels and the menu rebuild run as they
        // would outside a load.
        this._isLoading = false;
        this.RefreshConnectionPanels();
        BuildExampleFilesContextMenu();
    }

    /// <summary>
    /// Passes a change of the task picker on to the handler set through SetTaskTypeChanged.
    /// </summary>
    private sealed class EventRaiser
    {
        /// <summary>
        /// The panel whose stored handler is invoked.
        /// </summary>
        public ExcelCapture owner;
        /// <summary>
        /// The args captured from the Load event.
        /// </summary>
        public EventArgs args;

        public void RaiseEvent(object sender, EventArgs e)
        {
            // The picker's own sender and args are dropped. The handler always receives the panel
            // and the Load args.
            owner._taskTypeChanged?.Invoke(owner, args);
        }
    }

    /// <summary>
    /// Keeps a wrapping label no wider than the client width of the panel that holds it.
    /// </summary>
    private sealed class LabelWidthSynchronizer
    {
        public TableLayoutPanel TablePanel;
        public Label TargetLabel;

        public void OnPanelResized(object sender, EventArgs e) => ResizeLabel();

        public void OnPanelLayout(object sender, LayoutEventArgs e) => ResizeLabel();

        public void ResizeLabel()
        {
            // For example, a 400-pixel panel and a label margin of 3 on each side give 394. A
            // panel narrower than the margins gives 0.
            int width = Math.Max(0, TablePanel.ClientSize.Width - TargetLabel.Margin.Horizontal);
            // Assigning only on a change keeps a repeat of the same size from starting another
            // layout pass. A height of 0 leaves the height unbounded, so the wrapped label grows
            // taller.
            if (TargetLabel.MaximumSize.Width != width)
                TargetLabel.MaximumSize = new System.Drawing.Size(width, 0);
        }
    }

    /// <summary>
    /// The list and combo box actions the panel hands to LINQ and event subscriptions.
    /// </summary>
    private sealed class DelegateCache
    {
        /// <summary>
        /// One shared instance, so each combo box and LINQ projection reuses the same target
        /// object.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        // A closed combo box leaves the wheel to the panel, so scrolling never changes a setting.
        internal void OnComboMouseWheel(object sender, MouseEventArgs e)
        {
            // The cast to ComboBox holds because only the combo boxes wired in Load subscribe this
            // handler.
            if (e is HandledMouseEventArgs handled && !((ComboBox)sender).DroppedDown)
                handled.Handled = true;
        }

        /// <summary>
        /// Each row needs at least two subitems, read as the type and the value template. Only a
        /// boxed true in Tag sets IsAutoGenerated; a null or any other Tag gives false.
        /// </summary>
        internal DatabaseColumnMapping CreateMapping(ListViewItem item) => new DatabaseColumnMapping
        {
            ColumnName = item.Text,
            TypeName = item.SubItems[1].Text,
            ValueTemplate = item.SubItems[2].Text,
            IsKey = item.Checked,
            IsAutoGenerated = item.Tag is true
        };

        /// <summary>
        /// Supplies the column name that fills the key column choices.
        /// </summary>
        internal object GetItemDisplay(ListViewItem item) => item.Text;
    }
}
