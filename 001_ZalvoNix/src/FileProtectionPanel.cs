/*
 * Edits one file-protection task of a profile: which protection to remove, whether to set an open
 * password and a permissions password (each as fixed text or as an extraction rule), and eight
 * permission adjustments. The host sets the task type and index, then calls Add to load the
 * matching task from a profile into the controls, Contains to check the input, and SaveToProfile
 * to write it back. GetTaskSettings finds the task for all three by its position among tasks of
 * this type. UpdateEnabledState and UpdateSensitiveGuiFeatures keep the enabled and visible state
 * in step with the checkboxes and radio buttons, and the isLoading flag holds the radio handlers
 * back until Add finishes.
 */
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

#nullable disable warnings

/// <summary>
/// Control of the profile editor
/// </summary>
public sealed partial class FileProtectionPanel : UserControl, IProfileTaskControl {
    /// <summary>
    /// Set by the host through SetTaskType; Add passes it on to the date-options and program-task
    /// child controls.
    /// </summary>
    private TaskSettings.Types taskType;
    /// <summary>
    /// Position of this task among only the ChangeFileProtection tasks of the profile, not among
    /// all its tasks; GetTaskSettings uses it.
    /// </summary>
    private int taskIndex;
    /// <summary>
    /// Host callback that is raised when the top row reports a change; it stays null until
    /// SetChangedHandler is called.
    /// </summary>
    private EventHandler changedHandler;
    /// <summary>
    /// Makes the hint about removing protection without a stored password appear at most once for
    /// the life of this control.
    /// </summary>
    private bool removeProtectionInfoShown;
    /// <summary>
    /// Starts true and only Add clears it; until then the radio button handlers return at once.
    /// Nothing sets it back to true.
    /// </summary>
    private bool isLoading = true;

    /// <summary>
    /// The combo boxes can only be filled after InitializeComponent has created them; the
    /// password-rule lists stay empty until Add binds them.
    /// </summary>
    public FileProtectionPanel() {
        InitializeComponent();
        ComponentsFillComboBoxes();
    }

    public TaskSettings.Types GetTaskType() => taskType;
    public void SetTaskType(TaskSettings.Types value) => taskType = value;

    public int GetTaskIndex() => taskIndex;
    public void SetTaskIndex(int value) => taskIndex = value;

    public EventHandler GetChangedHandler() => changedHandler;
    public void SetChangedHandler(EventHandler value) => changedHandler = value;

    /// <summary>
    /// Reads the active flag from the top-row child control, so it matches what the user has
    /// toggled there and not the value last saved.
    /// </summary>
    public bool IsTaskActive() => ucProfileTopRow.IsTaskActive();

    /// <summary>
    /// WS_EX_COMPOSITED makes the window paint itself and all of its children together, which goes
    /// beyond the DoubleBuffered flag set in the designer.
    /// </summary>
    protected override CreateParams CreateParams {
        get {
            var createParams = base.CreateParams;
            // enable double-buffering to prevent flickering while repainting the GUI
            createParams.ExStyle |= (int)0x02000000L; // WS_EX_COMPOSITED
            return createParams;
        }
    }

    /// <summary>
    /// Runs once when the control loads. It wires up change notifications from the top row and
    /// blocks value changes from the mouse wheel.
    /// </summary>
    private void EventTriggered_FileProtectionPanel_Load(object sender, EventArgs e) {
        // handle general profile events
        ucProfileTopRow.SetChangedHandler(ucProfileTopRow.GetChangedHandler() + new EventHandler(RaiseChanged));

        void RaiseChanged(object changedSender, EventArgs changedEventArgs) {
            // Sends the notification to the host with this panel as sender; nothing happens if the
            // host has set no handler.
            GetChangedHandler()?.Invoke(this, e);
        }

        // handle to prevent scrolling with the mouse wheel on a ComboBox causing the value to change
        foreach (ComboBox comboBox in new ComboBox[] {
            cmbLowQuality,
            cmbHighQuality,
            cmbModifyDocument,
            cmbContentExtraction,
            cmbContentAccessibility,
            cmbAnnotation,
            cmbFormCompletion,
            cmbAssembleDocument,
            cmbOpenPasswordRule,
            cmbPermissionsPasswordRule,
        }) {
            // Each combo box that holds a setting in this panel is listed above, so the wheel
            // cannot silently change a stored choice.
            comboBox.MouseWheel += SuppressMouseWheel;
        }

        // For MouseWheel, WinForms passes a HandledMouseEventArgs; setting Handled stops the
        // default scrolling through the items.
        static void SuppressMouseWheel(object wheelSender, MouseEventArgs wheelEventArgs) {
            ((HandledMouseEventArgs) wheelEventArgs).Handled = true;
        }
    }

