/*
 * A Windows Forms control that edits Exchange Online send settings: sender address, sender name,
 * timeout, and an optional pause after each send. LoadFromSettings copies a SendSettings object
 * into the controls, and SaveToSettings writes them back. Both that save and the test send build
 * the Exchange part through CreateExchangeOnlineSettings, so the two always read the same three
 * controls. The test button asks for a recipient, builds a temporary SendSettings from the current
 * control values and sends on a worker thread through TestSendContext, then shows the outcome. A
 * second button deletes a file under the local application data folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed class ExchangeOnlineSettingsControl : UserControl
{
	/// <summary>
	/// Carries one test send's inputs and outputs between the UI thread and the worker. SendTest
	/// does not let exceptions escape; it stores a message in errorMessage instead.
	/// </summary>
	private sealed class TestSendContext
	{
		public string sendResult;
		public string recipient;
		public PDFShared.Classes._Options.SendSettings settings;
		public string errorMessage;
		public TestSendContext()
		{
		}
		internal void SendTest()
		{
			try
			{
				sendResult = PDFShared.Classes._Service.EmailSenderExchangeOnline.SendTestMessage(recipient, settings);
			}
			catch (Exception a)
			{
				// Unwraps one level, so a wrapping exception reports its inner cause's message.
				Exception exception = a.InnerException ?? a;
				errorMessage = exception.Message;
			}
		}
	}
	private ColorDialog colorDialog;
	private TableLayoutPanel mainLayoutPanel;
	private Button sendTestButton;
	private Label timeoutLabel;
	private NumericUpDown timeoutNumericUpDown;
	private TextBox senderEmailTextBox;
	private Label senderEmailLabel;
	private Label headerLabel;
	private CheckBox pauseAfterSendingCheckBox;
	private TableLayoutPanel pauseLayoutPanel;
	private NumericUpDown pauseNumericUpDown;
	private Label pauseSecondsLabel;
	private Label senderNameLabel;
	private TextBox senderNameTextBox;
	/// <summary>
	/// Kept across clicks so the dialog offers the previous recipient as its starting text.
	/// </summary>
	private string lastTestRecipient = string.Empty;
	private PDFShared.Classes._Options.SendSettings.Purposes purposes;
	private Button clearCacheButton;
	private IContainer components;
	public PDFShared.Classes._Options.SendSettings.Purposes GetPurposes()
	{
		return purposes;
	}
	public void SetPurposes(PDFShared.Classes._Options.SendSettings.Purposes value)
	{
		purposes = value;
	}
	public ExchangeOnlineSettingsControl()
	{
		InitializeComponent();
	}
	/// <summary>
	/// The Exchange fields are always replaced, but the pause values are written only for the
	/// Exchange Online account type. Pause settings saved for another account type are left
	/// untouched.
	/// </summary>
	public void SaveToSettings(PDFShared.Classes._Options.SendSettings settings)
	{
		settings.ExchangeOnline = CreateExchangeOnlineSettings();
		if (settings.AccountType == PDFShared.Classes._Options.SendSettings.AccountTypes.ExchangeOnline)
		{
			settings.PauseAfterSending = pauseAfterSendingCheckBox.Checked;
			// The decimal-to-int cast truncates; the control's Minimum of 1 keeps the result at
			// least 1.
			settings.PauseInSeconds = (int)pauseNumericUpDown.Value;
		}
	}
	private PDFShared.Classes._Options.SendSettings.ExchangeOnlineSettings CreateExchangeOnlineSettings()
	{
		PDFShared.Classes._Options.SendSettings.ExchangeOnlineSettings result = new PDFShared.Classes._Options.SendSettings.ExchangeOnlineSettings
		{
			SenderEmailAddress = senderEmailTextBox.Text,
			SenderName = senderNameTextBox.Text,
			TimeoutInSeconds = (int)timeoutNumericUpDown.Value
		};
		return result;
	}
	public void LoadFromSettings(PDFShared.Classes._Options.SendSettings settings)
	{
		PDFShared.Classes._Options.SendSettings.ExchangeOnlineSettings exchangeOnline = settings.ExchangeOnline;
		senderEmailTextBox.Text = exchangeOnline.SenderEmailAddress;
		senderNameTextBox.Text = exchangeOnline.SenderName;
		// NumericUpDown throws ArgumentOutOfRangeException for values outside Minimum..Maximum;
		// for example, a stored timeout of 0 fails here because Minimum is 1.
		timeoutNumericUpDown.Value = (decimal)exchangeOnline.TimeoutInSeconds;
		pauseAfterSendingCheckBox.Checked = settings.PauseAfterSending;
		pauseNumericUpDown.Value = settings.PauseInSeconds;
		// Needed because CheckedChanged fires only when Checked actually changes. If the loaded
		// value matches the current one, the panel state would otherwise not be refreshed.
		UpdatePauseControls();
	}
	private async void SendTestButton_Click(object sender, EventArgs e)
	{
		// Disabled so a second test cannot start while this one is awaited. The finally block
		// re-enables it on every exit path.
		sendTestButton.Enabled = false;
		Parent.Parent.Cursor = Cursors.WaitCursor;
		try
		{
			try
			{
				TestSendContext context = new TestSendContext
				{
					recipient = lastTestRecipient
				};
				// Re-prompts while the entry is blank or whitespace; Cancel returns at once.
				do
				{
					if (InputDialog.ShowInputDialog(Handle, ref context.recipient, ResourceStrings.dje_zXX3EL5QHG77HRPWFQZNM9W58R8GZK249DYR79N2E_ejd(), ResourceStrings.dje_q5SD3RQH7NBS773VKPWAM2M74NSXNRK4ERMXKVJE6QBPU6FSVVXYA_ejd() + ResourceStrings2.Lookup(-734790135)) != DialogResult.OK)
					{
						return;
					}
				}
				while (string.IsNullOrWhiteSpace(context.recipient));
				lastTestRecipient = context.recipient;
				PDFShared.Classes._Options.SendSettings settings = new PDFShared.Classes._Options.SendSettings
				{
					AccountType = PDFShared.Classes._Options.SendSettings.AccountTypes.ExchangeOnline,
					ExchangeOnline = CreateExchangeOnlineSettings()
				};
				context.settings = settings;
				// Cleared before the run, so an empty errorMessage afterwards means success.
				context.errorMessage = string.Empty;
				context.sendResult = string.Empty;
				// The send runs off the UI thread. After the await the method resumes on the UI
				// context, so the message boxes and controls are touched there.
				await Task.Run(context.SendTest);
				if (string.IsNullOrEmpty(context.errorMessage))
				{
					MessageBox.Show(ResourceStrings.dje_zL2V9VDSKKRGQTXPUUCDUY9W3F8EMPRB98P67EVJZLSCMPPM8K5PPE_ejd() + Environment.NewLine + ResourceStrings.dje_z5CL3P966LVSR92T3A5VD7U3FVFYQ_ejd() + ResourceStrings2.Lookup(-734790157) + context.sendResult);
				}
				else
				{
					MessageBox.Show(ResourceStrings.dje_z9CML9QWGCMG8LXGMRM3HAH3MSQ7UCEJCSH8T534YHPPAMKTBE8B2X_ejd() + ResourceStrings2.Lookup(-734790108) + context.errorMessage);
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex.InnerException ?? ex;
				PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex2, string.Empty));
				MessageBox.Show(ResourceStrings.dje_z9CML9QWGCMG8LXGMRM3HAH3MSQ7UCEJCSH8T534YHPPAMKTBE8B2X_ejd() + ResourceStrings2.Lookup(-734790108) + ex2.Message);
			}
		}
		finally
		{
			sendTestButton.Enabled = true;
			try
			{
				Parent.Parent.Cursor = Cursors.Default;
			}
			catch
			{
			}
		}
	}

	private void PauseAfterSendingCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		UpdatePauseControls();
	}

	/// <summary>
	/// The pause-seconds row is usable only while the checkbox is checked.
	/// </summary>
	private void UpdatePauseControls()
	{
		pauseLayoutPanel.Enabled = pauseAfterSendingCheckBox.Checked;
	}

	private void ClearCacheButton_Click(object sender, EventArgs e)
	{
		try
		{
			string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ResourceStrings2.Lookup(-734805468));
			// A successful delete shows nothing; only a missing file produces a message.
			if (System.IO.File.Exists(path))
			{
				System.IO.File.Delete(path);
			}
			else
			{
				MessageBox.Show(ResourceStrings.dje_zS8ZRSYV3CESJYY9SLUD5AA2CJP5VGRVPVTA7RSVH_ejd() + ResourceStrings2.Lookup(-734805047));
			}
		}
		catch (Exception ex)
		{
			Exception ex2 = ex.InnerException ?? ex;
			PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex2, string.Empty));
			MessageBox.Show(ResourceStrings.dje_qLR9XKQQS9AT5FAGEJW9GWKTEPDV93NVXLXH5WQZTF5ZWZQAZWXLQ_ejd() + ResourceStrings2.Lookup(-734805047) + Environment.NewLine + ex2.Message);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Places the controls in rows 0 to 10 of the main table. It sets the timeout to 25 within
	/// 1..65565 and the pause to 1 with a minimum of 1. Layout is suspended until every control is
	/// added.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ExchangeOnlineSettingsControl));
		colorDialog = new ColorDialog();
		mainLayoutPanel = new TableLayoutPanel();
		pauseLayoutPanel = new TableLayoutPanel();
		pauseNumericUpDown = new NumericUpDown();
		pauseSecondsLabel = new Label();
		pauseAfterSendingCheckBox = new CheckBox();
		headerLabel = new Label();
		senderEmailTextBox = new TextBox();
		senderEmailLabel = new Label();
		sendTestButton = new Button();
		timeoutLabel = new Label();
		timeoutNumericUpDown = new NumericUpDown();
		senderNameLabel = new Label();
		senderNameTextBox = new TextBox();
		clearCacheButton = new Button();
		mainLayoutPanel.SuspendLayout();
		pauseLayoutPanel.SuspendLayout();
		((ISupportInitialize)pauseNumericUpDown).BeginInit();
		((ISupportInitialize)timeoutNumericUpDown).BeginInit();
		SuspendLayout();
		resources.ApplyResources(mainLayoutPanel, ResourceStrings2.Lookup(-734791197));
		mainLayoutPanel.Controls.Add(pauseLayoutPanel, 0, 10);
		mainLayoutPanel.Controls.Add(pauseAfterSendingCheckBox, 0, 9);
		mainLayoutPanel.Controls.Add(headerLabel, 0, 0);
		mainLayoutPanel.Controls.Add(senderEmailTextBox, 0, 2);
		mainLayoutPanel.Controls.Add(senderEmailLabel, 0, 1);
		mainLayoutPanel.Controls.Add(sendTestButton, 0, 5);
		mainLayoutPanel.Controls.Add(timeoutLabel, 0, 7);
		mainLayoutPanel.Controls.Add(timeoutNumericUpDown, 0, 8);
		mainLayoutPanel.Controls.Add(senderNameLabel, 0, 3);
		mainLayoutPanel.Controls.Add(senderNameTextBox, 0, 4);
		mainLayoutPanel.Controls.Add(clearCacheButton, 0, 6);
		mainLayoutPanel.Name = ResourceStrings2.Lookup(-734791197);
		resources.ApplyResources(pauseLayoutPanel, ResourceStrings2.Lookup(-734805118));
		pauseLayoutPanel.Controls.Add(pauseNumericUpDown, 0, 0);
		pauseLayoutPanel.Controls.Add(pauseSecondsLabel, 1, 0);
		pauseLayoutPanel.Name = ResourceStrings2.Lookup(-734805118);
		resources.ApplyResources(pauseNumericUpDown, ResourceStrings2.Lookup(-734805102));
		pauseNumericUpDown.Minimum = 1m;
		pauseNumericUpDown.Name = ResourceStrings2.Lookup(-734805102);
		pauseNumericUpDown.Value = 1m;
		resources.ApplyResources(pauseSecondsLabel, ResourceStrings2.Lookup(-734805088));
		pauseSecondsLabel.Name = ResourceStrings2.Lookup(-734805088);
		resources.ApplyResources(pauseAfterSendingCheckBox, ResourceStrings2.Lookup(-734805065));
		pauseAfterSendingCheckBox.Name = ResourceStrings2.Lookup(-734805065);
		pauseAfterSendingCheckBox.UseVisualStyleBackColor = true;
		pauseAfterSendingCheckBox.CheckedChanged += PauseAfterSendingCheckBox_CheckedChanged;
		resources.ApplyResources(headerLabel, ResourceStrings2.Lookup(-734805180));
		headerLabel.Name = ResourceStrings2.Lookup(-734805180);
		resources.ApplyResources(senderEmailTextBox, ResourceStrings2.Lookup(-734805173));
		senderEmailTextBox.Name = ResourceStrings2.Lookup(-734805173);
		resources.ApplyResources(senderEmailLabel, ResourceStrings2.Lookup(-734791299));
		senderEmailLabel.Name = ResourceStrings2.Lookup(-734791299);
		resources.ApplyResources(sendTestButton, ResourceStrings2.Lookup(-734805146));
		sendTestButton.Name = ResourceStrings2.Lookup(-734805146);
		sendTestButton.UseVisualStyleBackColor = true;
		sendTestButton.Click += SendTestButton_Click;
		resources.ApplyResources(timeoutLabel, ResourceStrings2.Lookup(-734791424));
		timeoutLabel.Name = ResourceStrings2.Lookup(-734791424);
		resources.ApplyResources(timeoutNumericUpDown, ResourceStrings2.Lookup(-734805127));
		timeoutNumericUpDown.Maximum = 65565m;
		timeoutNumericUpDown.Minimum = 1m;
		timeoutNumericUpDown.Name = ResourceStrings2.Lookup(-734805127);
		timeoutNumericUpDown.Value = 25m;
		resources.ApplyResources(senderNameLabel, ResourceStrings2.Lookup(-734791388));
		senderNameLabel.Name = ResourceStrings2.Lookup(-734791388);
		resources.ApplyResources(senderNameTextBox, ResourceStrings2.Lookup(-734805239));
		senderNameTextBox.Name = ResourceStrings2.Lookup(-734805239);
		resources.ApplyResources(clearCacheButton, ResourceStrings2.Lookup(-734805222));
		clearCacheButton.Name = ResourceStrings2.Lookup(-734805222);
		clearCacheButton.UseVisualStyleBackColor = true;
		clearCacheButton.Click += ClearCacheButton_Click;
		resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.BackColor = SystemColors.Window;
		base.Controls.Add(mainLayoutPanel);
		base.Name = ResourceStrings2.Lookup(-734805198);
		mainLayoutPanel.ResumeLayout(performLayout: false);
		mainLayoutPanel.PerformLayout();
		pauseLayoutPanel.ResumeLayout(performLayout: false);
		pauseLayoutPanel.PerformLayout();
		((ISupportInitialize)pauseNumericUpDown).EndInit();
		((ISupportInitialize)timeoutNumericUpDown).EndInit();
		ResumeLayout(performLayout: false);
		PerformLayout();
	}
}
