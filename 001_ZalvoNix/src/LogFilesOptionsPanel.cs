/*
 * Shows the log file settings in a WinForms panel and copies them between an Options object and
 * the controls. The constructor fills the three drop-downs with label/value pairs, which must
 * happen before Load, because Load and Save cast each item back to those exact pair types. Load
 * selects items by matching their values, then syncs which controls are enabled. Save writes
 * values back, and the Enabled check box decides whether the other inputs can be edited.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PDFShared.Classes._Options;
using System.Collections.Generic;
using PDFShared.Classes;

public sealed partial class LogFilesOptionsPanel : UserControl, IOptionsPanel
{
    public LogFilesOptionsPanel()
    {
        InitializeComponent();
        PopulateComboBoxes();
        
        // When the directory box is empty, it shows the directory a default OptionsLogFiles
        // instance would resolve to. The typed text, even if empty, is what Save stores.
        textBoxDirectory.PlaceholderText = new OptionsLogFiles().GetEffectiveDirectory();
    }

    private void PopulateComboBoxes()
    {
        // Populate format combobox
        comboBoxFormat.Items.Clear();
        // Each item pairs a localized label with an enum value. DisplayMember "Key" shows the
        // label, and Load matches on the Value. The order of Add calls sets the order in the list.
        comboBoxFormat.Items.Add(new KeyValuePair<string, OptionsLogFiles.LogFormats>(LocalizedStrings.LogFormatCsv(), OptionsLogFiles.LogFormats.Compact));
        comboBoxFormat.Items.Add(new KeyValuePair<string, OptionsLogFiles.LogFormats>(LocalizedStrings.LogFormatJson(), OptionsLogFiles.LogFormats.Expanded));
        comboBoxFormat.Items.Add(new KeyValuePair<string, OptionsLogFiles.LogFormats>(LocalizedStrings.LogFormatSyslog(), OptionsLogFiles.LogFormats.TaskLevel));
        comboBoxFormat.DisplayMember = "Key";
        comboBoxFormat.ValueMember = "Value";

        // Populate delimiter combobox
        comboBoxDelimiter.Items.Clear();
        // Delimiter values are strings from the string table, so Load selects an item by string
        // equality with the stored delimiter.
        comboBoxDelimiter.Items.Add(new KeyValuePair<string, string>(LocalizedStrings.DelimiterSemicolon(), StringTable.Get(25405688)));
        comboBoxDelimiter.Items.Add(new KeyValuePair<string, string>(LocalizedStrings.DelimiterComma(), StringTable.Get(25299462)));
        comboBoxDelimiter.Items.Add(new KeyValuePair<string, string>(LocalizedStrings.DelimiterTab(), StringTable.Get(25405680)));
        comboBoxDelimiter.DisplayMember = "Key";
        comboBoxDelimiter.ValueMember = "Value";

        // Populate encoding combobox
        comboBoxEncoding.Items.Clear();
        EncodingUtils.EncodingTypes[] encodings = {
            EncodingUtils.EncodingTypes.UTF8,
            EncodingUtils.EncodingTypes.UTF8WithBOM,
            EncodingUtils.EncodingTypes.UTF16LE,
            EncodingUtils.EncodingTypes.ANSI
        };
        // Each item's label comes from GetEncodingDescription for that encoding.
        foreach (EncodingUtils.EncodingTypes encoding in encodings)
        {
            comboBoxEncoding.Items.Add(new KeyValuePair<string, EncodingUtils.EncodingTypes>(
                EncodingUtils.GetEncodingDescription(encoding), encoding));
        }
        comboBoxEncoding.DisplayMember = "Key";
        comboBoxEncoding.ValueMember = "Value";
    }

    public void Load(Options options)
    {
        checkBoxEnabled.Checked = options.LogFiles.Enabled;

        // Selects the first item whose value equals the stored format. If none matches, the
        // selection stays as it was (none on first load), and Save then leaves the stored format
        // unchanged.
        for (int d = 0; d < comboBoxFormat.Items.Count; d++)
        {
            if (((KeyValuePair<string, OptionsLogFiles.LogFormats>)comboBoxFormat.Items[d]).Value == options.LogFiles.Format)
            {
                comboBoxFormat.SelectedIndex = d;
                break;
            }
        }

        textBoxDirectory.Text = options.LogFiles.Directory;

        for (int f = 0; f < comboBoxDelimiter.Items.Count; f++)
        {
            if (((KeyValuePair<string, string>)comboBoxDelimiter.Items[f]).Value == options.LogFiles.Delimiter)
            {
                comboBoxDelimiter.SelectedIndex = f;
                break;
            }
        }

        for (int h = 0; h < comboBoxEncoding.Items.Count; h++)
        {
            if (((KeyValuePair<string, EncodingUtils.EncodingTypes>)comboBoxEncoding.Items[h]).Value == options.LogFiles.Encoding)
            {
                comboBoxEncoding.SelectedIndex = h;
                break;
            }
        }

        // NumericUpDown throws ArgumentOutOfRangeException for values outside its designer range
        // of 1 to 365, so a stored retention of 0 or 400 fails here.
        numericRetention.Value = options.LogFiles.RetentionPeriod;
        // Called directly because assigning Checked its current value raises no CheckedChanged.
        // Without this, a panel loaded with logging off could keep its inputs enabled.
        UpdateControlStates();
    }

    public void Save(Options options)
    {
        options.LogFiles.Enabled = checkBoxEnabled.Checked;

        // With nothing selected, the pattern match fails and the previous format is kept rather
        // than overwritten.
        if (comboBoxFormat.SelectedItem is KeyValuePair<string, OptionsLogFiles.LogFormats> formatItem)
        {
            options.LogFiles.Format = formatItem.Value;
        }

        options.LogFiles.Directory = textBoxDirectory.Text;

        if (comboBoxDelimiter.SelectedItem is KeyValuePair<string, string> delimiterItem)
        {
            options.LogFiles.Delimiter = delimiterItem.Value;
        }

        if (comboBoxEncoding.SelectedItem is KeyValuePair<string, EncodingUtils.EncodingTypes> encodingItem)
        {
            options.LogFiles.Encoding = encodingItem.Value;
        }

        // The spinner has no decimal places set, so the value is a whole number and the cast loses
        // nothing.
        options.LogFiles.RetentionPeriod = (int)numericRetention.Value;
    }

    public bool IsValid()
    {
        return true;
    }

    private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void UpdateControlStates()
    {
        bool enabled = checkBoxEnabled.Checked;
        comboBoxFormat.Enabled = enabled;
        textBoxDirectory.Enabled = enabled;
        buttonBrowse.Enabled = enabled;
        comboBoxDelimiter.Enabled = enabled;
        comboBoxEncoding.Enabled = enabled;
    }

    private void buttonBrowse_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            // The dialog opens at the current path. If the user cancels, the text box is left
            // unchanged.
            dialog.SelectedPath = textBoxDirectory.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxDirectory.Text = dialog.SelectedPath;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components holds designer-created components and is disposed only on an explicit
        // Dispose, not from the finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
