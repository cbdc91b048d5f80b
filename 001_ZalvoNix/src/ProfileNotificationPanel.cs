/*
 * A settings panel that copies a profile's follow-up file moves, notification recipients and sound
 * options into its controls, checks the user's edits and writes them back. The caller fills it
 * with Add, checks it with Contains and saves it with Apply. Apply also stores each recipient text
 * in the shared settings and saves those settings. Checkbox handlers enable or disable each
 * dependent field, and a one-shot timer plus Leave handlers clear text selection in the recipient
 * combo boxes. Translate builds a title that carries the number of options switched on.
 */
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;

public sealed class ProfileNotificationPanel : UserControl, IProfileSettingsPanel
{
	/// <summary>
	/// Holds the components that need disposing; the selection timer is created with this
	/// container, so Dispose releases it too.
	/// </summary>
	private global::System.ComponentModel.IContainer components;

	private global::System.Windows.Forms.Label notificationLabel;

	private global::System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;

	private global::System.Windows.Forms.Label titleLabel;

	private global::System.Windows.Forms.CheckBox notifyOnErrorCheckBox;

	private global::System.Windows.Forms.CheckBox notifyOnSuccessCheckBox;

	private global::System.Windows.Forms.ComboBox successRecipientsComboBox;

	/// <summary>
	/// Runs once after Add and stops itself in its Tick handler; its interval is set to 10 ms in
	/// InitializeComponent.
	/// </summary>
	private global::System.Windows.Forms.Timer clearSelectionTimer;

	private global::System.Windows.Forms.Label soundLabel;

	private global::System.Windows.Forms.CheckBox playSoundCheckBox;

	private global::System.Windows.Forms.TableLayoutPanel soundFileTableLayoutPanel;

	private global::System.Windows.Forms.TextBox soundFileTextBox;

	private global::System.Windows.Forms.Button browseSoundFileButton;

	private global::System.Windows.Forms.ComboBox noMatchRecipientsComboBox;

	private global::System.Windows.Forms.CheckBox notifyOnNoMatchCheckBox;

	private global::System.Windows.Forms.ComboBox errorRecipientsComboBox;

	private global::System.Windows.Forms.FlowLayoutPanel notificationFlowLayoutPanel;

	private global::System.Windows.Forms.Label notificationHintLabel;

	private global::System.Windows.Forms.Label subsequentOperationsLabel;

	private global::System.Windows.Forms.CheckBox moveErrorFilesCheckBox;

	private global::System.Windows.Forms.TableLayoutPanel errorFolderTableLayoutPanel;

	private global::System.Windows.Forms.TextBox errorFolderTextBox;

	private global::System.Windows.Forms.Button browseErrorFolderButton;

	private global::System.Windows.Forms.CheckBox moveNonMatchingFilesCheckBox;

	private global::System.Windows.Forms.TableLayoutPanel nonMatchingFolderTableLayoutPanel;

	private global::System.Windows.Forms.TextBox nonMatchingFolderTextBox;

	private global::System.Windows.Forms.Button browseNonMatchingFolderButton;

	/// <summary>
	/// One dialog is used by both folder buttons, so each click first seeds SelectedPath from its
	/// own text box.
	/// </summary>
	private global::System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

	private global::System.Windows.Forms.CheckBox notifyOnNoFurtherRetriesCheckBox;

	private global::System.Windows.Forms.ComboBox noFurtherRetriesRecipientsComboBox;

    public ProfileNotificationPanel()
	{
		// The panel starts hidden and is shown by whatever hosts it.
		base.Visible = false;
		this.InitializeComponent();
	}

