/*
 * Edits the SMTP fields and the pause after sending of a SendSettings object, and can send a test
 * message. The constructor binds the encryption list first, because SetControlValues selects an
 * entry by enum value. GetControlValues writes the controls back into the caller's object,
 * encrypting the password. The connection test builds a separate SendSettings and sends on a
 * worker thread.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZalvoNix.UserControls.ProgramOptions
{
    public partial class ucProgramOptionsSMTPSettings : UserControl
    {
        /// <summary>
        /// Last address entered for a test, offered as the prefill of the next prompt.
        /// </summary>
        private String _lastTestEmailAddress = "";

        public ucProgramOptionsSMTPSettings()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates cbEncryptions.
            FillList();
        }


        public void GetControlValues(PDFShared.Classes._Options.SendSettings settings)
        {
            settings.Host = this.tbHost.Text;
            settings.Port = (int)this.udPort.Value;
            // SelectedValue is the Id of the bound item, which is the enum value itself, so the
            // cast restores it.
            settings.SMTPEncryption = (PDFShared.Classes._Options.SendSettings.SMTPEncryptions)this.cbEncryptions.SelectedValue;
            settings.UserName = this.tbUserName.Text;
            settings.Password = PDFShared.Classes._Options.SendSettings.GetPasswordEncrypted(this.tbPassword.Text);
            settings.SenderName = this.tbSenderName.Text;
            settings.SenderEmailAddress = this.tbSenderEmailAddress.Text;
            settings.PauseAfterSending = this.chkPause.Checked;
            settings.PauseInSeconds = (int)this.udPause.Value;
        }

        public void SetControlValues(PDFShared.Classes._Options.SendSettings settings)
        {
            this.tbHost.Text = settings.Host;
            this.udPort.Value = settings.Port;
            this.cbEncryptions.SelectedValue = settings.SMTPEncryption;
            this.tbUserName.Text = settings.UserName;
            this.tbPassword.Text = settings.GetPasswordDecrypted();
            this.tbSenderName.Text = settings.SenderName;
            this.tbSenderEmailAddress.Text = settings.SenderEmailAddress;
            this.chkPause.Checked = settings.PauseAfterSending;
            // udPause allows 1 to the default maximum of 100 and udPort 1 to 65565; values outside
            // these ranges throw ArgumentOutOfRangeException.
            this.udPause.Value = settings.PauseInSeconds;
            // Called directly since assigning an unchanged Checked value raises no CheckedChanged.
            UpdatePauseEnablement();
        }

        private void FillList()
        {
            this.cbEncryptions.DisplayMember = "Label";
            this.cbEncryptions.ValueMember = "Id";
            // Each enum value becomes an item whose Id is the value and whose Label is its
            // description text, so the list shows the descriptions while SelectedValue yields the
            // enum.
            this.cbEncryptions.DataSource = Enum.GetValues(typeof(PDFShared.Classes._Options.SendSettings.SMTPEncryptions)).Cast<PDFShared.Classes._Options.SendSettings.SMTPEncryptions>().Select(e => new { Id = e, Label = PDFShared.Classes._Options.SendSettings.GetSMTPEncryptionsDescription(e) }).ToList();
        }

        private async void btnCheckConnection_Click(object sender, EventArgs e)
        {
            this.Parent.Parent.Cursor = Cursors.WaitCursor;
            
            try
            {
                String toAddress = _lastTestEmailAddress;
                do
                {
                    if (InputDialog.ShowInputDialog(this.Handle, ref toAddress, GlobalStrings.EingabeErforderlich, GlobalStrings.EMailAdresseDesEmpfängers + ":") != DialogResult.OK)
                    {
                        return;
                    }
                }
                while (String.IsNullOrWhiteSpace(toAddress));
                
                _lastTestEmailAddress = toAddress;

                // Copies only connection fields and sender name, on the UI thread; sender address
                // and pause keep the new object's defaults, and no stored settings change.
                SendSettings sendSettings = new SendSettings
                {
                    Host = this.tbHost.Text,
                    Port = (int)this.udPort.Value,
                    SMTPEncryption = (SendSettings.SMTPEncryptions)this.cbEncryptions.SelectedValue,
                    UserName = this.tbUserName.Text,
                    Password = PDFShared.Classes._Options.SendSettings.GetPasswordEncrypted(this.tbPassword.Text),
                    SenderName = this.tbSenderName.Text
                };

                btnCheckConnection.Enabled = false;

                // The send runs off the UI thread and its out result is discarded; an exception
                // surfaces at the await and reaches the catch.
                await Task.Run(() => EmailSenderSMTP.SendTestMessage(toAddress, sendSettings, out _));

                btnCheckConnection.Enabled = true;
                MessageBox.Show(GlobalStrings.VerbindungstestErfolgreich);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex));
                MessageBox.Show(GlobalStrings.VerbindungstestFehlgeschlagen + " - " + ex.Message);
            }
            finally
            {
                btnCheckConnection.Enabled = true;
                try
                {
                    // Failures here, such as a missing parent chain, are swallowed so the finally
                    // block does not throw.
                    this.Parent.Parent.Cursor = Cursors.Default;
                }
                catch { }
            }
        }

        private void chkPause_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePauseEnablement();
        }

        private void UpdatePauseEnablement()
        {
            // Disabling the panel greys out udPause and its label together.
            this.tpnlPause.Enabled = this.chkPause.Checked;
        }
    }
}
