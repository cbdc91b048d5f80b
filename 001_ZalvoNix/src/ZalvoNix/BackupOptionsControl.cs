/*
 * Edits the backup section of an Options object through checkboxes, numeric fields and a directory
 * text box. Load copies each backup setting into its control and then enables or disables the
 * settings panel to match the create-backups checkbox, and Save copies the controls back. The same
 * enabling rule runs whenever that checkbox changes. The browse button fills the directory box
 * from a folder dialog.
 */
using System.ComponentModel;
using PDFShared.Classes._Options;

namespace ZalvoNix;

public sealed partial class BackupOptionsControl : UserControl, IOptionsControl
{
    #region Constructors

    public BackupOptionsControl()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    public void Save(Options options)
    {
        options.Backup.CreateBackups = createBackupsCheckBox.Checked;
        options.Backup.BackupEveryXHours = backupEveryXHoursCheckBox.Checked;

        // Value is a decimal, and the cast drops any fraction, so 2.7 would be stored as 2.
        options.Backup.HourlyInterval = (int)hourlyIntervalNumericUpDown.Value;

        options.Backup.BackupAfterProfileChanges = backupAfterProfileChangesCheckBox.Checked;

        options.Backup.BackupDirectory = backupDirectoryTextBox.Text;

        options.Backup.MaxNumberOfBackups = (int)maxNumberOfBackupsNumericUpDown.Value;
    }

    public void Load(Options options)
    {
        createBackupsCheckBox.Checked = options.Backup.CreateBackups;
        backupEveryXHoursCheckBox.Checked = options.Backup.BackupEveryXHours;
        // Assigning Value outside the control's Minimum/Maximum throws
        // ArgumentOutOfRangeException, so a stored value out of range stops Load at this point.
        hourlyIntervalNumericUpDown.Value = options.Backup.HourlyInterval;
        backupAfterProfileChangesCheckBox.Checked = options.Backup.BackupAfterProfileChanges;
        backupDirectoryTextBox.Text = options.Backup.BackupDirectory;
        maxNumberOfBackupsNumericUpDown.Value = options.Backup.MaxNumberOfBackups;
        // Setting Checked raises CheckedChanged only when the value actually changes, so without
        // this call an unchanged checkbox would leave the panel's enabled state as it was.
        UpdateControlStates();
    }

    public bool IsValid()
    {
        return true;
    }

    private void UpdateControlStates()
    {
        // Disabling the layout disables every control inside it, so all backup settings follow the
        // master checkbox.
        backupSettingsLayout.Enabled = createBackupsCheckBox.Checked;
    }

    #region Event Handlers

    private void CreateBackupsCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControlStates();
    }

    private void BrowseBackupDirectoryButton_Click(object sender, EventArgs e)
    {
        // The dialog opens at the folder already typed, and cancelling leaves the text box
        // unchanged.
        backupDirectoryBrowserDialog.SelectedPath = backupDirectoryTextBox.Text;

        if (backupDirectoryBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            backupDirectoryTextBox.Text = backupDirectoryBrowserDialog.SelectedPath;
        }
    }

    #endregion Event Handlers

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Methods

    #region Fields

    private IContainer components;
    private TableLayoutPanel backupSettingsLayout;
    private Label headerLabel;
    private CheckBox createBackupsCheckBox;
    private TableLayoutPanel mainLayout;
    private CheckBox backupEveryXHoursCheckBox;
    private NumericUpDown hourlyIntervalNumericUpDown;
    private Label hoursLabel;
    private CheckBox backupAfterProfileChangesCheckBox;
    private TableLayoutPanel backupDirectoryLayout;
    private TextBox backupDirectoryTextBox;
    private Button browseBackupDirectoryButton;
    private Label backupDirectoryLabel;
    private FolderBrowserDialog backupDirectoryBrowserDialog;
    private TableLayoutPanel hourlyIntervalLayout;
    private TableLayoutPanel maxBackupsLayout;
    private Label maxBackupsSuffixLabel;
    private NumericUpDown maxNumberOfBackupsNumericUpDown;
    private Label maxBackupsLabel;

    #endregion Fields
}
