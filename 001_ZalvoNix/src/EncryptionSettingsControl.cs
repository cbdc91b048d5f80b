/*
 * Edits the file-encryption settings of an email task. LoadFromTask copies the task's values into
 * the check box, radio buttons, password box and rule list, then ends the loading phase. After
 * that, the radio handlers keep the two choices opposite, and UpdateControlStates enables only the
 * input for the chosen one. ApplyToTask writes the choices back to the task.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System.Linq;

public sealed partial class EncryptionSettingsControl : UserControl {

    #region Fields
    /// <summary>
    /// Stays true until LoadFromTask finishes, so the radio handlers ignore the Checked changes
    /// that loading makes itself.
    /// </summary>
    private bool isLoading = true;
    #endregion Fields


    #region Constructor
    public EncryptionSettingsControl() {
        InitializeComponent();
        SetupRuleComboBox();
    }
    #endregion Constructor


    #region Events
    private void EncryptionSettingsControl_Load(object sender, EventArgs e) {
        // Marking wheel events handled stops scrolling over the list from changing the selected
        // rule.
        ruleComboBox.MouseWheel += (control, args) => ((HandledMouseEventArgs)args).Handled = true;
    }
    #endregion Events


    #region Methods
    public void ApplyToTask(TaskSettingsSendEmail task) {
        task.FileEncryptionSettings.Encrypt =
            encryptCheckBox.Checked;
        task.FileEncryptionSettings.PasswordType = userPasswordRadioButton.Checked
            ? FileEncryptionSettings.PasswordTypes.Static
            : FileEncryptionSettings.PasswordTypes.Dynamic;
        // Only the field for the chosen password type is written; the other keeps whatever the
        // task already held.
        if (userPasswordRadioButton.Checked) {
            task.FileEncryptionSettings.PasswordManager.Password =
                PasswordManager.GetPasswordEncrypted(passwordBox.Text);
        }
        else {
            // An empty selection stores a new, empty RuleInfo rather than null.
            task.FileEncryptionSettings.RuleInfo = ruleComboBox.SelectedValue as RuleInfo ?? new RuleInfo();
        }
    }

    public void LoadFromTask(TaskSettingsSendEmail task, DataExtractionRules dataExtractionRules) {
        encryptCheckBox.Checked =
            task.FileEncryptionSettings.Encrypt;

        userPasswordRadioButton.Checked = task.FileEncryptionSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Static;
        ruleRadioButton.Checked = task.FileEncryptionSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Dynamic;
        passwordBox.Text = task.FileEncryptionSettings.PasswordManager.GetPasswordDecrypted();

        dataExtractionRules.UpdateRuleInfos(new List<RuleInfo>() {
            task.FileEncryptionSettings.RuleInfo
        });
        var ruleInfos = dataExtractionRules.GetDistinctRuleInfos();
        ruleComboBox.DataSource = ruleInfos.Select(rule => new IdLabelPair<RuleInfo, string>(rule, rule.Name)).ToList();
        // Matched by ID rather than by reference; with no match, the combo box keeps the selection
        // the binding gave it.
        var selectedRule = ruleInfos.FirstOrDefault(rule => rule.ID == task.FileEncryptionSettings.RuleInfo.ID);
        if (selectedRule != null) {
            ruleComboBox.SelectedValue = selectedRule;
        }
        // Cleared only after every value is set, then the enabled states are refreshed once.
        isLoading = false;
        UpdateControlStates();
    }

    public new bool Validate() {
        // Password mode always passes, even with an empty password; only rule mode without a
        // selected RuleInfo fails.
        if (ruleRadioButton.Checked && !(ruleComboBox.SelectedValue is RuleInfo)) {
            MessageBox.Show(LocalizedStrings.SelectPasswordRuleMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        return true;
    }
    #endregion Methods


    #region Initialization
    private void SetupRuleComboBox() {
        // Each item's Id holds the RuleInfo itself, so SelectedValue returns a RuleInfo.
        ruleComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        ruleComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        ruleComboBox.DataSource = null;
    }
    #endregion Initialization


    #region Event Handlers
    private void userPasswordRadioButton_CheckedChanged(object sender, EventArgs e) {
        if (isLoading) {
            return;
        }

        // Setting the other button raises its handler, which assigns this button the value it
        // already has, so the chain stops there.
        ruleRadioButton.Checked = !userPasswordRadioButton.Checked;
        UpdateControlStates();
    }


    private void ruleRadioButton_CheckedChanged(object sender, EventArgs e) {
        if (isLoading) {
            return;
        }

        userPasswordRadioButton.Checked = !ruleRadioButton.Checked;
        UpdateControlStates();
    }


    private void UpdateControlStates() {
        // With encryption off, the whole panel is disabled, including both radio buttons.
        optionsTableLayoutPanel.Enabled = encryptCheckBox.Checked;
        passwordBox.Enabled = userPasswordRadioButton.Checked;
        ruleComboBox.Enabled = ruleRadioButton.Checked;
    }

    private void encryptCheckBox_CheckedChanged(object sender, EventArgs e) {
        UpdateControlStates();
    }
    #endregion Event Handlers
}
