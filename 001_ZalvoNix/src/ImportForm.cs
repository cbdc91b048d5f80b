global using ProfileExecutor = ProfileImportExport;
global using DuplicateResolution = ImportSaveDialogHelper.ImportMode;

using System;
using System.Windows.Forms;

/// <summary>
/// Import of profiles from a file: the user picks what happens to a profile whose name is taken,
/// then the file; ImportSaveDialogHelper reads it (legacy or current format).
/// </summary>
public sealed class ImportForm : Form
{
    private readonly ComboBox modeComboBox = new ComboBox();
    private readonly Button importButton = new Button();
    private readonly Button cancelButton = new Button();
    private readonly string? fileName;

    public ImportForm()
    {
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = false;
        MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;

        modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        modeComboBox.Width = 200;
        foreach (ImportSaveDialogHelper.ImportMode mode in Enum.GetValues(typeof(ImportSaveDialogHelper.ImportMode)))
            modeComboBox.Items.Add(mode);
        modeComboBox.SelectedIndex = 0;

        importButton.Text = "OK";
        importButton.AutoSize = true;
        importButton.Click += ImportButton_Click;
        cancelButton.Text = LocalizedStrings.Cancel();
        cancelButton.AutoSize = true;
        cancelButton.DialogResult = DialogResult.Cancel;
        CancelButton = cancelButton;

        var panel = new FlowLayoutPanel { AutoSize = true, Padding = new Padding(10) };
        panel.Controls.Add(modeComboBox);
        panel.Controls.Add(importButton);
        panel.Controls.Add(cancelButton);
        Controls.Add(panel);
    }

    /// <summary>
    /// The import of the given file (frmZalvoNix imports the profiles file of a package this way).
    /// </summary>
    public ImportForm(string fileName) : this()
    {
        this.fileName = fileName;
    }

    private void ImportButton_Click(object sender, EventArgs e)
    {
        if (fileName != null)
            new ImportSaveDialogHelper().ImportProfile((ImportSaveDialogHelper.ImportMode)modeComboBox.SelectedItem, fileName);
        else
            new ImportSaveDialogHelper().ImportProfileFromDialog((ImportSaveDialogHelper.ImportMode)modeComboBox.SelectedItem);
        DialogResult = DialogResult.OK;
    }
}
