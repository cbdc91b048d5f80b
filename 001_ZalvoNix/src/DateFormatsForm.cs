using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using Properties = ZalvoNix.Properties;

/// <summary>
/// Date list editor form.
/// </summary>
public sealed partial class DateFormatsForm : Form
{
    /// <summary>
    /// Initializes a new instance of the DateFormatsForm class.
    /// </summary>
    public DateFormatsForm()
    {
        InitializeComponent();
        _editButton.Enabled = _deleteButton.Enabled = false;
    }

    /// <summary>
    /// Initializes the form with a list of date format lists and default ID.
    /// </summary>
    public void ShowFormats(DateFormatLists _dateFormatLists, Guid _defaultID)
    {
        LoadLayoutsFromModel(_dateFormatLists);
        UpdateAllLayoutsInListView();
        SelectDefaultInListView(_defaultID);
    }

    /// <summary>
    /// Loads date format lists into the ListView.
    /// </summary>
    private void LoadLayoutsFromModel(DateFormatLists _dateFormatLists)
    {
        // Clearing the rows deselects the old selection and raises the selection events while the
        // items still exist; the rows added afterwards are shown in one repaint between
        // BeginUpdate and EndUpdate.
        _listLayoutControl.Items.Clear();
        _listLayoutControl.BeginUpdate();
        _dateFormatLists.Items.ForEach(_layout => AddItemToListView(_layout));
        _listLayoutControl.EndUpdate();
        if (_listLayoutControl.Items.Count > 0)
        {
            // Selecting the first row fills the pattern box and the preview; ShowFormats then
            // moves the selection to the default list if one is found.
            _listLayoutControl.Items[0].Selected = true;
        }
    }

    /// <summary>
    /// Gets the date format lists from the ListView.
    /// </summary>
    public void CollectFormats(DateFormatLists _dataModel)
    {
        // The result follows row order, so lists added here are appended after the loaded ones.
        _dataModel.Items = _listLayoutControl.Items.Cast<ListViewItem>().ToList().Select(_item => (DateFormatList)_item.Tag).ToList();
    }

    /// <summary>
    /// Selects the list in the ListView based on the ID.
    /// </summary>
    private void SelectDefaultInListView(Guid _id)
    {
        foreach (ListViewItem _item in _listLayoutControl.Items)
        {
            if (((DateFormatList)_item.Tag).Id == _id)
            {
                _item.Selected = true;
                return;
            }
        }
    }

    /// <summary>
    /// Handles the SelectedIndexChanged event of the list ListView control.
    /// </summary>
    private void ListView_SelectedIndexChanged(object _sender, EventArgs _e)
    {
        if (!TryGetSelected(out DateFormatList _item))
        {
            _linesControl.Clear();
            return;
        }
        // TextChanged is detached while the stored lines are loaded, so that filling the box does
        // not write the filtered lines back over the list's Items as if the user had typed them.
        _linesControl.TextChanged -= TextBox_TextChanged;
        // Blank and whitespace-only entries are dropped for display only; the list keeps them
        // until the text is edited.
        _linesControl.Lines = _item.Items.Where(_line => !string.IsNullOrWhiteSpace(_line)).ToArray();
        _linesControl.TextChanged += TextBox_TextChanged;
        BindListPreview();
        _defaultCheckBox.Checked = _item.IsDefault;
    }

    /// <summary>
    /// Handles the ItemSelectionChanged event of the list ListView control.
    /// </summary>
    private void ListView_ItemSelectionChanged(object _sender, ListViewItemSelectionChangedEventArgs _e) => _editButton.Enabled = _deleteButton.Enabled = _listLayoutControl.SelectedItems.Count > 0;

    /// <summary>
    /// Handles the MouseDoubleClick event of the list ListView control.
    /// </summary>
    private void ListView_MouseDoubleClick(object _sender, MouseEventArgs _e)
    {
        if (_listLayoutControl.GetItemAt(_e.X, _e.Y) is not null)
        {
            EditSelectedItem();
        }
    }

    /// <summary>
    /// Attempts to get the selected date format list from the ListView.
    /// </summary>
    private bool TryGetSelected(out DateFormatList _layout)
    {
        // Items without a Tag would give null here and are treated as no selection.
        _layout = _listLayoutControl.SelectedItems.Count > 0 ? (DateFormatList)_listLayoutControl.SelectedItems[0].Tag : null;
        return _layout is not null;
    }

    /// <summary>
    /// Handles the TextChanged event of the lines TextBox control.
    /// </summary>
    private void TextBox_TextChanged(object _sender, EventArgs _e)
    {
        if (TryGetSelected(out DateFormatList _item))
        {
            // Every line is copied back as typed, blank lines included, so the model can hold
            // empty entries that the next load hides.
            _item.Items = _linesControl.Lines.ToList();
        }
        BindListPreview();
    }

