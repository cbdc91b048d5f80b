using PDFShared.Classes;
using System.ComponentModel;
using System.Windows.Forms;

#nullable disable warnings

/// <summary>
/// Control of the profile editor
/// </summary>
partial class FileProtectionPanel {
    /// <summary>
    /// Variable required by Windows Forms Designer.
    /// </summary>
    private IContainer components = null;

    private TableLayoutPanel tableLayoutPanel1;
    private TaskTypeSelector ucProfileTopRow;
    private GroupBox grpPdfEncryption;
    private TableLayoutPanel tableLayoutPanel33;
    private CheckBox chkRemoveExistingProtection;
    private DateOptionsControl ucProfileSourceFileControls;
    private ProgramTaskControl ucProfileDestinationFileControls;
    private CheckBox chkPermissionsPasswordEncryption;
    private CheckBox chkOpenPasswordEncryption;
    private Label lblModifyDocument;
    private ComboBox cmbHighQuality;
    private Label lblPageCreation;
    private ComboBox cmbLowQuality;
    private Label lblAssembleDocument;
    private ComboBox cmbModifyDocument;
    private Label lblContentExtraction;
    private ComboBox cmbContentExtraction;
    private Label lblAnnotation;
    private ComboBox cmbAssembleDocument;
    private Label lblPrintInFullQuality;
    private ComboBox cmbContentAccessibility;
    private Label lblAccessibility;
    private ComboBox cmbAnnotation;
    private Label lblPrintInLowQuality;
    private ComboBox cmbFormCompletion;
    private TableLayoutPanel pnlShared;
    private ComboBox cmbPermissionsPasswordRule;
    private TextBox txtPermissionPasswordStringLiteral;
    private RadioButton rdoPermissionsPasswordTypeStringLiteral;
    private RadioButton rdoPermissionsPasswordTypeRuleInfo;
    private TableLayoutPanel tableLayoutPanel1_1_1;
    private ComboBox cmbOpenPasswordRule;
    private TextBox txtOpenPasswordStringLiteral;
    private RadioButton rdoOpenPasswordTypeStringLiteral;
    private RadioButton rdoOpenPasswordTypeRuleInfo;
    private CheckBox chkExcludeMetadataFromEncryption;
    private Panel pnlPermissionsPassword;
    private Panel pnlOpenPassword;
    private FlowLayoutPanel flowLayoutPanel7;
    private Label label1;
    private Label lblInfoExcludeMetadataFromEncryption2;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileProtectionPanel));
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        ucProfileTopRow = new TaskTypeSelector();
        grpPdfEncryption = new System.Windows.Forms.GroupBox();
        tableLayoutPanel33 = new System.Windows.Forms.TableLayoutPanel();
        flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
        label1 = new System.Windows.Forms.Label();
        lblInfoExcludeMetadataFromEncryption2 = new System.Windows.Forms.Label();
        tableLayoutPanel1_1_1 = new System.Windows.Forms.TableLayoutPanel();
        cmbPermissionsPasswordRule = new System.Windows.Forms.ComboBox();
        txtPermissionPasswordStringLiteral = new System.Windows.Forms.TextBox();
        rdoPermissionsPasswordTypeStringLiteral = new System.Windows.Forms.RadioButton();
        rdoPermissionsPasswordTypeRuleInfo = new System.Windows.Forms.RadioButton();
        pnlShared = new System.Windows.Forms.TableLayoutPanel();
        cmbOpenPasswordRule = new System.Windows.Forms.ComboBox();
        txtOpenPasswordStringLiteral = new System.Windows.Forms.TextBox();
        rdoOpenPasswordTypeStringLiteral = new System.Windows.Forms.RadioButton();
        rdoOpenPasswordTypeRuleInfo = new System.Windows.Forms.RadioButton();
        chkExcludeMetadataFromEncryption = new System.Windows.Forms.CheckBox();
        chkRemoveExistingProtection = new System.Windows.Forms.CheckBox();
        chkOpenPasswordEncryption = new System.Windows.Forms.CheckBox();
        chkPermissionsPasswordEncryption = new System.Windows.Forms.CheckBox();
        lblModifyDocument = new System.Windows.Forms.Label();
        cmbLowQuality = new System.Windows.Forms.ComboBox();
        lblPageCreation = new System.Windows.Forms.Label();
        cmbHighQuality = new System.Windows.Forms.ComboBox();
        lblAssembleDocument = new System.Windows.Forms.Label();
        cmbModifyDocument = new System.Windows.Forms.ComboBox();
        lblContentExtraction = new System.Windows.Forms.Label();
        cmbContentExtraction = new System.Windows.Forms.ComboBox();
        lblAnnotation = new System.Windows.Forms.Label();
        cmbContentAccessibility = new System.Windows.Forms.ComboBox();
        lblPrintInFullQuality = new System.Windows.Forms.Label();
        cmbAnnotation = new System.Windows.Forms.ComboBox();
        lblAccessibility = new System.Windows.Forms.Label();
        lblPrintInLowQuality = new System.Windows.Forms.Label();
        cmbFormCompletion = new System.Windows.Forms.ComboBox();
        cmbAssembleDocument = new System.Windows.Forms.ComboBox();
        pnlPermissionsPassword = new System.Windows.Forms.Panel();
        pnlOpenPassword = new System.Windows.Forms.Panel();
        ucProfileSourceFileControls = new DateOptionsControl();
        ucProfileDestinationFileControls = new ProgramTaskControl();
        tableLayoutPanel1.SuspendLayout();
        grpPdfEncryption.SuspendLayout();
        tableLayoutPanel33.SuspendLayout();
        flowLayoutPanel7.SuspendLayout();
        tableLayoutPanel1_1_1.SuspendLayout();
        pnlShared.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(ucProfileTopRow, 0, 0);
        tableLayoutPanel1.Controls.Add(grpPdfEncryption, 0, 1);
        tableLayoutPanel1.Controls.Add(ucProfileSourceFileControls, 0, 2);
        tableLayoutPanel1.Controls.Add(ucProfileDestinationFileControls, 0, 3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // ucProfileTopRow
        // 
        resources.ApplyResources(ucProfileTopRow, "ucProfileTopRow");
        ucProfileTopRow.SetTaskActive(false);
        ucProfileTopRow.BackColor = System.Drawing.SystemColors.Window;
        ucProfileTopRow.Name = "ucProfileTopRow";
        ucProfileTopRow.SetChangedHandler(null);
        ucProfileTopRow.SetTaskType(TaskSettings.Types.ChangeFileProtection);
        // 
        // grpPdfEncryption
        // 
        resources.ApplyResources(grpPdfEncryption, "grpPdfEncryption");
        grpPdfEncryption.Controls.Add(tableLayoutPanel33);
        grpPdfEncryption.ForeColor = System.Drawing.Color.Gray;
        grpPdfEncryption.Name = "grpPdfEncryption";
        grpPdfEncryption.TabStop = false;
        // 
        // tableLayoutPanel33
        // 
        resources.ApplyResources(tableLayoutPanel33, "tableLayoutPanel33");
        tableLayoutPanel33.Controls.Add(flowLayoutPanel7, 0, 6);
        tableLayoutPanel33.Controls.Add(tableLayoutPanel1_1_1, 0, 4);
        tableLayoutPanel33.Controls.Add(pnlShared, 0, 2);
        tableLayoutPanel33.Controls.Add(chkRemoveExistingProtection, 0, 0);
        tableLayoutPanel33.Controls.Add(chkOpenPasswordEncryption, 0, 1);
        tableLayoutPanel33.Controls.Add(chkPermissionsPasswordEncryption, 0, 3);
        tableLayoutPanel33.Controls.Add(lblModifyDocument, 0, 8);
        tableLayoutPanel33.Controls.Add(cmbLowQuality, 0, 9);
        tableLayoutPanel33.Controls.Add(lblPageCreation, 0, 10);
        tableLayoutPanel33.Controls.Add(cmbHighQuality, 0, 11);
        tableLayoutPanel33.Controls.Add(lblAssembleDocument, 0, 12);
        tableLayoutPanel33.Controls.Add(cmbModifyDocument, 0, 13);
        tableLayoutPanel33.Controls.Add(lblContentExtraction, 0, 14);
        tableLayoutPanel33.Controls.Add(cmbContentExtraction, 0, 15);
        tableLayoutPanel33.Controls.Add(lblAnnotation, 0, 16);
        tableLayoutPanel33.Controls.Add(cmbContentAccessibility, 0, 17);
        tableLayoutPanel33.Controls.Add(lblPrintInFullQuality, 0, 18);
        tableLayoutPanel33.Controls.Add(cmbAnnotation, 0, 19);
        tableLayoutPanel33.Controls.Add(lblAccessibility, 0, 20);
        tableLayoutPanel33.Controls.Add(lblPrintInLowQuality, 0, 22);
        tableLayoutPanel33.Controls.Add(cmbFormCompletion, 0, 21);
        tableLayoutPanel33.Controls.Add(cmbAssembleDocument, 0, 23);
        tableLayoutPanel33.Controls.Add(pnlPermissionsPassword, 0, 7);
        tableLayoutPanel33.Controls.Add(pnlOpenPassword, 0, 5);
        tableLayoutPanel33.ForeColor = System.Drawing.SystemColors.ControlText;
        tableLayoutPanel33.Name = "tableLayoutPanel33";
        // 
        // flowLayoutPanel7
        // 
        resources.ApplyResources(flowLayoutPanel7, "flowLayoutPanel7");
        flowLayoutPanel7.Controls.Add(label1);
        flowLayoutPanel7.Controls.Add(lblInfoExcludeMetadataFromEncryption2);
        flowLayoutPanel7.Name = "flowLayoutPanel7";
        // 
        // label1
        // 
        resources.ApplyResources(label1, "label1");
        label1.ForeColor = System.Drawing.Color.DimGray;
        label1.Name = "label1";
        // 
        // lblInfoExcludeMetadataFromEncryption2
        // 
        resources.ApplyResources(lblInfoExcludeMetadataFromEncryption2, "lblInfoExcludeMetadataFromEncryption2");
        lblInfoExcludeMetadataFromEncryption2.ForeColor = System.Drawing.Color.Sienna;
        lblInfoExcludeMetadataFromEncryption2.Name = "lblInfoExcludeMetadataFromEncryption2";
        // 
        // tableLayoutPanel1_1_1
        // 
        resources.ApplyResources(tableLayoutPanel1_1_1, "tableLayoutPanel1_1_1");
        tableLayoutPanel1_1_1.Controls.Add(cmbPermissionsPasswordRule, 2, 3);
        tableLayoutPanel1_1_1.Controls.Add(txtPermissionPasswordStringLiteral, 2, 1);
        tableLayoutPanel1_1_1.Controls.Add(rdoPermissionsPasswordTypeStringLiteral, 1, 0);
        tableLayoutPanel1_1_1.Controls.Add(rdoPermissionsPasswordTypeRuleInfo, 1, 2);
        tableLayoutPanel1_1_1.Name = "tableLayoutPanel1_1_1";
        // 
        // cmbPermissionsPasswordRule
        // 
        resources.ApplyResources(cmbPermissionsPasswordRule, "cmbPermissionsPasswordRule");
        cmbPermissionsPasswordRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbPermissionsPasswordRule.FormattingEnabled = true;
        cmbPermissionsPasswordRule.Name = "cmbPermissionsPasswordRule";
        // 
        // txtPermissionPasswordStringLiteral
        // 
        resources.ApplyResources(txtPermissionPasswordStringLiteral, "txtPermissionPasswordStringLiteral");
        txtPermissionPasswordStringLiteral.Name = "txtPermissionPasswordStringLiteral";
        // 
        // rdoPermissionsPasswordTypeStringLiteral
        // 
        resources.ApplyResources(rdoPermissionsPasswordTypeStringLiteral, "rdoPermissionsPasswordTypeStringLiteral");
        tableLayoutPanel1_1_1.SetColumnSpan(rdoPermissionsPasswordTypeStringLiteral, 2);
        rdoPermissionsPasswordTypeStringLiteral.Name = "rdoPermissionsPasswordTypeStringLiteral";
        rdoPermissionsPasswordTypeStringLiteral.TabStop = true;
        rdoPermissionsPasswordTypeStringLiteral.UseVisualStyleBackColor = true;
        rdoPermissionsPasswordTypeStringLiteral.CheckedChanged += new System.EventHandler(EventTriggered_rdoPermissionsPasswordTypeStringLiteral_CheckedChanged);
        // 
        // rdoPermissionsPasswordTypeRuleInfo
        // 
        resources.ApplyResources(rdoPermissionsPasswordTypeRuleInfo, "rdoPermissionsPasswordTypeRuleInfo");
        tableLayoutPanel1_1_1.SetColumnSpan(rdoPermissionsPasswordTypeRuleInfo, 2);
        rdoPermissionsPasswordTypeRuleInfo.Name = "rdoPermissionsPasswordTypeRuleInfo";
        rdoPermissionsPasswordTypeRuleInfo.TabStop = true;
        rdoPermissionsPasswordTypeRuleInfo.UseVisualStyleBackColor = true;
        rdoPermissionsPasswordTypeRuleInfo.CheckedChanged += new System.EventHandler(EventTriggered_rdoPermissionsPasswordTypeRuleInfo_CheckedChanged);
        // 
        // pnlShared
        // 
        resources.ApplyResources(pnlShared, "pnlShared");
        pnlShared.Controls.Add(cmbOpenPasswordRule, 2, 3);
        pnlShared.Controls.Add(txtOpenPasswordStringLiteral, 2, 1);
        pnlShared.Controls.Add(rdoOpenPasswordTypeStringLiteral, 1, 0);
        pnlShared.Controls.Add(rdoOpenPasswordTypeRuleInfo, 1, 2);
        pnlShared.Controls.Add(chkExcludeMetadataFromEncryption, 1, 4);
        pnlShared.Name = "pnlShared";
        // 
        // cmbOpenPasswordRule
        // 
        resources.ApplyResources(cmbOpenPasswordRule, "cmbOpenPasswordRule");
        cmbOpenPasswordRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbOpenPasswordRule.FormattingEnabled = true;
        cmbOpenPasswordRule.Name = "cmbOpenPasswordRule";
        // 
        // txtOpenPasswordStringLiteral
        // 
        resources.ApplyResources(txtOpenPasswordStringLiteral, "txtOpenPasswordStringLiteral");
        txtOpenPasswordStringLiteral.Name = "txtOpenPasswordStringLiteral";
        // 
        // rdoOpenPasswordTypeStringLiteral
        // 
        resources.ApplyResources(rdoOpenPasswordTypeStringLiteral, "rdoOpenPasswordTypeStringLiteral");
        pnlShared.SetColumnSpan(rdoOpenPasswordTypeStringLiteral, 2);
        rdoOpenPasswordTypeStringLiteral.Name = "rdoOpenPasswordTypeStringLiteral";
        rdoOpenPasswordTypeStringLiteral.TabStop = true;
        rdoOpenPasswordTypeStringLiteral.UseVisualStyleBackColor = true;
        rdoOpenPasswordTypeStringLiteral.CheckedChanged += new System.EventHandler(EventTriggered_rdoOpenPasswordTypeStringLiteral_CheckedChanged);
        // 
        // rdoOpenPasswordTypeRuleInfo
        // 
        resources.ApplyResources(rdoOpenPasswordTypeRuleInfo, "rdoOpenPasswordTypeRuleInfo");
        pnlShared.SetColumnSpan(rdoOpenPasswordTypeRuleInfo, 2);
        rdoOpenPasswordTypeRuleInfo.Name = "rdoOpenPasswordTypeRuleInfo";
        rdoOpenPasswordTypeRuleInfo.TabStop = true;
        rdoOpenPasswordTypeRuleInfo.UseVisualStyleBackColor = true;
        rdoOpenPasswordTypeRuleInfo.CheckedChanged += new System.EventHandler(EventTriggered_rdoOpenPasswordTypeRuleInfo_CheckedChanged);
        // 
        // chkExcludeMetadataFromEncryption
        // 
        resources.ApplyResources(chkExcludeMetadataFromEncryption, "chkExcludeMetadataFromEncryption");
        pnlShared.SetColumnSpan(chkExcludeMetadataFromEncryption, 2);
        chkExcludeMetadataFromEncryption.Name = "chkExcludeMetadataFromEncryption";
        chkExcludeMetadataFromEncryption.UseVisualStyleBackColor = true;
        // 
        // chkRemoveExistingProtection
        // 
        resources.ApplyResources(chkRemoveExistingProtection, "chkRemoveExistingProtection");
        chkRemoveExistingProtection.Checked = true;
        chkRemoveExistingProtection.CheckState = System.Windows.Forms.CheckState.Checked;
        chkRemoveExistingProtection.ForeColor = System.Drawing.SystemColors.ControlText;
        chkRemoveExistingProtection.Name = "chkRemoveExistingProtection";
        chkRemoveExistingProtection.UseVisualStyleBackColor = true;
        // 
        // chkOpenPasswordEncryption
        // 
        resources.ApplyResources(chkOpenPasswordEncryption, "chkOpenPasswordEncryption");
        chkOpenPasswordEncryption.Checked = true;
        chkOpenPasswordEncryption.CheckState = System.Windows.Forms.CheckState.Checked;
        chkOpenPasswordEncryption.ForeColor = System.Drawing.SystemColors.ControlText;
        chkOpenPasswordEncryption.Name = "chkOpenPasswordEncryption";
        chkOpenPasswordEncryption.UseVisualStyleBackColor = true;
        chkOpenPasswordEncryption.CheckedChanged += new System.EventHandler(EventTriggered_chkOpenPasswordEncryption_CheckedChanged);
        // 
        // chkPermissionsPasswordEncryption
        // 
        resources.ApplyResources(chkPermissionsPasswordEncryption, "chkPermissionsPasswordEncryption");
        chkPermissionsPasswordEncryption.Checked = true;
        chkPermissionsPasswordEncryption.CheckState = System.Windows.Forms.CheckState.Checked;
        chkPermissionsPasswordEncryption.ForeColor = System.Drawing.SystemColors.ControlText;
        chkPermissionsPasswordEncryption.Name = "chkPermissionsPasswordEncryption";
        chkPermissionsPasswordEncryption.UseVisualStyleBackColor = true;
        chkPermissionsPasswordEncryption.CheckedChanged += new System.EventHandler(EventTriggered_chkPermissionsPasswordEncryption_CheckedChanged);
        // 
        // lblModifyDocument
        // 
        resources.ApplyResources(lblModifyDocument, "lblModifyDocument");
        lblModifyDocument.Name = "lblModifyDocument";
        // 
        // cmbLowQuality
        // 
        resources.ApplyResources(cmbLowQuality, "cmbLowQuality");
        cmbLowQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbLowQuality.FormattingEnabled = true;
        cmbLowQuality.Name = "cmbLowQuality";
        // 
        // lblPageCreation
        // 
        resources.ApplyResources(lblPageCreation, "lblPageCreation");
        lblPageCreation.Name = "lblPageCreation";
        // 
        // cmbHighQuality
        // 
        resources.ApplyResources(cmbHighQuality, "cmbHighQuality");
        cmbHighQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbHighQuality.FormattingEnabled = true;
        cmbHighQuality.Name = "cmbHighQuality";
        // 
        // lblAssembleDocument
        // 
        resources.ApplyResources(lblAssembleDocument, "lblAssembleDocument");
        lblAssembleDocument.Name = "lblAssembleDocument";
        // 
        // cmbModifyDocument
        // 
        resources.ApplyResources(cmbModifyDocument, "cmbModifyDocument");
        cmbModifyDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbModifyDocument.FormattingEnabled = true;
        cmbModifyDocument.Name = "cmbModifyDocument";
        // 
        // lblContentExtraction
        // 
        resources.ApplyResources(lblContentExtraction, "lblContentExtraction");
        lblContentExtraction.Name = "lblContentExtraction";
        // 
        // cmbContentExtraction
        // 
        resources.ApplyResources(cmbContentExtraction, "cmbContentExtraction");
        cmbContentExtraction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbContentExtraction.FormattingEnabled = true;
        cmbContentExtraction.Name = "cmbContentExtraction";
        // 
        // lblAnnotation
        // 
        resources.ApplyResources(lblAnnotation, "lblAnnotation");
        lblAnnotation.Name = "lblAnnotation";
        // 
        // cmbContentAccessibility
        // 
        resources.ApplyResources(cmbContentAccessibility, "cmbContentAccessibility");
        cmbContentAccessibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbContentAccessibility.FormattingEnabled = true;
        cmbContentAccessibility.Name = "cmbContentAccessibility";
        // 
        // lblPrintInFullQuality
        // 
        resources.ApplyResources(lblPrintInFullQuality, "lblPrintInFullQuality");
        lblPrintInFullQuality.Name = "lblPrintInFullQuality";
        // 
        // cmbAnnotation
        // 
        resources.ApplyResources(cmbAnnotation, "cmbAnnotation");
        cmbAnnotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbAnnotation.FormattingEnabled = true;
        cmbAnnotation.Name = "cmbAnnotation";
        // 
        // lblAccessibility
        // 
        resources.ApplyResources(lblAccessibility, "lblAccessibility");
        lblAccessibility.Name = "lblAccessibility";
        // 
        // lblPrintInLowQuality
        // 
        resources.ApplyResources(lblPrintInLowQuality, "lblPrintInLowQuality");
        lblPrintInLowQuality.Name = "lblPrintInLowQuality";
        // 
        // cmbFormCompletion
        // 
        resources.ApplyResources(cmbFormCompletion, "cmbFormCompletion");
        cmbFormCompletion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbFormCompletion.FormattingEnabled = true;
        cmbFormCompletion.Name = "cmbFormCompletion";
        // 
        // cmbAssembleDocument
        // 
        resources.ApplyResources(cmbAssembleDocument, "cmbAssembleDocument");
        cmbAssembleDocument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbAssembleDocument.FormattingEnabled = true;
        cmbAssembleDocument.Name = "cmbAssembleDocument";
        // 
        // pnlPermissionsPassword
        // 
        resources.ApplyResources(pnlPermissionsPassword, "pnlPermissionsPassword");
        pnlPermissionsPassword.BackColor = System.Drawing.Color.Gray;
        pnlPermissionsPassword.Name = "pnlPermissionsPassword";
        // 
        // pnlOpenPassword
        // 
        resources.ApplyResources(pnlOpenPassword, "pnlOpenPassword");
        pnlOpenPassword.BackColor = System.Drawing.Color.Gray;
        pnlOpenPassword.Name = "pnlOpenPassword";
        // 
        // ucProfileSourceFileControls
        // 
        resources.ApplyResources(ucProfileSourceFileControls, "ucProfileSourceFileControls");
        ucProfileSourceFileControls.BackColor = System.Drawing.SystemColors.Window;
        ucProfileSourceFileControls.Name = "ucProfileSourceFileControls";
        ucProfileSourceFileControls.SetTaskType(TaskSettings.Types.ChangeFileProtection);
        // 
        // ucProfileDestinationFileControls
        // 
        resources.ApplyResources(ucProfileDestinationFileControls, "ucProfileDestinationFileControls");
        ucProfileDestinationFileControls.BackColor = System.Drawing.SystemColors.Window;
        ucProfileDestinationFileControls.Name = "ucProfileDestinationFileControls";
        ucProfileDestinationFileControls.SetTaskType(TaskSettings.Types.ChangeFileProtection);
        // 
        // FileProtectionPanel
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(tableLayoutPanel1);
        DoubleBuffered = true;
        Name = "FileProtectionPanel";
        Load += new System.EventHandler(EventTriggered_FileProtectionPanel_Load);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        grpPdfEncryption.ResumeLayout(false);
        grpPdfEncryption.PerformLayout();
        tableLayoutPanel33.ResumeLayout(false);
        tableLayoutPanel33.PerformLayout();
        flowLayoutPanel7.ResumeLayout(false);
        flowLayoutPanel7.PerformLayout();
        tableLayoutPanel1_1_1.ResumeLayout(false);
        tableLayoutPanel1_1_1.PerformLayout();
        pnlShared.ResumeLayout(false);
        pnlShared.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
