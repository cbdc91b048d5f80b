/*
 * Moves SMTP send settings between a SendSettings object and the form's fields. LoadSettings fills
 * the text boxes, combo box and check boxes from the object, and SaveSettings writes them back,
 * encrypting the password. The constructor binds the encryption combo box before either method
 * runs, because both read or set its SelectedValue. The test button builds a separate SendSettings
 * from the current fields, asks for a recipient, sends on a worker thread and shows the server
 * output or error. The pause check box switches the pause panel on or off.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed partial class SmtpSettingsControl : UserControl
{
	public SmtpSettingsControl()
	{
		InitializeComponent();
		// This runs after InitializeComponent creates the combo box. The enum casts of
		// SelectedValue in SaveSettings and in the test handler depend on this data source.
		InitializeEncryptionComboBox();
	}
	public void SaveSettings(SendSettings settings)
	{
		settings.Host = textBoxHost.Text;
		settings.Port = (int) numericUpDownPort.Value;
		settings.SMTPEncryption = (SendSettings.SMTPEncryptions) comboBoxSMTPEncryption.SelectedValue;
		settings.UserName = textBoxUserName.Text;
		settings.Password = SendSettings.GetPasswordEncrypted(textBoxPassword.Text);
		settings.SenderName = textBoxSenderName.Text;
		settings.SenderEmailAddress = textBoxSenderEmailAddress.Text;
		settings.CheckCertificateRevocation = checkBoxCheckCertificateRevocation.Checked;
		// Pause values are written only for COM accounts. For other account types the values
		// already in settings are left as they were.
		if (settings.AccountType == SendSettings.AccountTypes.COM)
		{
			settings.PauseAfterSending = checkBoxPauseAfterSending.Checked;
			settings.PauseInSeconds = (int) numericUpDownPauseSeconds.Value;
		}
	}
	public void LoadSettings(SendSettings settings)
	{
		textBoxHost.Text = settings.Host;
		numericUpDownPort.Value = (decimal) settings.Port;
		comboBoxSMTPEncryption.SelectedValue = settings.SMTPEncryption;
		textBoxUserName.Text = settings.UserName;
		textBoxPassword.Text = settings.GetPasswordDecrypted();
		textBoxSenderName.Text = settings.SenderName;
		textBoxSenderEmailAddress.Text = settings.SenderEmailAddress;
		checkBoxPauseAfterSending.Checked = settings.PauseAfterSending;
		numericUpDownPauseSeconds.Value = settings.PauseInSeconds;
		checkBoxCheckCertificateRevocation.Checked = settings.CheckCertificateRevocation;
		// The panel is refreshed explicitly because CheckedChanged fires only when the loaded
		// value differs from the current one.
		UpdatePauseControls();
	}
	private void InitializeEncryptionComboBox()
	{
		comboBoxSMTPEncryption.DisplayMember = "Key";
		comboBoxSMTPEncryption.ValueMember = "Value";
		// Each enum member becomes a DisplayItem built from the value and its description. The
		// list shows the Key property, and SelectedValue returns the Value property.
		comboBoxSMTPEncryption.DataSource = (from enc in Enum.GetValues(typeof(SendSettings.SMTPEncryptions)).Cast<SendSettings.SMTPEncryptions>()
											 select new DisplayItem<SendSettings.SMTPEncryptions, string>(enc, SendSettings.GetSMTPEncryptionsDescription(enc))).ToList();
	}
	private async void buttonSendTest_Click(object sender, EventArgs e)
	{
		// The control two levels up shows the wait cursor during the test, and the finally block
		// restores it.
		Control parentFormSettings = Parent.Parent;

		try
		{
			if (parentFormSettings != null)
			{
				parentFormSettings.Cursor = Cursors.WaitCursor;
			}

			string email = lastTestEmailAddress;

			// The prompt repeats while the entered address is blank or whitespace. Cancelling
			// returns at once and leaves lastTestEmailAddress unchanged.
			do
			{
				if (InputDialog.ShowInputDialog(Handle, ref email, ResourceStrings.dje_zXX3EL5QHG77HRPWFQZNM9W58R8GZK249DYR79N2E_ejd(), ResourceStrings.dje_q5SD3RQH7NBS773VKPWAM2M74NSXNRK4ERMXKVJE6QBPU6FSVVXYA_ejd() + ' ' + Messages.SendingAddress) != DialogResult.OK)
				{
					return;
				}
			}
			while (string.IsNullOrWhiteSpace(email));

			// The address is kept so the next test opens with it already filled in.
			lastTestEmailAddress = email;
			ResourceStrings.dje_zL2V9VDSKKRGQTXPUUCDUY9W3F8EMPRB98P67EVJZLSCMPPM8K5PPE_ejd();
			// The test uses the values currently on screen, so unsaved edits are tested. Pause
			// settings are not copied because the test does not use them.
			SendSettings sendSettings = new SendSettings {
															Host = textBoxHost.Text,
															Port = (int) numericUpDownPort.Value,
															SMTPEncryption = (SendSettings.SMTPEncryptions) comboBoxSMTPEncryption.SelectedValue,
															UserName = textBoxUserName.Text,
															Password = SendSettings.GetPasswordEncrypted(textBoxPassword.Text),
															SenderName = textBoxSenderName.Text,
															SenderEmailAddress = textBoxSenderEmailAddress.Text,
															CheckCertificateRevocation = checkBoxCheckCertificateRevocation.Checked
														};
			buttonSendTest.Enabled = false;

			string errorMessage = string.Empty;
			string sendOutput = string.Empty;

			// The send runs on the thread pool so the UI stays responsive. The captured locals
			// errorMessage and sendOutput are read after the await, which resumes on the UI
			// thread.
			await Task.Run(() =>
			{
				try
				{
					EmailSenderSMTP.SendTestMessage(email, sendSettings, ref sendOutput);
				}
				catch (Exception ex)
				{
					// The loop walks to the innermost exception, so a send error wrapped in two
					// outer exceptions shows only the root message.
					while (ex.InnerException != null)
					{
						ex = ex.InnerException;
					}

					errorMessage = ex.Message;
				}
			});

			buttonSendTest.Enabled = true;

			if (string.IsNullOrEmpty(errorMessage))
			{
				MessageBox.Show(ResourceStrings.dje_zL2V9VDSKKRGQTXPUUCDUY9W3F8EMPRB98P67EVJZLSCMPPM8K5PPE_ejd() + Environment.NewLine + ResourceStrings.dje_z5CL3P966LVSR92T3A5VD7U3FVFYQ_ejd() + Messages.SmtpServer + ":" + Environment.NewLine + sendOutput);
			}
			else
			{
				MessageBox.Show(ResourceStrings.dje_z9CML9QWGCMG8LXGMRM3HAH3MSQ7UCEJCSH8T534YHPPAMKTBE8B2X_ejd() + Messages.SmtpServer + ":" + Environment.NewLine + errorMessage);
			}
		}
		catch (Exception ex)
		{
			// Only one level of InnerException is unwrapped here, unlike the deeper unwrap in the
			// worker.
			Exception innerException = ex.InnerException ?? ex;
			ErrorLog.Instance.Add(new ErrorLogItem(innerException, string.Empty));
			MessageBox.Show(ResourceStrings.dje_z9CML9QWGCMG8LXGMRM3HAH3MSQ7UCEJCSH8T534YHPPAMKTBE8B2X_ejd() + Messages.SmtpServer + ":" + Environment.NewLine + innerException.Message);
		}
		finally
		{
			// Errors from resetting the cursor are swallowed so none can escape this async void
			// handler.
			try
			{
				if (parentFormSettings != null)
				{
					parentFormSettings.Cursor = Cursors.Default;
				}
			}
			catch
			{
			}
		}
	}
	private void checkBoxPauseAfterSending_CheckedChanged(object sender, EventArgs e)
	{
		UpdatePauseControls();
	}
	private void UpdatePauseControls()
	{
		tableLayoutPanelPause.Enabled = checkBoxPauseAfterSending.Checked;
	}
	protected override void Dispose(bool disposing)
	{
		// Designer components are released only on an explicit Dispose, not during finalization.
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SmtpSettingsControl));
		colorDialog = new ColorDialog();
		labelTitle = new Label();
		tableLayoutPanelMain = new TableLayoutPanel();
		checkBoxCheckCertificateRevocation = new CheckBox();
		tableLayoutPanelPause = new TableLayoutPanel();
		numericUpDownPauseSeconds = new NumericUpDown();
		labelSeconds = new Label();
		checkBoxPauseAfterSending = new CheckBox();
		labelEncryption = new Label();
		textBoxSenderEmailAddress = new TextBox();
		buttonSendTest = new Button();
		labelPassword = new Label();
		textBoxUserName = new TextBox();
		labelUserName = new Label();
		labelPort = new Label();
		labelHost = new Label();
		textBoxHost = new TextBox();
		numericUpDownPort = new NumericUpDown();
		textBoxPassword = new TextBox();
		labelSenderName = new Label();
		labelSenderEmailAddress = new Label();
		textBoxSenderName = new TextBox();
		comboBoxSMTPEncryption = new ComboBox();
		tableLayoutPanelMain.SuspendLayout();
		tableLayoutPanelPause.SuspendLayout();
		((ISupportInitialize) (numericUpDownPauseSeconds)).BeginInit();
		((ISupportInitialize) (numericUpDownPort)).BeginInit();
		SuspendLayout();
		// 
		// label4
		// 
		resources.ApplyResources(labelTitle, "label4");
		labelTitle.Name = "label4";
		// 
		// tableLayoutPanelMain
		// 
		resources.ApplyResources(tableLayoutPanelMain, "dje_zE5F7552FFJQQLU2_ejd");
		tableLayoutPanelMain.Controls.Add(labelTitle, 0, 0);
		tableLayoutPanelMain.Controls.Add(checkBoxCheckCertificateRevocation, 0, 18);
		tableLayoutPanelMain.Controls.Add(tableLayoutPanelPause, 0, 17);
		tableLayoutPanelMain.Controls.Add(checkBoxPauseAfterSending, 0, 16);
		tableLayoutPanelMain.Controls.Add(labelEncryption, 0, 5);
		tableLayoutPanelMain.Controls.Add(textBoxSenderEmailAddress, 0, 15);
		tableLayoutPanelMain.Controls.Add(buttonSendTest, 0, 11);
		tableLayoutPanelMain.Controls.Add(labelPassword, 0, 9);
		tableLayoutPanelMain.Controls.Add(textBoxUserName, 0, 8);
		tableLayoutPanelMain.Controls.Add(labelUserName, 0, 7);
		tableLayoutPanelMain.Controls.Add(labelPort, 0, 3);
		tableLayoutPanelMain.Controls.Add(labelHost, 0, 1);
		tableLayoutPanelMain.Controls.Add(textBoxHost, 0, 2);
		tableLayoutPanelMain.Controls.Add(numericUpDownPort, 0, 4);
		tableLayoutPanelMain.Controls.Add(textBoxPassword, 0, 10);
		tableLayoutPanelMain.Controls.Add(labelSenderName, 0, 12);
		tableLayoutPanelMain.Controls.Add(labelSenderEmailAddress, 0, 14);
		tableLayoutPanelMain.Controls.Add(textBoxSenderName, 0, 13);
		tableLayoutPanelMain.Controls.Add(comboBoxSMTPEncryption, 0, 6);
		tableLayoutPanelMain.Name = "dje_zE5F7552FFJQQLU2_ejd";
		// 
		// checkCertificateRevocation
		// 
		resources.ApplyResources(checkBoxCheckCertificateRevocation, "checkCertificateRevocation");
		checkBoxCheckCertificateRevocation.Name = "checkCertificateRevocation";
		checkBoxCheckCertificateRevocation.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanelPause
		// 
		resources.ApplyResources(tableLayoutPanelPause, "dje_z8Z2DFCSNG9U8VD2_ejd");
		tableLayoutPanelPause.Controls.Add(numericUpDownPauseSeconds, 0, 0);
		tableLayoutPanelPause.Controls.Add(labelSeconds, 1, 0);
		tableLayoutPanelPause.Name = "dje_z8Z2DFCSNG9U8VD2_ejd";
		// 
		// numericUpDownPauseSeconds
		// 
		resources.ApplyResources(numericUpDownPauseSeconds, "dje_zX37FBGXXD7RGKX2_ejd");
		numericUpDownPauseSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		numericUpDownPauseSeconds.Name = "dje_zX37FBGXXD7RGKX2_ejd";
		numericUpDownPauseSeconds.Value = new decimal(new int[] { 1, 0, 0, 0 });
		// 
		// label10
		// 
		resources.ApplyResources(labelSeconds, "label10");
		labelSeconds.Name = "label10";
		// 
		// checkBoxPauseAfterSending
		// 
		resources.ApplyResources(checkBoxPauseAfterSending, "dje_zCY92Y95JT6PGMBZ_ejd");
		checkBoxPauseAfterSending.Name = "dje_zCY92Y95JT6PGMBZ_ejd";
		checkBoxPauseAfterSending.UseVisualStyleBackColor = true;
		checkBoxPauseAfterSending.CheckedChanged += new EventHandler(checkBoxPauseAfterSending_CheckedChanged);
		// 
		// label11
		// 
		resources.ApplyResources(labelEncryption, "label11");
		labelEncryption.Name = "label11";
		// 
		// textBoxSenderEmailAddress
		// 
		resources.ApplyResources(textBoxSenderEmailAddress, "dje_zX65QMZMW4SW7WYA38SU62_ejd");
		textBoxSenderEmailAddress.Name = "dje_zX65QMZMW4SW7WYA38SU62_ejd";
		// 
		// buttonSendTest
		// 
		resources.ApplyResources(buttonSendTest, "dje_z87KRB2W9JNJ8YQA_ejd");
		buttonSendTest.Name = "dje_z87KRB2W9JNJ8YQA_ejd";
		buttonSendTest.UseVisualStyleBackColor = true;
		buttonSendTest.Click += new EventHandler(buttonSendTest_Click);
		// 
		// labelPassword
		// 
		resources.ApplyResources(labelPassword, "dje_zQV25YXNP_ejd");
		labelPassword.Name = "dje_zQV25YXNP_ejd";
		// 
		// textBoxUserName
		// 
		resources.ApplyResources(textBoxUserName, "dje_zXZC2GEN8CXHVZ3Z_ejd");
		textBoxUserName.Name = "dje_zXZC2GEN8CXHVZ3Z_ejd";
		// 
		// label14
		// 
		resources.ApplyResources(labelUserName, "label14");
		labelUserName.Name = "label14";
		// 
		// label15
		// 
		resources.ApplyResources(labelPort, "label15");
		labelPort.Name = "label15";
		// 
		// label16
		// 
		resources.ApplyResources(labelHost, "label16");
		labelHost.Name = "label16";
		// 
		// textBoxHost
		// 
		resources.ApplyResources(textBoxHost, "dje_z53QEDVW7AP4XBPZ_ejd");
		textBoxHost.Name = "dje_z53QEDVW7AP4XBPZ_ejd";
		// 
		// numericUpDownPort
		// 
		resources.ApplyResources(numericUpDownPort, "dje_zKDWXKLGPE2TY7R2_ejd");
		numericUpDownPort.Maximum = new decimal(new int[] { 65565, 0, 0, 0 });
		numericUpDownPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		numericUpDownPort.Name = "dje_zKDWXKLGPE2TY7R2_ejd";
		numericUpDownPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
		// 
		// textBoxPassword
		// 
		resources.ApplyResources(textBoxPassword, "dje_zPZTJYSC6R7P3ZRQ_ejd");
		textBoxPassword.Name = "dje_zPZTJYSC6R7P3ZRQ_ejd";
		// 
		// label18
		// 
		resources.ApplyResources(labelSenderName, "label18");
		labelSenderName.Name = "label18";
		// 
		// label19
		// 
		resources.ApplyResources(labelSenderEmailAddress, "label19");
		labelSenderEmailAddress.Name = "label19";
		// 
		// textBoxSenderName
		// 
		resources.ApplyResources(textBoxSenderName, "dje_zZ3SDJCZ4LUB23QA_ejd");
		textBoxSenderName.Name = "dje_zZ3SDJCZ4LUB23QA_ejd";
		// 
		// comboBoxSMTPEncryption
		// 
		comboBoxSMTPEncryption.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxSMTPEncryption.FormattingEnabled = true;
		resources.ApplyResources(comboBoxSMTPEncryption, "comboBoxSMTPEncryption");
		comboBoxSMTPEncryption.Name = "comboBoxSMTPEncryption";
		// 
		// SettingsControlMailServer
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(tableLayoutPanelMain);
		Name = "SettingsControlMailServer";
		tableLayoutPanelMain.ResumeLayout(false);
		tableLayoutPanelMain.PerformLayout();
		tableLayoutPanelPause.ResumeLayout(false);
		tableLayoutPanelPause.PerformLayout();
		((ISupportInitialize) (numericUpDownPauseSeconds)).EndInit();
		((ISupportInitialize) (numericUpDownPort)).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
