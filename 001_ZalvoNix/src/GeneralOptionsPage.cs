/*
 * Options page control that copies the General settings of an Options object into its controls and
 * back. Load fills the language list, the tray and startup checkboxes, the profile file path, the
 * working folder and the password storage choice. Save writes them back and trims both paths.
 * IsValid checks the working folder and the credential store choice, and it may clear the password
 * checkbox itself. The browse and export handlers only edit the path text boxes, so their results
 * reach the options through a later Save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

public sealed class GeneralOptionsPage : UserControl, IOptionsPage
{
    private IContainer components;
    private Label labelLanguage;
    private TableLayoutPanel tableLayoutPanelMain;
    private Label labelHeader;
    private ComboBox comboBoxLanguage;
    private CheckBox checkBoxStartWithWindows;
    private CheckBox checkBoxStartToTray;
    private CheckBox checkBoxMinimizeToTray;
    private CheckBox checkBoxCloseToTray;
    private TableLayoutPanel tableLayoutPanelProfileFile;
    private TextBox textBoxCentrallyManagedProfileFile;
    private Button buttonBrowseProfileFile;
    private OpenFileDialog openFileDialogProfile;
    private Label labelCentrallyManagedProfileFile;
    private CheckBox checkBoxAllowEditingOfProfileFile;
    private Button buttonExportProfile;
    private SaveFileDialog saveFileDialogProfile;
    private CheckBox checkBoxHideTutorialsButton;
	private CheckBox checkBoxSuppressRegularProcessing;
	private Label labelPasswordStorage;
	private CheckBox checkBoxUseCredentialManager;
	private Label labelCredentialManagerHint;
	private Label labelWorkingDir;
	private TableLayoutPanel tableLayoutPanelWorkingDir;
	private TextBox textBoxWorkingDir;
	private Button buttonBrowseWorkingDir;
	private FolderBrowserDialog folderBrowserDialogWorkingDir;

	public GeneralOptionsPage()
    {
		InitializeComponent();
	}

	public void Save(PDFShared.Classes._Options.Options options)
	{
		// This is compared before the assignment below overwrites the old value, because the
		// restart notice depends on it.
		var languageChanged = options.General.Language != comboBoxLanguage.Text;

		options.General.Language = comboBoxLanguage.Text;
		options.General.StartWithWindows = checkBoxStartWithWindows.Checked;
		options.General.StartToTray = checkBoxStartToTray.Checked;
		options.General.MinimizeToTray = checkBoxMinimizeToTray.Checked;
		options.General.CloseToTray = checkBoxCloseToTray.Checked;
		options.General.HideTutorialsButton = checkBoxHideTutorialsButton.Checked;
		options.General.CentrallyManagedProfileFile = textBoxCentrallyManagedProfileFile.Text.Trim();
		options.General.AllowEditingOfCentrallyManagedProfileFile = checkBoxAllowEditingOfProfileFile.Checked;
		options.General.SuppressRegularProcessingInAdminMode = checkBoxSuppressRegularProcessing.Checked;
		options.General.WorkingDir = textBoxWorkingDir.Text.Trim();
		// A checked box maps to WindowsCredentialManager and an unchecked one to
		// EncryptedInConfig, so this page can write no other storage mode.
		options.General.PasswordStorageMode = checkBoxUseCredentialManager.Checked ? PDFShared.Classes._Options.PasswordStorageModes.WindowsCredentialManager : PDFShared.Classes._Options.PasswordStorageModes.EncryptedInConfig;

		if (languageChanged)
		{
			// The notice is shown after every field is stored, so the new language is saved even
			// though it only takes effect after a restart.
			MessageBox.Show(LocalizedStrings.LanguageChangeRequiresRestart());
		}
	}

	//--------------------------------------------------------------------------------

	public void Load(PDFShared.Classes._Options.Options options)
	{
		string language = options.General.Language;

        // An empty stored language means none was chosen, so the system language is used to pick
        // the list entry.
        if (language == string.Empty)
        {
            language = PDFShared.Classes._Options.OptionsGeneral.GetSystemLanguage();
		}

		// The list has two entries: a match selects the first, and any other language, including
		// an unknown one, selects the second.
		if (language.Equals(StringTable.Get(25400657)))
		{
			comboBoxLanguage.SelectedIndex = 0;
		}
		else
		{
			comboBoxLanguage.SelectedIndex = 1;
		}

		checkBoxStartWithWindows.Checked = options.General.StartWithWindows;
		checkBoxStartToTray.Checked = options.General.StartToTray;
		checkBoxMinimizeToTray.Checked = options.General.MinimizeToTray;
		checkBoxCloseToTray.Checked = options.General.CloseToTray;
        checkBoxHideTutorialsButton.Checked = options.General.HideTutorialsButton;
        
		textBoxCentrallyManagedProfileFile.Text = options.General.CentrallyManagedProfileFile;
		checkBoxAllowEditingOfProfileFile.Checked = options.General.AllowEditingOfCentrallyManagedProfileFile;
		checkBoxSuppressRegularProcessing.Checked = options.General.SuppressRegularProcessingInAdminMode;

		textBoxWorkingDir.Text = options.General.WorkingDir;
		// Any mode other than WindowsCredentialManager shows as unchecked.
		checkBoxUseCredentialManager.Checked = options.General.PasswordStorageMode == PDFShared.Classes._Options.PasswordStorageModes.WindowsCredentialManager;
	}

    //--------------------------------------------------------------------------------

    public bool IsValid()
    {
		// An empty path skips the check and is accepted.
		string workingDir = textBoxWorkingDir.Text.Trim();

		if (workingDir != string.Empty)
		{
			try
			{
				// Creating the folder is the validation itself. The folder stays on disk even if
				// the options are later discarded, and an existing folder passes without error.
				System.IO.Directory.CreateDirectory(workingDir);
			}
			catch
			{
				MessageBox.Show(LocalizedStrings.WorkingDirCreateFailed(), LocalizedStrings.GetWarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);

				return false;
			}
		}

		// The check runs only when switching to the credential store from another mode in the
		// current global options, so a page already using the store is not rejected. If the store
		// is unavailable, the box is cleared and validation still passes, so a following Save
		// stores EncryptedInConfig.
		if (checkBoxUseCredentialManager.Checked && PDFShared.Classes._Options.Options.Instance.General.PasswordStorageMode != PDFShared.Classes._Options.PasswordStorageModes.WindowsCredentialManager && !PDFShared.Classes.CredentialManagerHelper.IsAvailable())
		{
			MessageBox.Show(LocalizedStrings.CredentialManagerNotAvailable(), LocalizedStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			checkBoxUseCredentialManager.Checked = false;
		}

		return true;
	}

	//--------------------------------------------------------------------------------

	private void buttonBrowseWorkingDir_Click(object sender, EventArgs e)
	{
        // The dialog starts at the current text, and the box changes only on OK.
        folderBrowserDialogWorkingDir.SelectedPath = textBoxWorkingDir.Text;

		if (folderBrowserDialogWorkingDir.ShowDialog() == DialogResult.OK)
			textBoxWorkingDir.Text = folderBrowserDialogWorkingDir.SelectedPath;
	}

	//--------------------------------------------------------------------------------

	private void buttonBrowseProfileFile_Click(object sender, EventArgs e)
    {
        // A new dialog is created on each click, prefilled with the current path so the user
        // starts from it.
        var openFileDialog = new OpenFileDialog
        {
            FileName = textBoxCentrallyManagedProfileFile.Text,
            Filter = StringTable.Get(25410388)
        };

		if (openFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			textBoxCentrallyManagedProfileFile.Text = openFileDialog.FileName;
		}
	}

	//--------------------------------------------------------------------------------

	private void buttonExportProfile_Click(object sender, EventArgs e)
    {
		saveFileDialogProfile.Filter = LocalizedStrings.GetProfileFileFilter();
        // The current centrally managed path is suggested when set; otherwise a default file name
        // is used.
        saveFileDialogProfile.FileName = !string.IsNullOrWhiteSpace(textBoxCentrallyManagedProfileFile.Text) ? textBoxCentrallyManagedProfileFile.Text : StringTable.Get(25299573);

		if (saveFileDialogProfile.ShowDialog() == DialogResult.OK)
        {
            // The source is the profile file in the application data folder, and Copy with true
            // overwrites an existing target.
            string sourcePath = PDFShared.Classes.AppData.GetAppDataPath(StringTable.Get(25299573));
            string targetPath = saveFileDialogProfile.FileName;

            try
			{
                System.IO.File.Copy(sourcePath, targetPath, true);

				// The question is skipped when the export went to the path already in the box,
				// since adopting it would change nothing.
				if (targetPath != textBoxCentrallyManagedProfileFile.Text && MessageBox.Show(LocalizedStrings.UseExportedProfileFileQuestion(), LocalizedStrings.GetExportProfileCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					textBoxCentrallyManagedProfileFile.Text = targetPath;
				}
			}
			catch (Exception ex)
            {
                // When an inner exception is present, it supplies both the message shown and the
                // entry written to the error log.
                var error = ex.InnerException ?? ex;
				MessageBox.Show(LocalizedStrings.GetExportProfileFailed() + Environment.NewLine + error.Message, LocalizedStrings.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(error, string.Empty));
			}
		}
	}

	//--------------------------------------------------------------------------------

	protected override void Dispose(bool disposing)
	{
		// Only the components container is released here; the base call handles the rest of the
		// control.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	#region Windows Form Designer generated code

	private void InitializeComponent()
    {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPage));
        this.labelLanguage = new System.Windows.Forms.Label();
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.checkBoxSuppressRegularProcessing = new System.Windows.Forms.CheckBox();
        this.checkBoxHideTutorialsButton = new System.Windows.Forms.CheckBox();
        this.labelCentrallyManagedProfileFile = new System.Windows.Forms.Label();
        this.tableLayoutPanelProfileFile = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxCentrallyManagedProfileFile = new System.Windows.Forms.TextBox();
        this.buttonBrowseProfileFile = new System.Windows.Forms.Button();
        this.checkBoxCloseToTray = new System.Windows.Forms.CheckBox();
        this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
        this.checkBoxStartWithWindows = new System.Windows.Forms.CheckBox();
        this.checkBoxStartToTray = new System.Windows.Forms.CheckBox();
        this.checkBoxMinimizeToTray = new System.Windows.Forms.CheckBox();
        this.checkBoxAllowEditingOfProfileFile = new System.Windows.Forms.CheckBox();
        this.buttonExportProfile = new System.Windows.Forms.Button();
        this.labelPasswordStorage = new System.Windows.Forms.Label();
        this.checkBoxUseCredentialManager = new System.Windows.Forms.CheckBox();
        this.labelCredentialManagerHint = new System.Windows.Forms.Label();
        this.labelWorkingDir = new System.Windows.Forms.Label();
        this.tableLayoutPanelWorkingDir = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxWorkingDir = new System.Windows.Forms.TextBox();
        this.buttonBrowseWorkingDir = new System.Windows.Forms.Button();
        this.folderBrowserDialogWorkingDir = new System.Windows.Forms.FolderBrowserDialog();
        this.labelHeader = new System.Windows.Forms.Label();
        this.openFileDialogProfile = new System.Windows.Forms.OpenFileDialog();
        this.saveFileDialogProfile = new System.Windows.Forms.SaveFileDialog();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelProfileFile.SuspendLayout();
        this.tableLayoutPanelWorkingDir.SuspendLayout();
        this.SuspendLayout();
        // 
        // labelLanguage
        // 
        resources.ApplyResources(this.labelLanguage, StringTable.Get(25356110));
        this.labelLanguage.Name = StringTable.Get(25356110);
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, StringTable.Get(25368598));
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxSuppressRegularProcessing, 0, 13);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxHideTutorialsButton, 0, 6);
        this.tableLayoutPanelMain.Controls.Add(this.labelCentrallyManagedProfileFile, 0, 10);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelProfileFile, 0, 11);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxCloseToTray, 0, 5);
        this.tableLayoutPanelMain.Controls.Add(this.labelLanguage, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.comboBoxLanguage, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxStartWithWindows, 0, 2);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxStartToTray, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxMinimizeToTray, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxAllowEditingOfProfileFile, 0, 12);
        this.tableLayoutPanelMain.Controls.Add(this.buttonExportProfile, 0, 14);
        this.tableLayoutPanelMain.Controls.Add(this.labelPasswordStorage, 0, 15);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxUseCredentialManager, 0, 16);
        this.tableLayoutPanelMain.Controls.Add(this.labelCredentialManagerHint, 0, 17);
        this.tableLayoutPanelMain.Controls.Add(this.labelWorkingDir, 0, 18);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelWorkingDir, 0, 19);
        this.tableLayoutPanelMain.Name = StringTable.Get(25368598);
        // 
        // checkBoxSuppressRegularProcessing
        // 
        resources.ApplyResources(this.checkBoxSuppressRegularProcessing, StringTable.Get(25410738));
        this.checkBoxSuppressRegularProcessing.Name = StringTable.Get(25410738);
        this.checkBoxSuppressRegularProcessing.UseVisualStyleBackColor = true;
        // 
        // checkBoxHideTutorialsButton
        // 
        resources.ApplyResources(this.checkBoxHideTutorialsButton, StringTable.Get(25410692));
        this.checkBoxHideTutorialsButton.Name = StringTable.Get(25410692);
        this.checkBoxHideTutorialsButton.UseVisualStyleBackColor = true;
        // 
        // labelCentrallyManagedProfileFile
        // 
        resources.ApplyResources(this.labelCentrallyManagedProfileFile, StringTable.Get(25356151));
        this.labelCentrallyManagedProfileFile.Name = StringTable.Get(25356151);
        // 
        // tableLayoutPanelProfileFile
        // 
        resources.ApplyResources(this.tableLayoutPanelProfileFile, StringTable.Get(25410791));
        this.tableLayoutPanelProfileFile.Controls.Add(this.textBoxCentrallyManagedProfileFile, 0, 0);
        this.tableLayoutPanelProfileFile.Controls.Add(this.buttonBrowseProfileFile, 1, 0);
        this.tableLayoutPanelProfileFile.Name = StringTable.Get(25410791);
        // 
        // textBoxCentrallyManagedProfileFile
        // 
        resources.ApplyResources(this.textBoxCentrallyManagedProfileFile, StringTable.Get(25410767));
		this.textBoxCentrallyManagedProfileFile.Name = StringTable.Get(25410767);
        // 
        // buttonBrowseProfileFile
        // 
        resources.ApplyResources(this.buttonBrowseProfileFile, StringTable.Get(25410603));
        this.buttonBrowseProfileFile.Name = StringTable.Get(25410603);
        this.buttonBrowseProfileFile.UseVisualStyleBackColor = true;
        this.buttonBrowseProfileFile.Click += new System.EventHandler(this.buttonBrowseProfileFile_Click);
        // 
        // checkBoxCloseToTray
        // 
        resources.ApplyResources(this.checkBoxCloseToTray, StringTable.Get(25410560));
        this.checkBoxCloseToTray.Name = StringTable.Get(25410560);
        this.checkBoxCloseToTray.UseVisualStyleBackColor = true;
        // 
        // comboBoxLanguage
        // 
        resources.ApplyResources(this.comboBoxLanguage, StringTable.Get(25410667));
        this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxLanguage.FormattingEnabled = true;
        this.comboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString(StringTable.Get(25410649)),
            resources.GetString(StringTable.Get(25410625))});
        this.comboBoxLanguage.Name = StringTable.Get(25410667);
        // 
        // checkBoxStartWithWindows
        // 
        resources.ApplyResources(this.checkBoxStartWithWindows, StringTable.Get(25410984));
        this.checkBoxStartWithWindows.Name = StringTable.Get(25410984);
        this.checkBoxStartWithWindows.UseVisualStyleBackColor = true;
        // 
        // checkBoxStartToTray
        // 
        resources.ApplyResources(this.checkBoxStartToTray, StringTable.Get(25410958));
        this.checkBoxStartToTray.Name = StringTable.Get(25410958);
        this.checkBoxStartToTray.UseVisualStyleBackColor = true;
        // 
        // checkBoxMinimizeToTray
        // 
        resources.ApplyResources(this.checkBoxMinimizeToTray, StringTable.Get(25411065));
        this.checkBoxMinimizeToTray.Name = StringTable.Get(25411065);
        this.checkBoxMinimizeToTray.UseVisualStyleBackColor = true;
        // 
        // checkBoxAllowEditingOfProfileFile
        // 
        resources.ApplyResources(this.checkBoxAllowEditingOfProfileFile, StringTable.Get(25411041));
        this.checkBoxAllowEditingOfProfileFile.Name = StringTable.Get(25411041);
        this.checkBoxAllowEditingOfProfileFile.UseVisualStyleBackColor = true;
        // 
        // buttonExportProfile
        // 
        resources.ApplyResources(this.buttonExportProfile, StringTable.Get(25410862));
        this.buttonExportProfile.Name = StringTable.Get(25410862);
        this.buttonExportProfile.UseVisualStyleBackColor = true;
        this.buttonExportProfile.Click += new System.EventHandler(this.buttonExportProfile_Click);
        // 
        // labelPasswordStorage
        // 
        resources.ApplyResources(this.labelPasswordStorage, StringTable.Get(25410835));
        this.labelPasswordStorage.Name = StringTable.Get(25410835);
        // 
        // checkBoxUseCredentialManager
        // 
        resources.ApplyResources(this.checkBoxUseCredentialManager, StringTable.Get(25410938));
        this.checkBoxUseCredentialManager.Name = StringTable.Get(25410938);
        this.checkBoxUseCredentialManager.UseVisualStyleBackColor = true;
        // 
        // labelCredentialManagerHint
        // 
        resources.ApplyResources(this.labelCredentialManagerHint, StringTable.Get(25410908));
        this.labelCredentialManagerHint.ForeColor = System.Drawing.Color.Gray;
        this.labelCredentialManagerHint.Name = StringTable.Get(25410908);
        // 
        // labelWorkingDir
        // 
        resources.ApplyResources(this.labelWorkingDir, StringTable.Get(25411263));
        this.labelWorkingDir.Name = StringTable.Get(25411263);
        // 
        // tableLayoutPanelWorkingDir
        // 
        resources.ApplyResources(this.tableLayoutPanelWorkingDir, StringTable.Get(25411243));
        this.tableLayoutPanelWorkingDir.Controls.Add(this.textBoxWorkingDir, 0, 0);
        this.tableLayoutPanelWorkingDir.Controls.Add(this.buttonBrowseWorkingDir, 1, 0);
        this.tableLayoutPanelWorkingDir.Name = StringTable.Get(25411243);
        // 
        // textBoxWorkingDir
        // 
        resources.ApplyResources(this.textBoxWorkingDir, StringTable.Get(25411222));
        this.textBoxWorkingDir.Name = StringTable.Get(25411222);
        // 
        // buttonBrowseWorkingDir
        // 
        resources.ApplyResources(this.buttonBrowseWorkingDir, StringTable.Get(25411203));
        this.buttonBrowseWorkingDir.Name = StringTable.Get(25411203);
        this.buttonBrowseWorkingDir.UseVisualStyleBackColor = true;
        this.buttonBrowseWorkingDir.Click += new System.EventHandler(this.buttonBrowseWorkingDir_Click);
        // 
        // labelHeader
        // 
        resources.ApplyResources(this.labelHeader, StringTable.Get(25409820));
        this.labelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.labelHeader.ForeColor = System.Drawing.Color.DimGray;
        this.labelHeader.Name = StringTable.Get(25409820);
        // 
        // openFileDialogProfile
        // 
        this.openFileDialogProfile.FileName = StringTable.Get(25411305);
        resources.ApplyResources(this.openFileDialogProfile, StringTable.Get(25411305));
        // 
        // saveFileDialogProfile
        // 
        this.saveFileDialogProfile.DefaultExt = StringTable.Get(25411283);
        resources.ApplyResources(this.saveFileDialogProfile, StringTable.Get(25411272));
        // 
        // GeneralOptionsPage
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Controls.Add(this.labelHeader);
        this.Name = StringTable.Get(25411126);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tableLayoutPanelProfileFile.ResumeLayout(false);
        this.tableLayoutPanelProfileFile.PerformLayout();
        this.tableLayoutPanelWorkingDir.ResumeLayout(false);
        this.tableLayoutPanelWorkingDir.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
