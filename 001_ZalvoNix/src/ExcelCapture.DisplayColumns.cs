/*
 * Builds and styles the WinForms layout pieces of this settings control, and loads a database
 * table's column list into its list view and key-column box. LoadColumns reads the table name,
 * runs the schema query on a worker thread through RunWithConnectionAsync, and then rebuilds the
 * list. Before the rebuild it snapshots each existing item's mapping text and checked state, so
 * that choices survive a reload. The initialized field is held by RunWithConnectionAsync for the
 * length of one query, so a second load started meanwhile does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed partial class ExcelCapture : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    /// <summary>
    /// With one column, that column takes the full width. Otherwise column 0 sizes to its content,
    /// column 1 takes the rest, and any further columns size to content; for example, 3 gives
    /// AutoSize, Percent 100, AutoSize.
    /// </summary>
    private static void ConfigureColumns(TableLayoutPanel layout, int columnCount)
    {
        layout.AutoSize = true;
        layout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        layout.Dock = DockStyle.Top;
        layout.ColumnCount = columnCount;
        layout.ColumnStyles.Clear();
        if (columnCount == 1)
        {
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            return;
        }

        layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        for (var i = 2; i < columnCount; i++)
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
    }

    /// <summary>
    /// The panel's ForeColor is reset to ControlText so that its children do not inherit the gray
    /// group caption colour.
    /// </summary>
    private static void StyleGroupBox(GroupBox group, TableLayoutPanel panel)
    {
        group.AutoSize = true;
        group.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        group.Dock = DockStyle.Top;
        group.ForeColor = System.Drawing.Color.Gray;
        group.Margin = new Padding(33, 6, 33, 11);
        group.Padding = new Padding(22, 6, 22, 6);
        group.TabStop = false;
        panel.ForeColor = System.Drawing.SystemColors.ControlText;
        panel.Margin = new Padding(6);
        group.Controls.Add(panel);
    }

    /// <summary>
    /// Adds AutoSize row styles until one exists for the given row, so an empty layout given row 3
    /// gets four styles and RowCount 4. The label goes in column 0 and the input in column 1; a
    /// null label leaves column 0 empty.
    /// </summary>
    private static void AddRow(TableLayoutPanel layout, int row, Control label, Control input)
    {
        while (layout.RowStyles.Count <= row)
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        layout.RowCount = Math.Max(layout.RowCount, row + 1);
        if (label != null)
            layout.Controls.Add(label, 0, row);

        layout.Controls.Add(input, 1, row);
    }

    private static void StyleLabel(Label label, string name)
    {
        label.Name = name;
        label.AutoSize = true;
        label.Anchor = AnchorStyles.Left;
        label.Margin = new Padding(6);
    }

    private static void DockControl(Control input, string name)
    {
        input.Name = name;
        input.Dock = DockStyle.Fill;
        input.Margin = new Padding(6);
    }
    private static void StyleCheckBox(CheckBox input, string name)
    {
        input.Name = name;
        input.AutoSize = true;
        input.Anchor = AnchorStyles.Left;
        input.Margin = new Padding(6);
        input.UseVisualStyleBackColor = true;
    }

    private static void StyleRadioButton(RadioButton radio, string name)
    {
        radio.Name = name;
        radio.AutoSize = true;
        radio.Anchor = AnchorStyles.Left;
        radio.Margin = new Padding(6);
        radio.UseVisualStyleBackColor = true;
    }

    private static void StyleButton(Button button, string name)
    {
        button.Name = name;
        button.AutoSize = true;
        button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        button.Anchor = AnchorStyles.Left;
        button.Margin = new Padding(6);
        button.Padding = new Padding(8, 2, 8, 2);
        button.UseVisualStyleBackColor = true;
    }

    private static void StyleLinkLabel(LinkLabel link, string name)
    {
        link.Name = name;
        link.AutoSize = true;
        link.Anchor = AnchorStyles.Left;
        link.Margin = new Padding(6);
        link.TabStop = true;
    }

    /// <summary>
    /// The early returns show a validation message when the table name is blank or when the table
    /// has no columns.
    /// </summary>
    private async void LoadColumns()
    {
        if (string.IsNullOrWhiteSpace(tableNameComboBox.Text))
        {
            ErrorMsgValidation(LocalizedStrings.TableNameRequiredMessage());
            return;
        }

        System.Collections.Generic.List<PDFShared.Classes.DatabaseColumnInfo> columns;
        var definition = (PDFShared.Classes.TaskSettingsSaveToDatabase)GetTaskSettings();
        var tableName = tableNameComboBox.Text.Trim();
        // The connection is opened and disposed inside the worker delegate, so the database work
        // stays off the UI thread.
        columns = await RunWithConnectionAsync(() =>
        {
            using (var connection = PDFShared.Classes.DatabaseAccess.OpenConnection(definition.Connection))
                return PDFShared.Classes.DatabaseAccess.GetColumns(connection, tableName);
        }, definition.Connection);

        // Null means the query failed and was already reported, or another load was still running.
        if (columns == null)
            return;

        try
        {
            if (columns.Count == 0)
            {
                ErrorMsgValidation(LocalizedStrings.NoColumnsFoundMessage());
                return;
            }

            // Keys are item names compared ignoring case, and ToDictionary rejects duplicate keys,
            // so names must be unique on that basis.
            var currentMappings = columnsListView.Items.Cast<ListViewItem>()
                .ToDictionary<ListViewItem, string, (string, bool)>(GetItemName, GetNameAndKey,
                    StringComparer.OrdinalIgnoreCase);

            // _isLoading stays raised while the items are rebuilt, and the finally block lowers it
            // again even on an early return or an exception.
            _isLoading = true;
            columnsListView.BeginUpdate();
            columnsListView.Items.Clear();
            foreach (var column in columns)
            {
                var hasMapping = currentMappings.TryGetValue(column.Name, out var mapping);
                // Non-nullable columns get the StringDecryptor suffix added to their type name. A
                // prior mapping's text and checked state are restored by column name; new columns
                // start empty and unchecked.
                var item = AddKeyColumn(column.Name,
                    column.TypeName + (column.IsNullable
                        ? string.Empty
                        : StringDecryptor.Get(25421355)),
                    hasMapping ? mapping.Item1 : string.Empty);
                item.Checked = hasMapping && mapping.Item2;
                SetItemMarked(item, column.IsAutoGenerated);
            }

            columnsListView.EndUpdate();
            _isLoading = false;
            keyColumnBox.Items.Clear();
            keyColumnBox.Items
                .AddRange(Enumerable.Select<DatabaseColumnInfo, object>(columns, GetColumnName)
                .ToArray<object>());
            statusLabel.ForeColor = System.Drawing.Color.Gray;
            statusLabel.Text = string.Format(
                LocalizedStrings.ColumnsLoadedFormat(), columns.Count);
        }
        finally
        {
            _isLoading = false;
        }
    }

    /// <summary>
    /// Returns default (null) at once if a call is already in progress. Otherwise the flag is set
    /// and the control is shown busy until the action finishes. On an exception the friendly
    /// message goes to the status label and a message box, and the method returns null.
    /// </summary>
    private async System.Threading.Tasks.Task<T> RunWithConnectionAsync<T>(System.Func<T> action,
        PDFShared.Classes.DatabaseConnectionSettings connection) where T : class
    {
        if (initialized)
            return default;

        initialized = true;
        SetBusy(true);
        try
        {
            return await System.Threading.Tasks.Task.Run(action);
        }
        catch (Exception ex)
        {
            var message = string.Format(
                LocalizedStrings.ConnectionErrorFormat(),
                PDFShared.Classes.DatabaseAccess.GetFriendlyErrorMessage(ex, connection));
            statusLabel.ForeColor = System.Drawing.Color.Firebrick;
            statusLabel.Text = message;
            System.Windows.Forms.MessageBox.Show(message,
                LocalizedStrings.LocalizedText67(),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return null;
        }
        finally
        {
            initialized = false;
            // The control may be disposed while the task awaits, so the busy state is reset only
            // while it still exists.
            if (!IsDisposed) SetBusy(false);
        }
    }

    private bool initialized;

    private static string GetItemName(ListViewItem item) => item.Text;

    /// <summary>
    /// The first value comes back as AddKeyColumn's third argument when LoadColumns rebuilds the
    /// list, and the second as the item's checked state.
    /// </summary>
    private static (string, bool) GetNameAndKey(ListViewItem item) => (item.SubItems[2].Text, item.Checked);

    private static object GetColumnName(DatabaseColumnInfo column) => column.Name;

    private void AddColumnButton_Click(object sender, EventArgs e) => LoadColumns();

    private void MoveUpButton_Click(object sender, EventArgs e) => MoveSelectedColumn(-1);

    private void MoveDownButton_Click(object sender, EventArgs e) => MoveSelectedColumn(1);

    /// <summary>
    /// Moves the first selected item by step. A move past either end is ignored; for example, index
    /// 0 with step -1 gives -1, which is rejected. After Remove, inserting at the target index
    /// places the item one slot further along, because the list has closed up.
    /// </summary>
    private void MoveSelectedColumn(int step)
    {
        if (columnsListView.SelectedItems.Count == 0) return;

        ListViewItem item = columnsListView.SelectedItems[0];
        int index = item.Index + step;
        if (index < 0 || index >= columnsListView.Items.Count) return;

        columnsListView.Items.Remove(item);
        columnsListView.Items.Insert(index, item);
        item.Selected = true;
        item.EnsureVisible();
    }
}
