/*
 * Moves SMTP account settings between a SendSettings object and the designer-built controls.
 * ShowSettings fills the controls and records the loaded password state in passwordField, and
 * CollectSettings later writes the edited values back using that state. The test button gathers
 * the current, unsaved control values into a fresh SendSettings and sends a test mail on a worker
 * thread. The pause controls are enabled only while the pause box is checked.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// control to edit the smtp server settings
/// </summary>
public sealed partial class SmtpSettingsControl : UserControl
{
    #region Definitions

    /// <summary>
    /// Prefills the recipient prompt with the last address that was accepted, so repeated tests
    /// need no retyping.
    /// </summary>
    private string lastTestRecipient = string.Empty;
    /// <summary>
    /// Holds the password state from the last ShowSettings call and stays None until then.
    /// CollectSettings asks it whether the box text still refers to the stored password.
    /// </summary>
    private PasswordMigrationHelper.PasswordField passwordField = PasswordMigrationHelper.PasswordField.None;

    #endregion

    #region [Constructor]

    public SmtpSettingsControl()
    {
        InitializeComponent();
        InitializeControls();
    }

    #endregion

    #region [Public Methods]

    /// <summary>
    /// Copies the control values into the given settings. If SelectedValue is not a SMTPEncryptions
    /// value, such as when nothing is selected, the encryption falls back to Auto.
    /// </summary>
    public void CollectSettings(SendSettings settings)
    {
        settings.Host = this.hostTextBox.Text;
        settings.Port = (int)portNumericUpDown.Value;
        settings.SMTPEncryption = encryptionComboBox.SelectedValue is SendSettings.SMTPEncryptions encryption ? encryption : SendSettings.SMTPEncryptions.Auto;
        settings.UserName = this.suffixBox.Text;
        // If the box still shows the loaded password, the stored value and credential target are
        // copied back unchanged. Otherwise the typed text is encrypted as a new password.
        if (passwordField.KeepsReference(this.passwordBox.Text))
        {
            settings.Password = passwordField.Stored;
            settings.CredentialTarget = passwordField.Target;
        }
        else
        {
            settings.Password = SendSettings.GetPasswordEncrypted(this.passwordBox.Text);
        }
        settings.SenderName = this.senderNameTextBox.Text;
        settings.SenderEmailAddress = this.senderAddressTextBox.Text;
        settings.CheckCertificateRevocation = checkRevocationCheckBox.Checked;
        settings.IgnoreCertificateErrors = ignoreCertificateErrorsCheckBox.Checked;
        // The pause values are written only for SMTP accounts, so other account types keep their
        // existing pause settings.
        if (settings.AccountType == SendSettings.AccountTypes.SMTP)
        {
            settings.PauseAfterSending = pauseCheckBox.Checked;
            settings.PauseInSeconds = (int)pauseSecondsNumericUpDown.Value;
        }
        smimeSettingsPanel.ApplyToSettings(settings);
    }

    /// <summary>
    /// load settings to controls
    /// </summary>
    /// <param name="settings"></param>
    public void ShowSettings(SendSettings settings)
    {
        this.hostTextBox.Text = settings.Host;
        // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so a
        // stored port below 1 fails here, and so does a pause below 1 on the next line.
        portNumericUpDown.Value = settings.Port;
        encryptionComboBox.SelectedValue = settings.SMTPEncryption;
        this.suffixBox.Text = settings.UserName;
        passwordField = PasswordMigrationHelper.PasswordField.ForPassword(settings);
        this.passwordBox.Text = passwordField.Text;
        // The placeholder shows only when the password is missing, so an empty box can be told
        // apart from a missing password.
        this.passwordBox.PlaceholderText = passwordField.IsMissing ? LocalizedStrings.PasswordMissing() : string.Empty;
        this.senderNameTextBox.Text = settings.SenderName;
        this.senderAddressTextBox.Text = settings.SenderEmailAddress;
        pauseCheckBox.Checked = settings.PauseAfterSending;
        pauseSecondsNumericUpDown.Value = settings.PauseInSeconds;
        checkRevocationCheckBox.Checked = settings.CheckCertificateRevocation;
        ignoreCertificateErrorsCheckBox.Checked = settings.IgnoreCertificateErrors;
        smimeSettingsPanel.LoadFromSettings(settings);
        // Setting Checked raises CheckedChanged only when the value changes, so this call also
        // syncs pauseLayout when the value stays the same.
        UpdatePauseControls();
    }

    #endregion

    #region [Private Methods]

    private void InitializeControls()
    {
        // The display and value members are set before DataSource, so each item binds to Label and
        // SelectedValue returns the enum Id that CollectSettings pattern-matches.
        encryptionComboBox.DisplayMember = nameof(IdLabelPair<SendSettings.SMTPEncryptions, string>.Label);
        encryptionComboBox.ValueMember = nameof(IdLabelPair<SendSettings.SMTPEncryptions, string>.Id);

        encryptionComboBox.DataSource = Enum.GetValues(typeof(SendSettings.SMTPEncryptions))
            .Cast<SendSettings.SMTPEncryptions>()
            .Select(encryption => new IdLabelPair<SendSettings.SMTPEncryptions, string>(encryption, SendSettings.GetSMTPEncryptionsDescription(encryption)))
            .ToList();
    }

    private async void sendTestButton_Click(object sender, EventArgs e)
    {
        this.Parent.Parent.Cursor = Cursors.WaitCursor;
        try
        {
            try
            {
                string recipient = lastTestRecipient;
                do
                {
                    // The prompt repeats while the input is blank. Cancel returns at once, and the
                    // finally block still restores the cursor.
                    if (InputDialog.Prompt(this.Handle, ref recipient, LocalizedStrings.TestMailCaption(), LocalizedStrings.TestMailRecipient() + ":") != DialogResult.OK)
                        return;
                }
                while (string.IsNullOrWhiteSpace(recipient));
                lastTestRecipient = recipient;

                SendSettings settings = new SendSettings();
                CollectSettings(settings);
                this.sendTestButton.Enabled = false;
                string errorMessage = string.Empty;
                string errorDetails = string.Empty;
                // Every send error is caught inside the task and turned into errorMessage, so the
                // await does not throw from a failed send. An empty errorMessage means success,
                // and errorDetails then holds the server response.
                await Task.Run(() =>
                {
                    try
                    {
                        EmailSenderSMTP.SendTestMessage(recipient, settings, out errorDetails);
                    }
                    catch (Exception sendException)
                    {
                        errorMessage = ExceptionMessageHelper.GetTaskErrorMessage(sendException);
                    }
                });
                this.sendTestButton.Enabled = true;

                if (string.IsNullOrEmpty(errorMessage))
                    MessageBox.Show(LocalizedStrings.TestMailSent() + Environment.NewLine + LocalizedStrings.ServerResponse() + ": " + errorDetails);
                else
                    MessageBox.Show(LocalizedStrings.TestMailFailed() + ": " + errorMessage);
            }
            catch (Exception exception)
            {
                // The outer catch handles failures in the prompt or in CollectSettings. It logs
                // the inner exception when there is one.
                Exception error = exception.InnerException ?? exception;
                ErrorLog.Instance.Add(new ErrorLogItem(error, string.Empty));
                MessageBox.Show(LocalizedStrings.TestMailFailed() + ": " + error.Message);
            }
        }
        finally
        {
            // Errors while resetting the grandparent's cursor are swallowed, so they cannot mask
            // the result that was already shown.
            try
            {
                this.Parent.Parent.Cursor = Cursors.Default;
            }
            catch
            {
            }
        }
    }

    private void pauseCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdatePauseControls();
    }

    private void UpdatePauseControls()
    {
        pauseLayout.Enabled = pauseCheckBox.Checked;
    }

    #endregion
}