    /// <summary>
    /// Example: with tasks [Merge, Protect, Split, Protect] and taskIndex 1, OfType leaves
    /// [Protect, Protect] and ElementAt(1) returns the fourth task. An index past the end makes
    /// ElementAt throw ArgumentOutOfRangeException.
    /// </summary>
    private TaskSettingsChangeFileProtection GetTaskSettings(Profile profile) {
        return profile.Tasks.List.OfType<TaskSettingsChangeFileProtection>().ElementAt(GetTaskIndex());
    }

    /// <summary>
    /// Put the control elements into the profile object
    /// </summary>
    /// <param name="profile">Profile object</param>
    public void SaveToProfile(Profile profile) {
        // The task is looked up again on each call, so the edits go into the profile object that
        // was passed in.
        TaskSettingsChangeFileProtection taskSettings = GetTaskSettings(profile);
        taskSettings.Active = ucProfileTopRow.IsTaskActive();
        FileProtectionManager protectionManager = taskSettings.FileProtectionManager;
        protectionManager.RemovePassword = chkRemoveExistingProtection.Checked;
        FileEncryptionSettings userPasswordSettings = protectionManager.UserPasswordEncryptionSettings;
        userPasswordSettings.Encrypt = chkOpenPasswordEncryption.Checked;
        userPasswordSettings.PasswordType = rdoOpenPasswordTypeStringLiteral.Checked ? FileEncryptionSettings.PasswordTypes.Static : FileEncryptionSettings.PasswordTypes.Dynamic;
        // Only the value for the chosen type is written: fixed text is stored through
        // GetPasswordEncrypted, otherwise the rule is stored. The value of the other type stays as
        // it was in the profile.
        if (rdoOpenPasswordTypeStringLiteral.Checked) {
            userPasswordSettings.PasswordManager.Password = PasswordManager.GetPasswordEncrypted(txtOpenPasswordStringLiteral.Text);
        } else {
            // If no rule is selected, an empty RuleInfo is stored so that RuleInfo is never left
            // null.
            userPasswordSettings.RuleInfo = cmbOpenPasswordRule.SelectedValue as RuleInfo ?? new RuleInfo();
        }
        protectionManager.ExcludeMetadataFromEncryption = chkExcludeMetadataFromEncryption.Checked;
        FileEncryptionSettings permissionsPasswordSettings = protectionManager.PermissionsPasswordEncryptionSettings;
        permissionsPasswordSettings.Encrypt = chkPermissionsPasswordEncryption.Checked;
        permissionsPasswordSettings.PasswordType = rdoPermissionsPasswordTypeStringLiteral.Checked ? FileEncryptionSettings.PasswordTypes.Static : FileEncryptionSettings.PasswordTypes.Dynamic;
        if (rdoPermissionsPasswordTypeStringLiteral.Checked) {
            permissionsPasswordSettings.PasswordManager.Password = PasswordManager.GetPasswordEncrypted(txtPermissionPasswordStringLiteral.Text);
        } else {
            permissionsPasswordSettings.RuleInfo = cmbPermissionsPasswordRule.SelectedValue as RuleInfo ?? new RuleInfo();
        }
        // Each cast unboxes the SelectedValue of the bound list built in ComponentsFillComboBoxes
        // into a PermissionAdjustments value.
        protectionManager.PermitPrintInLowQuality = (FileProtectionManager.PermissionAdjustments) cmbLowQuality.SelectedValue;
        protectionManager.PermitPrintInFullQuality = (FileProtectionManager.PermissionAdjustments) cmbHighQuality.SelectedValue;
        protectionManager.PermitModifyDocument = (FileProtectionManager.PermissionAdjustments) cmbModifyDocument.SelectedValue;
        protectionManager.PermitExtractContent = (FileProtectionManager.PermissionAdjustments) cmbContentExtraction.SelectedValue;
        protectionManager.PermitAccessibilityExtractContent = (FileProtectionManager.PermissionAdjustments) cmbContentAccessibility.SelectedValue;
        protectionManager.PermitAnnotations = (FileProtectionManager.PermissionAdjustments) cmbAnnotation.SelectedValue;
        protectionManager.PermitFormsFill = (FileProtectionManager.PermissionAdjustments) cmbFormCompletion.SelectedValue;
        protectionManager.PermitAssembleDocument = (FileProtectionManager.PermissionAdjustments) cmbAssembleDocument.SelectedValue;
        // The dynamic casts reach the DateOptions and ExecutionManager members at run time, so a
        // wrong member name fails only when this line runs.
        ucProfileSourceFileControls.SaveSettings(((dynamic) GetTaskSettings(profile)).DateOptions);
        ucProfileDestinationFileControls.SaveToExecutionManager(((dynamic) GetTaskSettings(profile)).ExecutionManager);
    }

