/*
 * Edits the subject, message and draft flags of an e-mail sending task. LoadSettings fills the
 * text boxes and check boxes from a task's settings. It also stores the profile's example files
 * and extraction rules in a shared data object, and the placeholder menus and ValidatePlaceHolders
 * read those rules later, so LoadSettings is meant to run before them. ApplyToTaskSettings writes
 * the current control values back onto a task settings object. Each text box has its own menu
 * builder and context menu, opened from the link label above it.
 */
using System.Linq;
using Classes = PDFShared.Classes;

public sealed class SendEmailSettingsPanel : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Each builder is tied to one context menu and one text box, so the subject and message menus
    /// are built independently.
    /// </summary>
    private readonly PlaceholderMenuBuilder DataEventHandlerSubject;
    private readonly PlaceholderMenuBuilder DataEventHandlerMessage;

    /// <summary>
    /// Shared by both menu builders and by validation; holds the example files and extraction rules
    /// once LoadSettings has stored them.
    /// </summary>
    private readonly Classes._Data.Data _dataEventHandler = new();

    public SendEmailSettingsPanel()
    {
        InitializeComponent();

        // The builders take the designer-created menu and text box, so InitializeComponent has to
        // run before this line.
        DataEventHandlerSubject = new(ContextMenuStrip_Subject, TextBox_Subject);
        DataEventHandlerSubject.SetupContextMenuButtons(System.Array.Empty<PlaceholderMenuBuilder.MenuSection>());

        DataEventHandlerMessage = new(ContextMenuStrip_Message, TextBox_Message);
        DataEventHandlerMessage.SetupContextMenuButtons(System.Array.Empty<PlaceholderMenuBuilder.MenuSection>());

        CheckBox_SaveAs.Visible = true;
        // Starts from the global transmission options; LoadSettings recomputes this from the
        // task's own send settings, which can differ when the task uses custom ones.
        CheckBox_OpenAfterCreating.Visible = Classes._Options.Options.Instance.Transmissions.AccountType == Classes._Options.SendSettings.AccountTypes.Outlook;
    }

    /// <summary>
    ///     Updates the Task Settings when the user does any changes
    /// </summary>
    public void ApplyToTaskSettings(Classes.TaskSettingsSendEmail TaskSettings)
    {
        // Text is written back exactly as typed, with no placeholder conversion, unlike the
        // reverse step in LoadSettings.
        TaskSettings.Subject = TextBox_Subject.Text;
        TaskSettings.Message = TextBox_Message.Text;
        TaskSettings.SendHTMLMessage = CheckBox_HTMLMessage.Checked;

        TaskSettings.SaveAsDraft = CheckBox_SaveAs.Checked;
        TaskSettings.OpenDraft = CheckBox_OpenAfterCreating.Checked;
    }

    /// <summary>
    ///     Update the user control UI to the user's settings
    /// </summary>
    public void LoadSettings(Classes.Profile TaskProfile, Classes.TaskSettingsSendEmail TaskSettings)
    {
        //Get the user's Settings
        var SendSettings = TaskSettings.UseCustomSendSettings == true ? TaskSettings.CustomSendSettings : Classes._Options.Options.Instance.Transmissions;

        //Update controls
        UpdateDraftOptionsVisibility(SendSettings);

        //Update our fields.
        _dataEventHandler.ExampleFiles = Classes.Serializer.GetObjectCopy(TaskProfile.ExampleFiles);
        // Both fields are replaced on every load, so the menus and validation use the rules of the
        // most recently loaded profile.
        _dataEventHandler.ExtractionRules = Classes.Serializer.GetObjectCopy(TaskProfile.ExtractionRules);

        // Placeholders in the stored text are passed through the helper against the rules just
        // stored, so ExtractionRules must be set before these two lines.
        TextBox_Subject.Text = Classes.DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(TaskSettings.Subject, _dataEventHandler.ExtractionRules.Items);
        TextBox_Message.Text = Classes.DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(TaskSettings.Message, _dataEventHandler.ExtractionRules.Items);

        CheckBox_HTMLMessage.Checked = TaskSettings.SendHTMLMessage;
        CheckBox_SaveAs.Checked = TaskSettings.SaveAsDraft;
        CheckBox_OpenAfterCreating.Checked = TaskSettings.OpenDraft;
    }

    /// <summary>
    ///     Updates the interface buttons to match the login type 
    /// </summary>
    public void UpdateDraftOptionsVisibility(Classes._Options.OptionsTransmissions SendSettings)
    {
        CheckBox_SaveAs.Visible = true;
        // SaveAs stays visible for every account type, while the open-after-creating option shows
        // only for Outlook accounts; its Checked value is still loaded and saved while hidden.
        CheckBox_OpenAfterCreating.Visible = SendSettings.AccountType == Classes._Options.SendSettings.AccountTypes.Outlook;
    }

    /// <summary>
    ///     Validates the user control
    /// </summary>
    public bool ValidatePlaceHolders()
    {
        //Make sure that there are no orphaned placeholders in the texts.
        bool IsOkay = true;

        // Empty or whitespace-only text is skipped, so a blank subject passes. The IsOkay guard
        // means that once the subject fails, the message is not checked and only one dialog
        // appears.
        if (IsOkay && string.IsNullOrWhiteSpace(TextBox_Subject.Text) == false)
        {
            var OrphanedPlaceholders = Classes.DataPlaceHolderHelper.GetOrphanedPlaceHolders(TextBox_Subject.Text, _dataEventHandler.ExtractionRules.Items);

            // A null result from the helper is treated like an empty list, meaning no orphans.
            if (OrphanedPlaceholders != null && OrphanedPlaceholders.Any() == true)
            {
                IsOkay = false;
                // Shows the heading text, a blank line, then each orphaned placeholder on its own
                // line; orphans A and B give heading, empty line, A, B.
                System.Windows.Forms.MessageBox.Show(LocalizedStrings.TextNotValid() + System.Environment.NewLine + System.Environment.NewLine + string.Join(System.Environment.NewLine, OrphanedPlaceholders), LocalizedStrings.LocalizedText67(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        if (IsOkay && string.IsNullOrWhiteSpace(TextBox_Message.Text) == false)
        {
            var OrphanedPlaceholders = Classes.DataPlaceHolderHelper.GetOrphanedPlaceHolders(TextBox_Message.Text, _dataEventHandler.ExtractionRules.Items);

            if (OrphanedPlaceholders != null && OrphanedPlaceholders.Any() == true)
            {
                IsOkay = false;
                System.Windows.Forms.MessageBox.Show(LocalizedStrings.TextNotValid() + System.Environment.NewLine + System.Environment.NewLine + string.Join(System.Environment.NewLine, OrphanedPlaceholders), LocalizedStrings.LocalizedText67(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        // True only when neither text contains orphaned placeholders; acting on false is left to
        // the caller.
        return IsOkay;
    }

    #region Events

    /// <summary>
    ///     Subject Link
    ///     
    ///     Open the PlaceHolder Button Menu
    /// </summary>
    private void LinkLabel_SubjectPlaceHolders_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        //Builds the menu from the user's local rules
        DataEventHandlerSubject.BuildExtractionRuleMenu(_dataEventHandler);

        //Hide the item that does not apply here.
        var Item = ((System.Windows.Forms.ToolStrip)ContextMenuStrip_Subject).Items.Find(TranslationHelper.Get(25302778), false).FirstOrDefault();
        // Find searches only top-level items because its second argument is false, and
        // FirstOrDefault leaves Item null when no item has that name, so the menu still opens.
        if (Item != null)
        {
            Item.Visible = false;
        }

        // Opens the menu at the link's left edge, one pixel below its bottom.
        ContextMenuStrip_Subject.Show(LinkLabel_SubjectPlaceHolders, 0, LinkLabel_SubjectPlaceHolders.Height + 1);
    }

    /// <summary>
    ///     Message Link
    ///     
    ///     Open the PlaceHolder Button Menu
    /// </summary>
    private void LinkLabel_MessagePlaceHolders_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        //Builds the menu from the user's local rules
        DataEventHandlerMessage.BuildExtractionRuleMenu(_dataEventHandler);

        //Hide the item that does not apply here.
        var Item = ((System.Windows.Forms.ToolStrip)ContextMenuStrip_Message).Items.Find(TranslationHelper.Get(25302778), false).FirstOrDefault();
        if (Item != null)
        {
            Item.Visible = false;
        }

        ContextMenuStrip_Message.Show(LinkLabel_MessagePlaceHolders, 0, LinkLabel_MessagePlaceHolders.Height + 1);
    }

    /// <summary>
    ///     Mouse Up
    ///     
    ///     Focus on our Subject TextBox
    /// </summary>
    private void TextBoxes_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Wired to the subject link's MouseUp in InitializeComponent, so releasing the mouse on
        // the link moves focus into the subject box.
        TextBox_Subject.Focus();
    }

    /// <summary>
    ///     Mouse Up
    ///     
    ///     Focus on our Message TextBox
    /// </summary>
    private void TextBox_Message_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Wired to the message link's MouseUp, so releasing the mouse on that link moves focus
        // into the message box.
        TextBox_Message.Focus();
    }

    /// <summary>
    ///     Context Strip Opening
    ///     
    ///     Hide the menu item that is not used here
    /// </summary>
    private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Runs on every opening of the subject menu, including the one from the link click, and
        // hides a different item than the link handler does, so both end up hidden.
        var Item = ((System.Windows.Forms.ToolStrip)ContextMenuStrip_Subject).Items.Find(TranslationHelper.Get(25302280), false).FirstOrDefault();
        if (Item != null)
        {
            Item.Visible = false;
        }
    }

    /// <summary>
    ///     Context Strip Opening
    ///     
    ///     Hide the menu item that is not used here
    /// </summary>
    private void ContextMenuStrip_Opening_Message(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The message-menu counterpart, bound to the Opening event of ContextMenuStrip_Message.
        var Item = ((System.Windows.Forms.ToolStrip)ContextMenuStrip_Message).Items.Find(TranslationHelper.Get(25302280), false).FirstOrDefault();
        if (Item != null)
        {
            Item.Visible = false;
        }
    }

    #endregion

    #region Designer

    /// <summary>
    /// Both context menus are created with this container, so disposing it releases them.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Message;
    private System.Windows.Forms.TextBox TextBox_Message;
    private System.Windows.Forms.CheckBox CheckBox_HTMLMessage;
    private System.Windows.Forms.ContextMenuStrip ContextMenuStrip_Subject;
    private System.Windows.Forms.TextBox TextBox_Subject;
    private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_Subject;
    private System.Windows.Forms.Label Label_Subject;
    private System.Windows.Forms.LinkLabel LinkLabel_SubjectPlaceHolders;
    private System.Windows.Forms.TableLayoutPanel TableLayoutPanel_MessageHeader;
    private System.Windows.Forms.Label Label_Message;
    private System.Windows.Forms.LinkLabel LinkLabel_MessagePlaceHolders;
    private System.Windows.Forms.CheckBox CheckBox_SaveAs;
    private System.Windows.Forms.CheckBox CheckBox_OpenAfterCreating;
    private System.Windows.Forms.ContextMenuStrip ContextMenuStrip_Message;

    protected override void Dispose(bool disposing)
    {
        // The container is released only when disposing is true; base.Dispose runs in both cases.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on each panel while children and resources are applied, then resumed at
    /// the end so each panel lays out once.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailSettingsPanel));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        TableLayoutPanel_Subject = new System.Windows.Forms.TableLayoutPanel();
        Label_Subject = new System.Windows.Forms.Label();
        LinkLabel_SubjectPlaceHolders = new System.Windows.Forms.LinkLabel();
        TableLayoutPanel_Message = new System.Windows.Forms.TableLayoutPanel();
        TableLayoutPanel_MessageHeader = new System.Windows.Forms.TableLayoutPanel();
        Label_Message = new System.Windows.Forms.Label();
        LinkLabel_MessagePlaceHolders = new System.Windows.Forms.LinkLabel();
        TextBox_Message = new System.Windows.Forms.TextBox();
        CheckBox_HTMLMessage = new System.Windows.Forms.CheckBox();
        TextBox_Subject = new System.Windows.Forms.TextBox();
        CheckBox_SaveAs = new System.Windows.Forms.CheckBox();
        CheckBox_OpenAfterCreating = new System.Windows.Forms.CheckBox();
        ContextMenuStrip_Subject = new System.Windows.Forms.ContextMenuStrip(components);
        ContextMenuStrip_Message = new System.Windows.Forms.ContextMenuStrip(components);
        mainLayout.SuspendLayout();
        TableLayoutPanel_Subject.SuspendLayout();
        TableLayoutPanel_Message.SuspendLayout();
        TableLayoutPanel_MessageHeader.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, TranslationHelper.Get(25356024));
        mainLayout.Controls.Add(TableLayoutPanel_Subject, 0, 0);
        mainLayout.Controls.Add(TableLayoutPanel_Message, 0, 2);
        mainLayout.Controls.Add(CheckBox_HTMLMessage, 0, 3);
        mainLayout.Controls.Add(TextBox_Subject, 0, 1);
        mainLayout.Controls.Add(CheckBox_SaveAs, 0, 4);
        mainLayout.Controls.Add(CheckBox_OpenAfterCreating, 0, 5);
        mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        mainLayout.Name = TranslationHelper.Get(25356024);
        // 
        // TableLayoutPanel_Subject
        // 
        resources.ApplyResources(TableLayoutPanel_Subject, TranslationHelper.Get(25419410));
        TableLayoutPanel_Subject.Controls.Add(Label_Subject, 0, 0);
        TableLayoutPanel_Subject.Controls.Add(LinkLabel_SubjectPlaceHolders, 1, 0);
        TableLayoutPanel_Subject.Name = TranslationHelper.Get(25419410);
        // 
        // Label_Subject
        // 
        resources.ApplyResources(Label_Subject, TranslationHelper.Get(25419509));
        Label_Subject.Name = TranslationHelper.Get(25419509);
        // 
        // LinkLabel_SubjectPlaceHolders
        // 
        resources.ApplyResources(LinkLabel_SubjectPlaceHolders, TranslationHelper.Get(25419483));
        LinkLabel_SubjectPlaceHolders.Name = TranslationHelper.Get(25419483);
        LinkLabel_SubjectPlaceHolders.TabStop = true;
        LinkLabel_SubjectPlaceHolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(LinkLabel_SubjectPlaceHolders_LinkClicked);
        LinkLabel_SubjectPlaceHolders.MouseUp += new System.Windows.Forms.MouseEventHandler(TextBoxes_MouseUp);
        // 
        // TableLayoutPanel_Message
        // 
        resources.ApplyResources(TableLayoutPanel_Message, TranslationHelper.Get(25355147));
        TableLayoutPanel_Message.Controls.Add(TableLayoutPanel_MessageHeader, 0, 0);
        TableLayoutPanel_Message.Controls.Add(TextBox_Message, 0, 1);
        TableLayoutPanel_Message.Name = TranslationHelper.Get(25355147);
        // 
        // TableLayoutPanel_MessageHeader
        // 
        resources.ApplyResources(TableLayoutPanel_MessageHeader, TranslationHelper.Get(25419326));
        TableLayoutPanel_MessageHeader.Controls.Add(Label_Message, 0, 0);
        TableLayoutPanel_MessageHeader.Controls.Add(LinkLabel_MessagePlaceHolders, 1, 0);
        TableLayoutPanel_MessageHeader.Name = TranslationHelper.Get(25419326);
        // 
        // Label_Message
        // 
        resources.ApplyResources(Label_Message, TranslationHelper.Get(25356138));
        Label_Message.Name = TranslationHelper.Get(25356138);
        // 
        // LinkLabel_MessagePlaceHolders
        // 
        resources.ApplyResources(LinkLabel_MessagePlaceHolders, TranslationHelper.Get(25419297));
        LinkLabel_MessagePlaceHolders.Name = TranslationHelper.Get(25419297);
        LinkLabel_MessagePlaceHolders.TabStop = true;
        LinkLabel_MessagePlaceHolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(LinkLabel_MessagePlaceHolders_LinkClicked);
        LinkLabel_MessagePlaceHolders.MouseUp += new System.Windows.Forms.MouseEventHandler(TextBox_Message_MouseUp);
        // 
        // TextBox_Message
        // 
        TextBox_Message.AcceptsReturn = true;
        TextBox_Message.AcceptsTab = true;
        resources.ApplyResources(TextBox_Message, TranslationHelper.Get(25419268));
        TextBox_Message.Name = TranslationHelper.Get(25419268);
        // 
        // CheckBox_HTMLMessage
        // 
        resources.ApplyResources(CheckBox_HTMLMessage, TranslationHelper.Get(25419380));
        CheckBox_HTMLMessage.Name = TranslationHelper.Get(25419380);
        CheckBox_HTMLMessage.UseVisualStyleBackColor = true;
        // 
        // TextBox_Subject
        // 
        resources.ApplyResources(TextBox_Subject, TranslationHelper.Get(25355429));
        TextBox_Subject.Name = TranslationHelper.Get(25355429);
        // 
        // CheckBox_SaveAs
        // 
        resources.ApplyResources(CheckBox_SaveAs, TranslationHelper.Get(25419355));
        CheckBox_SaveAs.Name = TranslationHelper.Get(25419355);
        CheckBox_SaveAs.UseVisualStyleBackColor = true;
        // 
        // CheckBox_OpenAfterCreating
        // 
        resources.ApplyResources(CheckBox_OpenAfterCreating, TranslationHelper.Get(25419334));
        CheckBox_OpenAfterCreating.Name = TranslationHelper.Get(25419334);
        CheckBox_OpenAfterCreating.UseVisualStyleBackColor = true;
        // 
        // ContextMenuStrip_Subject
        // 
        ContextMenuStrip_Subject.ImageScalingSize = new System.Drawing.Size(18, 18);
        ContextMenuStrip_Subject.Name = TranslationHelper.Get(25418596);
        resources.ApplyResources(ContextMenuStrip_Subject, TranslationHelper.Get(25419699));
        ContextMenuStrip_Subject.Tag = TranslationHelper.Get(25418582);
        ContextMenuStrip_Subject.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
        // 
        // ContextMenuStrip_Message
        // 
        ContextMenuStrip_Message.ImageScalingSize = new System.Drawing.Size(18, 18);
        ContextMenuStrip_Message.Name = TranslationHelper.Get(25418596);
        resources.ApplyResources(ContextMenuStrip_Message, TranslationHelper.Get(25419682));
        ContextMenuStrip_Message.Tag = TranslationHelper.Get(25418582);
        ContextMenuStrip_Message.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening_Message);
        // 
        // SendEmailSettingsPanel
        // 
        resources.ApplyResources(this, TranslationHelper.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Name = TranslationHelper.Get(25419665);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        TableLayoutPanel_Subject.ResumeLayout(false);
        TableLayoutPanel_Subject.PerformLayout();
        TableLayoutPanel_Message.ResumeLayout(false);
        TableLayoutPanel_Message.PerformLayout();
        TableLayoutPanel_MessageHeader.ResumeLayout(false);
        TableLayoutPanel_MessageHeader.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