	/// <summary>
	/// Copies the profile into the controls, sets each recipient list from the shared settings,
	/// then syncs which fields are enabled.
	/// </summary>
	public void Add(Profile profile)
	{
		this.moveErrorFilesCheckBox.Checked = profile.SubsequentOperations.MoveFilesCausingAnyErrors;
		this.errorFolderTextBox.Text = profile.SubsequentOperations.PathForFilesCausingAnyErrors;
		this.moveNonMatchingFilesCheckBox.Checked = profile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria;
		this.nonMatchingFolderTextBox.Text = profile.SubsequentOperations.PathForFilesNotMatchingFilterCriteria;
		// The lists are bound before the recipient Text values are written, because binding can
		// select an item and replace the Text; the later assignments make the profile's own
		// recipient show.
		this.successRecipientsComboBox.DataSource = AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnSuccess;
		this.errorRecipientsComboBox.DataSource = AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnError;
		this.noMatchRecipientsComboBox.DataSource = AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnNoMatch;
		this.noFurtherRetriesRecipientsComboBox.DataSource = AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnNoFurtherRetries;
		this.notifyOnSuccessCheckBox.Checked = profile.Notification.NotifyOnSuccess;
		this.successRecipientsComboBox.Text = profile.Notification.RecipientsOnSuccess;
		this.notifyOnErrorCheckBox.Checked = profile.Notification.NotifyOnError;
		this.errorRecipientsComboBox.Text = profile.Notification.RecipientsOnError;
		this.notifyOnNoMatchCheckBox.Checked = profile.Notification.NotifyOnNoMatch;
		this.noMatchRecipientsComboBox.Text = profile.Notification.RecipientsOnNoMatch;
		this.notifyOnNoFurtherRetriesCheckBox.Checked = profile.Notification.NotifyOnNoFurtherRetries;
		this.noFurtherRetriesRecipientsComboBox.Text = profile.Notification.RecipientsOnNoFurtherRetries;
		this.playSoundCheckBox.Checked = profile.Notification.PlaySound;
		this.soundFileTextBox.Text = profile.Notification.SoundFilename;
		// CheckedChanged only fires when a value actually changes, so this direct call sets the
		// enabled state even when the loaded values match what the checkboxes already held.
		this.UpdateEnabledState();
		// Starts the short timer that removes any highlight left in the recipient boxes by setting
		// their Text.
		this.clearSelectionTimer.Enabled = true;
	}

	/// <summary>
	/// Writes every control back to the profile without checking it; call Contains first.
	/// </summary>
	public void Apply(Profile profile)
	{
		profile.SubsequentOperations.MoveFilesCausingAnyErrors = this.moveErrorFilesCheckBox.Checked;
		profile.SubsequentOperations.PathForFilesCausingAnyErrors = this.errorFolderTextBox.Text;
		profile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria = this.moveNonMatchingFilesCheckBox.Checked;
		profile.SubsequentOperations.PathForFilesNotMatchingFilterCriteria = this.nonMatchingFolderTextBox.Text;
		profile.Notification.NotifyOnSuccess = this.notifyOnSuccessCheckBox.Checked;
		profile.Notification.RecipientsOnSuccess = this.successRecipientsComboBox.Text;
		profile.Notification.NotifyOnError = this.notifyOnErrorCheckBox.Checked;
		profile.Notification.RecipientsOnError = this.errorRecipientsComboBox.Text;
		profile.Notification.NotifyOnNoMatch = this.notifyOnNoMatchCheckBox.Checked;
		profile.Notification.RecipientsOnNoMatch = this.noMatchRecipientsComboBox.Text;
		profile.Notification.NotifyOnNoFurtherRetries = this.notifyOnNoFurtherRetriesCheckBox.Checked;
		profile.Notification.RecipientsOnNoFurtherRetries = this.noFurtherRetriesRecipientsComboBox.Text;
		profile.Notification.PlaySound = this.playSoundCheckBox.Checked;
		profile.Notification.SoundFilename = this.soundFileTextBox.Text;
		// Each recipient text is passed to its settings list even when that notification is
		// unchecked, and the settings are saved once after all four.
		AppSettingsHost.ProfileStore.GetSettings().AddNotificationRecipient(AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnSuccess, this.successRecipientsComboBox.Text);
		AppSettingsHost.ProfileStore.GetSettings().AddNotificationRecipient(AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnError, this.errorRecipientsComboBox.Text);
		AppSettingsHost.ProfileStore.GetSettings().AddNotificationRecipient(AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnNoMatch, this.noMatchRecipientsComboBox.Text);
		AppSettingsHost.ProfileStore.GetSettings().AddNotificationRecipient(AppSettingsHost.ProfileStore.GetSettings().NotificationRecipientsOnNoFurtherRetries, this.noFurtherRetriesRecipientsComboBox.Text);
		AppSettingsHost.ProfileStore.GetSettings().Save();
	}

