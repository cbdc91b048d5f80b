/*
 * Lets the user switch encryption of an emailed file on or off and choose between a typed static
 * password and a password taken from a data extraction rule. ShowTaskSettingsInGUI loads a
 * TaskSettingsSendEmail into the controls, CheckTaskSettings validates a rule choice, and
 * ApllyToTaskSettingsToAction writes the choices back. The bReady flag keeps the radio button
 * handlers inactive until settings have been shown once, and PasswordSelectionChanged keeps the
 * enabled states in step with the checkbox and radio buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using PDFShared.Classes._Data;
using PDFShared.Classes;

namespace Invoice_Data_Extraction_Software
{
    public sealed partial class SendEmailEncryptionControl : UserControl
    {
        /// <summary>
        /// Starts true so the radio handlers return early during setup and while
        /// ShowTaskSettingsInGUI sets both buttons; it is cleared only at the end of that method.
        /// </summary>
        bool bReady = true;

        public SendEmailEncryptionControl()
        {
            InitializeComponent();
            InitializeComboBox();
        }

        private void ResultActionSendEmailControl_Load(object sender, EventArgs e)
        {
            // Marking wheel events handled stops the mouse wheel from changing the selected rule
            // while scrolling over the list.
            this.cmbPassword.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        }

        public void ApllyToTaskSettingsToAction(TaskSettingsSendEmail taskSettings)
        {
            taskSettings.FileEncryptionSettings.Encrypt = chkEncryptFile.Checked;
            taskSettings.FileEncryptionSettings.PasswordType = rdbPassword.Checked ? FileEncryptionSettings.PasswordTypes.Static : FileEncryptionSettings.PasswordTypes.Dynamic;

            // Password mode writes only the encrypted password and rule mode only RuleInfo, using
            // an empty RuleInfo when nothing is selected; the value for the other mode is left as
            // it was.
            if (rdbPassword.Checked)
                taskSettings.FileEncryptionSettings.PasswordManager.Password = (PasswordManager.GetPasswordEncrypted(this.txtPassword.Text));
            else
                taskSettings.FileEncryptionSettings.RuleInfo = cmbPassword.SelectedValue as RuleInfo ?? new RuleInfo() { };
        }

        public void ShowTaskSettingsInGUI(TaskSettingsSendEmail taskSettings, DataExtractionRules dataExtractionRules)
        {
            chkEncryptFile.Checked = taskSettings.FileEncryptionSettings.Encrypt;
            rdbPassword.Checked = taskSettings.FileEncryptionSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Static;
            rdbAccessRule.Checked = taskSettings.FileEncryptionSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Dynamic;
            txtPassword.Text = taskSettings.FileEncryptionSettings.PasswordManager.GetPasswordDecrypted();

            dataExtractionRules.UpdateRuleInfos(new List<RuleInfo>() { taskSettings.FileEncryptionSettings.RuleInfo });
            var ruleInfos = dataExtractionRules.GetDistinctRuleInfos();
            // Each item wraps the RuleInfo as p with its Name, matching the ValueMember and
            // DisplayMember set in InitializeComboBox, so SelectedValue yields the RuleInfo
            // itself.
            this.cmbPassword.DataSource = ruleInfos.Select(p => new { p, Name = p.Name }).ToList();

            // Matched by ID, so the saved rule is found even when the list holds a different
            // RuleInfo instance.
            var selRuleInfo = ruleInfos.FirstOrDefault(ruleInfo => ruleInfo.ID == taskSettings.FileEncryptionSettings.RuleInfo.ID);

            if (selRuleInfo != null)
                cmbPassword.SelectedValue = selRuleInfo;

            bReady = false;
            PasswordSelectionChanged();
        }

        public bool CheckTaskSettings()
        {
            // Only rule mode is validated; a static password, even an empty one, passes.
            if (rdbAccessRule.Checked)
                if (!(cmbPassword.SelectedValue is RuleInfo))
                {
                    MessageBox.Show(ResourceStrings.atMustSelectADataExtraction_rule(), ResourceStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            return true;
        }

        #region Select password password (or accessrule latter)

        private void InitializeComboBox()
        {
            this.cmbPassword.DisplayMember = "Name";
            this.cmbPassword.ValueMember = "p";
            this.cmbPassword.DataSource = null;
        }

        private void rdbPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (bReady)
                return;

            // So that the first doesn't remove the second selection
            rdbAccessRule.Checked = !rdbPassword.Checked;

            PasswordSelectionChanged();
        }

        private void rdbAccessRule_CheckedChanged(object sender, EventArgs e)
        {
            if (bReady)
                return;

            // So that the first doesn't remove the second selection
            rdbPassword.Checked = !rdbAccessRule.Checked;

            PasswordSelectionChanged();
        }

        private void PasswordSelectionChanged()
        {
            // Unchecking encryption disables the whole table, so both inputs are unusable whatever
            // the radio state.
            this.tableLayoutPanel3.Enabled = this.chkEncryptFile.Checked;
            this.txtPassword.Enabled = rdbPassword.Checked;
            this.cmbPassword.Enabled = rdbAccessRule.Checked;
        }

        private void chkEncryptFile_CheckedChanged(object sender, EventArgs e)
        {
            PasswordSelectionChanged();
        }

        #endregion
    }
}