    /// <summary>
    /// Handles the Click event of the Add Button.
    /// </summary>
    private void AddButton_Click(object _sender, EventArgs _e)
    {
        DateFormatList _layout = new DateFormatList();
        // The row is tagged with its model object; the rest of the form reads lists back only
        // through Tag.
        _listLayoutControl.Items.Add(_layout.Name).Tag = _layout;
        _listLayoutControl.Items[_listLayoutControl.Items.Count - 1].Selected = true;
    }

    /// <summary>
    /// Handles the Click event of the Edit Button.
    /// </summary>
    private void EditButton_Click(object _sender, EventArgs _e) => EditSelectedItem();

    /// <summary>
    /// Edits the selected item in the ListView.
    /// </summary>
    private void EditSelectedItem()
    {
        if (!TryGetSelected(out DateFormatList _item))
        {
            return;
        }
        InputForm _popup = new InputForm();
        _popup.SetValue(_item.Name);
        using (InputForm _dialog = _popup)
        {
            if (_dialog.ShowDialog() == DialogResult.OK)
            {
                _item.Name = _dialog.GetValue();
                // Rows are looked up again so that a default list keeps its suffix after renaming.
                UpdateLayoutInListView(_listLayoutControl.SelectedItems[0], _item);
            }
        }
    }

    /// <summary>
    /// Handles the Click event of the Delete button.
    /// </summary>
    private void DeleteButton_Click(object _sender, EventArgs _e)
    {
        int _index = _listLayoutControl.SelectedItems.Count > 0 ? _listLayoutControl.SelectedItems[0].Index : -1;
        if (_listLayoutControl.SelectedItems.Count > 0)
        {
            _listLayoutControl.SelectedItems[0].Remove();
        }
        // The selection moves to the row that took the deleted one's place, or to the row before
        // it when the last row was removed; for example, deleting index 2 of 3 rows selects index
        // 1.
        while (_index >= 0)
        {
            if (_index < _listLayoutControl.Items.Count)
            {
                _listLayoutControl.Items[_index].Selected = true;
                break;
            }
            _index--;
        }
    }

    /// <summary>
    /// Handles the SizeChanged event of the LayoutPanel control.
    /// </summary>
    private void LayoutPanel_SizeChanged(object _sender, EventArgs _e) => _listLayoutControl.Columns[0].Width = _listLayoutControl.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;

    /// <summary>
    /// Handles the CheckedChanged event of the default CheckBox control.
    /// </summary>
    private void DefaultCheckBox_CheckedChanged(object _sender, EventArgs _e)
    {
        // Only a change made while the checkbox has focus counts, so that setting Checked from
        // code on a new selection does not clear the default of every other list.
        if (!_defaultCheckBox.Focused || !TryGetSelected(out DateFormatList _layout))
        {
            return;
        }
        // At most one list may be default: all are cleared first, and unchecking leaves none
        // marked.
        foreach (ListViewItem _item in _listLayoutControl.Items)
        {
            ((DateFormatList)_item.Tag).IsDefault = false;
        }
        _layout.IsDefault = _defaultCheckBox.Checked;
        // Every row is redrawn because the previous default may sit in any row and must lose its
        // suffix.
        UpdateAllLayoutsInListView();
    }

    /// <summary>
    /// Updates all date format lists in the ListView.
    /// </summary>
    private void UpdateAllLayoutsInListView()
    {
        foreach (ListViewItem _item in _listLayoutControl.Items)
        {
            DateFormatList _dateFormatList = (DateFormatList)_item.Tag;
            UpdateLayoutInListView(_item, _dateFormatList);
        }
    }

    /// <summary>
    /// Updates the specified date format list in the ListView.
    /// </summary>
    private static void UpdateLayoutInListView(ListViewItem _listViewItem, DateFormatList _dateFormatList) => _listViewItem.Text = _dateFormatList.IsDefault ? _dateFormatList.Name + Properties.Resources.StartingDefaultPostfix + LocalizedStrings.DefaultName() + Properties.Resources.ClosingDefaultPostfix : _dateFormatList.Name;

    /// <summary>
    /// Shows each entered pattern together with its generated regex in the preview.
    /// </summary>
    private void BindListPreview()
    {
        List<string> _linesPreview = [];
        foreach (string _pattern in _linesControl.Lines.Where(_previewPattern => !string.IsNullOrWhiteSpace(_previewPattern)))
        {
            // Each pattern is followed by its regex and a blank line, keeping the entries apart in
            // the preview.
            string _preview = _pattern + Environment.NewLine + DateRegexBuilder.Instance.GetDateRegexForPreview(_pattern) + Environment.NewLine;
            _linesPreview.Add(_preview);
        }
        _previewControl.Lines = _linesPreview.ToArray();
    }

    /// <summary>
    /// Add item to the ListView.
    /// </summary>
    private void AddItemToListView(DateFormatList _itemToAdd) => _listLayoutControl.Items.Add(_itemToAdd.Name).Tag = _itemToAdd;
}
