/*
 * A WinForms control that edits the Exchange part of a send-settings object and can send a test
 * message with the values currently on screen. LoadSettings copies stored values into the
 * controls, decrypting the password, and then brings the credentials and pause panels' enabled
 * state in line with them. SaveSettings writes a freshly built ExchangeSettings back. The test
 * button builds its settings the same way, from the controls rather than from anything saved.
 * SetPurposes should be called before a test send, because the purposes value is passed to
 * ExchangeProvider.GetExchangeService.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public sealed partial class ExchangeSettingsControl : UserControl
{
    /// <summary>
    /// Holds whatever SetPurposes last stored; only the test send reads it, through GetPurposes.
    /// </summary>
    private PDFShared.Classes._Options.SendSettings.Purposes purposes;
    /// <summary>
    /// Prefills the test-address prompt with the last accepted address; starts empty.
    /// </summary>
    private string lastTestEmailAddress = string.Empty;

    public ExchangeSettingsControl()
    {
        InitializeComponent();
    }

    public PDFShared.Classes._Options.SendSettings.Purposes GetPurposes()
    {
        return purposes;
    }

    public void SetPurposes(PDFShared.Classes._Options.SendSettings.Purposes purposes)
    {
        this.purposes = purposes;
    }

    public void SaveSettings(PDFShared.Classes._Options.SendSettings settings)
    {
        // The Exchange block is replaced on every save, whatever the account type.
        settings.Exchange = GetExchangeSettings();

        // Pause values are written only for Exchange accounts, so saving under another account
        // type leaves the stored pause settings as they were.
        if (settings.AccountType == PDFShared.Classes._Options.SendSettings.AccountTypes.Exchange)
        {
            settings.PauseAfterSending = checkBoxPauseAfterSending.Checked;
            settings.PauseInSeconds = (int)numericUpDownPauseSeconds.Value;
        }
    }

    private PDFShared.Classes._Options.SendSettings.ExchangeSettings GetExchangeSettings()
    {
        PDFShared.Classes._Options.SendSettings.ExchangeSettings exchangeSettings = new PDFShared.Classes._Options.SendSettings.ExchangeSettings();

        exchangeSettings.UseDefaultCredentials = radioButtonDefaultCredentials.Checked;
        exchangeSettings.UserName = textBoxUserName.Text;
        // The stored password is encrypted here; LoadSettings reverses this with
        // GetPasswordDecrypted.
        exchangeSettings.Password = PDFShared.Classes._Options.SendSettings.GetPasswordEncrypted(textBoxPassword.Text);
        exchangeSettings.Domain = textBoxDomain.Text;
        exchangeSettings.EmailAddress = textBoxEmailAddress.Text;
        exchangeSettings.TimeoutInSeconds = (int)numericUpDownTimeout.Value;

        return exchangeSettings;
    }

    public void LoadSettings(PDFShared.Classes._Options.SendSettings settings)
    {
        radioButtonDefaultCredentials.Checked = settings.Exchange.UseDefaultCredentials;
        radioButtonCustomCredentials.Checked = !settings.Exchange.UseDefaultCredentials;
        textBoxUserName.Text = settings.Exchange.UserName;
        textBoxPassword.Text = PDFShared.Classes._Options.SendSettings.GetPasswordDecrypted(settings.Exchange.Password);
        textBoxDomain.Text = settings.Exchange.Domain;
        textBoxEmailAddress.Text = settings.Exchange.EmailAddress;
        // The NumericUpDown Value setter throws ArgumentOutOfRangeException outside Minimum and
        // Maximum, so a stored timeout or pause below 1 fails here.
        numericUpDownTimeout.Value = settings.Exchange.TimeoutInSeconds;
        checkBoxPauseAfterSending.Checked = settings.PauseAfterSending;
        numericUpDownPauseSeconds.Value = settings.PauseInSeconds;

        // These calls sync the panels even when setting Checked raised no CheckedChanged because
        // the value was already equal.
        UpdateCredentialsEnabled();
        UpdatePauseEnabled();
    }

    private void UpdateCredentialsEnabled()
    {
        tableLayoutPanelCredentials.Enabled = radioButtonCustomCredentials.Checked;
    }

    private async void buttonSendTestEmail_Click(object sender, EventArgs e)
    {
        buttonSendTestEmail.Enabled = false;
        // The wait cursor goes on the grandparent control, so this control must sit two levels
        // down.
        Parent.Parent.Cursor = Cursors.WaitCursor;

        try
        {
            string emailAddress = lastTestEmailAddress;

            // The prompt repeats until the entry has non-whitespace text; cancelling returns
            // early, and the finally block still re-enables the button.
            do
            {
                if (InputDialog.ShowInputDialog(this.Handle, ref emailAddress, ResourceStrings.TestEmailPrompt(), ResourceStrings.ApplicationName() + " Exchange Authentication") != DialogResult.OK)
                {
                    return;
                }
            }
            while (string.IsNullOrWhiteSpace(emailAddress));

            lastTestEmailAddress = emailAddress;

            // Settings are read from the controls here, on the UI thread, before the send moves to
            // a worker thread.
            PDFShared.Classes._Options.SendSettings.ExchangeSettings exchangeSettings = GetExchangeSettings();
            string errorMessage = string.Empty;

            await Task.Run(() =>
            {
                try
                {
                    Microsoft.Exchange.WebServices.Data.EmailMessage emailMessage = new Microsoft.Exchange.WebServices.Data.EmailMessage(ExchangeProvider.GetExchangeService(GetPurposes(), exchangeSettings));
                    emailMessage.Subject = "Testing DalraNex Processor - " + DateTime.Now.ToString();
                    emailMessage.Body = ResourceStrings.TestEmailSent();
                    emailMessage.ToRecipients.Add(new Microsoft.Exchange.WebServices.Data.EmailAddress(emailAddress));
                    emailMessage.SendAndSaveCopy();
                }
                catch (Exception ex)
                {
                    // The inner exception's message is preferred when there is one, since it
                    // usually carries the more specific cause.
                    Exception exception = ex.InnerException ?? ex;
                    errorMessage = exception.Message;
                }
            });

            // An empty message means the worker caught nothing, so the send is treated as
            // successful.
            if (string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(ResourceStrings.TestEmailSent());
            }
            else
            {
                MessageBox.Show(ResourceStrings.ErrorText() + Environment.NewLine + errorMessage);
            }
        }
        catch (Exception ex)
        {
            Exception exception = ex.InnerException ?? ex;
            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));

            MessageBox.Show(ResourceStrings.ErrorText() + Environment.NewLine + exception.Message);
        }
        finally
        {
            buttonSendTestEmail.Enabled = true;
            // Any exception from resetting the cursor is swallowed so the finally block always
            // completes.
            try { Parent.Parent.Cursor = Cursors.Default; } catch { }
        }
    }

    private void radioButtonCustomCredentials_CheckedChanged(object sender, EventArgs e)
    {
        UpdateCredentialsEnabled();
    }

    private void checkBoxPauseAfterSending_CheckedChanged(object sender, EventArgs e)
    {
        UpdatePauseEnabled();
    }

    private void UpdatePauseEnabled()
    {
        tableLayoutPanelPause.Enabled = checkBoxPauseAfterSending.Checked;
    }
}
