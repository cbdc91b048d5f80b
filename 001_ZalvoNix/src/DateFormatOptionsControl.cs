/*
 * A user control for date search settings: three check boxes and a choice among stored date format
 * lists, with a read-only preview that shows each format of the chosen list beside its regex.
 * SetDateData loads saved settings into the controls and GetDateData reads them back as a
 * DateData. While the loading flag is set, control events neither call the stored change handler
 * nor rebuild the preview. The edit button opens a modal editor over the cached lists; on OK the
 * lists are saved, the combo box is refreshed and the regex cache is reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class DateFormatOptionsControl : UserControl
{
    // Store the event handler you've been given
    private EventHandler _onDateSettingsChanged;

    /// <summary>
    /// Starts true and is cleared only at the end of SetDateData, so changes made before the first
    /// SetDateData call never reach the handler.
    /// </summary>
    private bool _isLoadingLastSetting = true;

    /// <summary>
    /// Loaded once when the control is built; the editor dialog writes into this same object before
    /// it is saved.
    /// </summary>
    private DateFormatLists _allDateFormatLists = DateFormatLists.Load();

    public DateFormatOptionsControl()
    {
        this.InitializeComponent();
    }

    public DateData GetDateData()
    {
        // In the designer there are no stored lists to read, so a default DateData is returned.
        if (this.DesignMode)
        {
            // Handle being loaded in the designer
            return new DateData();
        }

        var data = new DateData
        {
            SearchForAnyDateFormat = this.searchForAnyDateCheckBox.Checked,
            SearchForLocaleDateFormat = this.searchForLocaleCheckBox.Checked,
            SearchForCustomDateFormat = this.searchForCustomsCheckBox.Checked,
            FormatListId = this.dateFormatFilesComboBox.SelectedValue is Guid id ? id : Guid.Empty,
        };

        return data;
    }

    public void SetDateData(DateData dateData)
    {
        // Set first because each assignment below can fire a CheckedChanged or
        // SelectedIndexChanged handler; with the flag set these neither notify nor rebuild the
        // preview, which is done once at the end.
        _isLoadingLastSetting = true;

        // Ensure we're up to date with the latest sets
        this.PopulateSelectFileComboBox();

        this.searchForAnyDateCheckBox.Checked = dateData.SearchForAnyDateFormat;
        this.searchForLocaleCheckBox.Checked = dateData.SearchForLocaleDateFormat;
        this.searchForCustomsCheckBox.Checked = dateData.SearchForCustomDateFormat;
        // An empty id means no saved choice, so the list marked as default is selected instead.
        if (dateData.FormatListId != Guid.Empty)
            this.SelectItemInFileComboBox(dateData.FormatListId);
        else
            this.SelectDefaultItemInFileComboBox();

        _isLoadingLastSetting = false;
        this.RefreshRegexTextBox();
    }

    public EventHandler GetChangedHandler()
    {
        return _onDateSettingsChanged;
    }

    // Redirect the OnChanged Event to our stored event handler
    public void SetOnDateSettingsChanged(EventHandler onListChanged)
    {
        // One handler is held, not a multicast event; each call replaces the previous one.
        _onDateSettingsChanged = onListChanged;
    }

    private void editDatesButton_Click(object sender, EventArgs e)
    {
        using (var editWindow = new DateFormatEditorDialog())
        {
            // Hand the lists and the current selection over to the editor
            editWindow.SetLists(_allDateFormatLists, this.dateFormatFilesComboBox.SelectedValue is Guid g ? g : Guid.Empty);

            // Cancel discards the editor's changes; only OK copies them back, saves them and
            // clears the cached regexes so previews use the edited formats.
            if (editWindow.ShowDialog() == DialogResult.OK)
            {
                // Save the changes to the local lists cache
                editWindow.GetLists(_allDateFormatLists);

                // Save the lists out to the appropriate files
                _allDateFormatLists.Save();

                // Refresh things
                this.RefreshSelectFileComboBox();
                DateRegexBuilder.Instance.ResetCache();
            }
        }
    }

    private void searchForCustomsCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // The custom list section is disabled while custom formats are not searched.
        this.customFormatsTableLayout.Enabled = this.searchForCustomsCheckBox.Checked;
        this.IsChanged();
    }

    private void searchForAnyDateCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        this.IsChanged();
    }

    private void searchForLocaleCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        this.IsChanged();
    }

    private void dateFormatFilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // During SetDateData the preview is skipped; SetDateData refreshes it once after loading.
        if (!_isLoadingLastSetting)
        {
            this.RefreshRegexTextBox();
        }
        this.IsChanged();
    }

    private void RefreshSelectFileComboBox()
    {
        // The selected id is remembered so the same list is reselected after the items are
        // rebuilt; with no selection the box is left with none.
        var startingId = Guid.Empty;
        //  Put the valuemember into startingId
        if (this.dateFormatFilesComboBox.SelectedValue is Guid selectedValue)
        {
            startingId = selectedValue;
        }

        this.PopulateSelectFileComboBox();

        if (startingId != Guid.Empty)
        {
            this.SelectItemInFileComboBox(startingId);
        }
        else
        {
            this.dateFormatFilesComboBox.SelectedIndex = -1;
        }
    }

    /// <summary>
    /// WinForms does not let Items be changed while DataSource is set, so binding is removed, the
    /// Id/Name pairs are added, and a copy of them is bound so that SelectedValue yields the Guid
    /// Key.
    /// </summary>
    private void PopulateSelectFileComboBox()
    {
        // Clear out the data source so we're not bound to the previous list 
        if (this.dateFormatFilesComboBox.DataSource != null)
            this.dateFormatFilesComboBox.DataSource = null;

        foreach (DateFormatList fl in _allDateFormatLists.Items)
            this.dateFormatFilesComboBox.Items.Add(new KeyValuePair<Guid, string>(fl.Id, fl.Name));

        this.dateFormatFilesComboBox.DisplayMember = nameof(KeyValuePair<Guid, string>.Value);
        this.dateFormatFilesComboBox.ValueMember = nameof(KeyValuePair<Guid, string>.Key);

        this.dateFormatFilesComboBox.DataSource = this.dateFormatFilesComboBox.Items.Cast<object>().ToList();
    }

    private void SelectDefaultItemInFileComboBox()
    {
        // Reads the lists from storage again rather than from the cache; the first list flagged
        // IsDefault wins, and with none the selection is cleared.
        var defaultFileItem = DateFormatLists.Load().Items.FirstOrDefault(fl => fl.IsDefault == true);
        if (defaultFileItem != null)
            this.SelectItemInFileComboBox(defaultFileItem.Id);
        else
            this.dateFormatFilesComboBox.SelectedIndex = -1;
    }

    private void SelectItemInFileComboBox(Guid valueMemberGuid)
    {
        // The first item whose Key matches is selected; an id that is not found leaves the current
        // selection unchanged.
        for (int i = 0; i < this.dateFormatFilesComboBox.Items.Count; i++)
        {
            var dynamicItem = this.dateFormatFilesComboBox.Items[i];
            if (dynamicItem is KeyValuePair<Guid, string> item && item.Key == valueMemberGuid)
            {
                this.dateFormatFilesComboBox.SelectedIndex = i;
                break;
            }
        }
    }

    private void RefreshRegexTextBox()
    {
        if (_isLoadingLastSetting || !(this.dateFormatFilesComboBox.SelectedValue is Guid selectedGuid))
        {
            this.regexTextBox.Text = string.Empty;
            return;
        }
        var selectedFormatList = _allDateFormatLists.Items.FirstOrDefault(fl => fl.Id == selectedGuid);
        if (selectedFormatList == null)
        {
            this.regexTextBox.Text = string.Empty;
            return;
        }
        // Blank entries are skipped; each remaining format becomes one line of the form format,
        // then " -> ", then its preview regex.
        var dateList = selectedFormatList.Items.Where(i => !string.IsNullOrWhiteSpace(i));
        var dateCheckList = new System.Collections.Generic.List<string>();
        foreach (var date in dateList)
        {
            string toAdd = date + " -> " + DateRegexBuilder.Instance.GetDateRegexForPreview(date);

            dateCheckList.Add(toAdd);
        }
        this.regexTextBox.Lines = dateCheckList.ToArray();
    }

    private void IsChanged()
    {
        if (!_isLoadingLastSetting)
        {
            // The handler may never have been set, hence the null check.
            this.GetChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }
}
