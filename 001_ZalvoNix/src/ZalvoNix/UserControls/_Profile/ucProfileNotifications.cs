/*
 * Connects a profile's notification settings to the control's checkboxes, recipient combo boxes
 * and sound-file box. SetControlValues copies the profile into the controls. GetControlValues
 * copies them back and passes each recipient text to the matching shared recipient list before
 * calling Settings.Save. IsValid checks that each enabled notification has a recipient and that
 * sound playback has a file. Each CheckedChanged handler enables or disables the input beside its
 * checkbox, and a one-shot timer started by SetControlValues later clears the combo box
 * selections.
 */
using ZalvoNix.Classes;
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileNotifications : UserControl, IProfileSettingsView
    {
        public ucProfileNotifications()
        {
            this.Visible = false;
            InitializeComponent();
            // The inputs start disabled, and after this only the CheckedChanged handlers switch
            // them, so each one follows its checkbox once that checkbox's Checked value changes.
            cbRecipientsOnSuccess.Enabled = cbRecipientsOnError.Enabled = cbRecipientsOnNoMatch.Enabled = tpnlPlaySound.Enabled = false;
        }

        private void ucProfileNotifications_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Texts are copied even when their checkbox is off, so a disabled notification keeps its
        /// recipients in the profile.
        /// </summary>
        public void GetControlValues(Profile profile)
        {
            profile.Notification.NotifyOnSuccess = chkNotifyOnSuccess.Checked;
            profile.Notification.RecipientsOnSuccess = cbRecipientsOnSuccess.Text;
            profile.Notification.NotifyOnError = chkNotifyOnError.Checked;
            profile.Notification.RecipientsOnError = cbRecipientsOnError.Text;
            profile.Notification.NotifyOnNoMatch = chkNotifyOnNoMatch.Checked;
            profile.Notification.RecipientsOnNoMatch = cbRecipientsOnNoMatch.Text;
            profile.Notification.PlaySound = chkPlaySound.Checked;
            profile.Notification.SoundFilename = tbSoundFile.Text;

            // Each text goes to its list even when it is empty or its notification is off;
            // AddNotificationRecipient decides what happens with empty or repeated entries.
            App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnSuccess, cbRecipientsOnSuccess.Text);
            App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnError, cbRecipientsOnError.Text);
            App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnNoMatch, cbRecipientsOnNoMatch.Text);
            App.Instance.Settings.Save();
        }

        /// <summary>
        /// Both checks always run, and whitespace-only text counts as empty. Example: success
        /// checked with "  " and sound checked with no file shows two message boxes and returns
        /// false.
        /// </summary>
        public bool IsValid(Profile profile)
        {
            bool isValid = true;
            if (chkNotifyOnSuccess.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnSuccess.Text) ||
                chkNotifyOnError.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnError.Text) ||
                chkNotifyOnNoMatch.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnNoMatch.Text))
            {
                isValid = false;
                MessageBox.Show(GlobalStrings.DieListeDerBenachrichtigungsempfängerDarf);
            }

            if (chkPlaySound.Checked && string.IsNullOrWhiteSpace(tbSoundFile.Text))
            {
                isValid = false;
                MessageBox.Show(GlobalStrings.EsWurdeKeineAudiodatei);
            }

            return isValid;
        }

        public string GetFormattedCaption(string caption)
        {
            // Only the three notification checkboxes are counted; sound playback is left out.
            var count = (new CheckBox[] { chkNotifyOnSuccess, chkNotifyOnError, chkNotifyOnNoMatch }).Count(c => c.Checked);
            
            if (count <= 0)
                return caption;

            // Example: caption "Notifications" with success and error checked gives "Notifications
            // (2)"; with none checked the caption comes back unchanged.
            return string.Format(caption + " ({0})", count);
        }

        public void SetControlValues(Profile profile)
        {
            // The lists are bound before Text is set, because binding a non-empty list selects its
            // first item and would overwrite the stored recipient text if done afterwards.
            cbRecipientsOnSuccess.DataSource = App.Instance.Settings.NotificationRecipientsOnSuccess;
            cbRecipientsOnError.DataSource = App.Instance.Settings.NotificationRecipientsOnError;
            cbRecipientsOnNoMatch.DataSource = App.Instance.Settings.NotificationRecipientsOnNoMatch;

            // Setting Checked raises CheckedChanged when the value changes, and that handler
            // enables or disables the combo box.
            chkNotifyOnSuccess.Checked = profile.Notification.NotifyOnSuccess;
            cbRecipientsOnSuccess.Text = profile.Notification.RecipientsOnSuccess;

            chkNotifyOnError.Checked = profile.Notification.NotifyOnError;
            cbRecipientsOnError.Text = profile.Notification.RecipientsOnError;

            chkNotifyOnNoMatch.Checked = profile.Notification.NotifyOnNoMatch;
            cbRecipientsOnNoMatch.Text = profile.Notification.RecipientsOnNoMatch;

            chkPlaySound.Checked = profile.Notification.PlaySound;
            tbSoundFile.Text = profile.Notification.SoundFilename;

            // The designer sets a 10 ms interval, so the selections are cleared on the next tick
            // after this method returns.
            tmrDeselect.Enabled = true;
        }

        /// <summary>
        /// The designer wires this handler only to the success combo box.
        /// </summary>
        private void cbRecipients_Leave(object sender, EventArgs e)
        {
            //prevent losing formatting for combobox; do not place cursor at the end of textbox
            cbRecipientsOnSuccess.SelectionLength = 0;
        }

        private void cbRecipientsOnError_Leave(object sender, EventArgs e)
        {
            //prevent losing formatting for combobox; do not place cursor at the end of textbox
            cbRecipientsOnError.SelectionLength = 0;
        }

        private void cbRecipientsOnNoMatch_Leave(object sender, EventArgs e)
        {
            //prevent losing formatting for combobox; do not place cursor at the end of textbox
            cbRecipientsOnNoMatch.SelectionLength = 0;
        }

        private void tmrDeselect_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so it acts only once for each SetControlValues
            // call.
            tmrDeselect.Enabled = false;

            //prevent losing formatting for combobox; do not place cursor at the end of textbox
            cbRecipientsOnSuccess.SelectionLength = 0;
            cbRecipientsOnError.SelectionLength = 0;
            cbRecipientsOnNoMatch.SelectionLength = 0;
        }

        private void btnExecuteSelectSound_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current path. If it is cancelled, the text stays unchanged.
            OpenFileDialog dlg = new OpenFileDialog { FileName = tbSoundFile.Text, Filter = GlobalStrings.WaveDateien };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                tbSoundFile.Text = dlg.FileName;
            }
        }

        private void chkNotifyOnSuccess_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnSuccess.Enabled = chkNotifyOnSuccess.Checked;
        }

        private void chkNotifyOnError_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnError.Enabled = chkNotifyOnError.Checked;
        }

        private void chkNotifyOnNoMatch_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnNoMatch.Enabled = chkNotifyOnNoMatch.Checked;
        }

        private void chkExecutePlay_CheckedChanged(object sender, EventArgs e)
        {
            tpnlPlaySound.Enabled = chkPlaySound.Checked;
        }
    }
}
