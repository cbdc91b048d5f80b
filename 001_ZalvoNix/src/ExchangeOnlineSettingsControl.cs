/*
 * Edits the Exchange Online send settings: sender address, sender name, timeout and the pause
 * after sending. LoadFromSettings fills the controls and starts a background lookup of the
 * signed-in account, and WriteSettings copies the values back into a SendSettings. The
 * token-refresh button asks for a test recipient and sends a test message on a worker thread. Any
 * account-mismatch callback from that send is marshalled to the UI thread. The signedInAccountName
 * field drives the status label, which is refreshed on sender edits, after lookups and after the
 * token cache file is deleted.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using static PDFShared.Classes._Options.SendSettings;


public sealed partial class ExchangeOnlineSettingsControl : UserControl
{
	private Purposes purposes;
	/// <summary>
	/// Keeps the last non-blank test recipient so the prompt is prefilled on the next click.
	/// </summary>
	private string testEmailAddress = string.Empty;
	/// <summary>
	/// Empty means no signed-in account is known, and the status label then shows the not-signed-in
	/// text.
	/// </summary>
	private string signedInAccountName = string.Empty;
	public ExchangeOnlineSettingsControl()
	{
		InitializeComponent();

		txtSenderMailAddress.TextChanged += TxtSenderMailAddress_TextChanged;
	}

	public Purposes GetPurposes()
	{
		return purposes;
	}


	public void SetPurposes(Purposes value)
	{
		purposes = value;
	}

	public void WriteSettings(SendSettings settings)
	{
		settings.ExchangeOnline = CreateExchangeOnlineSettings();

		// The ExchangeOnline block is always replaced, but the pause fields are only overwritten
		// when Exchange Online is the selected account type.
		if (settings.AccountType == SendSettings.AccountTypes.ExchangeOnline)
		{
			settings.PauseAfterSending = chkWaitAfterSend.Checked;
			settings.PauseInSeconds = (int)numPauseSeconds.Value;
		}
	}

	private ExchangeOnlineSettings CreateExchangeOnlineSettings()
	{
		return new ExchangeOnlineSettings
		{
			SenderEmailAddress = txtSenderMailAddress.Text,
			SenderName = txtSenderRealname.Text,
			TimeoutInSeconds = (int)numTimeout.Value
		};
	}

	public void LoadFromSettings(SendSettings settings)
	{
		ExchangeOnlineSettings exchangeOnline = settings.ExchangeOnline;

		txtSenderMailAddress.Text = exchangeOnline.SenderEmailAddress;
		txtSenderRealname.Text = exchangeOnline.SenderName;

		// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, here
		// 1..65565 for the timeout and at least 1 for the pause.
		numTimeout.Value = exchangeOnline.TimeoutInSeconds;
		chkWaitAfterSend.Checked = settings.PauseAfterSending;
		numPauseSeconds.Value = settings.PauseInSeconds;
		// Called explicitly because CheckedChanged does not fire when the loaded value equals the
		// current one.
		UpdatePauseEnabled();
		// Fire-and-forget: the label is updated later, once the lookup finishes.
		LoadAccountName();
	}

	private async void BtnTokenRefresh_Click(object sender, EventArgs e)
	{
		btnTokenRefresh.Enabled = false;
		Parent.Parent.Cursor = Cursors.WaitCursor;

		try
		{
			string emailAddress = testEmailAddress;

			// A blank entry re-prompts. Cancel returns from inside the try, so the finally block
			// still re-enables the button and resets the cursor.
			do
			{
				if (InputDialog.Prompt(Handle, ref emailAddress, LocalizedStrings.dje_z4YT29WAHVGBQH82KWZNJ46NJ2PACMADREP98R74X_ejd(), LocalizedStrings.dje_qKJFADCZLPVCJT5P6WU46P8L98VRFC45WDF94HRZV4G6AN89S2A8Q_ejd() + Strings.Get(25302264)) != DialogResult.OK)
				{
					return;
				}
			}
			while (string.IsNullOrWhiteSpace(emailAddress));

			testEmailAddress = emailAddress;

			// Built from the current control values, so the test uses edits that have not been
			// saved yet.
			PDFShared.Classes._Options.SendSettings settings = new PDFShared.Classes._Options.SendSettings
			{
				AccountType = PDFShared.Classes._Options.SendSettings.AccountTypes.ExchangeOnline,
				ExchangeOnline = CreateExchangeOnlineSettings()
			};

			string errorMessage = string.Empty;
			string testResult = string.Empty;

			PDFShared.Classes._Service.EmailSenderExchangeOnline.AccountMismatchHandler = OnAccountMismatch;

			// Worker exceptions become errorMessage, so the outer catch only sees failures outside
			// the send.
			await Task.Run(() =>
			{
				try
				{
					testResult = PDFShared.Classes._Service.EmailSenderExchangeOnline.SendTestMessage(emailAddress, settings);
				}
				catch (Exception ex)
				{
					Exception inner = ex.InnerException ?? ex;
					errorMessage = inner.Message;
				}
			});

			// If the settings object now holds a different sender address than the text box, the
			// text box takes that value.
			if (!string.Equals(txtSenderMailAddress.Text, settings.ExchangeOnline.SenderEmailAddress))
			{
				txtSenderMailAddress.Text = settings.ExchangeOnline.SenderEmailAddress;
			}

			LoadAccountName();

			if (string.IsNullOrEmpty(errorMessage))
			{
				MessageBox.Show(LocalizedStrings.dje_zMBRA8WGKCJ3C852XCNSQFFD5C9QNNXAYNDNC2HGWXLVYA5GRY4XFC_ejd() + Environment.NewLine + LocalizedStrings.dje_zN72YF4J7LAMYEAQR3BXPE7RM9QSA_ejd() + Strings.Get(25305035) + testResult);
			}
			else
			{
				MessageBox.Show(LocalizedStrings.dje_zZXXSGN4EH8AVX62VA6FVPY5K5M99MHAYBRDKK4LAQ5PMEE4ZTMWPA_ejd() + Strings.Get(25303799) + errorMessage);
			}
		}
		catch (Exception ex)
		{
			Exception inner = ex.InnerException ?? ex;

			PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(inner, string.Empty));

			MessageBox.Show(LocalizedStrings.dje_zZXXSGN4EH8AVX62VA6FVPY5K5M99MHAYBRDKK4LAQ5PMEE4ZTMWPA_ejd() + Strings.Get(25303799) + inner.Message);
		}
		finally
		{
			// Cleared so that later sends cannot call back into this control.
			PDFShared.Classes._Service.EmailSenderExchangeOnline.AccountMismatchHandler = null;
			btnTokenRefresh.Enabled = true;

			try
			{
				Parent.Parent.Cursor = Cursors.Default;
			}
			catch { }
		}
	}

	private ExchangeOnlineAccountChoice OnAccountMismatch(ExchangeOnlineAccountMismatch mismatch)
	{
		// Runs on the worker thread. Invoke blocks it until the dialog returns its choice on the
		// UI thread.
		return (ExchangeOnlineAccountChoice)Invoke(() => ExchangeAccountChoiceDialog.Ask(FindForm(), mismatch));
	}

	private async void LoadAccountName()
	{
		try
		{
			string accountName = await Task.Run(() => PDFShared.Classes._Service.EmailSenderExchangeOnline.GetSignedInAccountName());
			// The control may have been disposed while the lookup was awaited.
			if (IsDisposed)
			{
				return;
			}

			signedInAccountName = accountName;
			UpdateConnectionStatus();
		}
		catch (Exception ex)
		{
			// A failed lookup is only logged, and the status label keeps its previous text.
			PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
		}
	}

	private void TxtSenderMailAddress_TextChanged(object sender, EventArgs e)
	{
		UpdateConnectionStatus();
	}

	private void UpdateConnectionStatus()
	{
		if (string.IsNullOrEmpty(signedInAccountName))
		{
			label5.Text = LocalizedStrings.dje_z5BZ4XLHE4XZXEDZJLFFTEDEKLF654NSLN6GJRWFZ_ejd();
		}
		else
		{
			string status = string.Format(LocalizedStrings.dje_zHCNYRVEYZCZ2UTTVANKSHKVVNHQA_ejd(), signedInAccountName);
			string senderAddress = txtSenderMailAddress.Text.Trim();
			if (senderAddress.Length > 0 && !string.Equals(senderAddress, signedInAccountName, StringComparison.OrdinalIgnoreCase))
			{
				status += Strings.Get(25303799) + LocalizedStrings.dje_z5FV4SSX7CZBGXP3K94CT6VNWASVGE6Q2YEPFCCZAWVCEMNA_ejd();
			}

			label5.Text = status;
		}
	}

	private void BtnDeleteToken_Click(object sender, EventArgs e)
	{
		try
		{
			string tokenCachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Strings.Get(25410076));
			// When the file is missing, a message is shown and the known account name is left as
			// it is.
			if (File.Exists(tokenCachePath))
			{
				File.Delete(tokenCachePath);
				signedInAccountName = string.Empty;
				UpdateConnectionStatus();
			}
			else
			{
				MessageBox.Show(LocalizedStrings.dje_zQSMZ7Z4RENQM7K8Q4W9MUKMJDL87Y5FUWDJJFGFK_ejd() + Strings.Get(25410161));
			}
		}
		catch (Exception ex)
		{
			Exception inner = ex.InnerException ?? ex;
			PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(inner, string.Empty));
			MessageBox.Show(LocalizedStrings.LocalizedText13() + Strings.Get(25410161) + Environment.NewLine + inner.Message);
		}
	}

	private void UpdatePauseEnabled()
	{
		// Disabling the panel greys out both the pause count and its label.
		tableLayoutPanel3.Enabled = chkWaitAfterSend.Checked;
	}

	private void ChkWaitAfterSend_CheckedChanged(object sender, EventArgs e)
	{
		UpdatePauseEnabled();
	}
}