    /// <summary>
    /// Get the profile data and put it into the editor's control elements
    /// </summary>
    /// <param name="profile">Profile object</param>
    public void Add(Profile profile) {
        // A missing name for the task type becomes an empty string, so the top row never receives
        // null.
        string taskName = TaskSettings.GetTaskTypeAsString(TaskSettings.Types.ChangeFileProtection) ?? string.Empty;
        ucProfileTopRow.SetTaskName(taskName);

        TaskSettingsChangeFileProtection taskSettings = GetTaskSettings(profile);
        ucProfileTopRow.SetTaskActive(taskSettings.Active);
        FileProtectionManager protectionManager = taskSettings.FileProtectionManager;
        chkRemoveExistingProtection.Checked = protectionManager.RemovePassword;
        chkOpenPasswordEncryption.Checked = protectionManager.UserPasswordEncryptionSettings.Encrypt;
        FileEncryptionSettings userPasswordSettings = protectionManager.UserPasswordEncryptionSettings;
        // Both radio buttons are set straight from the stored type while isLoading is still true,
        // so their handlers do not cross-update each other or change the enabled state before
        // loading ends.
        rdoOpenPasswordTypeStringLiteral.Checked = userPasswordSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Static;
        rdoOpenPasswordTypeRuleInfo.Checked = userPasswordSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Dynamic;
        // The stored password is decrypted into the text box whatever the type is, so switching to
        // fixed text later shows the password saved before.
        txtOpenPasswordStringLiteral.Text = userPasswordSettings.PasswordManager.GetPasswordDecrypted();

        // The task's own rule is merged into the profile's rule list first, so it is among the
        // distinct rules bound to the combo box below.
        profile.ExtractionRules.UpdateRuleInfos(new List<RuleInfo> { userPasswordSettings.RuleInfo });
        List<RuleInfo> ruleInfos = profile.ExtractionRules.GetDistinctRuleInfos();
        cmbOpenPasswordRule.DataSource = ruleInfos.Select(rule => new DisplayItem<RuleInfo, string>(rule, rule.Name)).ToList();
        // The match is by ID, not by reference. If no rule matches, the combo box keeps the item
        // that data binding picked, which is the first item when the list is not empty.
        RuleInfo selectedUserRule = ruleInfos.FirstOrDefault(rule => rule.ID == userPasswordSettings.RuleInfo.ID);
        if (selectedUserRule != null) {
            cmbOpenPasswordRule.SelectedValue = selectedUserRule;
        }

        chkExcludeMetadataFromEncryption.Checked = protectionManager.ExcludeMetadataFromEncryption;
        chkPermissionsPasswordEncryption.Checked = protectionManager.PermissionsPasswordEncryptionSettings.Encrypt;
        FileEncryptionSettings permissionsPasswordSettings = protectionManager.PermissionsPasswordEncryptionSettings;
        rdoPermissionsPasswordTypeStringLiteral.Checked = permissionsPasswordSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Static;
        rdoPermissionsPasswordTypeRuleInfo.Checked = permissionsPasswordSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Dynamic;
        txtPermissionPasswordStringLiteral.Text = permissionsPasswordSettings.PasswordManager.GetPasswordDecrypted();

        // Same steps as for the open password, but the list is rebuilt from scratch, so any rule
        // merged for the open password is also offered here.
        profile.ExtractionRules.UpdateRuleInfos(new List<RuleInfo> { permissionsPasswordSettings.RuleInfo });
        ruleInfos = profile.ExtractionRules.GetDistinctRuleInfos();
        cmbPermissionsPasswordRule.DataSource = ruleInfos.Select(rule => new DisplayItem<RuleInfo, string>(rule, rule.Name)).ToList();
        RuleInfo selectedPermissionsRule = ruleInfos.FirstOrDefault(rule => rule.ID == permissionsPasswordSettings.RuleInfo.ID);
        if (selectedPermissionsRule != null) {
            cmbPermissionsPasswordRule.SelectedValue = selectedPermissionsRule;
        }

        // Each setting selects the item whose value equals the stored PermissionAdjustments value.
        cmbLowQuality.SelectedValue = protectionManager.PermitPrintInLowQuality;
        cmbHighQuality.SelectedValue = protectionManager.PermitPrintInFullQuality;
        cmbModifyDocument.SelectedValue = protectionManager.PermitModifyDocument;
        cmbContentExtraction.SelectedValue = protectionManager.PermitExtractContent;
        cmbContentAccessibility.SelectedValue = protectionManager.PermitAccessibilityExtractContent;
        cmbAnnotation.SelectedValue = protectionManager.PermitAnnotations;
        cmbFormCompletion.SelectedValue = protectionManager.PermitFormsFill;
        cmbAssembleDocument.SelectedValue = protectionManager.PermitAssembleDocument;
        ucProfileSourceFileControls.SetTaskType(GetTaskType());
        ucProfileSourceFileControls.LoadSettings(((dynamic) GetTaskSettings(profile)).DateOptions, profile.ExtractionRules);
        ucProfileDestinationFileControls.SetTaskType(GetTaskType());
        ucProfileDestinationFileControls.LoadFromProfile(profile, ((dynamic) GetTaskSettings(profile)).ExecutionManager);

        // Cleared only after all controls are filled; from here on a change to a radio button
        // keeps its partner and the enabled state in step.
        isLoading = false;

        // Both updates run once now because, while isLoading was true, the radio handlers skipped
        // their UpdateEnabledState calls.
        UpdateSensitiveGuiFeatures();
        UpdateEnabledState();
    }

