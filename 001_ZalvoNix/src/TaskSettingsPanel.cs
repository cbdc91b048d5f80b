/*
 * A WinForms user control that edits one send-email task through tabs of child controls under a
 * header picker. SetTaskSettings casts the given settings to TaskSettingsSendEmail and hands that
 * object to each child to load. GetTaskSettings builds a new TaskSettingsSendEmail and asks each
 * child to write its part into it. IsEnabled runs the children's checks only while the header's
 * primary option is selected, and that same flag becomes the saved Active value. The source-folder
 * tab is dropped on load when the task has no such files, which then decides what is saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

#nullable disable

public sealed class TaskSettingsPanel : UserControl, ITaskSettingsProvider
{
    private TaskSettings.Types taskType;
    /// <summary>
    /// Read each time the header changes, not captured once, so a handler set after Load still gets
    /// notified.
    /// </summary>
    private EventHandler changedHandler;
    private IContainer components;
    private TaskTypePicker taskTypeHeader;
    private TableLayoutPanel mainLayout;
    private TabControl mainTabControl;
    private TabPage sendToAddressesTabPage;
    private SendEmailSettingsControl toAddressControl;
    private TabPage moreEmailTabPage;
    private SendEmailSettingsPanel moreEmailsControl;
    private TabPage emailTemplatesTabPage;
    private TabPage attachFilesTabPage;
    private TabControl attachmentsTabControl;
    private TabPage attachmentFilesTabPage;
    private TabPage attachmentFilesFolderTabPage;
    private TabPage attachmentLinksTabPage;
    private AttachmentListControl attachmentFilesControl;
    private TabPage sourceFolderTabPage;
    private SourceFolderAttachmentsControl sourceFolderAttachmentsControl;
    private EmailAttachmentsPanel attachmentLinksControl;
    private DynamicAttachmentsEditor extractedFolderAttachmentsControl;
    private SendEmailSettingsPanel2 emailTemplateSelector;
    private TabPage detailsTabPage;
    private EncryptionSettingsControl detailsReplacementControl;

    public TaskSettingsPanel()
    {
        this.InitializeComponent();
        // The address control docks to the top and sizes to its content, so the page scrolls
        // instead of clipping it.
        this.sendToAddressesTabPage.AutoScroll = true;

        this.toAddressControl.Dock = DockStyle.Top;
        this.toAddressControl.AutoSize = true;
    }

    public TaskSettings.Types GetTaskType()
    {
        return this.taskType;
    }

    public void SetTaskType(TaskSettings.Types value)
    {
        this.taskType = value;
    }

    public EventHandler GetChangedHandler() => this.changedHandler;

    public void SetChangedHandler(EventHandler value)
    {
        this.changedHandler = value;
    }

    /// <summary>
    /// Mirrors the header selection that GetTaskSettings stores as Active.
    /// </summary>
    public bool IsActive() => this.taskTypeHeader.IsPrimarySelected;

    private void TaskSettingsPanel_Load(object sender, EventArgs e)
    {
        // Chains onto any handler the header already has; the forwarded event uses this panel as
        // sender and the Load event's arguments.
        this.taskTypeHeader.SetChangedHandler(this.taskTypeHeader.GetChangedHandler() + (EventHandler)((headerSender, headerArgs) => this.GetChangedHandler()?.Invoke(this, e)));
        this.emailTemplateSelector.SettingsChanged += new EventHandler(this.EmailTemplateSelector_SettingsChanged);
    }

    private void EmailTemplateSelector_SettingsChanged(object sender, EventArgs e)
    {
        // A throwaway settings object is filled only to learn which transmission options apply:
        // the task's custom ones when UseCustomSendSettings is set, else the global options.
        TaskSettingsSendEmail setEmailSetting = new TaskSettingsSendEmail();
        this.emailTemplateSelector.ApplySettings(setEmailSetting);
        PDFShared.Classes._Options.OptionsTransmissions transmissions = setEmailSetting.UseCustomSendSettings ? setEmailSetting.CustomSendSettings : PDFShared.Classes._Options.Options.Instance.Transmissions;
        this.moreEmailsControl.UpdateDraftOptionsVisibility(transmissions);
    }

    public TaskSettings GetTaskSettings()
    {
        // Each call returns a fresh object, so nothing from an earlier load leaks in unless a
        // child control writes it.
        TaskSettingsSendEmail setEmailSetting = new TaskSettingsSendEmail();
        setEmailSetting.Active = this.taskTypeHeader.IsPrimarySelected;
        this.toAddressControl.SaveToTask(setEmailSetting);
        this.moreEmailsControl.ApplyToTaskSettings(setEmailSetting);
        this.attachmentFilesControl.SaveAttachments(setEmailSetting);
        this.extractedFolderAttachmentsControl.SaveAttachments(setEmailSetting);
        this.attachmentLinksControl.SaveToTask(setEmailSetting);
        this.emailTemplateSelector.ApplySettings(setEmailSetting);
        this.detailsReplacementControl.ApplyToTask(setEmailSetting);
        // The tab is present unless SetTaskSettings removed it; when absent, the saved
        // source-folder list is emptied.
        if (this.sourceFolderTabPage != null && this.attachmentsTabControl.TabPages.Contains(this.sourceFolderTabPage))
            this.sourceFolderAttachmentsControl.SaveToSettings(setEmailSetting);
        else
            setEmailSetting.OtherFilesFromSourceFolder.Clear();
        return setEmailSetting;
    }

    /// <summary>
    /// taskSettings must be a TaskSettingsSendEmail, since a failed cast gives null and the next
    /// use throws; profile must also be non-null.
    /// </summary>
    public void SetTaskSettings(Profile profile, TaskSettings.Types type, TaskSettings taskSettings)
    {
        this.taskTypeHeader.ShowStatus();
        // The status text names the send-email type whatever type is passed.
        this.taskTypeHeader.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SendEmail) ?? string.Empty);
        this.SetTaskType(type);
        TaskSettingsSendEmail setEmailSetting = taskSettings as TaskSettingsSendEmail;
        this.taskTypeHeader.IsPrimarySelected = setEmailSetting.Active;
        this.toAddressControl.LoadFromTask(profile, setEmailSetting);
        this.moreEmailsControl.LoadSettings(profile, setEmailSetting);
        this.attachmentFilesControl.LoadAttachments(setEmailSetting);
        this.extractedFolderAttachmentsControl.LoadAttachments(profile, setEmailSetting);
        this.sourceFolderAttachmentsControl.LoadFromSettings(setEmailSetting);
        this.attachmentLinksControl.LoadFromProfile(profile, setEmailSetting);
        this.emailTemplateSelector.LoadSettings(setEmailSetting);
        this.detailsReplacementControl.LoadFromTask(setEmailSetting, profile.ExtractionRules);
        // Nothing re-adds the removed tab, so after one load with no source-folder files, later
        // saves keep that list empty.
        if (!setEmailSetting.OtherFilesFromSourceFolder.Any())
            this.attachmentsTabControl.TabPages.Remove(this.sourceFolderTabPage);
    }

    public bool IsEnabled(Profile profile)
    {
        // An inactive task always passes; otherwise the checks stop at the first child that fails.
        if (!this.taskTypeHeader.IsPrimarySelected)
            return true;
        return this.toAddressControl.Validate() && this.moreEmailsControl.ValidatePlaceHolders() && this.attachmentFilesControl.ValidateAttachments() && this.attachmentLinksControl.IsValid() && this.extractedFolderAttachmentsControl.EnsureNoDuplicate() && this.sourceFolderAttachmentsControl.IsValid();
    }

    /// <summary>
    /// Returns the display name of the stored task type; the text argument is not read.
    /// </summary>
    public string Translate(string text)
    {
        return TaskSettings.GetTaskTypeAsString(this.GetTaskType());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layouts are suspended while the tabs and children are built, localized from resources and
    /// nested, then resumed once everything is added.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof (TaskSettingsPanel));
        this.mainLayout = new TableLayoutPanel();
        this.taskTypeHeader = new TaskTypePicker();
        this.mainTabControl = new TabControl();
        this.sendToAddressesTabPage = new TabPage();
        this.toAddressControl = new SendEmailSettingsControl();
        this.moreEmailTabPage = new TabPage();
        this.moreEmailsControl = new SendEmailSettingsPanel();
        this.attachFilesTabPage = new TabPage();
        this.attachmentsTabControl = new TabControl();
        this.attachmentFilesTabPage = new TabPage();
        this.attachmentFilesControl = new AttachmentListControl();
        this.attachmentFilesFolderTabPage = new TabPage();
        this.extractedFolderAttachmentsControl = new DynamicAttachmentsEditor();
        this.sourceFolderTabPage = new TabPage();
        this.sourceFolderAttachmentsControl = new SourceFolderAttachmentsControl();
        this.attachmentLinksTabPage = new TabPage();
        this.attachmentLinksControl = new EmailAttachmentsPanel();
        this.detailsTabPage = new TabPage();
        this.detailsReplacementControl = new EncryptionSettingsControl();
        this.emailTemplatesTabPage = new TabPage();
        this.emailTemplateSelector = new SendEmailSettingsPanel2();
        this.mainLayout.SuspendLayout();
        this.mainTabControl.SuspendLayout();
        this.sendToAddressesTabPage.SuspendLayout();
        this.moreEmailTabPage.SuspendLayout();
        this.attachFilesTabPage.SuspendLayout();
        this.attachmentsTabControl.SuspendLayout();
        this.attachmentFilesTabPage.SuspendLayout();
        this.attachmentFilesFolderTabPage.SuspendLayout();
        this.sourceFolderTabPage.SuspendLayout();
        this.attachmentLinksTabPage.SuspendLayout();
        this.detailsTabPage.SuspendLayout();
        this.emailTemplatesTabPage.SuspendLayout();
        this.SuspendLayout();
        manager.ApplyResources(this.mainLayout, "TableLayoutPanel1");
        this.mainLayout.Controls.Add(this.taskTypeHeader, 0, 0);
        this.mainLayout.Controls.Add(this.mainTabControl, 0, 1);
        this.mainLayout.Name = "TableLayoutPanel1";
        manager.ApplyResources(this.taskTypeHeader, "ucTaskTypeHeader");
        this.taskTypeHeader.BackColor = SystemColors.Window;
        this.taskTypeHeader.Name = "ucTaskTypeHeader";
        this.taskTypeHeader.SetChangedHandler((EventHandler) null);
        this.taskTypeHeader.SetTaskType(TaskSettings.Types.None);
        this.mainTabControl.Controls.Add(this.sendToAddressesTabPage);
        this.mainTabControl.Controls.Add(this.moreEmailTabPage);
        this.mainTabControl.Controls.Add(this.attachFilesTabPage);
        this.mainTabControl.Controls.Add(this.detailsTabPage);
        this.mainTabControl.Controls.Add(this.emailTemplatesTabPage);
        manager.ApplyResources(this.mainTabControl, "TabControl1");
        this.mainTabControl.Name = "TabControl1";
        this.mainTabControl.SelectedIndex = 0;
        this.sendToAddressesTabPage.BackColor = SystemColors.Window;
        this.sendToAddressesTabPage.Controls.Add(this.toAddressControl);
        manager.ApplyResources(this.sendToAddressesTabPage, "TabPage_SendToAdresses");
        this.sendToAddressesTabPage.Name = "TabPage_SendToAdresses";
        manager.ApplyResources(this.toAddressControl, "ucTaskSendEmail_ToAddress");
        this.toAddressControl.BackColor = SystemColors.Window;
        this.toAddressControl.Name = "ucTaskSendEmail_ToAddress";
        this.moreEmailTabPage.BackColor = SystemColors.Window;
        this.moreEmailTabPage.Controls.Add(this.moreEmailsControl);
        manager.ApplyResources(this.moreEmailTabPage, "TabPage_MoreEmail");
        this.moreEmailTabPage.Name = "TabPage_MoreEmail";
        this.moreEmailsControl.BackColor = SystemColors.Window;
        manager.ApplyResources(this.moreEmailsControl, "ucTaskSendEmail_MoreEmails");
        this.moreEmailsControl.Name = "ucTaskSendEmail_MoreEmails";
        this.attachFilesTabPage.BackColor = SystemColors.Window;
        this.attachFilesTabPage.Controls.Add(this.attachmentsTabControl);
        manager.ApplyResources(this.attachFilesTabPage, "TabPage_AttachFiles");
        this.attachFilesTabPage.Name = "TabPage_AttachFiles";
        this.attachmentsTabControl.Controls.Add(this.attachmentFilesTabPage);
        this.attachmentsTabControl.Controls.Add(this.attachmentFilesFolderTabPage);
        this.attachmentsTabControl.Controls.Add(this.sourceFolderTabPage);
        this.attachmentsTabControl.Controls.Add(this.attachmentLinksTabPage);
        manager.ApplyResources(this.attachmentsTabControl, "TabControl1");
        this.attachmentsTabControl.Name = "TabControl1";
        this.attachmentsTabControl.SelectedIndex = 0;
        this.attachmentFilesTabPage.BackColor = SystemColors.Window;
        this.attachmentFilesTabPage.Controls.Add(this.attachmentFilesControl);
        manager.ApplyResources(this.attachmentFilesTabPage, "TabPage_AttachmentFiles");
        this.attachmentFilesTabPage.Name = "TabPage_AttachmentFiles";
        this.attachmentFilesControl.BackColor = SystemColors.Window;
        manager.ApplyResources(this.attachmentFilesControl, "ucTaskSendEmail_AttachmentFiles");
        this.attachmentFilesControl.Name = "ucTaskSendEmail_AttachmentFiles";
        this.attachmentFilesFolderTabPage.BackColor = SystemColors.Window;
        this.attachmentFilesFolderTabPage.Controls.Add(this.extractedFolderAttachmentsControl);
        manager.ApplyResources(this.attachmentFilesFolderTabPage, "TabPage_AttachmentFilesFolder");
        this.attachmentFilesFolderTabPage.Name = "TabPage_AttachmentFilesFolder";
        manager.ApplyResources(this.extractedFolderAttachmentsControl, "ucTaskSendEmail_AttachmentFilesFromExtractedFolder");
        this.extractedFolderAttachmentsControl.BackColor = SystemColors.Window;
        this.extractedFolderAttachmentsControl.Name = "ucTaskSendEmail_AttachmentFilesFromExtractedFolder";
        this.sourceFolderTabPage.Controls.Add(this.sourceFolderAttachmentsControl);
        manager.ApplyResources(this.sourceFolderTabPage, "TabPage_AttachmentFilesFromSourceFolder");
        this.sourceFolderTabPage.Name = "TabPage_AttachmentFilesFromSourceFolder";
        this.sourceFolderTabPage.UseVisualStyleBackColor = true;
        this.sourceFolderAttachmentsControl.BackColor = SystemColors.Window;
        this.sourceFolderAttachmentsControl.SetChangedHandler((EventHandler) null);
        manager.ApplyResources(this.sourceFolderAttachmentsControl, "ucTaskSendEmail_AttachmentFilesFromSourceFolder");
        this.sourceFolderAttachmentsControl.Name = "ucTaskSendEmail_AttachmentFilesFromSourceFolder";
        this.attachmentLinksTabPage.BackColor = SystemColors.Window;
        this.attachmentLinksTabPage.Controls.Add(this.attachmentLinksControl);
        manager.ApplyResources(this.attachmentLinksTabPage, "TabPage_AttachmentFilesLinks");
        this.attachmentLinksTabPage.Name = "TabPage_AttachmentFilesLinks";
        this.attachmentLinksControl.BackColor = SystemColors.Window;
        manager.ApplyResources(this.attachmentLinksControl, "ucTaskSendEmail_AttachmentLinks");
        this.attachmentLinksControl.Name = "ucTaskSendEmail_AttachmentLinks";
        this.detailsTabPage.BackColor = SystemColors.Window;
        this.detailsTabPage.Controls.Add(this.detailsReplacementControl);
        manager.ApplyResources(this.detailsTabPage, "TabPage_Details");
        this.detailsTabPage.Name = "TabPage_Details";
        this.detailsReplacementControl.BackColor = SystemColors.Window;
        manager.ApplyResources(this.detailsReplacementControl, "ucTaskSendEmail_DetailsReplacement");
        this.detailsReplacementControl.Name = "ucTaskSendEmail_DetailsReplacement";
        this.emailTemplatesTabPage.BackColor = SystemColors.Window;
        this.emailTemplatesTabPage.Controls.Add(this.emailTemplateSelector);
        manager.ApplyResources(this.emailTemplatesTabPage, "TabPage_EmailTemplates");
        this.emailTemplatesTabPage.Name = "TabPage_EmailTemplates";
        this.emailTemplateSelector.BackColor = SystemColors.Window;
        manager.ApplyResources(this.emailTemplateSelector, "ucEmailTemplateSelector");
        this.emailTemplateSelector.Name = "ucEmailTemplateSelector";
        manager.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = nameof (TaskSettingsPanel);
        this.Load += new EventHandler(this.TaskSettingsPanel_Load);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.mainTabControl.ResumeLayout(false);
        this.sendToAddressesTabPage.ResumeLayout(false);
        this.moreEmailTabPage.ResumeLayout(false);
        this.attachFilesTabPage.ResumeLayout(false);
        this.attachmentsTabControl.ResumeLayout(false);
        this.attachmentFilesTabPage.ResumeLayout(false);
        this.attachmentFilesFolderTabPage.ResumeLayout(false);
        this.attachmentFilesFolderTabPage.PerformLayout();
        this.sourceFolderTabPage.ResumeLayout(false);
        this.attachmentLinksTabPage.ResumeLayout(false);
        this.detailsTabPage.ResumeLayout(false);
        this.emailTemplatesTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
