/*
 * Edits the Exchange part of the send settings and can send a test message with them.
 * SetControlValues fills the controls from an ExchangeSettings object, decrypting the password,
 * and GetControlValues builds a new object from them, encrypting it again. The connection test
 * reads those values on the UI thread, then sends on a worker thread and shows or logs the result.
 */
using Microsoft.Exchange.WebServices.Data;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZalvoNix.UserControls.ProgramOptions
{
    public partial class ucProgramOptionsExchangeSettings : UserControl
    {
        /// <summary>
        /// Set by the hosting code; the connection test passes it to GetExchangeService together
        /// with the current values.
        /// </summary>
        public PDFShared.Classes._Options.SendSettings.Purposes Purpose { get; set; }

        /// <summary>
        /// Last address entered for a test, offered again as the prefill of the next prompt.
        /// </summary>
        private String _lastTestEmailAddress = "";

        public ucProgramOptionsExchangeSettings()
        {
            InitializeComponent();
        }


        public void GetControlValues(PDFShared.Classes._Options.SendSettings settings)
        {
            settings.Exchange = this.GetControlValues();
            // Always cleared here, so storing Exchange settings turns the pause after sending off.
            settings.PauseAfterSending = false;
        }

        private PDFShared.Classes._Options.SendSettings.ExchangeSettings GetControlValues()
        {
            return new PDFShared.Classes._Options.SendSettings.ExchangeSettings
            {
                UseDefaultCredentials = this.rbtnUseDefaultCredentials.Checked,
                UserName = this.tbUserName.Text,
                Password = PDFShared.Classes._Options.SendSettings.GetPasswordEncrypted(this.tbPassword.Text),
                Domain = this.tbDomain.Text,
                EmailAddress = this.tbEmailAddress.Text,
                TimeoutInSeconds = (int)this.udTimeout.Value
            };
        }

        public void SetControlValues(PDFShared.Classes._Options.SendSettings.ExchangeSettings settings)
        {
            this.rbtnUseDefaultCredentials.Checked = settings.UseDefaultCredentials;
            this.rbtnUseCredentials.Checked = !settings.UseDefaultCredentials;
            this.tbUserName.Text = settings.UserName;
            this.tbPassword.Text = PDFShared.Classes._Options.SendSettings.GetPasswordDecrypted(settings.Password);
            this.tbDomain.Text = settings.Domain;
            this.tbEmailAddress.Text = settings.EmailAddress;
            // The stored value must lie within the designer range 1 to 65565, otherwise
            // NumericUpDown throws.
            this.udTimeout.Value = settings.TimeoutInSeconds;
            // Called directly because assigning Checked its current value raises no
            // CheckedChanged, which would leave the panel's enabled state stale.
            this.UpdateControlEnablement();
        }

        private void UpdateControlEnablement()
        {
            this.tpnlCredentials.Enabled = this.rbtnUseCredentials.Checked;
        }

        private async void btnCheckConnection_Click(object sender, EventArgs e)
        {
            this.Parent.Parent.Cursor = Cursors.WaitCursor;
            
            try
            {
                string toAddress = _lastTestEmailAddress;
                do
                {
                    // Repeats the prompt while the entry is blank or whitespace; Cancel returns at
                    // once, and the finally block still restores button and cursor.
                    if (InputDialog.ShowInputDialog(this.Handle, ref toAddress, GlobalStrings.EingabeErforderlich, GlobalStrings.EMailAdresseDesEmpfängers + ":") != DialogResult.OK)
                    {
                        return;
                    }
                }
                while (string.IsNullOrWhiteSpace(toAddress));

                _lastTestEmailAddress = toAddress;
                btnCheckConnection.Enabled = false;

                // Read before Task.Run because controls belong to the UI thread; the worker lambda
                // uses only this copy and toAddress.
                PDFShared.Classes._Options.SendSettings.ExchangeSettings exchangeSettings = this.GetControlValues();

                await Task.Run(() =>
                {
                    ExchangeService service = PDFShared.Classes.ExchangeProvider.GetExchangeService(this.Purpose, exchangeSettings);
                    EmailMessage email = new EmailMessage(service)
                    {
                        Subject = "DalraNex Processor - Test - " + DateTime.Now.ToString(),
                        Body = GlobalStrings.VerbindungstestErfolgreich
                    };
                    email.ToRecipients.Add(new EmailAddress(toAddress));

                    email.SendAndSaveCopy();
                });

                btnCheckConnection.Enabled = true;
                // Await resumes on the UI thread, so the message box shows there; an exception
                // from the send surfaces at the await and goes to the catch.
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
                    // Errors while restoring the cursor, such as a missing parent chain, are
                    // swallowed.
                    this.Parent.Parent.Cursor = Cursors.Default;
                }
                catch { }
            }
        }

        /// <summary>
        /// Only this radio button has a handler; both share tpnlMain, so checking either one
        /// changes this one and raises the event.
        /// </summary>
        private void rbtnUseCredentials_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }
    }
}