	/// <summary>
	/// Checks the edits in a fixed order and stops at the first problem, so at most one message box
	/// appears per call. Whitespace counts as missing, and an unchecked option never requires its
	/// field. For example, moving error files with a folder of "  " shows the folder message and
	/// returns false, and the recipient and sound checks are never reached.
	/// </summary>
	public bool Contains(Profile profile)
	{
		bool result;
		if (this.moveErrorFilesCheckBox.Checked && string.IsNullOrWhiteSpace(this.errorFolderTextBox.Text))
		{
			MessageBox.Show(ResourceStrings.FolderMissingMessage());
			result = false;
		}
		else if (this.moveNonMatchingFilesCheckBox.Checked && string.IsNullOrWhiteSpace(this.nonMatchingFolderTextBox.Text))
		{
			MessageBox.Show(ResourceStrings.FolderMissingMessage());
			result = false;
		}
		else if ((this.notifyOnSuccessCheckBox.Checked && string.IsNullOrWhiteSpace(this.successRecipientsComboBox.Text)) || (this.notifyOnErrorCheckBox.Checked && string.IsNullOrWhiteSpace(this.errorRecipientsComboBox.Text)) || (this.notifyOnNoMatchCheckBox.Checked && string.IsNullOrWhiteSpace(this.noMatchRecipientsComboBox.Text)) || (this.notifyOnNoFurtherRetriesCheckBox.Checked && string.IsNullOrWhiteSpace(this.noFurtherRetriesRecipientsComboBox.Text)))
		{
			MessageBox.Show(ResourceStrings.RecipientsMissingMessage());
			result = false;
		}
		else if (this.playSoundCheckBox.Checked && string.IsNullOrWhiteSpace(this.soundFileTextBox.Text))
		{
			MessageBox.Show(ResourceStrings.SoundFileMissingMessage());
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Counts how many of the seven option checkboxes are checked. With none checked the title
	/// comes back unchanged. Otherwise a looked-up string is appended to the title and the count is
	/// passed to string.Format, so three checked boxes supply 3 as the format argument.
	/// </summary>
	public string Translate(string title)
	{
		int num = new CheckBox[]
		{
			this.moveErrorFilesCheckBox,
			this.moveNonMatchingFilesCheckBox,
			this.notifyOnSuccessCheckBox,
			this.notifyOnErrorCheckBox,
			this.notifyOnNoMatchCheckBox,
			this.notifyOnNoFurtherRetriesCheckBox,
			this.playSoundCheckBox
		}.Count((CheckBox checkBox) => checkBox.Checked);
		string result;
		if (num <= 0)
		{
			result = title;
		}
		else
		{
			result = string.Format(title + ResourceStrings2.Lookup(-734812382), num);
		}
		return result;
	}

	/// <summary>
	/// Each dependent control follows its checkbox. The folder and sound rows disable the whole
	/// table layout, which covers both the text box and its browse button.
	/// </summary>
	private void UpdateEnabledState()
	{
		this.successRecipientsComboBox.Enabled = this.notifyOnSuccessCheckBox.Checked;
		this.errorRecipientsComboBox.Enabled = this.notifyOnErrorCheckBox.Checked;
		this.noMatchRecipientsComboBox.Enabled = this.notifyOnNoMatchCheckBox.Checked;
		this.noFurtherRetriesRecipientsComboBox.Enabled = this.notifyOnNoFurtherRetriesCheckBox.Checked;
		this.errorFolderTableLayoutPanel.Enabled = this.moveErrorFilesCheckBox.Checked;
		this.nonMatchingFolderTableLayoutPanel.Enabled = this.moveNonMatchingFilesCheckBox.Checked;
		this.soundFileTableLayoutPanel.Enabled = this.playSoundCheckBox.Checked;
	}

	private void SuccessRecipientsComboBox_Leave(object sender, EventArgs e)
	{
		// Clears any selection highlight left in the text when focus leaves; the three handlers
		// below do the same for their own boxes.
		this.successRecipientsComboBox.SelectionLength = 0;
	}

	private void ErrorRecipientsComboBox_Leave(object sender, EventArgs e)
	{
		this.errorRecipientsComboBox.SelectionLength = 0;
	}

	private void NoMatchRecipientsComboBox_Leave(object sender, EventArgs e)
	{
		this.noMatchRecipientsComboBox.SelectionLength = 0;
	}

	private void NoFurtherRetriesRecipientsComboBox_Leave(object sender, EventArgs e)
	{
		this.noFurtherRetriesRecipientsComboBox.SelectionLength = 0;
	}

	private void ClearSelectionTimer_Tick(object sender, EventArgs e)
	{
		// Disabling the timer first makes this tick run only once for each Add.
		this.clearSelectionTimer.Enabled = false;
		this.successRecipientsComboBox.SelectionLength = 0;
		this.errorRecipientsComboBox.SelectionLength = 0;
		this.noMatchRecipientsComboBox.SelectionLength = 0;
		this.noFurtherRetriesRecipientsComboBox.SelectionLength = 0;
	}

	private void BrowseErrorFolderButton_Click(object sender, EventArgs e)
	{
		// Seeds the dialog with the current text. The text box changes only on OK, so Cancel keeps
		// the earlier path.
		this.folderBrowserDialog.SelectedPath = this.errorFolderTextBox.Text;
		if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			this.errorFolderTextBox.Text = this.folderBrowserDialog.SelectedPath;
		}
	}

	private void BrowseNonMatchingFolderButton_Click(object sender, EventArgs e)
	{
		this.folderBrowserDialog.SelectedPath = this.nonMatchingFolderTextBox.Text;
		if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			this.nonMatchingFolderTextBox.Text = this.folderBrowserDialog.SelectedPath;
		}
	}

