/*
 * A user control where the user picks which kinds of dates to search for, and which saved list of
 * custom formats to use, and sees a preview of that list's patterns. DateSettings is how a caller
 * reads and writes the choices: assigning it fills the combo box, restores the choices and turns
 * on notification and preview. Until the first assignment isLoading stays true, so no
 * FormatChanged call and no preview happen. The edit button opens a dialog that changes the shared
 * formatLists object, saves it and rebinds the combo box.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class DateFormatEditor2 : UserControl
{
    private EventHandler formatChanged;
    /// <summary>
    /// Starts true so that changes made while building the control notify nobody; only the
    /// DateSettings setter clears it.
    /// </summary>
    private bool isLoading = true;

    private DateFormatLists formatLists = DateFormatLists.Load();

    public DateFormatEditor2()
    {
        InitializeComponent();
        // The month/year caption is treated as a format string only when it contains this marker,
        // and the current date, formatted with a resource pattern, is then filled in.
        if (monthYearCheckBox.Text.Contains(
            ResourceStrings.Get(25168306)))
        {
            monthYearCheckBox.Text = string.Format(monthYearCheckBox.Text,
                DateTime.Now.ToString(ResourceStrings.Get(25168296)));
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateData DateSettings
    {
        get
        {
            // In the designer, a default DateData is returned instead of one read from the
            // controls.
            if (DesignMode)
            {
                return new DateData();
            }

            return new DateData
            {
                SearchForAnyDateFormat = anyFormatCheckBox.Checked,
                SearchForLocaleDateFormat = localeFormatCheckBox.Checked,
                SearchForCustomDateFormat = customFormatCheckBox.Checked,
                SearchForMonthYearFormat = monthYearCheckBox.Checked,
                FormatListId = (Guid)(formatListComboBox.SelectedValue is Guid
                    ? (Guid)formatListComboBox.SelectedValue
                    : Guid.Empty)
            };
        }
        set
        {
            // Setting the check boxes below fires their CheckedChanged handlers; the flag keeps
            // those from raising FormatChanged for each one.
            isLoading = true;
            LoadFormatLists();
            anyFormatCheckBox.Checked = value.SearchForAnyDateFormat;
            localeFormatCheckBox.Checked = value.SearchForLocaleDateFormat;
            customFormatCheckBox.Checked = value.SearchForCustomDateFormat;
            monthYearCheckBox.Checked = value.SearchForMonthYearFormat;
            if (value.FormatListId != Guid.Empty)
            {
                SelectFormatList(value.FormatListId);
            }
            else
            {
                SelectDefaultFormatList();
            }
            // The flag is cleared before UpdatePreview, because that method does nothing while it
            // is set.
            isLoading = false;
            UpdatePreview();
        }
    }

    /// <summary>
    /// This is a single delegate slot, not an event, so assigning it replaces any earlier handler.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler FormatChanged
    {
        get { return formatChanged; }
        set { formatChanged = value; }
    }

    private void editFormatsButton_Click(object sender, EventArgs e)
    {
        using (var form = new DateFormatsForm())
        {
            form.ShowFormats(formatLists,
                (Guid)(formatListComboBox.SelectedValue is Guid
                    ? (Guid)formatListComboBox.SelectedValue
                    : Guid.Empty));
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Changes are written into formatLists, saved, and rebound, and the regex cache
                // used by the preview is then reset.
                form.CollectFormats(formatLists);
                formatLists.Save();
                RefreshFormatLists();
                DateRegexBuilder.Instance.ResetCache();
            }
        }
    }

    private void customFormatCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // The list and preview panel is enabled only while custom formats are on; this runs even
        // while loading.
        customFormatPanel.Enabled = customFormatCheckBox.Checked;
        RaiseFormatChanged();
    }

    private void localeFormatCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        RaiseFormatChanged();
    }

    private void anyFormatCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        RaiseFormatChanged();
    }

    private void monthYearCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        RaiseFormatChanged();
    }

    private void formatListComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!isLoading)
        {
            UpdatePreview();
        }

        RaiseFormatChanged();
    }

    private void RefreshFormatLists()
    {
        // The current selection is remembered so it can be picked again after the rebind; a list
        // the dialog removed is not found, and the selection is left as the rebind set it.
        var id = Guid.Empty;
        if (formatListComboBox.SelectedValue is Guid)
        {
            id = (Guid)formatListComboBox.SelectedValue;
        }

        LoadFormatLists();

        if (id != Guid.Empty)
        {
            SelectFormatList(id);
        }
        else
        {
            formatListComboBox.SelectedIndex = -1;
        }
    }

    private void LoadFormatLists()
    {
        // Items cannot be added while DataSource is set, so the binding is dropped first and set
        // to a list of the items afterwards.
        if (formatListComboBox.DataSource != null)
        {
            formatListComboBox.DataSource = null;
        }

        foreach (var formatList in formatLists.Items)
        {
            // Each entry is a KeyValuePair, so DisplayMember "Value" shows the list name and
            // ValueMember "Key" makes SelectedValue the list's Guid.
            formatListComboBox.Items.Add(new KeyValuePair<Guid, string>(formatList.Id, formatList.Name));
        }

        formatListComboBox.DisplayMember = "Value";
        formatListComboBox.ValueMember = "Key";
        formatListComboBox.DataSource = formatListComboBox.Items.Cast<object>().ToList();
    }

    private void SelectDefaultFormatList()
    {
        // The lists are loaded again here instead of read from formatLists, and the first one
        // flagged IsDefault wins; with none, the selection is cleared and the getter reports
        // Guid.Empty.
        var defaultList = DateFormatLists.Load().Items.FirstOrDefault(list => list.IsDefault);
        if (defaultList != null)
        {
            SelectFormatList(defaultList.Id);
        }
        else
        {
            formatListComboBox.SelectedIndex = -1;
        }
    }

    private void SelectFormatList(Guid id)
    {
        // This is a linear scan where the first matching id is selected; with no match the
        // selection stays as it was.
        for (var index = 0; index < formatListComboBox.Items.Count; index++)
        {
            if (formatListComboBox.Items[index] is KeyValuePair<Guid, string>)
            {
                var item = (KeyValuePair<Guid, string>)formatListComboBox.Items[index];
                if (item.Key == id)
                {
                    formatListComboBox.SelectedIndex = index;
                    break;
                }
            }
        }
    }

    private void UpdatePreview()
    {
        if (!isLoading)
        {
            if (formatListComboBox.SelectedValue is Guid)
            {
                var id = (Guid)formatListComboBox.SelectedValue;
                var formatList = formatLists.Items.FirstOrDefault(list => list.Id == id);
                if (formatList != null)
                {
                    var lines = new List<string>();
                    // Blank entries are skipped, so a list of three formats, one of them
                    // whitespace, gives two preview lines, each the format, a separator, its regex
                    // and a closing string.
                    foreach (var format in formatList.Items.Where(item => !string.IsNullOrWhiteSpace(item)))
                    {
                        var line = format + ResourceStrings.Get(25168280) + DateRegexBuilder.Instance.GetDateRegexForPreview(format) + ResourceStrings.Get(25168267);
                        lines.Add(line);
                    }

                    previewTextBox.Lines = lines.ToArray();
                    return;
                }
            }
        }

        // Every other path, such as loading, no selection or an id not in formatLists, ends with
        // an empty preview.
        previewTextBox.Text = string.Empty;
    }

    private void RaiseFormatChanged()
    {
        if (!isLoading)
        {
            FormatChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