    /// <summary>
    /// Check the data the user has entered into the control elements
    /// </summary>
    /// <param name="profile">Profile object</param>
    /// <returns>TRUE if everything is fine, FALSE if there is a problem</returns>
    public bool Contains(Profile profile) {
        // The remove-protection hint sets result to false without returning at once, so the
        // password and rule checks below still run and can show their own message.
        bool result = true;

        // The hint appears only if removal is checked and both the profile's password and the
        // global password list are empty. Because removeProtectionInfoShown is then set, a second
        // call with the same input passes this check.
        if (!removeProtectionInfoShown && chkRemoveExistingProtection.Checked && string.IsNullOrEmpty(profile.General.PasswordManager.GetPasswordDecrypted()) && string.IsNullOrEmpty(Options.Instance.PasswordList.PasswordManager.GetPasswordDecrypted())) {
            result = false;

            string message = ResourceStrings.RemoveProtectionWithoutPasswordHint();
            string caption = ResourceStrings.Information();
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            removeProtectionInfoShown = true;
        }
        // An empty or whitespace-only fixed password is refused only when that password is turned
        // on and the fixed-text type is chosen.
        if (chkOpenPasswordEncryption.Checked) {
            if (rdoOpenPasswordTypeStringLiteral.Checked && string.IsNullOrWhiteSpace(txtOpenPasswordStringLiteral.Text)) {
                string message = ResourceStrings.PasswordMissing();
                string caption = ResourceStrings.Information();
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
        if (chkPermissionsPasswordEncryption.Checked) {
            if (rdoPermissionsPasswordTypeStringLiteral.Checked && string.IsNullOrWhiteSpace(txtPermissionPasswordStringLiteral.Text)) {
                string message = ResourceStrings.PasswordMissing();
                string caption = ResourceStrings.Information();
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
        // These rule checks do not look at the encrypt checkboxes, so a chosen rule type with no
        // rule selected fails even when that password is turned off.
        if (rdoOpenPasswordTypeRuleInfo.Checked && (!(cmbOpenPasswordRule.SelectedValue is RuleInfo))) {
            string message = ResourceStrings.RuleMissing();
            string caption = ResourceStrings.Information();
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        if (rdoPermissionsPasswordTypeRuleInfo.Checked && (!(cmbPermissionsPasswordRule.SelectedValue is RuleInfo))) {
            string message = ResourceStrings.RuleMissing();
            string caption = ResourceStrings.Information();
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        return result;
    }

    /// <summary>
    /// Get the output file extension alternatively or additionally inserted by the current task.
    /// </summary>
    /// <param name="extension">The current file extension.</param>
    public string Translate(string extension) {
        // When the task is inactive, the extension comes back unchanged.
        if (!ucProfileTopRow.IsTaskActive()) {
            return extension;
        }

        // The looked-up resource text is appended to the extension and the whole string is
        // formatted with the argument 1, so any {0} in the combined text becomes 1.
        return string.Format(extension + ResourceStrings2.Lookup(-734812382), 1);
    }

    /// <summary>
    /// Each of the eight permission combo boxes gets its own new list, with one entry per
    /// PermissionAdjustments value and its description as the label, so selecting in one does not
    /// move the others.
    /// </summary>
    private void ComponentsFillComboBoxes() {
        foreach (ComboBox comboBox in new[] {
            cmbLowQuality,
            cmbHighQuality,
            cmbModifyDocument,
            cmbContentExtraction,
            cmbContentAccessibility,
            cmbFormCompletion,
            cmbAnnotation,
            cmbAssembleDocument,
        }) {
            comboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
            comboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
            comboBox.DataSource = Enum.GetValues(typeof(FileProtectionManager.PermissionAdjustments)).Cast<FileProtectionManager.PermissionAdjustments>().Select(adjustment => new DisplayItem<FileProtectionManager.PermissionAdjustments, string>(adjustment, FileProtectionManager.GetPermissionAdjustmentDescription(adjustment))).ToList();
        }

        foreach (ComboBox comboBox in new[] { cmbOpenPasswordRule, cmbPermissionsPasswordRule }) {
            comboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
            comboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
            // The rule combo boxes get only their member names here; Add binds their data, since
            // the rules come from the profile.
            comboBox.DataSource = null;
        }
    }

    /// <summary>
    /// The notice on excluding metadata shows only while the permissions password is off.
    /// </summary>
    private void UpdateSensitiveGuiFeatures() {
        lblInfoExcludeMetadataFromEncryption2.Visible = !chkPermissionsPasswordEncryption.Checked;
    }

    /// <summary>
    /// Turning off the open password disables its whole sub-panel, including the exclude-metadata
    /// checkbox. Inside each password section, the radio buttons decide whether the text box or the
    /// rule list can be used. All permission combo boxes and labels follow the permissions-password
    /// checkbox.
    /// </summary>
    private void UpdateEnabledState() {
        pnlShared.Enabled = chkOpenPasswordEncryption.Checked;
        txtOpenPasswordStringLiteral.Enabled = rdoOpenPasswordTypeStringLiteral.Checked;
        cmbOpenPasswordRule.Enabled = rdoOpenPasswordTypeRuleInfo.Checked;
        tableLayoutPanel1_1_1.Enabled = chkPermissionsPasswordEncryption.Checked;
        txtPermissionPasswordStringLiteral.Enabled = rdoPermissionsPasswordTypeStringLiteral.Checked;
        cmbPermissionsPasswordRule.Enabled = rdoPermissionsPasswordTypeRuleInfo.Checked;
        cmbLowQuality.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbHighQuality.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbModifyDocument.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbContentExtraction.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbContentAccessibility.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbFormCompletion.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbAnnotation.Enabled = chkPermissionsPasswordEncryption.Checked;
        cmbAssembleDocument.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblContentExtraction.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblModifyDocument.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblPageCreation.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblAssembleDocument.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblPrintInLowQuality.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblPrintInFullQuality.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblAnnotation.Enabled = chkPermissionsPasswordEncryption.Checked;
        lblAccessibility.Enabled = chkPermissionsPasswordEncryption.Checked;
    }

    /// <summary>
    /// The open-password checkbox changes only the enabled state; it has no visibility effect.
    /// </summary>
    private void EventTriggered_chkOpenPasswordEncryption_CheckedChanged(object sender, EventArgs e) {
        UpdateEnabledState();
    }

    /// <summary>
    /// Event handler
    /// </summary>
    private void EventTriggered_chkPermissionsPasswordEncryption_CheckedChanged(object sender, EventArgs e) {
        // The permissions checkbox drives both the metadata notice and the enabled state, so both
        // are refreshed.
        UpdateSensitiveGuiFeatures();
        UpdateEnabledState();
    }

    /// <summary>
    /// Event handler
    /// </summary>
    private void EventTriggered_rdoOpenPasswordTypeStringLiteral_CheckedChanged(object sender, EventArgs e) {
        // During Add the radio buttons are set one by one, and handling them here would toggle the
        // partner against the stored type.
        if (isLoading) {
            return;
        }

        // The partner is set to the opposite value, so one type stays selected. Setting it fires
        // the partner's handler, which writes back the value this button already has, so the chain
        // stops there.
        rdoOpenPasswordTypeRuleInfo.Checked = !rdoOpenPasswordTypeStringLiteral.Checked;
        UpdateEnabledState();
    }

    /// <summary>
    /// Event handler
    /// </summary>
    private void EventTriggered_rdoOpenPasswordTypeRuleInfo_CheckedChanged(object sender, EventArgs e) {
        // Mirror of the fixed-text handler for the open password, with the same loading guard.
        if (isLoading) {
            return;
        }

        rdoOpenPasswordTypeStringLiteral.Checked = !rdoOpenPasswordTypeRuleInfo.Checked;
        UpdateEnabledState();
    }

    /// <summary>
    /// Event handler
    /// </summary>
    private void EventTriggered_rdoPermissionsPasswordTypeStringLiteral_CheckedChanged(object sender, EventArgs e) {
        // Same pairing as for the open password, applied to the permissions password buttons.
        if (isLoading) {
            return;
        }

        rdoPermissionsPasswordTypeRuleInfo.Checked = !rdoPermissionsPasswordTypeStringLiteral.Checked;
        UpdateEnabledState();
    }

    /// <summary>
    /// Event handler
    /// </summary>
    private void EventTriggered_rdoPermissionsPasswordTypeRuleInfo_CheckedChanged(object sender, EventArgs e) {
        // Mirror of the fixed-text handler for the permissions password; the partner update sends
        // the value back once without a further change.
        if (isLoading) {
            return;
        }

        rdoPermissionsPasswordTypeStringLiteral.Checked = !rdoPermissionsPasswordTypeRuleInfo.Checked;
        UpdateEnabledState();
    }
}