	private void BrowseSoundFileButton_Click(object sender, EventArgs e)
	{
		// A new file dialog is created on each click, starting from the current sound file name
		// and limited by the resource filter.
		OpenFileDialog openFileDialog = new OpenFileDialog
		{
			FileName = this.soundFileTextBox.Text,
			Filter = ResourceStrings.SoundFileFilter()
		};
		// The panel is passed as owner so the dialog stays modal to this window.
		if (openFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			this.soundFileTextBox.Text = openFileDialog.FileName;
		}
	}

	/// <summary>
	/// Each of the seven CheckedChanged handlers recomputes the enabled state of all dependent
	/// fields instead of only its own.
	/// </summary>
	private void NotifyOnSuccessCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	private void NotifyOnErrorCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	private void NotifyOnNoMatchCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	private void NotifyOnNoFurtherRetriesCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	private void MoveErrorFilesCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	private void MoveNonMatchingFilesCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	private void PlaySoundCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes the container only when called from Dispose, not from a finalizer; child
		// controls are released by the base call.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the controls, applies their localized resources and wires their events while layout
	/// is suspended. In the main table, rows 0–4 hold the file-move options, rows 5–13 the
	/// notification heading, checkboxes and recipient boxes, and rows 14–16 the sound options.
	/// Layout resumes only after every child has been added.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new global::System.ComponentModel.Container();
		global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::ProfileNotificationPanel));
		this.notificationLabel = new global::System.Windows.Forms.Label();
		this.mainTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
		this.noMatchRecipientsComboBox = new global::System.Windows.Forms.ComboBox();
		this.notifyOnNoMatchCheckBox = new global::System.Windows.Forms.CheckBox();
		this.errorRecipientsComboBox = new global::System.Windows.Forms.ComboBox();
		this.notificationFlowLayoutPanel = new global::System.Windows.Forms.FlowLayoutPanel();
		this.notificationHintLabel = new global::System.Windows.Forms.Label();
		this.soundFileTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
		this.soundFileTextBox = new global::System.Windows.Forms.TextBox();
		this.browseSoundFileButton = new global::System.Windows.Forms.Button();
		this.soundLabel = new global::System.Windows.Forms.Label();
		this.notifyOnErrorCheckBox = new global::System.Windows.Forms.CheckBox();
		this.notifyOnSuccessCheckBox = new global::System.Windows.Forms.CheckBox();
		this.successRecipientsComboBox = new global::System.Windows.Forms.ComboBox();
		this.playSoundCheckBox = new global::System.Windows.Forms.CheckBox();
		this.subsequentOperationsLabel = new global::System.Windows.Forms.Label();
		this.moveErrorFilesCheckBox = new global::System.Windows.Forms.CheckBox();
		this.errorFolderTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
		this.errorFolderTextBox = new global::System.Windows.Forms.TextBox();
		this.browseErrorFolderButton = new global::System.Windows.Forms.Button();
		this.moveNonMatchingFilesCheckBox = new global::System.Windows.Forms.CheckBox();
		this.nonMatchingFolderTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
		this.nonMatchingFolderTextBox = new global::System.Windows.Forms.TextBox();
		this.browseNonMatchingFolderButton = new global::System.Windows.Forms.Button();
		this.notifyOnNoFurtherRetriesCheckBox = new global::System.Windows.Forms.CheckBox();
		this.noFurtherRetriesRecipientsComboBox = new global::System.Windows.Forms.ComboBox();
		this.titleLabel = new global::System.Windows.Forms.Label();
		this.clearSelectionTimer = new global::System.Windows.Forms.Timer(this.components);
		this.folderBrowserDialog = new global::System.Windows.Forms.FolderBrowserDialog();
		this.mainTableLayoutPanel.SuspendLayout();
		this.notificationFlowLayoutPanel.SuspendLayout();
		this.soundFileTableLayoutPanel.SuspendLayout();
		this.errorFolderTableLayoutPanel.SuspendLayout();
		this.nonMatchingFolderTableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		componentResourceManager.ApplyResources(this.notificationLabel, global::ResourceStrings2.Lookup(-734791388));
		this.notificationLabel.Name = global::ResourceStrings2.Lookup(-734791388);
		componentResourceManager.ApplyResources(this.mainTableLayoutPanel, global::ResourceStrings2.Lookup(-734791046));
		this.mainTableLayoutPanel.Controls.Add(this.noMatchRecipientsComboBox, 0, 11);
		this.mainTableLayoutPanel.Controls.Add(this.notifyOnNoMatchCheckBox, 0, 10);
		this.mainTableLayoutPanel.Controls.Add(this.errorRecipientsComboBox, 0, 9);
		this.mainTableLayoutPanel.Controls.Add(this.notificationFlowLayoutPanel, 0, 5);
		this.mainTableLayoutPanel.Controls.Add(this.soundFileTableLayoutPanel, 0, 16);
		this.mainTableLayoutPanel.Controls.Add(this.soundLabel, 0, 14);
		this.mainTableLayoutPanel.Controls.Add(this.notifyOnErrorCheckBox, 0, 8);
		this.mainTableLayoutPanel.Controls.Add(this.notifyOnSuccessCheckBox, 0, 6);
		this.mainTableLayoutPanel.Controls.Add(this.successRecipientsComboBox, 0, 7);
		this.mainTableLayoutPanel.Controls.Add(this.playSoundCheckBox, 0, 15);
		this.mainTableLayoutPanel.Controls.Add(this.subsequentOperationsLabel, 0, 0);
		this.mainTableLayoutPanel.Controls.Add(this.moveErrorFilesCheckBox, 0, 1);
		this.mainTableLayoutPanel.Controls.Add(this.errorFolderTableLayoutPanel, 0, 2);
		this.mainTableLayoutPanel.Controls.Add(this.moveNonMatchingFilesCheckBox, 0, 3);
		this.mainTableLayoutPanel.Controls.Add(this.nonMatchingFolderTableLayoutPanel, 0, 4);
		this.mainTableLayoutPanel.Controls.Add(this.notifyOnNoFurtherRetriesCheckBox, 0, 12);
		this.mainTableLayoutPanel.Controls.Add(this.noFurtherRetriesRecipientsComboBox, 0, 13);
		this.mainTableLayoutPanel.Name = global::ResourceStrings2.Lookup(-734791046);
		componentResourceManager.ApplyResources(this.noMatchRecipientsComboBox, global::ResourceStrings2.Lookup(-734817378));
		this.noMatchRecipientsComboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.Append;
		this.noMatchRecipientsComboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
		this.noMatchRecipientsComboBox.FormattingEnabled = true;
		this.noMatchRecipientsComboBox.Name = global::ResourceStrings2.Lookup(-734817378);
		this.noMatchRecipientsComboBox.Leave += new global::System.EventHandler(this.NoMatchRecipientsComboBox_Leave);
		componentResourceManager.ApplyResources(this.notifyOnNoMatchCheckBox, global::ResourceStrings2.Lookup(-734817358));
		this.notifyOnNoMatchCheckBox.Name = global::ResourceStrings2.Lookup(-734817358);
		this.notifyOnNoMatchCheckBox.UseVisualStyleBackColor = true;
		this.notifyOnNoMatchCheckBox.CheckedChanged += new global::System.EventHandler(this.NotifyOnNoMatchCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.errorRecipientsComboBox, global::ResourceStrings2.Lookup(-734817451));
		this.errorRecipientsComboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.Append;
		this.errorRecipientsComboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
		this.errorRecipientsComboBox.FormattingEnabled = true;
		this.errorRecipientsComboBox.Name = global::ResourceStrings2.Lookup(-734817451);
		this.errorRecipientsComboBox.Leave += new global::System.EventHandler(this.ErrorRecipientsComboBox_Leave);
		componentResourceManager.ApplyResources(this.notificationFlowLayoutPanel, global::ResourceStrings2.Lookup(-734790681));
		this.notificationFlowLayoutPanel.Controls.Add(this.notificationLabel);
		this.notificationFlowLayoutPanel.Controls.Add(this.notificationHintLabel);
		this.notificationFlowLayoutPanel.Name = global::ResourceStrings2.Lookup(-734790681);
		componentResourceManager.ApplyResources(this.notificationHintLabel, global::ResourceStrings2.Lookup(-734791335));
		this.notificationHintLabel.ForeColor = global::System.Drawing.Color.Gray;
		this.notificationHintLabel.Name = global::ResourceStrings2.Lookup(-734791335);
		componentResourceManager.ApplyResources(this.soundFileTableLayoutPanel, global::ResourceStrings2.Lookup(-734817425));
		this.soundFileTableLayoutPanel.Controls.Add(this.soundFileTextBox, 0, 0);
		this.soundFileTableLayoutPanel.Controls.Add(this.browseSoundFileButton, 1, 0);
		this.soundFileTableLayoutPanel.Name = global::ResourceStrings2.Lookup(-734817425);
		componentResourceManager.ApplyResources(this.soundFileTextBox, global::ResourceStrings2.Lookup(-734817413));
		this.soundFileTextBox.Name = global::ResourceStrings2.Lookup(-734817413);
		componentResourceManager.ApplyResources(this.browseSoundFileButton, global::ResourceStrings2.Lookup(-734817515));
		this.browseSoundFileButton.Name = global::ResourceStrings2.Lookup(-734817515);
		this.browseSoundFileButton.UseVisualStyleBackColor = true;
		this.browseSoundFileButton.Click += new global::System.EventHandler(this.BrowseSoundFileButton_Click);
		componentResourceManager.ApplyResources(this.soundLabel, global::ResourceStrings2.Lookup(-734791299));
		this.soundLabel.Name = global::ResourceStrings2.Lookup(-734791299);
		componentResourceManager.ApplyResources(this.notifyOnErrorCheckBox, global::ResourceStrings2.Lookup(-734817495));
		this.notifyOnErrorCheckBox.Name = global::ResourceStrings2.Lookup(-734817495);
		this.notifyOnErrorCheckBox.UseVisualStyleBackColor = true;
		this.notifyOnErrorCheckBox.CheckedChanged += new global::System.EventHandler(this.NotifyOnErrorCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.notifyOnSuccessCheckBox, global::ResourceStrings2.Lookup(-734819130));
		this.notifyOnSuccessCheckBox.Name = global::ResourceStrings2.Lookup(-734819130);
		this.notifyOnSuccessCheckBox.UseVisualStyleBackColor = true;
		this.notifyOnSuccessCheckBox.CheckedChanged += new global::System.EventHandler(this.NotifyOnSuccessCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.successRecipientsComboBox, global::ResourceStrings2.Lookup(-734819111));
		this.successRecipientsComboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.Append;
		this.successRecipientsComboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
		this.successRecipientsComboBox.FormattingEnabled = true;
		this.successRecipientsComboBox.Name = global::ResourceStrings2.Lookup(-734819111);
		this.successRecipientsComboBox.Leave += new global::System.EventHandler(this.SuccessRecipientsComboBox_Leave);
		componentResourceManager.ApplyResources(this.playSoundCheckBox, global::ResourceStrings2.Lookup(-734819075));
		this.playSoundCheckBox.Name = global::ResourceStrings2.Lookup(-734819075);
		this.playSoundCheckBox.UseVisualStyleBackColor = true;
		this.playSoundCheckBox.CheckedChanged += new global::System.EventHandler(this.PlaySoundCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.subsequentOperationsLabel, global::ResourceStrings2.Lookup(-734791424));
		this.subsequentOperationsLabel.Name = global::ResourceStrings2.Lookup(-734791424);
		componentResourceManager.ApplyResources(this.moveErrorFilesCheckBox, global::ResourceStrings2.Lookup(-734819186));
		this.moveErrorFilesCheckBox.Name = global::ResourceStrings2.Lookup(-734819186);
		this.moveErrorFilesCheckBox.UseVisualStyleBackColor = true;
		this.moveErrorFilesCheckBox.CheckedChanged += new global::System.EventHandler(this.MoveErrorFilesCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.errorFolderTableLayoutPanel, global::ResourceStrings2.Lookup(-734819157));
		this.errorFolderTableLayoutPanel.Controls.Add(this.errorFolderTextBox, 0, 0);
		this.errorFolderTableLayoutPanel.Controls.Add(this.browseErrorFolderButton, 1, 0);
		this.errorFolderTableLayoutPanel.Name = global::ResourceStrings2.Lookup(-734819157);
		componentResourceManager.ApplyResources(this.errorFolderTextBox, global::ResourceStrings2.Lookup(-734819248));
		this.errorFolderTextBox.Name = global::ResourceStrings2.Lookup(-734819248);
		componentResourceManager.ApplyResources(this.browseErrorFolderButton, global::ResourceStrings2.Lookup(-734819201));
		this.browseErrorFolderButton.Name = global::ResourceStrings2.Lookup(-734819201);
		this.browseErrorFolderButton.UseVisualStyleBackColor = true;
		this.browseErrorFolderButton.Click += new global::System.EventHandler(this.BrowseErrorFolderButton_Click);
		componentResourceManager.ApplyResources(this.moveNonMatchingFilesCheckBox, global::ResourceStrings2.Lookup(-734809071));
		this.moveNonMatchingFilesCheckBox.Name = global::ResourceStrings2.Lookup(-734809071);
		this.moveNonMatchingFilesCheckBox.UseVisualStyleBackColor = true;
		this.moveNonMatchingFilesCheckBox.CheckedChanged += new global::System.EventHandler(this.MoveNonMatchingFilesCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.nonMatchingFolderTableLayoutPanel, global::ResourceStrings2.Lookup(-734819293));
		this.nonMatchingFolderTableLayoutPanel.Controls.Add(this.nonMatchingFolderTextBox, 0, 0);
		this.nonMatchingFolderTableLayoutPanel.Controls.Add(this.browseNonMatchingFolderButton, 1, 0);
		this.nonMatchingFolderTableLayoutPanel.Name = global::ResourceStrings2.Lookup(-734819293);
		componentResourceManager.ApplyResources(this.nonMatchingFolderTextBox, global::ResourceStrings2.Lookup(-734818861));
		this.nonMatchingFolderTextBox.Name = global::ResourceStrings2.Lookup(-734818861);
		componentResourceManager.ApplyResources(this.browseNonMatchingFolderButton, global::ResourceStrings2.Lookup(-734818943));
		this.browseNonMatchingFolderButton.Name = global::ResourceStrings2.Lookup(-734818943);
		this.browseNonMatchingFolderButton.UseVisualStyleBackColor = true;
		this.browseNonMatchingFolderButton.Click += new global::System.EventHandler(this.BrowseNonMatchingFolderButton_Click);
		componentResourceManager.ApplyResources(this.notifyOnNoFurtherRetriesCheckBox, global::ResourceStrings2.Lookup(-734818884));
		this.notifyOnNoFurtherRetriesCheckBox.Name = global::ResourceStrings2.Lookup(-734818884);
		this.notifyOnNoFurtherRetriesCheckBox.UseVisualStyleBackColor = true;
		this.notifyOnNoFurtherRetriesCheckBox.CheckedChanged += new global::System.EventHandler(this.NotifyOnNoFurtherRetriesCheckBox_CheckedChanged);
		componentResourceManager.ApplyResources(this.noFurtherRetriesRecipientsComboBox, global::ResourceStrings2.Lookup(-734818978));
		this.noFurtherRetriesRecipientsComboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.Append;
		this.noFurtherRetriesRecipientsComboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
		this.noFurtherRetriesRecipientsComboBox.FormattingEnabled = true;
		this.noFurtherRetriesRecipientsComboBox.Name = global::ResourceStrings2.Lookup(-734818978);
		this.noFurtherRetriesRecipientsComboBox.Leave += new global::System.EventHandler(this.NoFurtherRetriesRecipientsComboBox_Leave);
		this.titleLabel.BackColor = global::System.Drawing.Color.FromArgb(240, 240, 240);
		componentResourceManager.ApplyResources(this.titleLabel, global::ResourceStrings2.Lookup(-734805578));
		this.titleLabel.ForeColor = global::System.Drawing.Color.DimGray;
		this.titleLabel.Name = global::ResourceStrings2.Lookup(-734805578);
		this.clearSelectionTimer.Interval = 10;
		this.clearSelectionTimer.Tick += new global::System.EventHandler(this.ClearSelectionTimer_Tick);
		componentResourceManager.ApplyResources(this, global::ResourceStrings2.Lookup(-734791101));
		base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = global::System.Drawing.SystemColors.Window;
		base.Controls.Add(this.mainTableLayoutPanel);
		base.Controls.Add(this.titleLabel);
		this.Name = global::ResourceStrings2.Lookup(-734819067);
		this.mainTableLayoutPanel.ResumeLayout(false);
		this.mainTableLayoutPanel.PerformLayout();
		this.notificationFlowLayoutPanel.ResumeLayout(false);
		this.notificationFlowLayoutPanel.PerformLayout();
		this.soundFileTableLayoutPanel.ResumeLayout(false);
		this.soundFileTableLayoutPanel.PerformLayout();
		this.errorFolderTableLayoutPanel.ResumeLayout(false);
		this.errorFolderTableLayoutPanel.PerformLayout();
		this.nonMatchingFolderTableLayoutPanel.ResumeLayout(false);
		this.nonMatchingFolderTableLayoutPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
