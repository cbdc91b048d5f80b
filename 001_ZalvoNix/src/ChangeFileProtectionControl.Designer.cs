using System;
using System.Linq;
using ZalvoNix.Interfaces;

public sealed class ChangeFileProtectionControl : System.Windows.Forms.UserControl, ITaskSettingsProvider, IControlMapProvider {
    private PDFShared.Classes.TaskSettings.Types taskType;
    private EventHandler changedHandler;
    private bool missingPasswordWarningShown;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private TaskTypePicker activeSelector;
    private System.Windows.Forms.GroupBox encryptionGroupBox;
    private System.Windows.Forms.TableLayoutPanel encryptionLayout;
    private System.Windows.Forms.CheckBox removePasswordCheckBox;
    private DateExtractionControl dateExtractionControl;
    private ExecutionSettingsControl executionSettingsControl;
    private System.Windows.Forms.CheckBox userPasswordEncryptionCheckBox;
    private System.Windows.Forms.CheckBox permissionsEncryptionCheckBox;
    private System.Windows.Forms.Label printLowLabel;
    private System.Windows.Forms.ComboBox printLowComboBox;
    private System.Windows.Forms.Label printFullLabel;
    private System.Windows.Forms.ComboBox printFullComboBox;
    private System.Windows.Forms.Label modifyDocumentLabel;
    private System.Windows.Forms.ComboBox modifyDocumentComboBox;
    private System.Windows.Forms.Label extractContentLabel;
    private System.Windows.Forms.ComboBox extractContentComboBox;
    private System.Windows.Forms.Label accessibilityExtractLabel;
    private System.Windows.Forms.ComboBox accessibilityExtractComboBox;
    private System.Windows.Forms.Label annotationsLabel;
    private System.Windows.Forms.ComboBox annotationsComboBox;
    private System.Windows.Forms.Label formsFillLabel;
    private System.Windows.Forms.Label assembleDocumentLabel;
    private System.Windows.Forms.ComboBox formsFillComboBox;
    private System.Windows.Forms.ComboBox assembleDocumentComboBox;
    private System.Windows.Forms.TableLayoutPanel permissionsPasswordLayout;
    private System.Windows.Forms.ComboBox permissionsRuleComboBox;
    private System.Windows.Forms.TextBox permissionsPasswordTextBox;
    private System.Windows.Forms.RadioButton permissionsPasswordRadioButton;
    private System.Windows.Forms.RadioButton permissionsRuleRadioButton;
    private System.Windows.Forms.TableLayoutPanel userPasswordLayout;
    private System.Windows.Forms.ComboBox userRuleComboBox;
    private System.Windows.Forms.TextBox userPasswordTextBox;
    private System.Windows.Forms.RadioButton userPasswordRadioButton;
    private System.Windows.Forms.RadioButton userRuleRadioButton;
    private System.Windows.Forms.CheckBox excludeMetadataCheckBox;
    private System.Windows.Forms.Label encryptionNoteLabel;
    private System.Windows.Forms.Panel separatorPanel;
    private System.Windows.Forms.Panel permissionsSeparatorPanel;
    private System.Windows.Forms.FlowLayoutPanel encryptionNoteFlowPanel;
    private System.Windows.Forms.Label warningLabel;
    private bool isLoading = true;
    public ChangeFileProtectionControl() {
        this.InitializeComponent();
        this.InitializeComboBoxes();
    }

    public PDFShared.Classes.TaskSettings.Types GetTaskType() {
        return this.taskType;
    }

    public void SetTaskType(PDFShared.Classes.TaskSettings.Types value) {
        this.taskType = value;
    }

    public EventHandler GetChangedHandler() {
        return this.changedHandler;
    }

    public void SetChangedHandler(EventHandler value) {
        this.changedHandler = value;
    }

    public bool IsTaskActive() {
        return this.activeSelector.IsPrimarySelected;
    }

