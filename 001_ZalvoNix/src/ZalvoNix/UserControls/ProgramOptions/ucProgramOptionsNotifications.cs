/*
 * Copies the notification account settings between Options and the controls, storing the password
 * encrypted and showing it decrypted. The radio buttons choose Outlook or SMTP, and only SMTP
 * enables the panel with host, port, SSL and login fields. The check button sends a test mail
 * built from the current, unsaved field values and reports the outcome in a message box.
 */
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Windows.Forms;

namespace ZalvoNix.UserControls.ProgramOptions {
    public partial class ucProgramOptionsNotifications : UserControl, IProgramOptionsView {

        public ucProgramOptionsNotifications() {
            InitializeComponent();
        }

        public void GetControlValues(Options options) {
            // Any state without Outlook checked, including neither button checked, is saved as
            // SMTP.
            options.Notifications.AccountType = this.rbtnOutlook.Checked
                                                    ? OptionsNotifications.AccountTypes.Outlook
                                                    : OptionsNotifications.AccountTypes.SMTP;
            options.Notifications.Host = this.tbHost.Text;
            options.Notifications.Port = (int)this.udPort.Value;
            options.Notifications.EnableSSL = this.chkEnableSSL.Checked;
            options.Notifications.UserName = this.tbUserName.Text;
            // The text box holds plain text, and only the encrypted form is written to the
            // options.
            options.Notifications.Password = OptionsNotifications.GetPasswordEncrypted(this.tbPassword.Text);
        }

        public void SetControlValues(Options options) {
            // An account type other than Outlook or SMTP leaves both radio buttons unchecked.
            this.rbtnOutlook.Checked = options.Notifications.AccountType == OptionsNotifications.AccountTypes.Outlook;
            this.rbtnSMTP.Checked = options.Notifications.AccountType == OptionsNotifications.AccountTypes.SMTP;

            this.tbHost.Text = options.Notifications.Host;
            // A port outside the up-down range of 1 to 65565 makes this assignment throw
            // ArgumentOutOfRangeException.
            this.udPort.Value = options.Notifications.Port;
            this.chkEnableSSL.Checked = options.Notifications.EnableSSL;
            this.tbUserName.Text = options.Notifications.UserName;
            this.tbPassword.Text = options.Notifications.GetPasswordDecrypted();

            UpdateCustomSettingsEnablement();
        }

        private void btnCheckConnection_Click(object sender, EventArgs e) {
            // The finally block restores the cursor on every exit, including the early return when
            // the prompt is cancelled.
            this.Parent.Cursor = Cursors.WaitCursor;
            try {
                var userName = this.tbUserName.Text;
                var EMailAddress = "";
                // Prompts again until a non-blank address is entered, and any result other than OK
                // ends the test without sending.
                while (string.IsNullOrWhiteSpace(EMailAddress)) {
                    if (InputDialog.ShowInputDialog(this.Handle, ref EMailAddress, GlobalStrings.EingabeErforderlich, $"{GlobalStrings.EMailAdresseDesEmpfängers}:")
                        != System.Windows.Forms.DialogResult.OK) return;
                }
                var subject = $"DalraNex Processor Test - {DateTime.Now.ToString()}";
                var text = GlobalStrings.VerbindungstestErfolgreich;

                // A fresh settings object built from the current fields lets the test run before
                // saving. The user name serves as sender address, and the password is encrypted to
                // match the form the object carries.
                PDFShared.Classes._Service.EmailSenderSMTP.SendPlainTextMessage([EMailAddress], subject, text, new OptionsNotifications() {
                    SenderEmailAddress = userName,
                    Host = this.tbHost.Text,
                    Port = (int)this.udPort.Value,
                    EnableSSL = this.chkEnableSSL.Checked,
                    UserName = this.tbUserName.Text,
                    Password = OptionsNotifications.GetPasswordEncrypted(this.tbPassword.Text)
                }, out _);
                MessageBox.Show(GlobalStrings.VerbindungstestErfolgreich);
            }
            catch (Exception ex) {
                // Send failures are logged and shown with their message instead of propagating.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
                MessageBox.Show($"{GlobalStrings.VerbindungstestFehlgeschlagen} - {ex.Message}");
            }
            finally {
                this.Parent.Cursor = Cursors.Default;
            }
        }

        private void rbtnOutlook_CheckedChanged(object sender, EventArgs e) {
            UpdateCustomSettingsEnablement();
        }

        private void rbtnSMTP_CheckedChanged(object sender, EventArgs e) {
            UpdateCustomSettingsEnablement();
        }

        private void UpdateCustomSettingsEnablement() {
            // Disabling the panel also disables every control inside it.
            this.tpnlCustom.Enabled = this.rbtnSMTP.Checked;
        }

        public bool GetIsValid() {
            return true;
        }
    }
}
