/*
 * Edits the subject, body, HTML flag and draft options of an email task. The constructor gives the
 * subject and message boxes a placeholder menu each and sets draft visibility from the global
 * transmission options. LoadFromTask recomputes that visibility from the task's own send settings,
 * takes the profile's example files and extraction rules into data, and fills the boxes with
 * placeholders updated against those rules. SaveToTask writes the controls back, and Validate
 * checks both boxes for orphaned placeholders. The insert links add data items to their menu on
 * each click and hide the clear item; opening a menu hides its found item.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

/// <summary>Control for configuring an "Email" task.</summary>
public sealed partial class SendEmailSettingsControl : UserControl
{
    #region Fields

    /// <summary>
    /// Menu for the subject box; messagePlaceHolderMenu serves the message box with its own strip.
    /// </summary>
    private DataPlaceHolderMenu subjectPlaceHolderMenu;

    private DataPlaceHolderMenu messagePlaceHolderMenu;

    /// <summary>Data placeholder values for "Email" task.</summary>
    private Data data = new Data();

    #endregion

    /// <summary>Creates an instance of the <see cref="SendEmailSettingsControl"/> class.</summary>
    public SendEmailSettingsControl()
    {
        // Must run before the menus are built, because they bind to strips and text boxes created
        // here.
        this.InitializeComponent();

        this.subjectPlaceHolderMenu = new DataPlaceHolderMenu(this.subjectContextMenuStrip, this.subjectTextBox);
        // BuildMenu runs once here. The data items are added later, on each link click.
        this.subjectPlaceHolderMenu.BuildMenu();

        this.messagePlaceHolderMenu = new DataPlaceHolderMenu(this.messageContextMenuStrip, this.messageTextBox);
        this.messagePlaceHolderMenu.BuildMenu();

        // Both check boxes share one visibility, shown only for ExchangeOnline. LoadFromTask may
        // change it.
        this.saveAsDraftCheckBox.Visible = this.openDraftCheckBox.Visible =
            (Options.Instance.Transmissions.AccountType == SendSettings.AccountTypes.ExchangeOnline);
    }

    #region SendEmailSettingsControl Methods

    /// <summary>Gets the email message to transmit.</summary>
    /// <param name="task">The task data to populate.</param>
    public void SaveToTask(TaskSettingsSendEmail task)
    {
        // The draft flags are saved even when their check boxes are hidden.
        task.Subject = this.subjectTextBox.Text;
        task.Message = this.messageTextBox.Text;
        task.SendHTMLMessage = this.sendHtmlCheckBox.Checked;
        task.SaveAsDraft = this.saveAsDraftCheckBox.Checked;
        task.OpenDraft = this.openDraftCheckBox.Checked;
    }

    /// <summary>Sets the email message to transmit.</summary>
    /// <param name="profile">The profile to use.</param>
    /// <param name="task">The task data to use.</param>
    public void LoadFromTask(Profile profile, TaskSettingsSendEmail task)
    {
        // The task's custom send settings apply when UseCustomSendSettings is set; otherwise the
        // global transmission options do.
        var sendSettings = task.UseCustomSendSettings ? task.CustomSendSettings : Options.Instance.Transmissions;
        this.UpdateDraftOptionsVisibility(sendSettings);
        // data is filled before the text boxes, because the placeholder update below and Validate
        // and the link menus all use these rules.
        this.data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        this.data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
        this.subjectTextBox.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(task.Subject, this.data.ExtractionRules.Items);
        this.messageTextBox.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(task.Message, this.data.ExtractionRules.Items);
        this.sendHtmlCheckBox.Checked = task.SendHTMLMessage;
        this.saveAsDraftCheckBox.Checked = task.SaveAsDraft;
        this.openDraftCheckBox.Checked = task.OpenDraft;
    }

    /// <summary>Shows the draft options only when the send settings use an Exchange account.</summary>
    /// <param name="settings">The send settings in use.</param>
    public void UpdateDraftOptionsVisibility(OptionsTransmissions settings)
    {
        this.saveAsDraftCheckBox.Visible = this.openDraftCheckBox.Visible =
            (settings.AccountType == SendSettings.AccountTypes.ExchangeOnline);
    }

    /// <summary>Validates the data provided by the user.</summary>
    /// <returns>True if the validation is successful.</returns>
    public new bool Validate()
    {
        // new hides Control.Validate, so a call made through a Control reference reaches the base
        // method instead. Blank fields are skipped. The message box is checked only if the subject
        // passed, so at most one message box is shown.
        var isValid = true;
        if (isValid && !string.IsNullOrWhiteSpace(this.subjectTextBox.Text))
        {
            var orphanedSubjectPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(this.subjectTextBox.Text, this.data.ExtractionRules.Items);
            if (orphanedSubjectPlaceHolders != null && orphanedSubjectPlaceHolders.Any())
            {
                isValid = false;
                System.Windows.Forms.MessageBox.Show(ResourceStrings.OrphanedPlaceHoldersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedSubjectPlaceHolders), ResourceStrings.ValidationTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        if (isValid && !string.IsNullOrWhiteSpace(this.messageTextBox.Text))
        {
            var orphanedMessagePlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(this.messageTextBox.Text, this.data.ExtractionRules.Items);
            if (orphanedMessagePlaceHolders != null && orphanedMessagePlaceHolders.Any())
            {
                isValid = false;
                System.Windows.Forms.MessageBox.Show(ResourceStrings.OrphanedPlaceHoldersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedMessagePlaceHolders), ResourceStrings.ValidationTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        return isValid;
    }
    #endregion

    #region SendEmailSettingsControl Event Handling

    /// <summary>
    /// AddDataMenu runs on every click with the current data. The clearPlaceholder item is searched
    /// among top-level items only and is hidden before the menu is shown.
    /// </summary>
    private void SubjectInsertPlaceHolderLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        subjectPlaceHolderMenu.AddDataMenu(data);
        var clearItem = subjectContextMenuStrip.Items.Find("clearPlaceholder", false).FirstOrDefault();
        if (clearItem != null)
        {
            clearItem.Visible = false;
        }
        subjectContextMenuStrip.Show(this.subjectInsertPlaceHolderLinkLabel, 0, this.subjectInsertPlaceHolderLinkLabel.Height + 1);
    }

    private void MessageInsertPlaceHolderLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        messagePlaceHolderMenu.AddDataMenu(data);
        var clearItem = messageContextMenuStrip.Items.Find("clearPlaceholder", false).FirstOrDefault();
        if (clearItem != null)
        {
            clearItem.Visible = false;
        }
        messageContextMenuStrip.Show(this.messageInsertPlaceHolderLinkLabel, 0, this.messageInsertPlaceHolderLinkLabel.Height + 1);
    }

    /// <summary>
    /// Gives focus back to the subject box after the link is clicked; the message handler does the
    /// same for its box.
    /// </summary>
    private void SubjectInsertPlaceHolderLinkLabel_MouseUp(object sender, MouseEventArgs e)
    {
        this.subjectTextBox.Focus();
    }

    private void MessageInsertPlaceHolderLinkLabel_MouseUp(object sender, MouseEventArgs e)
    {
        this.messageTextBox.Focus();
    }

    /// <summary>
    /// Runs each time the strip opens, including when it is opened by the link, and hides the
    /// top-level foundPlaceholder item when there is one.
    /// </summary>
    private void SubjectContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        var foundItem = subjectContextMenuStrip.Items.Find("foundPlaceholder", false).FirstOrDefault();
        if (foundItem != null)
        {
            foundItem.Visible = false;
        }
    }

    private void MessageContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        var foundItem = messageContextMenuStrip.Items.Find("foundPlaceholder", false).FirstOrDefault();
        if (foundItem != null)
        {
            foundItem.Visible = false;
        }
    }

    #endregion
}
