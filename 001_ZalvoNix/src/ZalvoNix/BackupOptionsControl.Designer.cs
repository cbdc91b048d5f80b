using System.ComponentModel;

namespace ZalvoNix;

public sealed partial class BackupOptionsControl
{
    #region Methods

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(BackupOptionsControl));
        backupSettingsLayout = new TableLayoutPanel();
        backupDirectoryLayout = new TableLayoutPanel();
        backupDirectoryTextBox = new TextBox();
        browseBackupDirectoryButton = new Button();
        backupAfterProfileChangesCheckBox = new CheckBox();
        backupDirectoryLabel = new Label();
        maxBackupsLayout = new TableLayoutPanel();
        maxBackupsSuffixLabel = new Label();
        maxNumberOfBackupsNumericUpDown = new NumericUpDown();
        maxBackupsLabel = new Label();
        hourlyIntervalLayout = new TableLayoutPanel();
        hoursLabel = new Label();
        hourlyIntervalNumericUpDown = new NumericUpDown();
        backupEveryXHoursCheckBox = new CheckBox();
        headerLabel = new Label();
        createBackupsCheckBox = new CheckBox();
        mainLayout = new TableLayoutPanel();
        backupDirectoryBrowserDialog = new FolderBrowserDialog();
        backupSettingsLayout.SuspendLayout();
        backupDirectoryLayout.SuspendLayout();
        maxBackupsLayout.SuspendLayout();
        ((ISupportInitialize)maxNumberOfBackupsNumericUpDown).BeginInit();
        hourlyIntervalLayout.SuspendLayout();
        ((ISupportInitialize)hourlyIntervalNumericUpDown).BeginInit();
        mainLayout.SuspendLayout();
        SuspendLayout();
        //
        // backupSettingsLayout
        //
        resources.ApplyResources(backupSettingsLayout, StringTable.Get(25409624));
        backupSettingsLayout.Controls.Add(backupDirectoryLayout, 0, 4);
        backupSettingsLayout.Controls.Add(backupAfterProfileChangesCheckBox, 0, 1);
        backupSettingsLayout.Controls.Add(backupDirectoryLabel, 0, 3);
        backupSettingsLayout.Controls.Add(maxBackupsLayout, 0, 5);
        backupSettingsLayout.Controls.Add(hourlyIntervalLayout, 0, 0);
        backupSettingsLayout.Name = StringTable.Get(25409624);
        //
        // backupDirectoryLayout
        //
        resources.ApplyResources(backupDirectoryLayout, StringTable.Get(25409605));
        backupDirectoryLayout.Controls.Add(backupDirectoryTextBox, 0, 0);
        backupDirectoryLayout.Controls.Add(browseBackupDirectoryButton, 1, 0);
        backupDirectoryLayout.Name = StringTable.Get(25409605);
        //
        // backupDirectoryTextBox
        //
        resources.ApplyResources(backupDirectoryTextBox, StringTable.Get(25409965));
        backupDirectoryTextBox.Name = StringTable.Get(25409965);
        //
        // browseBackupDirectoryButton
        //
        resources.ApplyResources(browseBackupDirectoryButton, StringTable.Get(25409940));
        browseBackupDirectoryButton.Name = StringTable.Get(25409940);
        browseBackupDirectoryButton.UseVisualStyleBackColor = true;
        browseBackupDirectoryButton.Click += BrowseBackupDirectoryButton_Click;
        //
        // backupAfterProfileChangesCheckBox
        //
        resources.ApplyResources(backupAfterProfileChangesCheckBox, StringTable.Get(25410036));
        backupAfterProfileChangesCheckBox.Name = StringTable.Get(25410036);
        backupAfterProfileChangesCheckBox.UseVisualStyleBackColor = true;
        //
        // backupDirectoryLabel
        //
        resources.ApplyResources(backupDirectoryLabel, StringTable.Get(25356051));
        backupDirectoryLabel.Name = StringTable.Get(25356051);
        //
        // maxBackupsLayout
        //
        resources.ApplyResources(maxBackupsLayout, StringTable.Get(25368598));
        maxBackupsLayout.Controls.Add(maxBackupsSuffixLabel, 2, 0);
        maxBackupsLayout.Controls.Add(maxNumberOfBackupsNumericUpDown, 1, 0);
        maxBackupsLayout.Controls.Add(maxBackupsLabel, 0, 0);
        maxBackupsLayout.Name = StringTable.Get(25368598);
        //
        // maxBackupsSuffixLabel
        //
        resources.ApplyResources(maxBackupsSuffixLabel, StringTable.Get(25356110));
        maxBackupsSuffixLabel.Name = StringTable.Get(25356110);
        //
        // maxNumberOfBackupsNumericUpDown
        //
        resources.ApplyResources(maxNumberOfBackupsNumericUpDown, StringTable.Get(25410007));
        maxNumberOfBackupsNumericUpDown.Name = StringTable.Get(25410007);
        //
        // maxBackupsLabel
        //
        resources.ApplyResources(maxBackupsLabel, StringTable.Get(25356151));
        maxBackupsLabel.Name = StringTable.Get(25356151);
        //
        // hourlyIntervalLayout
        //
        resources.ApplyResources(hourlyIntervalLayout, StringTable.Get(25370320));
        hourlyIntervalLayout.Controls.Add(hoursLabel, 2, 0);
        hourlyIntervalLayout.Controls.Add(hourlyIntervalNumericUpDown, 1, 0);
        hourlyIntervalLayout.Controls.Add(backupEveryXHoursCheckBox, 0, 0);
        hourlyIntervalLayout.Name = StringTable.Get(25370320);
        //
        // hoursLabel
        //
        resources.ApplyResources(hoursLabel, StringTable.Get(25356138));
        hoursLabel.Name = StringTable.Get(25356138);
        //
        // hourlyIntervalNumericUpDown
        //
        resources.ApplyResources(hourlyIntervalNumericUpDown, StringTable.Get(25409855));
        hourlyIntervalNumericUpDown.Name = StringTable.Get(25409855);
        //
        // backupEveryXHoursCheckBox
        //
        resources.ApplyResources(backupEveryXHoursCheckBox, StringTable.Get(25409841));
        backupEveryXHoursCheckBox.Name = StringTable.Get(25409841);
        backupEveryXHoursCheckBox.UseVisualStyleBackColor = true;
        //
        // headerLabel
        //
        headerLabel.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(headerLabel, StringTable.Get(25409820));
        headerLabel.ForeColor = Color.DimGray;
        headerLabel.Name = StringTable.Get(25409820);
        //
        // createBackupsCheckBox
        //
        resources.ApplyResources(createBackupsCheckBox, StringTable.Get(25409806));
        createBackupsCheckBox.Name = StringTable.Get(25409806);
        createBackupsCheckBox.UseVisualStyleBackColor = true;
        createBackupsCheckBox.CheckedChanged += CreateBackupsCheckBox_CheckedChanged;
        //
        // mainLayout
        //
        resources.ApplyResources(mainLayout, StringTable.Get(25356024));
        mainLayout.Controls.Add(createBackupsCheckBox, 0, 0);
        mainLayout.Controls.Add(backupSettingsLayout, 0, 1);
        mainLayout.Name = StringTable.Get(25356024);
        //
        // BackupOptionsControl
        //
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(headerLabel);
        DoubleBuffered = true;
        Name = StringTable.Get(25409912);
        backupSettingsLayout.ResumeLayout(false);
        backupSettingsLayout.PerformLayout();
        backupDirectoryLayout.ResumeLayout(false);
        backupDirectoryLayout.PerformLayout();
        maxBackupsLayout.ResumeLayout(false);
        maxBackupsLayout.PerformLayout();
        ((ISupportInitialize)maxNumberOfBackupsNumericUpDown).EndInit();
        hourlyIntervalLayout.ResumeLayout(false);
        hourlyIntervalLayout.PerformLayout();
        ((ISupportInitialize)hourlyIntervalNumericUpDown).EndInit();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion Methods
}
