sealed partial class TaskSettingsPanel
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private TaskTypeSelector taskSettingHeader;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageGeneral;
    private TaskSettingsInputFolderControl groupBoxInputFolder;
    private System.Windows.Forms.TabPage tabPageFileTransmission;
    private SendEmailSettingsControl fileTransmissionControl;
    private System.Windows.Forms.TabPage tabPageAttachments;
    private System.Windows.Forms.TabPage tabPageAfterEditing;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageRecipients;
    private System.Windows.Forms.TabPage tabPageSubject;
    private System.Windows.Forms.TabPage tabPageMessageBody;
    private EmailAttachmentsControl groupBoxRecipients;
    private System.Windows.Forms.TabPage tabPageSharedFiles;
    private OtherFilesPanel sourceFilesMethodControl;
    private TaskSettingsMessageBodyControl groupBoxMessageBody;
    private AttachmentsEditor groupBoxSubject;
    private NotificationPanel optionsAttachmentsControl;
    private System.Windows.Forms.TabPage tabPageRules;
    private SendEmailEncryptionControl optionsExtractionRulesControl;
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskSettingsPanel));
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.taskSettingHeader = new TaskTypeSelector();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageGeneral = new System.Windows.Forms.TabPage();
        this.groupBoxInputFolder = new TaskSettingsInputFolderControl();
        this.tabPageFileTransmission = new System.Windows.Forms.TabPage();
        this.fileTransmissionControl = new SendEmailSettingsControl();
        this.tabPageAfterEditing = new System.Windows.Forms.TabPage();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabPageRecipients = new System.Windows.Forms.TabPage();
        this.groupBoxRecipients = new EmailAttachmentsControl();
        this.tabPageSubject = new System.Windows.Forms.TabPage();
        this.groupBoxSubject = new AttachmentsEditor();
        this.tabPageSharedFiles = new System.Windows.Forms.TabPage();
        this.sourceFilesMethodControl = new OtherFilesPanel();
        this.tabPageMessageBody = new System.Windows.Forms.TabPage();
        this.groupBoxMessageBody = new TaskSettingsMessageBodyControl();
        this.tabPageRules = new System.Windows.Forms.TabPage();
        this.optionsExtractionRulesControl = new SendEmailEncryptionControl();
        this.tabPageAttachments = new System.Windows.Forms.TabPage();
        this.optionsAttachmentsControl = new NotificationPanel();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageGeneral.SuspendLayout();
        this.tabPageFileTransmission.SuspendLayout();
        this.tabPageAfterEditing.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabPageRecipients.SuspendLayout();
        this.tabPageSubject.SuspendLayout();
        this.tabPageSharedFiles.SuspendLayout();
        this.tabPageMessageBody.SuspendLayout();
        this.tabPageRules.SuspendLayout();
        this.tabPageAttachments.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
        this.tableLayoutPanelMain.Controls.Add(this.taskSettingHeader, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.tabControl, 0, 1);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        // 
        // taskSettingHeader
        // 
        this.taskSettingHeader.SetActive(false);
        resources.ApplyResources(this.taskSettingHeader, "taskSettingHeader");
        this.taskSettingHeader.BackColor = System.Drawing.SystemColors.Window;
        this.taskSettingHeader.Name = "taskSettingHeader";
        this.taskSettingHeader.SetActiveChangedHandler(null);
        this.taskSettingHeader.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageGeneral);
        this.tabControl.Controls.Add(this.tabPageFileTransmission);
        this.tabControl.Controls.Add(this.tabPageAfterEditing);
        this.tabControl.Controls.Add(this.tabPageRules);
        this.tabControl.Controls.Add(this.tabPageAttachments);
        resources.ApplyResources(this.tabControl, "tabControl");
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        // 
        // tabPageGeneral
        // 
        this.tabPageGeneral.Controls.Add(this.groupBoxInputFolder);
        resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
        this.tabPageGeneral.Name = "tabPageGeneral";
        this.tabPageGeneral.UseVisualStyleBackColor = true;
        // 
        // groupBoxInputFolder
        // 
        resources.ApplyResources(this.groupBoxInputFolder, "groupBoxInputFolder");
        this.groupBoxInputFolder.BackColor = System.Drawing.SystemColors.Window;
        this.groupBoxInputFolder.Name = "groupBoxInputFolder";
        // 
        // tabPageFileTransmission
        // 
        this.tabPageFileTransmission.Controls.Add(this.fileTransmissionControl);
        resources.ApplyResources(this.tabPageFileTransmission, "tabPageFileTransmission");
        this.tabPageFileTransmission.Name = "tabPageFileTransmission";
        this.tabPageFileTransmission.UseVisualStyleBackColor = true;
        // 
        // fileTransmissionControl
        // 
        this.fileTransmissionControl.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.fileTransmissionControl, "fileTransmissionControl");
        this.fileTransmissionControl.Name = "fileTransmissionControl";
        // 
        // tabPageAfterEditing
        // 
        this.tabPageAfterEditing.Controls.Add(this.tabControl1);
        resources.ApplyResources(this.tabPageAfterEditing, "tabPageAfterEditing");
        this.tabPageAfterEditing.Name = "tabPageAfterEditing";
        this.tabPageAfterEditing.UseVisualStyleBackColor = true;
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPageRecipients);
        this.tabControl1.Controls.Add(this.tabPageSubject);
        this.tabControl1.Controls.Add(this.tabPageSharedFiles);
        this.tabControl1.Controls.Add(this.tabPageMessageBody);
        resources.ApplyResources(this.tabControl1, "tabControl1");
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        // 
        // tabPageRecipients
        // 
        this.tabPageRecipients.Controls.Add(this.groupBoxRecipients);
        resources.ApplyResources(this.tabPageRecipients, "tabPageRecipients");
        this.tabPageRecipients.Name = "tabPageRecipients";
        this.tabPageRecipients.UseVisualStyleBackColor = true;
        // 
        // groupBoxRecipients
        // 
        this.groupBoxRecipients.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.groupBoxRecipients, "groupBoxRecipients");
        this.groupBoxRecipients.Name = "groupBoxRecipients";
        // 
        // tabPageSubject
        // 
        this.tabPageSubject.Controls.Add(this.groupBoxSubject);
        resources.ApplyResources(this.tabPageSubject, "tabPageSubject");
        this.tabPageSubject.Name = "tabPageSubject";
        this.tabPageSubject.UseVisualStyleBackColor = true;
        // 
        // groupBoxSubject
        // 
        resources.ApplyResources(this.groupBoxSubject, "groupBoxSubject");
        this.groupBoxSubject.BackColor = System.Drawing.SystemColors.Window;
        this.groupBoxSubject.Name = "groupBoxSubject";
        // 
        // tabPageSharedFiles
        // 
        this.tabPageSharedFiles.Controls.Add(this.sourceFilesMethodControl);
        resources.ApplyResources(this.tabPageSharedFiles, "tabPageSharedFiles");
        this.tabPageSharedFiles.Name = "tabPageSharedFiles";
        this.tabPageSharedFiles.UseVisualStyleBackColor = true;
        // 
        // sourceFilesMethodControl
        // 
        this.sourceFilesMethodControl.BackColor = System.Drawing.SystemColors.Window;
        this.sourceFilesMethodControl.SetChangedSourceFilesMethod(null);
        resources.ApplyResources(this.sourceFilesMethodControl, "sourceFilesMethodControl");
        this.sourceFilesMethodControl.Name = "sourceFilesMethodControl";
        // 
        // tabPageMessageBody
        // 
        this.tabPageMessageBody.Controls.Add(this.groupBoxMessageBody);
        resources.ApplyResources(this.tabPageMessageBody, "tabPageMessageBody");
        this.tabPageMessageBody.Name = "tabPageMessageBody";
        this.tabPageMessageBody.UseVisualStyleBackColor = true;
        // 
        // groupBoxMessageBody
        // 
        this.groupBoxMessageBody.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.groupBoxMessageBody, "groupBoxMessageBody");
        this.groupBoxMessageBody.Name = "groupBoxMessageBody";
        // 
        // tabPageRules
        // 
        this.tabPageRules.Controls.Add(this.optionsExtractionRulesControl);
        resources.ApplyResources(this.tabPageRules, "tabPageRules");
        this.tabPageRules.Name = "tabPageRules";
        this.tabPageRules.UseVisualStyleBackColor = true;
        // 
        // optionsExtractionRulesControl
        // 
        this.optionsExtractionRulesControl.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.optionsExtractionRulesControl, "optionsExtractionRulesControl");
        this.optionsExtractionRulesControl.Name = "optionsExtractionRulesControl";
        // 
        // tabPageAttachments
        // 
        this.tabPageAttachments.Controls.Add(this.optionsAttachmentsControl);
        resources.ApplyResources(this.tabPageAttachments, "tabPageAttachments");
        this.tabPageAttachments.Name = "tabPageAttachments";
        this.tabPageAttachments.UseVisualStyleBackColor = true;
        // 
        // optionsAttachmentsControl
        // 
        this.optionsAttachmentsControl.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.optionsAttachmentsControl, "optionsAttachmentsControl");
        this.optionsAttachmentsControl.Name = "optionsAttachmentsControl";
        this.optionsAttachmentsControl.SetSendMethodChanged(null);
        // 
        // TaskSettingsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "TaskSettingsSendEmailControl";
        this.Load += new System.EventHandler(this.TaskSettingsPanel_Load);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tabPageGeneral.ResumeLayout(false);
        this.tabPageFileTransmission.ResumeLayout(false);
        this.tabPageAfterEditing.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tabPageRecipients.ResumeLayout(false);
        this.tabPageSubject.ResumeLayout(false);
        this.tabPageSubject.PerformLayout();
        this.tabPageSharedFiles.ResumeLayout(false);
        this.tabPageMessageBody.ResumeLayout(false);
        this.tabPageRules.ResumeLayout(false);
        this.tabPageAttachments.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
