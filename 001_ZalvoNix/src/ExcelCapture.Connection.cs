/*
 * Drives the database-save task's settings panel: it validates the settings read back through
 * GetTaskSettings, fills the combo boxes once, and shows or hides connection inputs based on the
 * chosen connection type and authentication. It also opens a test connection from the saved
 * settings and auto-fills blank column mappings from extraction rule names. Several methods share
 * model.IsPrimarySelected, _isLoading, _profile and the columns list view, and
 * SelectedConnectionType relies on the combo item order set by PopulateConnectionTypes.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;

public sealed partial class ExcelCapture : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    /// <summary>
    /// Returns true without checking anything when the primary option is not selected. Otherwise it
    /// checks in order and stops at the first failure, returning the result of ErrorMsgValidation,
    /// so only one message appears.
    /// </summary>
    public bool IsEnabled(Profile profile)
    {
        if (!model.IsPrimarySelected)
        {
            return true;
        }

        // The cast assumes GetTaskSettings returns a TaskSettingsSaveToDatabase built from the
        // current control values.
        TaskSettingsSaveToDatabase settings = (TaskSettingsSaveToDatabase)GetTaskSettings();

        if (!settings.Connection.IsConfigured())
        {
            return ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseValidationConnectionRequired());
        }

        if (settings.Mode == TaskSettingsSaveToDatabase.Modes.FillTable)
        {
            if (string.IsNullOrWhiteSpace(settings.TableName))
            {
                return ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseValidationTableRequired());
            }

            // At least one column needs a non-blank value template; three columns with only blank
            // templates fail here.
            if (!settings.Columns.Any(c => !string.IsNullOrWhiteSpace(c.ValueTemplate)))
            {
                return ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseValidationMappingRequired());
            }

            // Any duplicate handling other than plain Insert also requires key columns.
            if (settings.DuplicateHandling != TaskSettingsSaveToDatabase.DuplicateHandlings.Insert &&
                !settings.HasKeyColumns)
            {
                return ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseValidationKeyRequired());
            }
        }
        else if (string.IsNullOrWhiteSpace(settings.CommandText))
        {
            return ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseValidationQueryRequired());
        }

        return true;
    }

    /// <summary>
    /// Outside the primary selection the title is returned unchanged. Inside it, the suffix is
    /// appended and the whole string goes through string.Format with 1, so braces already in the
    /// title are also treated as format items.
    /// </summary>
    public string Translate(string title)
    {
        if (!model.IsPrimarySelected)
        {
            return title;
        }

        return string.Format(title + EncodedStrings.Get(25404420), 1);
    }

    public Dictionary<string, Control> GetControlMap()
    {
        return new Dictionary<string, Control>
        {
            { EncodedStrings.Get(25338901), connectionGroup },
            { EncodedStrings.Get(25338884), modeGroup },
        };
    }

    /// <summary>
    /// The item-count guard keeps repeated calls from adding duplicates. The add order matters
    /// because SelectedConnectionType casts the selected index straight to the enum.
    /// </summary>
    private void PopulateConnectionTypes()
    {
        if (connectionTypeComboBox.Items.Count == 0)
        {
            connectionTypeComboBox.Items.Add(LocalizedStrings.TaskSaveDatabaseConnectionTypeSqlServer());
            connectionTypeComboBox.Items.Add(LocalizedStrings.TaskSaveDatabaseConnectionTypeCustomOdbc());
            connectionTypeComboBox.Items.Add(LocalizedStrings.TaskSaveDatabaseConnectionTypeFileDsn());
        }
    }

    private void PopulateOdbcDriverItems()
    {
        if (driverComboBox.Items.Count > 0)
        {
            return;
        }

        // Index 0 is a formatted entry for the best SQL Server driver and becomes the default
        // selection; installed drivers follow it.
        driverComboBox.Items.Add(string.Format(LocalizedStrings.LocalizedText072(), OdbcDriverCatalog.GetBestSqlServerDriver()));
        foreach (string Name in OdbcDriverCatalog.GetInstalledSqlServerDrivers())
        {
            driverComboBox.Items.Add(Name);
        }

        driverComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// A blank name selects entry 0, the best-driver item. A name not in the list is appended and
    /// selected; with three items, it lands at index 3.
    /// </summary>
    private void SelectOdbcDriver(string driverName)
    {
        int Index = 0;

        if (!string.IsNullOrWhiteSpace(driverName))
        {
            Index = driverComboBox.Items.IndexOf(driverName);
            if (Index < 0)
            {
                driverComboBox.Items.Add(driverName);
                Index = driverComboBox.Items.Count - 1;
            }
        }

        driverComboBox.SelectedIndex = Index;
    }

    /// <summary>
    /// The item-count guard prevents duplicate entries when this runs more than once.
    /// </summary>
    private void PopulateDuplicateHandlings()
    {
        if (duplicateHandlingComboBox.Items.Count == 0)
        {
            duplicateHandlingComboBox.Items.Add(LocalizedStrings.TaskSaveDatabaseDuplicateAlwaysInsert());
            duplicateHandlingComboBox.Items.Add(LocalizedStrings.TaskSaveDatabaseDuplicateUpdateExisting());
            duplicateHandlingComboBox.Items.Add(LocalizedStrings.TaskSaveDatabaseDuplicateInsertIfNotExists());
        }
    }

    private DatabaseConnectionSettings.ConnectionTypes SelectedConnectionType()
    {
        // With no selection (index -1), SqlServer is the fallback.
        if (connectionTypeComboBox.SelectedIndex < 0)
        {
            return DatabaseConnectionSettings.ConnectionTypes.SqlServer;
        }

        return (DatabaseConnectionSettings.ConnectionTypes)connectionTypeComboBox.SelectedIndex;
    }

    private void OnColumnsLayoutClientSizeChanged(object sender, EventArgs e)
    {
        UpdateStatusLabelMaximumSize();
    }

    private void UpdateStatusLabelMaximumSize()
    {
        // Width left beside the add button after removing the button's and label's horizontal
        // margins. It is floored at 120 logical units scaled for DPI, and a height of 0 leaves the
        // height unbounded so the text wraps.
        int AvailableWidth = testLayout.ClientSize.Width - addColumnButton.Width - addColumnButton.Margin.Horizontal - statusLabel.Margin.Horizontal;
        if (AvailableWidth < DpiScaling.LogicalToDeviceUnits(this, 120))
        {
            AvailableWidth = DpiScaling.LogicalToDeviceUnits(this, 120);
        }
        // Assigns only on change to avoid needless relayout.
        if (statusLabel.MaximumSize.Width != AvailableWidth)
        {
            statusLabel.MaximumSize = new Size(AvailableWidth, 0);
        }
    }

    private void OnConnectionTypeChanged(object sender, EventArgs e)
    {
        RefreshConnectionPanels();
    }

    private void OnConnectionStateChanged(object sender, EventArgs e)
    {
        RefreshConnectionPanels();
    }

    private void RefreshConnectionPanels()
    {
        DatabaseConnectionSettings.ConnectionTypes ConnectionType = SelectedConnectionType();
        bool IsSqlServer = ConnectionType == DatabaseConnectionSettings.ConnectionTypes.SqlServer;
        bool IsCustomOdbc = ConnectionType == DatabaseConnectionSettings.ConnectionTypes.Dsn;
        bool IsFileDsn = ConnectionType == DatabaseConnectionSettings.ConnectionTypes.ConnectionString;
        // Credentials are shown for the Dsn type always, and for SqlServer only when Windows
        // authentication is off.
        bool UsesCredentials = IsCustomOdbc || (IsSqlServer && !windowsAuthCheckBox.Checked);

        // Suspending layout groups all the visibility changes into one layout pass at
        // ResumeLayout(true).
        connectionLayout.SuspendLayout();

        SetConnectionControlsVisible(serverLabel, serverTextBox, IsSqlServer);
        SetConnectionControlsVisible(databaseLabel, databaseTextBox, IsSqlServer);
        SetConnectionControlsVisible(null, windowsAuthCheckBox, IsSqlServer);
        SetConnectionControlsVisible(userNameLabel, userNameTextBox, UsesCredentials);
        SetConnectionControlsVisible(passwordLabel, passwordTextBox, UsesCredentials);
        SetConnectionControlsVisible(null, encryptCheckBox, IsSqlServer);
        SetConnectionControlsVisible(driverLabel, driverComboBox, IsSqlServer);
        SetConnectionControlsVisible(null, connectionLabel, IsSqlServer && windowsAuthCheckBox.Checked);
        SetConnectionControlsVisible(dataSourceLabel, dsnComboBox, IsCustomOdbc);
        SetConnectionControlsVisible(dsnLabel, connectionStringTextBox, IsFileDsn);

        connectionLayout.ResumeLayout(true);
    }

    /// <summary>
    /// label may be null for check boxes and labels that stand alone without a caption control.
    /// </summary>
    private static void SetConnectionControlsVisible(Control label, Control input, bool visible)
    {
        if (label != null)
        {
            label.Visible = visible;
        }
        input.Visible = visible;
    }

    /// <summary>
    /// Rebuilds the data source list every time the dropdown opens, using only the first tuple item
    /// as the name.
    /// </summary>
    private void DsnComboBoxDropDown(object sender, EventArgs e)
    {
        string CurrentValue = dsnComboBox.Text;

        dsnComboBox.Items.Clear();
        foreach ((string, string) Entry in OdbcDriverCatalog.GetDataSourceNames())
        {
            string Name = Entry.Item1;
            dsnComboBox.Items.Add(Name);
        }

        // Restores the saved text so the current entry survives the list rebuild.
        dsnComboBox.Text = CurrentValue;
    }

    /// <summary>
    /// When busy, the four buttons are disabled and the status label is cleared. Leaving busy does
    /// not touch the label, so a result message stays visible.
    /// </summary>
    private void SetBusy(bool isBusy)
    {
        testProgressBar.Visible = isBusy;

        foreach (Button MutableButton in new Button[] { addColumnButton, autoFillButton, moveUpButton, browseExampleButton })
        {
            MutableButton.Enabled = !isBusy;
        }

        if (isBusy)
        {
            statusLabel.ForeColor = Color.Gray;
            statusLabel.Text = string.Empty;
        }
    }

    /// <summary>
    /// Opens a connection from the settings as currently read back. On any exception it returns
    /// null, showing a friendly message only when showError is set, so callers must handle null.
    /// </summary>
    private OdbcConnection OpenSavedSettingsConnection(bool showError)
    {
        TaskSettingsSaveToDatabase Settings = (TaskSettingsSaveToDatabase)GetTaskSettings();

        try
        {
            return DatabaseAccess.OpenConnection(Settings.Connection);
        }
        catch (Exception Error)
        {
            if (showError)
            {
                MessageBox.Show(string.Format(LocalizedStrings.TaskSaveDatabaseConnectionFailed(), DatabaseAccess.GetFriendlyErrorMessage(Error, Settings.Connection)), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return null;
        }
    }

    private void OnModeChanged(object sender, EventArgs e)
    {
        // Changes raised while _isLoading is set are ignored here.
        if (!_isLoading)
        {
            RefreshModeLayouts();
        }
    }

    private void RefreshModeLayouts()
    {
        // The insert radio button shows the column-mapping layout and the update radio button
        // shows the command layout.
        modeRadioLayout.Visible = insertRadioButton.Checked;
        commandLayout.Visible = updateRadioButton.Checked;
    }

    private void IncludeRecordFileNameCheckBoxCheckedChanged(object sender, EventArgs e)
    {
    }

    private void AutoFillButtonClick(object sender, EventArgs e)
    {
        // Rule names become (count, name) pairs; a null profile gives an empty list.
        List<(int, string)> Variables = (_profile?.ExtractionRules.Items ?? new List<DataExtractionRule>())
            .GroupBy(rule => rule.General.Name)
            .Select(group => (group.Count(), group.Key))
            .ToList();
        // Only rows whose third column (the mapping) is blank are candidates, so existing mappings
        // are kept.
        List<ListViewItem> BlankItems = columnsListView.Items.Cast<ListViewItem>()
            .Where(item => string.IsNullOrWhiteSpace(item.SubItems[2].Text))
            .ToList();
        int TotalItems = BlankItems.Count;
        int AssignedCount = 0;
        // Every column name is passed to the mapper, but only blank rows are filled.
        Dictionary<string, string> Assignments = DatabaseColumnAutoMapper.AssignAll(
            columnsListView.Items.Cast<ListViewItem>().Select(item => item.Text).ToList(),
            Variables);

        foreach (ListViewItem Item in BlankItems)
        {
            string RuleName;
            if (Assignments.TryGetValue(Item.Text, out RuleName))
            {
                Item.SubItems[2].Text = RuleName;
                AssignedCount++;
            }
        }

        statusLabel.ForeColor = Color.Gray;
        // The status shows assigned against blank rows; filling 2 of 5 blank rows reports 2 and 5.
        statusLabel.Text = string.Format(LocalizedStrings.TaskSaveDatabaseAutoFillResultFormat(), AssignedCount, TotalItems);

        // This check runs after the status update, and an empty column list takes precedence over
        // the no-matches message.
        if (columnsListView.Items.Count == 0)
        {
            ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseAutoFillNoColumns());
            return;
        }

        if (AssignedCount == 0)
        {
            ErrorMsgValidation(LocalizedStrings.TaskSaveDatabaseAutoFillNoMatches());
        }
    }

    private void SetItemMarked(ListViewItem item, bool isMarked)
    {
        // Tag holds the marked flag; marked rows are drawn gray, and unmarked rows take the list
        // view's own color.
        item.Tag = isMarked;
        item.ForeColor = isMarked ? Color.Gray : columnsListView.ForeColor;
    }
}