    protected override System.Windows.Forms.CreateParams CreateParams {
        get {
            System.Windows.Forms.CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    private void ChangeFileProtectionControl_Load(
        object sender,
        System.EventArgs e) {
        this.activeSelector.SetChangedHandler(this.activeSelector.GetChangedHandler() + new EventHandler((changeSender, changeArgs) => this.GetChangedHandler()?.Invoke(this, e)));
        foreach (System.Windows.Forms.ComboBox comboBox in new System.Windows.Forms.ComboBox[] { this.printLowComboBox, this.printFullComboBox, this.modifyDocumentComboBox, this.extractContentComboBox, this.accessibilityExtractComboBox, this.annotationsComboBox, this.formsFillComboBox, this.assembleDocumentComboBox, this.userRuleComboBox, this.permissionsRuleComboBox }) {
            comboBox.MouseWheel += (wheelSender, wheelArgs) => ((System.Windows.Forms.HandledMouseEventArgs)wheelArgs).Handled = true;
        }
    }

    public PDFShared.Classes.TaskSettings GetTaskSettings() {
        PDFShared.Classes.TaskSettingsChangeFileProtection settings = new();
        settings.Active = this.activeSelector.IsPrimarySelected;
        PDFShared.Classes.FileProtectionManager protectionManager = settings.FileProtectionManager;
        protectionManager.RemovePassword = this.removePasswordCheckBox.Checked;
        PDFShared.Classes.FileEncryptionSettings userSettings = protectionManager.UserPasswordEncryptionSettings;
        userSettings.Encrypt = this.userPasswordEncryptionCheckBox.Checked;
        userSettings.PasswordType = this.userPasswordRadioButton.Checked ? PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Static : PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Dynamic;
        if (this.userPasswordRadioButton.Checked) {
            userSettings.PasswordManager.Password = PDFShared.Classes.PasswordManager.GetPasswordEncrypted(this.userPasswordTextBox.Text);
        } else {
            userSettings.RuleInfo = this.userRuleComboBox.SelectedValue as PDFShared.Classes.RuleInfo ?? new PDFShared.Classes.RuleInfo();
        }
        protectionManager.ExcludeMetadataFromEncryption = this.excludeMetadataCheckBox.Checked;
        PDFShared.Classes.FileEncryptionSettings permissionsSettings = protectionManager.PermissionsPasswordEncryptionSettings;
        permissionsSettings.Encrypt = this.permissionsEncryptionCheckBox.Checked;
        permissionsSettings.PasswordType = this.permissionsPasswordRadioButton.Checked ? PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Static : PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Dynamic;
        if (this.permissionsPasswordRadioButton.Checked) {
            permissionsSettings.PasswordManager.Password = PDFShared.Classes.PasswordManager.GetPasswordEncrypted(this.permissionsPasswordTextBox.Text);
        } else {
            permissionsSettings.RuleInfo = this.permissionsRuleComboBox.SelectedValue as PDFShared.Classes.RuleInfo ?? new PDFShared.Classes.RuleInfo();
        }
        protectionManager.PermitPrintInLowQuality = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.printLowComboBox.SelectedValue;
        protectionManager.PermitPrintInFullQuality = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.printFullComboBox.SelectedValue;
        protectionManager.PermitModifyDocument = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.modifyDocumentComboBox.SelectedValue;
        protectionManager.PermitExtractContent = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.extractContentComboBox.SelectedValue;
        protectionManager.PermitAccessibilityExtractContent = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.accessibilityExtractComboBox.SelectedValue;
        protectionManager.PermitAnnotations = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.annotationsComboBox.SelectedValue;
        protectionManager.PermitFormsFill = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.formsFillComboBox.SelectedValue;
        protectionManager.PermitAssembleDocument = (PDFShared.Classes.FileProtectionManager.PermissionAdjustments)this.assembleDocumentComboBox.SelectedValue;
        this.dateExtractionControl.ApplyDateSettings(settings.DateManager);
        this.executionSettingsControl.WriteSettings(settings.ExecutionManager);
        return settings;
    }

    public void SetTaskSettings(
        PDFShared.Classes.Profile profile,
        PDFShared.Classes.TaskSettings.Types taskType,
        PDFShared.Classes.TaskSettings settings) {
        this.activeSelector.SetStatusText(PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.ChangeFileProtection) ?? string.Empty);
        PDFShared.Classes.TaskSettingsChangeFileProtection protectionSettings = settings as PDFShared.Classes.TaskSettingsChangeFileProtection;
        this.activeSelector.IsPrimarySelected = protectionSettings.Active;
        PDFShared.Classes.FileProtectionManager protectionManager = protectionSettings.FileProtectionManager;
        this.removePasswordCheckBox.Checked = protectionManager.RemovePassword;
        this.userPasswordEncryptionCheckBox.Checked = protectionManager.UserPasswordEncryptionSettings.Encrypt;
        PDFShared.Classes.FileEncryptionSettings userSettings = protectionManager.UserPasswordEncryptionSettings;
        this.userPasswordRadioButton.Checked = userSettings.PasswordType == PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Static;
        this.userRuleRadioButton.Checked = userSettings.PasswordType == PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Dynamic;
        this.userPasswordTextBox.Text = userSettings.PasswordManager.GetPasswordDecrypted();
        profile.ExtractionRules.UpdateRuleInfos(
            new System.Collections.Generic.List<PDFShared.Classes.RuleInfo>() { userSettings.RuleInfo });
        System.Collections.Generic.List<PDFShared.Classes.RuleInfo> ruleInfos = profile.ExtractionRules.GetDistinctRuleInfos();
        this.userRuleComboBox.DataSource = ruleInfos.Select(rule => new IdLabelPair<PDFShared.Classes.RuleInfo, string>(rule, rule.Name)).ToList();
        PDFShared.Classes.RuleInfo userRule = ruleInfos.FirstOrDefault(rule => rule.ID == userSettings.RuleInfo.ID);
        if (userRule != null) {
            this.userRuleComboBox.SelectedValue = userRule;
        }
        this.excludeMetadataCheckBox.Checked = protectionManager.ExcludeMetadataFromEncryption;
        this.permissionsEncryptionCheckBox.Checked = protectionManager.PermissionsPasswordEncryptionSettings.Encrypt;
        PDFShared.Classes.FileEncryptionSettings permissionsSettings = protectionManager.PermissionsPasswordEncryptionSettings;
        this.permissionsPasswordRadioButton.Checked = permissionsSettings.PasswordType == PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Static;
        this.permissionsRuleRadioButton.Checked = permissionsSettings.PasswordType == PDFShared.Classes.FileEncryptionSettings.PasswordTypes.Dynamic;
        this.permissionsPasswordTextBox.Text = permissionsSettings.PasswordManager.GetPasswordDecrypted();
        profile.ExtractionRules.UpdateRuleInfos(
            new System.Collections.Generic.List<PDFShared.Classes.RuleInfo>() { permissionsSettings.RuleInfo });
        ruleInfos = profile.ExtractionRules.GetDistinctRuleInfos();
        this.permissionsRuleComboBox.DataSource = ruleInfos.Select(rule => new IdLabelPair<PDFShared.Classes.RuleInfo, string>(rule, rule.Name)).ToList();
        PDFShared.Classes.RuleInfo permissionsRule = ruleInfos.FirstOrDefault(rule => rule.ID == permissionsSettings.RuleInfo.ID);
        if (permissionsRule != null) {
            this.permissionsRuleComboBox.SelectedValue = permissionsRule;
        }
        this.printLowComboBox.SelectedValue = protectionManager.PermitPrintInLowQuality;
        this.printFullComboBox.SelectedValue = protectionManager.PermitPrintInFullQuality;
        this.modifyDocumentComboBox.SelectedValue = protectionManager.PermitModifyDocument;
        this.extractContentComboBox.SelectedValue = protectionManager.PermitExtractContent;
        this.accessibilityExtractComboBox.SelectedValue = protectionManager.PermitAccessibilityExtractContent;
        this.annotationsComboBox.SelectedValue = protectionManager.PermitAnnotations;
        this.formsFillComboBox.SelectedValue = protectionManager.PermitFormsFill;
        this.assembleDocumentComboBox.SelectedValue = protectionManager.PermitAssembleDocument;
        this.dateExtractionControl.SetTaskType(this.GetTaskType());
        this.dateExtractionControl.LoadDateSettings(protectionSettings.DateManager, profile.ExtractionRules);
        this.executionSettingsControl.SetTaskType(this.GetTaskType());
        this.executionSettingsControl.LoadSettings(profile, protectionSettings.ExecutionManager);
        this.isLoading = false;
        this.UpdateWarningVisibility();
        this.UpdateControlStates();
    }

    public bool IsEnabled(PDFShared.Classes.Profile profile) {
        bool isValid = true;
        if (!this.missingPasswordWarningShown && this.removePasswordCheckBox.Checked && string.IsNullOrEmpty(profile.General.PasswordManager.GetPasswordDecrypted())
            && string.IsNullOrEmpty(PDFShared.Classes._Options.Options.Instance.PasswordList.PasswordManager.GetPasswordDecrypted())) {
            isValid = false;
            System.Windows.Forms.MessageBox.Show(
                LocalizedStrings.MissingRemovalPasswordMessage(),
                LocalizedStrings.LocalizedText67(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            this.missingPasswordWarningShown = true;
        }
        if (this.userPasswordEncryptionCheckBox.Checked && this.userPasswordRadioButton.Checked && string.IsNullOrWhiteSpace(this.userPasswordTextBox.Text)) {
            System.Windows.Forms.MessageBox.Show(
                LocalizedStrings.MissingEncryptionPasswordMessage(),
                LocalizedStrings.LocalizedText67(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            return false;
        }
        if (this.permissionsEncryptionCheckBox.Checked && this.permissionsPasswordRadioButton.Checked && string.IsNullOrWhiteSpace(this.permissionsPasswordTextBox.Text)) {
            System.Windows.Forms.MessageBox.Show(
                LocalizedStrings.MissingEncryptionPasswordMessage(),
                LocalizedStrings.LocalizedText67(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            return false;
        }
        if (this.userRuleRadioButton.Checked && this.userRuleComboBox.SelectedValue as PDFShared.Classes.RuleInfo == null) {
            System.Windows.Forms.MessageBox.Show(
                LocalizedStrings.MissingPasswordRuleMessage(),
                LocalizedStrings.LocalizedText67(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            return false;
        }
        if (this.permissionsRuleRadioButton.Checked && this.permissionsRuleComboBox.SelectedValue as PDFShared.Classes.RuleInfo == null) {
            System.Windows.Forms.MessageBox.Show(
                LocalizedStrings.MissingPasswordRuleMessage(),
                LocalizedStrings.LocalizedText67(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            return false;
        }
        return isValid;
    }

    public string Translate(string text) {
        if (!this.activeSelector.IsPrimarySelected) {
            return text;
        }
        return string.Format(
            text + StringTable.Get(25404420),
            1);
    }

    private void InitializeComboBoxes() {
        foreach (System.Windows.Forms.ComboBox comboBox in new System.Windows.Forms.ComboBox[] { this.printLowComboBox, this.printFullComboBox, this.modifyDocumentComboBox, this.extractContentComboBox, this.accessibilityExtractComboBox, this.annotationsComboBox, this.formsFillComboBox, this.assembleDocumentComboBox }) {
            comboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
            comboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
            comboBox.DataSource = Enum.GetValues(typeof(PDFShared.Classes.FileProtectionManager.PermissionAdjustments)).Cast<PDFShared.Classes.FileProtectionManager.PermissionAdjustments>().Select(adjustment => new IdLabelPair<PDFShared.Classes.FileProtectionManager.PermissionAdjustments, string>(adjustment, PDFShared.Classes.FileProtectionManager.GetPermissionAdjustmentDescription(adjustment))).ToList();
        }
        foreach (System.Windows.Forms.ComboBox comboBox in new[] { this.userRuleComboBox, this.permissionsRuleComboBox }) {
            comboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
            comboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
            comboBox.DataSource = null;
        }
    }

    private void UpdateWarningVisibility() {
        this.warningLabel.Visible = !this.permissionsEncryptionCheckBox.Checked;
    }

    private void UpdateControlStates() {
        this.userPasswordLayout.Enabled = this.userPasswordEncryptionCheckBox.Checked;
        this.userPasswordTextBox.Enabled = this.userPasswordRadioButton.Checked;
        this.userRuleComboBox.Enabled = this.userRuleRadioButton.Checked;
        this.permissionsPasswordLayout.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.permissionsPasswordTextBox.Enabled = this.permissionsPasswordRadioButton.Checked;
        this.permissionsRuleComboBox.Enabled = this.permissionsRuleRadioButton.Checked;
        this.printLowComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.printFullComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.modifyDocumentComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.extractContentComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.accessibilityExtractComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.annotationsComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.formsFillComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.assembleDocumentComboBox.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.printLowLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.printFullLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.modifyDocumentLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.extractContentLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.accessibilityExtractLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.annotationsLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.formsFillLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
        this.assembleDocumentLabel.Enabled = this.permissionsEncryptionCheckBox.Checked;
    }

    private void userPasswordEncryptionCheckBox_CheckedChanged(
        object sender,
        System.EventArgs e) {
        this.UpdateControlStates();
    }

    private void permissionsEncryptionCheckBox_CheckedChanged(
        object sender,
        System.EventArgs e) {
        this.UpdateWarningVisibility();
        this.UpdateControlStates();
    }

    private void userPasswordRadioButton_CheckedChanged(
        object sender,
        System.EventArgs e) {
        if (this.isLoading) {
            return;
        }
        this.userRuleRadioButton.Checked = !this.userPasswordRadioButton.Checked;
        this.UpdateControlStates();
    }

    private void userRuleRadioButton_CheckedChanged(
        object sender,
        System.EventArgs e) {
        if (this.isLoading) {
            return;
        }
        this.userPasswordRadioButton.Checked = !this.userRuleRadioButton.Checked;
        this.UpdateControlStates();
    }

    private void permissionsPasswordRadioButton_CheckedChanged(
        object sender,
        System.EventArgs e) {
        if (this.isLoading) {
            return;
        }
        this.permissionsRuleRadioButton.Checked = !this.permissionsPasswordRadioButton.Checked;
        this.UpdateControlStates();
    }

    private void permissionsRuleRadioButton_CheckedChanged(
        object sender,
        System.EventArgs e) {
        if (this.isLoading) {
            return;
        }
        this.permissionsPasswordRadioButton.Checked = !this.permissionsRuleRadioButton.Checked;
        this.UpdateControlStates();
    }

    public System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> GetControlMap() {
        return new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>() { { StringTable.Get(25338689), this.encryptionGroupBox } };
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (this.components != null)) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(ChangeFileProtectionControl));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.activeSelector = new TaskTypePicker();
        this.encryptionGroupBox = new System.Windows.Forms.GroupBox();
        this.encryptionLayout = new System.Windows.Forms.TableLayoutPanel();
        this.encryptionNoteFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.encryptionNoteLabel = new System.Windows.Forms.Label();
        this.warningLabel = new System.Windows.Forms.Label();
        this.permissionsPasswordLayout = new System.Windows.Forms.TableLayoutPanel();
        this.permissionsRuleComboBox = new System.Windows.Forms.ComboBox();
        this.permissionsPasswordTextBox = new System.Windows.Forms.TextBox();
        this.permissionsPasswordRadioButton = new System.Windows.Forms.RadioButton();
        this.permissionsRuleRadioButton = new System.Windows.Forms.RadioButton();
        this.userPasswordLayout = new System.Windows.Forms.TableLayoutPanel();
        this.userRuleComboBox = new System.Windows.Forms.ComboBox();
        this.userPasswordTextBox = new System.Windows.Forms.TextBox();
        this.userPasswordRadioButton = new System.Windows.Forms.RadioButton();
        this.userRuleRadioButton = new System.Windows.Forms.RadioButton();
        this.excludeMetadataCheckBox = new System.Windows.Forms.CheckBox();
        this.removePasswordCheckBox = new System.Windows.Forms.CheckBox();
        this.userPasswordEncryptionCheckBox = new System.Windows.Forms.CheckBox();
        this.permissionsEncryptionCheckBox = new System.Windows.Forms.CheckBox();
        this.printLowLabel = new System.Windows.Forms.Label();
        this.printLowComboBox = new System.Windows.Forms.ComboBox();
        this.printFullLabel = new System.Windows.Forms.Label();
        this.printFullComboBox = new System.Windows.Forms.ComboBox();
        this.modifyDocumentLabel = new System.Windows.Forms.Label();
        this.modifyDocumentComboBox = new System.Windows.Forms.ComboBox();
        this.extractContentLabel = new System.Windows.Forms.Label();
        this.extractContentComboBox = new System.Windows.Forms.ComboBox();
        this.accessibilityExtractLabel = new System.Windows.Forms.Label();
        this.accessibilityExtractComboBox = new System.Windows.Forms.ComboBox();
        this.annotationsLabel = new System.Windows.Forms.Label();
        this.annotationsComboBox = new System.Windows.Forms.ComboBox();
        this.formsFillLabel = new System.Windows.Forms.Label();
        this.assembleDocumentLabel = new System.Windows.Forms.Label();
        this.formsFillComboBox = new System.Windows.Forms.ComboBox();
        this.assembleDocumentComboBox = new System.Windows.Forms.ComboBox();
        this.separatorPanel = new System.Windows.Forms.Panel();
        this.permissionsSeparatorPanel = new System.Windows.Forms.Panel();
        this.dateExtractionControl = new DateExtractionControl();
        this.executionSettingsControl = new ExecutionSettingsControl();
        this.mainLayout.SuspendLayout();
        this.encryptionGroupBox.SuspendLayout();
        this.encryptionLayout.SuspendLayout();
        this.encryptionNoteFlowPanel.SuspendLayout();
        this.permissionsPasswordLayout.SuspendLayout();
        this.userPasswordLayout.SuspendLayout();
        this.SuspendLayout();
        // TLP_MAIN
        resources.ApplyResources(this.mainLayout, "TLP_MAIN");
        this.mainLayout.Controls.Add(this.activeSelector, 0, 0);
        this.mainLayout.Controls.Add(this.encryptionGroupBox, 0, 1);
        this.mainLayout.Controls.Add(this.dateExtractionControl, 0, 2);
        this.mainLayout.Controls.Add(this.executionSettingsControl, 0, 3);
        this.mainLayout.Name = "TLP_MAIN";
        // SEL_ACTIVE
        resources.ApplyResources(this.activeSelector, "SEL_ACTIVE");
        this.activeSelector.BackColor = System.Drawing.SystemColors.Window;
        this.activeSelector.Name = "SEL_ACTIVE";
        this.activeSelector.SetChangedHandler(null);
        this.activeSelector.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // GB_ENCRYPTION
        resources.ApplyResources(this.encryptionGroupBox, "GB_ENCRYPTION");
        this.encryptionGroupBox.Controls.Add(this.encryptionLayout);
        this.encryptionGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.encryptionGroupBox.Name = "GB_ENCRYPTION";
        this.encryptionGroupBox.TabStop = false;
        // TLP_ENCRYPTION
        resources.ApplyResources(this.encryptionLayout, "TLP_ENCRYPTION");
        this.encryptionLayout.Controls.Add(this.encryptionNoteFlowPanel, 0, 6);
        this.encryptionLayout.Controls.Add(this.permissionsPasswordLayout, 0, 4);
        this.encryptionLayout.Controls.Add(this.userPasswordLayout, 0, 2);
        this.encryptionLayout.Controls.Add(this.removePasswordCheckBox, 0, 0);
        this.encryptionLayout.Controls.Add(this.userPasswordEncryptionCheckBox, 0, 1);
        this.encryptionLayout.Controls.Add(this.permissionsEncryptionCheckBox, 0, 3);
        this.encryptionLayout.Controls.Add(this.printLowLabel, 0, 8);
        this.encryptionLayout.Controls.Add(this.printLowComboBox, 0, 9);
        this.encryptionLayout.Controls.Add(this.printFullLabel, 0, 10);
        this.encryptionLayout.Controls.Add(this.printFullComboBox, 0, 11);
        this.encryptionLayout.Controls.Add(this.modifyDocumentLabel, 0, 12);
        this.encryptionLayout.Controls.Add(this.modifyDocumentComboBox, 0, 13);
        this.encryptionLayout.Controls.Add(this.extractContentLabel, 0, 14);
        this.encryptionLayout.Controls.Add(this.extractContentComboBox, 0, 15);
        this.encryptionLayout.Controls.Add(this.accessibilityExtractLabel, 0, 16);
        this.encryptionLayout.Controls.Add(this.accessibilityExtractComboBox, 0, 17);
        this.encryptionLayout.Controls.Add(this.annotationsLabel, 0, 18);
        this.encryptionLayout.Controls.Add(this.annotationsComboBox, 0, 19);
        this.encryptionLayout.Controls.Add(this.formsFillLabel, 0, 20);
        this.encryptionLayout.Controls.Add(this.assembleDocumentLabel, 0, 22);
        this.encryptionLayout.Controls.Add(this.formsFillComboBox, 0, 21);
        this.encryptionLayout.Controls.Add(this.assembleDocumentComboBox, 0, 23);
        this.encryptionLayout.Controls.Add(this.separatorPanel, 0, 7);
        this.encryptionLayout.Controls.Add(this.permissionsSeparatorPanel, 0, 5);
        this.encryptionLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.encryptionLayout.Name = "TLP_ENCRYPTION";
        // FLP_ENCRYPTION_NOTE
        resources.ApplyResources(this.encryptionNoteFlowPanel, "FLP_ENCRYPTION_NOTE");
        this.encryptionNoteFlowPanel.Controls.Add(this.encryptionNoteLabel);
        this.encryptionNoteFlowPanel.Controls.Add(this.warningLabel);
        this.encryptionNoteFlowPanel.Name = "FLP_ENCRYPTION_NOTE";
        // LB_ENCRYPTION_NOTE
        resources.ApplyResources(this.encryptionNoteLabel, "LB_ENCRYPTION_NOTE");
        this.encryptionNoteLabel.ForeColor = System.Drawing.Color.DimGray;
        this.encryptionNoteLabel.Name = "LB_ENCRYPTION_NOTE";
        // LB_WARNING
        resources.ApplyResources(this.warningLabel, "LB_WARNING");
        this.warningLabel.ForeColor = System.Drawing.Color.Sienna;
        this.warningLabel.Name = "LB_WARNING";
        // TLP_ENCRYPTION_PERMISSIONS
        resources.ApplyResources(this.permissionsPasswordLayout, "TLP_ENCRYPTION_PERMISSIONS");
        this.permissionsPasswordLayout.Controls.Add(this.permissionsRuleComboBox, 2, 3);
        this.permissionsPasswordLayout.Controls.Add(this.permissionsPasswordTextBox, 2, 1);
        this.permissionsPasswordLayout.Controls.Add(this.permissionsPasswordRadioButton, 1, 0);
        this.permissionsPasswordLayout.Controls.Add(this.permissionsRuleRadioButton, 1, 2);
        this.permissionsPasswordLayout.Name = "TLP_ENCRYPTION_PERMISSIONS";
        // CMBX_RULE_ENCRYPTION_PERMISSIONSYSTEM
        this.permissionsRuleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.permissionsRuleComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.permissionsRuleComboBox, "CMBX_RULE_ENCRYPTION_PERMISSIONSYSTEM");
        this.permissionsRuleComboBox.Name = "CMBX_RULE_ENCRYPTION_PERMISSIONSYSTEM";
        // TBX_E_PASSWORD_ENCRYPTION
        resources.ApplyResources(this.permissionsPasswordTextBox, "TBX_E_PASSWORD_ENCRYPTION");
        this.permissionsPasswordTextBox.Name = "TBX_E_PASSWORD_ENCRYPTION";
        // RADIO_PASSWORD_ENCRYPTION
        resources.ApplyResources(this.permissionsPasswordRadioButton, "RADIO_PASSWORD_ENCRYPTION");
        this.permissionsPasswordLayout.SetColumnSpan(this.permissionsPasswordRadioButton, 2);
        this.permissionsPasswordRadioButton.Name = "RADIO_PASSWORD_ENCRYPTION";
        this.permissionsPasswordRadioButton.TabStop = true;
        this.permissionsPasswordRadioButton.UseVisualStyleBackColor = true;
        this.permissionsPasswordRadioButton.CheckedChanged += this.permissionsPasswordRadioButton_CheckedChanged;
        // RADIO_RULE_ENCRYPTION_PERMISSIONSYSTEM
        resources.ApplyResources(this.permissionsRuleRadioButton, "RADIO_RULE_ENCRYPTION_PERMISSIONSYSTEM");
        this.permissionsPasswordLayout.SetColumnSpan(this.permissionsRuleRadioButton, 2);
        this.permissionsRuleRadioButton.Name = "RADIO_RULE_ENCRYPTION_PERMISSIONSYSTEM";
        this.permissionsRuleRadioButton.TabStop = true;
        this.permissionsRuleRadioButton.UseVisualStyleBackColor = true;
        this.permissionsRuleRadioButton.CheckedChanged += this.permissionsRuleRadioButton_CheckedChanged;
        // TLP_ENCRYPTION_USERPASSWORD
        resources.ApplyResources(this.userPasswordLayout, "TLP_ENCRYPTION_USERPASSWORD");
        this.userPasswordLayout.Controls.Add(this.userRuleComboBox, 2, 3);
        this.userPasswordLayout.Controls.Add(this.userPasswordTextBox, 2, 1);
        this.userPasswordLayout.Controls.Add(this.userPasswordRadioButton, 1, 0);
        this.userPasswordLayout.Controls.Add(this.userRuleRadioButton, 1, 2);
        this.userPasswordLayout.Controls.Add(this.excludeMetadataCheckBox, 1, 4);
        this.userPasswordLayout.Name = "TLP_ENCRYPTION_USERPASSWORD";
        // CMBX_RULE_ENCRYPTION_USERPASSWORD
        this.userRuleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.userRuleComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.userRuleComboBox, "CMBX_RULE_ENCRYPTION_USERPASSWORD");
        this.userRuleComboBox.Name = "CMBX_RULE_ENCRYPTION_USERPASSWORD";
        // TBX_E_PASSWORD_USERPASSWORD
        resources.ApplyResources(this.userPasswordTextBox, "TBX_E_PASSWORD_USERPASSWORD");
        this.userPasswordTextBox.Name = "TBX_E_PASSWORD_USERPASSWORD";
        // RADIO_ENCRYPTION_USERPASSWORD
        resources.ApplyResources(this.userPasswordRadioButton, "RADIO_ENCRYPTION_USERPASSWORD");
        this.userPasswordLayout.SetColumnSpan(this.userPasswordRadioButton, 2);
        this.userPasswordRadioButton.Name = "RADIO_ENCRYPTION_USERPASSWORD";
        this.userPasswordRadioButton.TabStop = true;
        this.userPasswordRadioButton.UseVisualStyleBackColor = true;
        this.userPasswordRadioButton.CheckedChanged += this.userPasswordRadioButton_CheckedChanged;
        // RADIO_RULE_ENCRYPTION_USERPASSWORD
        resources.ApplyResources(this.userRuleRadioButton, "RADIO_RULE_ENCRYPTION_USERPASSWORD");
        this.userPasswordLayout.SetColumnSpan(this.userRuleRadioButton, 2);
        this.userRuleRadioButton.Name = "RADIO_RULE_ENCRYPTION_USERPASSWORD";
        this.userRuleRadioButton.TabStop = true;
        this.userRuleRadioButton.UseVisualStyleBackColor = true;
        this.userRuleRadioButton.CheckedChanged += this.userRuleRadioButton_CheckedChanged;
        // CB_REMOVE_METADATA_ENCRYPTION_USERPASSWORD_METADATAENCRYPTION
        resources.ApplyResources(this.excludeMetadataCheckBox, "CB_REMOVE_METADATA_ENCRYPTION_USERPASSWORD_METADATAENCRYPTION");
        this.userPasswordLayout.SetColumnSpan(this.excludeMetadataCheckBox, 2);
        this.excludeMetadataCheckBox.Name = "CB_REMOVE_METADATA_ENCRYPTION_USERPASSWORD_METADATAENCRYPTION";
        this.excludeMetadataCheckBox.UseVisualStyleBackColor = true;
        // CB_REMOVE_USERPASSWORD
        resources.ApplyResources(this.removePasswordCheckBox, "CB_REMOVE_USERPASSWORD");
        this.removePasswordCheckBox.Checked = true;
        this.removePasswordCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.removePasswordCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.removePasswordCheckBox.Name = "CB_REMOVE_USERPASSWORD";
        this.removePasswordCheckBox.UseVisualStyleBackColor = true;
        // CB_USERPASSWORD_ENCRYPTION
        resources.ApplyResources(this.userPasswordEncryptionCheckBox, "CB_USERPASSWORD_ENCRYPTION");
        this.userPasswordEncryptionCheckBox.Checked = true;
        this.userPasswordEncryptionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.userPasswordEncryptionCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.userPasswordEncryptionCheckBox.Name = "CB_USERPASSWORD_ENCRYPTION";
        this.userPasswordEncryptionCheckBox.UseVisualStyleBackColor = true;
        this.userPasswordEncryptionCheckBox.CheckedChanged += this.userPasswordEncryptionCheckBox_CheckedChanged;
        // CB_PERMISSIONS_ENCRYPTION
        resources.ApplyResources(this.permissionsEncryptionCheckBox, "CB_PERMISSIONS_ENCRYPTION");
        this.permissionsEncryptionCheckBox.Checked = true;
        this.permissionsEncryptionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.permissionsEncryptionCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.permissionsEncryptionCheckBox.Name = "CB_PERMISSIONS_ENCRYPTION";
        this.permissionsEncryptionCheckBox.UseVisualStyleBackColor = true;
        this.permissionsEncryptionCheckBox.CheckedChanged += this.permissionsEncryptionCheckBox_CheckedChanged;
        // CBX_PRINT_LOW
        resources.ApplyResources(this.printLowLabel, "CBX_PRINT_LOW");
        this.printLowLabel.Name = "CBX_PRINT_LOW";
        // CMBX_PRINT_LOW_PERMISSIONADJUSTMENT
        this.printLowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.printLowComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.printLowComboBox, "CMBX_PRINT_LOW_PERMISSIONADJUSTMENT");
        this.printLowComboBox.Name = "CMBX_PRINT_LOW_PERMISSIONADJUSTMENT";
        // CBX_PRINT_FULL
        resources.ApplyResources(this.printFullLabel, "CBX_PRINT_FULL");
        this.printFullLabel.Name = "CBX_PRINT_FULL";
        // CMBX_PRINT_FULL_PERMISSIONADJUSTMENT
        this.printFullComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.printFullComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.printFullComboBox, "CMBX_PRINT_FULL_PERMISSIONADJUSTMENT");
        this.printFullComboBox.Name = "CMBX_PRINT_FULL_PERMISSIONADJUSTMENT";
        // CBX_ASSEMBLE_DOCUMENT
        resources.ApplyResources(this.modifyDocumentLabel, "CBX_ASSEMBLE_DOCUMENT");
        this.modifyDocumentLabel.Name = "CBX_ASSEMBLE_DOCUMENT";
        // CMBX_ASSEMBLE_DOCUMENT_PERMISSIONADJUSTMENT
        this.modifyDocumentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.modifyDocumentComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.modifyDocumentComboBox, "CMBX_ASSEMBLE_DOCUMENT_PERMISSIONADJUSTMENT");
        this.modifyDocumentComboBox.Name = "CMBX_ASSEMBLE_DOCUMENT_PERMISSIONADJUSTMENT";
        // CBX_EXTRACT_PAGECONTENT
        resources.ApplyResources(this.extractContentLabel, "CBX_EXTRACT_PAGECONTENT");
        this.extractContentLabel.Name = "CBX_EXTRACT_PAGECONTENT";
        // CMBX_EXTRACT_PAGECONTENT_PERMISSIONADJUSTMENT
        this.extractContentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.extractContentComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.extractContentComboBox, "CMBX_EXTRACT_PAGECONTENT_PERMISSIONADJUSTMENT");
        this.extractContentComboBox.Name = "CMBX_EXTRACT_PAGECONTENT_PERMISSIONADJUSTMENT";
        // CBX_EXTRACT_PAGECONTENT_FOR_ACCESSIBILITY
        resources.ApplyResources(this.accessibilityExtractLabel, "CBX_EXTRACT_PAGECONTENT_FOR_ACCESSIBILITY");
        this.accessibilityExtractLabel.Name = "CBX_EXTRACT_PAGECONTENT_FOR_ACCESSIBILITY";
        // CMBX_EXTRACT_PAGECONTENT_PERMISSIONADJUSTMENT_FOR_ACCESSIBILITY
        this.accessibilityExtractComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.accessibilityExtractComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.accessibilityExtractComboBox, "CMBX_EXTRACT_PAGECONTENT_PERMISSIONADJUSTMENT_FOR_ACCESSIBILITY");
        this.accessibilityExtractComboBox.Name = "CMBX_EXTRACT_PAGECONTENT_PERMISSIONADJUSTMENT_FOR_ACCESSIBILITY";
        // CBX_ANNOTATIONS
        resources.ApplyResources(this.annotationsLabel, "CBX_ANNOTATIONS");
        this.annotationsLabel.Name = "CBX_ANNOTATIONS";
        // CMBX_ANNOTATIONS_PERMISSIONADJUSTMENT
        this.annotationsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.annotationsComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.annotationsComboBox, "CMBX_ANNOTATIONS_PERMISSIONADJUSTMENT");
        this.annotationsComboBox.Name = "CMBX_ANNOTATIONS_PERMISSIONADJUSTMENT";
        // CBX_FORMSFILLIN
        resources.ApplyResources(this.formsFillLabel, "CBX_FORMSFILLIN");
        this.formsFillLabel.Name = "CBX_FORMSFILLIN";
        // CBX_MODIFY_DOCUMENT
        resources.ApplyResources(this.assembleDocumentLabel, "CBX_MODIFY_DOCUMENT");
        this.assembleDocumentLabel.Name = "CBX_MODIFY_DOCUMENT";
        // CMBX_FORMSFILLIN_PERMISSIONADJUSTMENT
        this.formsFillComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.formsFillComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.formsFillComboBox, "CMBX_FORMSFILLIN_PERMISSIONADJUSTMENT");
        this.formsFillComboBox.Name = "CMBX_FORMSFILLIN_PERMISSIONADJUSTMENT";
        // CMBX_MODIFY_DOCUMENT_PERMISSIONADJUSTMENT
        this.assembleDocumentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.assembleDocumentComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.assembleDocumentComboBox, "CMBX_MODIFY_DOCUMENT_PERMISSIONADJUSTMENT");
        this.assembleDocumentComboBox.Name = "CMBX_MODIFY_DOCUMENT_PERMISSIONADJUSTMENT";
        // PNL_SEPARATOR_ENC
        resources.ApplyResources(this.separatorPanel, "PNL_SEPARATOR_ENC");
        this.separatorPanel.BackColor = System.Drawing.Color.Gray;
        this.separatorPanel.Name = "PNL_SEPARATOR_ENC";
        // panel1
        resources.ApplyResources(this.permissionsSeparatorPanel, "panel1");
        this.permissionsSeparatorPanel.BackColor = System.Drawing.Color.Gray;
        this.permissionsSeparatorPanel.Name = "panel1";
        // selExecutionTask
        resources.ApplyResources(this.dateExtractionControl, "selExecutionTask");
        this.dateExtractionControl.BackColor = System.Drawing.SystemColors.Window;
        this.dateExtractionControl.Name = "selExecutionTask";
        this.dateExtractionControl.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // selTaskSpecificExecutionManager
        resources.ApplyResources(this.executionSettingsControl, "selTaskSpecificExecutionManager");
        this.executionSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.executionSettingsControl.Name = "selTaskSpecificExecutionManager";
        this.executionSettingsControl.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
        // Protection
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = "Protection";
        this.Load += this.ChangeFileProtectionControl_Load;
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.encryptionGroupBox.ResumeLayout(false);
        this.encryptionGroupBox.PerformLayout();
        this.encryptionLayout.ResumeLayout(false);
        this.encryptionLayout.PerformLayout();
        this.encryptionNoteFlowPanel.ResumeLayout(false);
        this.encryptionNoteFlowPanel.PerformLayout();
        this.permissionsPasswordLayout.ResumeLayout(false);
        this.permissionsPasswordLayout.PerformLayout();
        this.userPasswordLayout.ResumeLayout(false);
        this.userPasswordLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
