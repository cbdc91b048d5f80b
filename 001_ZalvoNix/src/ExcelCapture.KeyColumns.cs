/*
 * Manages the key-column list view of the database settings, where each row holds a key column
 * name, a native column and a value. Rows are added or edited from two edit fields, and a checked
 * row must pass DatabaseKeyColumnValidator against the loaded profile's extraction rules. The
 * _isLoading flag is shared state: while it is set, check validation and status clearing are
 * skipped. A placeholder insert menu is cached per target text box and dropped when a profile
 * loads. A preview builds the SQL for one example file and shows it in a dialog.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Properties;
using ZalvoNix.Interfaces;

// ReSharper disable once InconsistentNaming
public sealed partial class ExcelCapture : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    /// <summary>
    /// Holds the text box that the cached placeholder menu was built for; ShowExampleFileInsert
    /// compares against it to decide whether to rebuild.
    /// </summary>
    private TextBox _handlerClickHint;

    #region Key Columns

    #region Add/Edit/Remove/Select

    /// <summary>
    /// Rows match on exact Text, and only the first match is used. A new row gets empty strings for
    /// null parts. For an existing row the native column is replaced only when non-empty, but the
    /// value always is: row "Id","N1","5" updated with ("Id", null, "7") becomes "Id","N1","7".
    /// </summary>
    private ListViewItem AddKeyColumn(string keyColumn, string? nativeColumn, string? value)
    {
        ListViewItem? existingItemLValue = (from ListViewItem itemLValue
                                            in columnsListView.Items
                                            where itemLValue.Text == keyColumn
                                            select itemLValue).FirstOrDefault();

        if (existingItemLValue == null)
        {
            ListViewItem newItem = new([keyColumn, nativeColumn ?? string.Empty, value ?? string.Empty]);
            columnsListView.Items.Add(newItem);
            return newItem;
        }

        if (!string.IsNullOrEmpty(nativeColumn))
        {
            existingItemLValue.SubItems[1].Text = nativeColumn;
        }

        existingItemLValue.SubItems[2].Text = value ?? string.Empty;

        return existingItemLValue;
    }

    /// <summary>
    /// Runs before a check state changes, so setting e.NewValue vetoes the check. Unchecking is
    /// never blocked.
    /// </summary>
    private void InvalidKeyColumnCheck(object sender, ItemCheckEventArgs e)
    {
        // Skipped while _isLoading is set, so checks applied programmatically bypass validation.
        if (_isLoading) return;

        if (e.NewValue != CheckState.Checked)
        {
            return;
        }

        ListViewItem item = columnsListView.Items[e.Index];
        // Only the value column is validated, not the native column.
        string? invalidMessage = GetInvalidKeyColumnMessage(item.SubItems[2].Text);
        if (invalidMessage == null)
        {
            return;
        }

        e.NewValue = CheckState.Unchecked;
        ErrorMsgValidation(string.Format(LocalizedStrings.STDKeyColumnInvalid(), item.Text, invalidMessage));
    }

    /// <summary>
    /// Returns null when the value is allowed, otherwise the localized reason for the validator's
    /// verdict. With no profile loaded, null rules are passed to the validator.
    /// </summary>
    private string? GetInvalidKeyColumnMessage(string value)
    {
        switch (DatabaseKeyColumnValidator.Check(value, _profile?.ExtractionRules.Items))
        {
            case DatabaseKeyColumnValidator.Verdicts.Empty:
                return LocalizedStrings.STDKeyColumnValidationErrorEmpty();

            case DatabaseKeyColumnValidator.Verdicts.SequentialNumber:
                return LocalizedStrings.STDKeyColumnValidationError();

            case DatabaseKeyColumnValidator.Verdicts.ProcessingTime:
                return LocalizedStrings.STDKeyColumnValidationErrorAdditionalData();

            default:
                return null;
        }
    }

    private void ListViewKeyColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        // An empty selection leaves the edit fields as they are.
        if (columnsListView.SelectedItems.Count == 0) return;

        ListViewItem item = columnsListView.SelectedItems[0];
        keyColumnBox.Text = item.Text;
        // The native column is not copied, so editing through these fields cannot change it.
        keyColumnTextBox.Text = item.SubItems[2].Text;
    }

    /// <summary>
    /// Trims both fields and rejects an empty name. The value is written through AddKeyColumn, so
    /// an existing row with the same name is updated in place.
    /// </summary>
    private void ButtonKeyColumnSet_Click(object sender, EventArgs e)
    {
        var keyColumn = new
        {
            Text = keyColumnBox.Text.Trim()
        };

        if (keyColumn.Text.Length == 0)
        {
            ErrorMsgValidation(LocalizedStrings.STDKeyColumnSpecifyName());
            return;
        }

        ListViewItem newItem = AddKeyColumn(keyColumn.Text, null, keyColumnTextBox.Text.Trim());

        // Adds the name to the combo box's drop-down once, compared by exact string.
        if (!keyColumnBox.Items.Cast<object>().Any(cItem => cItem.ToString() == keyColumn.Text))
        {
            keyColumnBox.Items.Add(keyColumn.Text);
        }

        // A new row starts unchecked, so this check only applies when an existing checked row was
        // given a new value, which must be validated again.
        if (newItem.Checked)
        {
            string? invalidMessage = GetInvalidKeyColumnMessage(newItem.SubItems[2].Text);
            if (invalidMessage != null)
            {
                // Raising _isLoading makes InvalidKeyColumnCheck return at once for this
                // programmatic uncheck, so only the message below is shown.
                _isLoading = true;
                newItem.Checked = false;
                _isLoading = false;

                ErrorMsgValidation(string.Format(LocalizedStrings.STDKeyColumnInvalid(), newItem.Text, invalidMessage));
            }
        }

        newItem.Selected = true;
        newItem.EnsureVisible();
    }

    /// <summary>
    /// Removes only the first selected row and clears the value field; the name field keeps its
    /// text.
    /// </summary>
    private void ButtonKeyColumnRemove_Click(object sender, EventArgs e)
    {
        if (columnsListView.SelectedItems.Count == 0) return;

        columnsListView.SelectedItems[0].Remove();
        keyColumnTextBox.Text = string.Empty;
    }

    /// <summary>
    /// A freshly loaded list has no selected row, so the edit fields filled from the selection are
    /// emptied.
    /// </summary>
    private void UpdateItems()
    {
        keyColumnBox.Text = string.Empty;
        keyColumnTextBox.Text = string.Empty;
    }

    /// <summary>
    /// A status shown for the previous table no longer applies once the table name changes.
    /// </summary>
    private void TableNameComboBox_TextChanged(object sender, EventArgs e)
    {
        if (!_isLoading) statusLabel.Text = string.Empty;
    }

    #endregion

    #region Example File Insert

    /// <summary>
    /// The placeholder menu of the example-file inserts is built anew, for the profile now loaded,
    /// on its next showing.
    /// </summary>
    private void BuildExampleFilesContextMenu()
    {
        // Both are cleared together so the next ShowExampleFileInsert builds the menu anew.
        _placeholderMenuBuilder = null;
        _handlerClickHint = null;
    }

    private void LinkLabelHostnameExample_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ShowExampleFileInsert(keyColumnTextBox, helpLinkLabel);
    }

    private void LinkLabelTableNameExample_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ShowExampleFileInsert(commandTextBox, fileLinkLabel);
    }

    /// <summary>
    /// The builder is bound to one text box, so it is rebuilt when none exists or the target
    /// differs. The extraction-rule part is rebuilt on every showing while a profile is loaded, so
    /// it reflects the current example files and rules.
    /// </summary>
    private void ShowExampleFileInsert(TextBox targetTextBox, Control linkLabelHint)
    {
        if (_placeholderMenuBuilder == null || _handlerClickHint != targetTextBox)
        {
            _handlerClickHint = targetTextBox;
            _placeholderMenuBuilder = new PlaceholderMenuBuilder(columnsContextMenu, targetTextBox);
            _placeholderMenuBuilder.FillMenu(Array.Empty<PlaceholderMenuBuilder.MenuSection>());
            _placeholderMenuBuilder.HideItems([
                Strings.MenuOverheadPlaceholders,
                Strings.MenuOverheadLiterals
            ]);
        }

        if (_profile != null)
        {
            _placeholderMenuBuilder.BuildExtractionRuleMenu(new Data
            {
                ExampleFiles = _profile.ExampleFiles,
                ExtractionRules = _profile.ExtractionRules,
            });
        }

        ((ToolStripDropDown) columnsContextMenu).Show(linkLabelHint, 0, linkLabelHint.Height + 1);
    }

    #endregion

    #region Preview

    private void ButtonPreview_Click(object sender, EventArgs e)
    {
        // A preview needs a loaded profile with at least one example file.
        if (_profile == null || _profile.ExampleFiles.Any() == false)
        {
            ErrorMsgValidation(LocalizedStrings.STDPreviewNotPossible());
            return;
        }

        var settings = (TaskSettingsSaveToDatabase) GetTaskSettings();

        // Clamps the selection into the file list: SelectedIndex -1 gives 0, and index 5 with
        // three files gives 2.
        int exampleFileIndex = Math.Max(0, Math.Min(exampleFileBox.SelectedIndex, _profile.ExampleFiles.Count - 1));
        string exampleFile = _profile.ExampleFiles[exampleFileIndex];

        Cursor.Current = Cursors.WaitCursor;

        try
        {
            // A failed read still yields a preview built from an empty result list; any read
            // message is appended to the text below.
            if (!DataReader.TryGetDocumentData(new DataReaderConfig
                {
                    Path = exampleFile,
                    Rules = _profile.ExtractionRules,
                    ReadFirstOfGroupOnly = false,
                    AllowFailedExtractions = true,
                    ProfileId = _profile.General.Id,
                    IsPreview = true
                }, out List<DataExtractionResult>? extractionResults, out string? readMessage))
            {
                extractionResults = [];
            }

            var fileInfo = new PDFShared.Classes.PDFInfo(exampleFile, -1, out _, true);

            var buildContext = new DatabaseCommandBuilder.Context
            {
                ExtractionResults = extractionResults,
                PDFInfo = fileInfo,
                ProcessedDate = DateTime.Now,
                EmptyValuesAsNull = settings.EmptyValuesAsNull
            };

            // Connect to database to get quote identifier
            string invalidColumnsMessage = string.Empty;
            // Stays null when no saved connection opens; the not-saved message is then appended to
            // the preview.
            Func<string, string> quoteIdentifier = null!;

            using (OdbcConnection? connection = OpenSavedSettingsConnection(false))
            {
                if (connection != null)
                {
                    quoteIdentifier = DatabaseAccess.GetQuoteIdentifier(connection);
                }
                else
                {
                    invalidColumnsMessage = LocalizedStrings.STDConnectionNotSaved();
                }

                var builder = new DatabaseCommandBuilder(buildContext, quoteIdentifier);

                string sqlPreview;

                // Only fill-table mode with key columns and duplicate handling other than Insert
                // shows several steps: the existence check, then either the update statement or a
                // localized text, then the insert, each after a localized heading and separated by
                // blank lines.
                if (settings.Mode == TaskSettingsSaveToDatabase.Modes.FillTable &&
                    settings.DuplicateHandling != TaskSettingsSaveToDatabase.DuplicateHandlings.Insert &&
                    settings.HasKeyColumns)
                {
                    var stringLines = new List<string> {
                        LocalizedStrings.LocalizedText022(),
                        builder.BuildExists(settings.TableName, settings.Columns).GetPreviewText() };

                    if (settings.DuplicateHandling == TaskSettingsSaveToDatabase.DuplicateHandlings.Update)
                    {
                        stringLines.Add(LocalizedStrings.LocalizedText032());
                        // When BuildUpdate returns null, a localized text takes the statement's
                        // place.
                        stringLines.Add(builder.BuildUpdate(settings.TableName, settings.Columns)?.GetPreviewText()
                            ?? LocalizedStrings.LocalizedText062());
                    }
                    else
                    {
                        stringLines.Add(LocalizedStrings.LocalizedText04());
                    }

                    stringLines.Add(LocalizedStrings.LocalizedText05());
                    stringLines.Add(builder.Build(settings)!.GetPreviewText());

                    sqlPreview = string.Join(Environment.NewLine + Environment.NewLine, stringLines);
                }
                else
                {
                    sqlPreview = builder.Build(settings)!.GetPreviewText();
                }

                // Read and connection messages are appended after the SQL, each after a blank
                // line.
                if (!string.IsNullOrEmpty(readMessage))
                {
                    sqlPreview += Environment.NewLine + Environment.NewLine + readMessage;
                }

                if (!string.IsNullOrEmpty(invalidColumnsMessage))
                {
                    sqlPreview += Environment.NewLine + Environment.NewLine + invalidColumnsMessage;
                }

                // Show preview
                using var form = new MessageDialog(LocalizedStrings.STDPreviewSqlTitle(), Path.GetFileName(exampleFile), sqlPreview);
                form.ShowDialog(this);
            }
        }
        catch (Exception exception)
        {
            // Any failure while reading, connecting or building is shown as an information
            // message, using the friendly error text for the saved connection.
            MessageBox.Show(
                string.Format(LocalizedStrings.STDPreviewSqlError(),
                    DatabaseAccess.GetFriendlyErrorMessage(exception, settings.Connection)),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }
        finally
        {
            // The wait cursor is reset in finally, so it is cleared after errors too.
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// Shows a message and returns false to guide through validation
    /// </summary>
    private static bool ErrorMsgValidation(string message)
    {
        // Always returns false, so a bool validation method can return this call directly; the
        // handlers here ignore the result.
        MessageBox.Show(message, LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }
    #endregion

    #endregion

    protected override void Dispose(bool disposing)
    {
        // The designer's components container is released only on an explicit dispose, not from a
        // finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
