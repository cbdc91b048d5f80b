/*
 * Lets the user edit the recipient settings of a send-email task and shows a live preview of the
 * addresses that would result. The constructor fills the recipient-type combo box and attaches a
 * placeholder menu helper to each editable box. LoadSettings must run first: it stores the
 * profile's example files and extraction rules in data, fills every control, clears isLoading, and
 * then draws the first preview. After that, every edit handler calls UpdatePreview, which copies
 * the current control values into a scratch settings object and resolves recipients against the
 * first example file. ValidateInput checks the controls, and SaveSettings writes them into the
 * caller's settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

public sealed partial class UC_SendEmail : UserControl
{
    /// <summary>
    /// Stays true from construction until the end of LoadSettings, so the change events raised
    /// while controls are filled do not build a preview before data holds the profile's files and
    /// rules.
    /// </summary>
    private Boolean isLoading = true;

    /// <summary>
    /// The combo box items must exist before LoadSettings sets SelectedValue, so InitRecipientTypes
    /// runs right after the designer setup.
    /// </summary>
    public UC_SendEmail()
    {
        InitializeComponent();

        InitRecipientTypes();

        fixedEmailMenu = new PlaceholderMenuHelper(contextMenuStripFixed, textBoxFixedEmailAddress);
        placeholderMenu = new PlaceholderMenuHelper(contextMenuStripPlaceholders, textBoxPlaceholder);
        // Placeholder, CC and BCC share one menu strip, each with its own helper bound to its own
        // text box; each link handler prepares its helper just before showing that strip.
        ccMenu = new PlaceholderMenuHelper(contextMenuStripPlaceholders, textBoxCC);
        bccMenu = new PlaceholderMenuHelper(contextMenuStripPlaceholders, textBoxBCC);
        csvPlaceholderMenu = new PlaceholderMenuHelper(contextMenuStripCSVPlaceholders, textBoxCSVPlaceholder);
    }

    /// <summary>
    /// Copies the controls into settings, whatever the recipient type, except RecipientPlaceholder:
    /// it comes from the box matching the type, so with CSV selected and boxes "x" and "y" it
    /// becomes "y", and with Fixed it is left unchanged.
    /// </summary>
    public void SaveSettings(TaskSettingsSendEmail settings)
    {
        var recipientType = (TaskSettingsSendEmail.RecipientTypes)comboBoxRecipientType.SelectedValue;

        settings.RecipientType = recipientType;
        settings.RecipientFixedEmailAddress = textBoxFixedEmailAddress.Text;

        if (recipientType == TaskSettingsSendEmail.RecipientTypes.Placeholder)
            settings.RecipientPlaceholder = textBoxPlaceholder.Text;
        else if (recipientType == TaskSettingsSendEmail.RecipientTypes.CSV)
            settings.RecipientPlaceholder = textBoxCSVPlaceholder.Text;

        settings.RecipientCSVFilePath = textBoxCSVFilePath.Text;
        settings.RecipientCSVDelimiter = textBoxCSVDelimiter.Text;
        // The designer sets both numeric boxes to a minimum of 1, so the saved column indexes are
        // at least 1; the decimal values are truncated to Int32.
        settings.RecipientCSVIndexPlaceholder = (Int32)numericUpDownCSVIndexPlaceholder.Value;
        settings.RecipientCSVIndexEmailAddress = (Int32)numericUpDownCSVIndexEmailAddress.Value;
        settings.CC = textBoxCC.Text;
        settings.BCC = textBoxBCC.Text;
    }

    /// <summary>
    /// Restores the controls from settings; the profile's example files and extraction rules go
    /// into data, which preview, validation and the data menus read.
    /// </summary>
    public void LoadSettings(Profile profile, TaskSettingsSendEmail settings)
    {
        data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);

        comboBoxRecipientType.SelectedValue = settings.RecipientType;
        textBoxFixedEmailAddress.Text = settings.RecipientFixedEmailAddress;

        // The stored placeholder is passed through GetWithPlaceHoldersUpdated against the current
        // extraction rules; only the box for the saved type receives it, and the other keeps its
        // designer text.
        var placeholder = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(settings.RecipientPlaceholder, data.ExtractionRules.Items);

        if (settings.RecipientType == TaskSettingsSendEmail.RecipientTypes.Placeholder)
            textBoxPlaceholder.Text = placeholder;
        else if (settings.RecipientType == TaskSettingsSendEmail.RecipientTypes.CSV)
            textBoxCSVPlaceholder.Text = placeholder;

        textBoxCSVFilePath.Text = settings.RecipientCSVFilePath;
        textBoxCSVDelimiter.Text = settings.RecipientCSVDelimiter;
        // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside Minimum and
        // Maximum, so a stored index of 0 would fail here.
        numericUpDownCSVIndexPlaceholder.Value = settings.RecipientCSVIndexPlaceholder;
        numericUpDownCSVIndexEmailAddress.Value = settings.RecipientCSVIndexEmailAddress;
        textBoxCC.Text = settings.CC;
        textBoxBCC.Text = settings.BCC;

        // Cleared only after every control is filled; the explicit updates below then stand in for
        // the preview calls that were skipped during loading.
        isLoading = false;

        UpdateVisibility();
        UpdatePreview();
    }

    /// <summary>
    /// Returns false and shows a message box for the first failed check. Fixed needs a non-blank
    /// address; Placeholder and CSV need a non-blank placeholder from the box of that type. CC,
    /// BCC, the CSV path and the delimiter are not checked here.
    /// </summary>
    public Boolean ValidateInput()
    {
        Boolean isValid = true;

        var recipientType = (TaskSettingsSendEmail.RecipientTypes)comboBoxRecipientType.SelectedValue;

        if (recipientType == TaskSettingsSendEmail.RecipientTypes.Fixed)
        {
            if (string.IsNullOrWhiteSpace(textBoxFixedEmailAddress.Text))
            {
                isValid = false;

                MessageBox.Show(ResourceStrings.FixedEmailAddressMissing(), ResourceStrings.MessageBoxCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        else if (recipientType == TaskSettingsSendEmail.RecipientTypes.Placeholder || recipientType == TaskSettingsSendEmail.RecipientTypes.CSV)
        {
            var placeholder = recipientType == TaskSettingsSendEmail.RecipientTypes.Placeholder ? textBoxPlaceholder.Text : textBoxCSVPlaceholder.Text;

            if (string.IsNullOrWhiteSpace(placeholder))
            {
                isValid = false;

                MessageBox.Show(ResourceStrings.PlaceholderMissing(), ResourceStrings.MessageBoxCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // The orphan check runs only when the placeholder is not blank, so a call shows at
            // most one message; the orphaned names are listed one per line.
            if (isValid)
            {
                var orphanedPlaceholders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(placeholder, data.ExtractionRules.Items);

                if (orphanedPlaceholders != null && orphanedPlaceholders.Any())
                {
                    isValid = false;

                    MessageBox.Show(
                        ResourceStrings.OrphanedPlaceholders() + Environment.NewLine + Environment.NewLine +
                        string.Join(Environment.NewLine, orphanedPlaceholders),
                        ResourceStrings.MessageBoxCaption(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );
                }
            }
        }

        return isValid;
    }

    /// <summary>
    /// Each item pairs a display text with its enum value, and the order of the Add calls fixes the
    /// drop-down order.
    /// </summary>
    private void InitRecipientTypes()
    {
        comboBoxRecipientType.Items.Add(new KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>(ResourceStrings.RecipientTypeFixed(), TaskSettingsSendEmail.RecipientTypes.Fixed));
        comboBoxRecipientType.Items.Add(new KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>(ResourceStrings.RecipientTypePlaceholder(), TaskSettingsSendEmail.RecipientTypes.Placeholder));
        comboBoxRecipientType.Items.Add(new KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>(ResourceStrings.RecipientTypeCSV(), TaskSettingsSendEmail.RecipientTypes.CSV));

        comboBoxRecipientType.DisplayMember = nameof(KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>.Key);
        comboBoxRecipientType.ValueMember = nameof(KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>.Value);

        // Binding a list of the items makes DisplayMember and ValueMember apply to the KeyValuePair
        // entries (binding the combo box to its own Items would empty it).
        comboBoxRecipientType.DataSource = comboBoxRecipientType.Items.Cast<object>().ToList();
    }

    /// <summary>
    /// Only Refresh is called for the fixed-address helper before its strip is shown. Height + 1
    /// places the menu just below the link, so a link 17 pixels high opens it at y = 18.
    /// </summary>
    private void linkLabelFixedInsert_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        fixedEmailMenu.Refresh();

        contextMenuStripFixed.Show(linkLabelFixedInsert, 0, linkLabelFixedInsert.Height + 1);
    }

    private void linkLabelPlaceholderInsert_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        // AddDataMenu receives data, so this menu is built from the profile's data loaded by
        // LoadSettings.
        placeholderMenu.AddDataMenu(data);
        placeholderMenu.Refresh();

        contextMenuStripPlaceholders.Show(linkLabelPlaceholderInsert, 0, linkLabelPlaceholderInsert.Height + 1);
    }

    private void linkLabelCSVPlaceholderInsert_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        csvPlaceholderMenu.AddDataMenu(data);

        contextMenuStripCSVPlaceholders.Show(linkLabelCSVPlaceholderInsert, 0, linkLabelCSVPlaceholderInsert.Height + 1);
    }

    private void linkLabelCCInsert_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        ccMenu.AddDataMenu(data);
        ccMenu.Refresh();

        contextMenuStripPlaceholders.Show(linkLabelCCInsert, 0, linkLabelCCInsert.Height + 1);
    }

    private void linkLabelBCCInsert_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        bccMenu.AddDataMenu(data);
        bccMenu.Refresh();

        contextMenuStripPlaceholders.Show(linkLabelBCCInsert, 0, linkLabelBCCInsert.Height + 1);
    }

    /// <summary>
    /// After the link is released, keyboard focus moves to the text box that this link's menu is
    /// bound to; the other MouseUp handlers below do the same for their own boxes.
    /// </summary>
    private void linkLabelFixedInsert_MouseUp(Object sender, MouseEventArgs e)
    {
        textBoxFixedEmailAddress.Focus();
    }

    private void linkLabelPlaceholderInsert_MouseUp(Object sender, MouseEventArgs e)
    {
        textBoxPlaceholder.Focus();
    }

    private void linkLabelCSVPlaceholderInsert_MouseUp(Object sender, MouseEventArgs e)
    {
        textBoxCSVPlaceholder.Focus();
    }

    private void linkLabelCCInsert_MouseUp(Object sender, MouseEventArgs e)
    {
        textBoxCC.Focus();
    }

    private void linkLabelBCCInsert_MouseUp(Object sender, MouseEventArgs e)
    {
        textBoxBCC.Focus();
    }

    /// <summary>
    /// The filter is set again on every click. The path changes only on OK, and setting Text raises
    /// textBoxCSVFilePath_TextChanged, which refreshes the preview.
    /// </summary>
    private void buttonBrowseCSV_Click(Object sender, EventArgs e)
    {
        openFileDialogCSV.Filter = ResourceStrings.CSVFileFilter();

        if (openFileDialogCSV.ShowDialog() == DialogResult.OK)
            textBoxCSVFilePath.Text = openFileDialogCSV.FileName;
    }

    /// <summary>
    /// This also fires when the combo box is bound and when LoadSettings sets SelectedValue;
    /// UpdatePreview returns early then because isLoading is still true.
    /// </summary>
    private void comboBoxRecipientType_SelectedIndexChanged(Object sender, EventArgs e)
    {
        UpdateVisibility();
        UpdatePreview();
    }

    /// <summary>
    /// Shows exactly one of the three recipient panels; the CC/BCC panel is not touched and stays
    /// visible.
    /// </summary>
    private void UpdateVisibility()
    {
        var recipientType = (TaskSettingsSendEmail.RecipientTypes)comboBoxRecipientType.SelectedValue;

        tableLayoutPanelFixed.Visible = (recipientType == TaskSettingsSendEmail.RecipientTypes.Fixed);
        tableLayoutPanelPlaceholder.Visible = (recipientType == TaskSettingsSendEmail.RecipientTypes.Placeholder);
        tableLayoutPanelCSV.Visible = (recipientType == TaskSettingsSendEmail.RecipientTypes.CSV);
    }

    private void UpdatePreview()
    {
        if (isLoading)
            return;

        // Initial preview text, which stays in place when there are no example files.
        labelPreview.Text = ResourceStrings2.Lookup(-734790143);

        List<DataExtractionResult> extractionResults;

        String errorMessage;

        if (data.ExampleFiles.Any())
        {
            // Reads only the first example file, takes only the first item of each group, and lets
            // failed extractions through so that a partial result can still be previewed.
            if (DataReader.TryGetDocumentData(new DataReaderConfig { Rules = data.ExtractionRules, Path = data.ExampleFiles.First(), ReadFirstOfGroupOnly = true, AllowFailedExtractions = true }, out extractionResults, out errorMessage))
            {
                TaskSettingsSendEmail settings = new TaskSettingsSendEmail();

                // The scratch settings object lets the preview use the current, unsaved control
                // values without changing the caller's settings.
                SaveSettings(settings);

                // The example file is opened again as PDFInfo; if it cannot be read, the preview
                // shows the error, with any detail text wrapped around errorMessage, followed by
                // the file path.
                PDFInfo pdfInfo = new PDFInfo(data.ExampleFiles.First(), -1, out errorMessage, true);

                if (!pdfInfo.HasSuccessfullyRead)
                {
                    String errorDetails = (!String.IsNullOrEmpty(errorMessage)) ? (ResourceStrings2.Lookup(-734810003) + errorMessage + ResourceStrings2.Lookup(-734809996)) : String.Empty;

                    labelPreview.Text = ResourceStrings.ExampleFileNotReadable() + errorDetails + Environment.NewLine + Environment.NewLine + data.ExampleFiles.First();
                }
                else
                {
                    try
                    {
                        if (settings.RecipientType == TaskSettingsSendEmail.RecipientTypes.CSV)
                        {
                            (String PlaceholderValue, String EmailAddressValue) csvValues = (String.Empty, String.Empty);

                            // csvValues is passed by ref, and the two values it returns are shown
                            // next to the numeric boxes below.
                            labelPreview.Text = EmailHelper.GetRecipientEmailAddressByCSV(settings, extractionResults, ref csvValues);

                            var cc = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((settings.CC ?? String.Empty).Replace(';', ','), extractionResults);
                            cc = RecipientListHelper.GetWithPlaceholdersReplaced(cc).Trim(' ', ',');

                            var bcc = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((settings.BCC ?? String.Empty).Replace(';', ','), extractionResults);
                            bcc = RecipientListHelper.GetWithPlaceholdersReplaced(bcc).Trim(' ', ',');

                            if (!String.IsNullOrEmpty(cc))
                                labelPreview.Text += ResourceStrings2.Lookup(-734811144) + cc;

                            if (!String.IsNullOrEmpty(bcc))
                                labelPreview.Text += ResourceStrings2.Lookup(-734811249) + bcc;

                            labelCSVIndexPlaceholderValue.Text = csvValues.PlaceholderValue;
                            labelCSVIndexEmailAddressValue.Text = csvValues.EmailAddressValue;
                        }
                        else
                        {
                            labelPreview.Text = EmailHelper.GetRecipientEmailAddress(settings, extractionResults);

                            var cc = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((settings.CC ?? String.Empty).Replace(';', ','), extractionResults);
                            cc = RecipientListHelper.GetWithPlaceholdersReplaced(cc).Trim(' ', ',');

                            var bcc = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((settings.BCC ?? String.Empty).Replace(';', ','), extractionResults);
                            bcc = RecipientListHelper.GetWithPlaceholdersReplaced(bcc).Trim(' ', ',');

                            if (!String.IsNullOrEmpty(cc))
                                labelPreview.Text += ResourceStrings2.Lookup(-734811144) + cc;

                            if (!String.IsNullOrEmpty(bcc))
                                labelPreview.Text += ResourceStrings2.Lookup(-734811249) + bcc;

                            // Outside CSV mode the CSV value labels are cleared, so values from an
                            // earlier CSV preview do not remain.
                            labelCSVIndexPlaceholderValue.Text = String.Empty;
                            labelCSVIndexEmailAddressValue.Text = String.Empty;
                        }
                    }
                    catch (MissingCSVFieldException ex)
                    {
                        // The preview shows the inner exception's message when there is one,
                        // otherwise the exception's own message, and the CSV value labels are
                        // cleared.
                        var innerException = ex.InnerException ?? ex;
                        labelPreview.Text = ResourceStrings.RecipientError() + ResourceStrings2.Lookup(-734790157) + innerException.Message;
                        labelCSVIndexPlaceholderValue.Text = String.Empty;
                        labelCSVIndexEmailAddressValue.Text = String.Empty;
                    }
                    catch (Exception ex)
                    {
                        var innerException = ex.InnerException ?? ex;
                        labelPreview.Text = ResourceStrings.RecipientError() + ResourceStrings2.Lookup(-734790157) + innerException.Message;
                        labelCSVIndexPlaceholderValue.Text = String.Empty;
                        labelCSVIndexEmailAddressValue.Text = String.Empty;
                    }
                }
            }

            // Any non-empty errorMessage left by the reader or by PDFInfo replaces the text the
            // steps above put into the preview.
            if (!String.IsNullOrEmpty(errorMessage))
                labelPreview.Text = errorMessage;
        }
    }

    /// <summary>
    /// Each edit handler below runs a full preview, which reads the first example file again on
    /// every keystroke or value change.
    /// </summary>
    private void textBoxFixedEmailAddress_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void textBoxPlaceholder_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void textBoxCSVFilePath_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void textBoxCSVDelimiter_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void textBoxCSVPlaceholder_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void numericUpDownCSVIndexPlaceholder_ValueChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void numericUpDownCSVIndexEmailAddress_ValueChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void textBoxCC_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void textBoxBCC_TextChanged(Object sender, EventArgs e)
    {
        UpdatePreview();
    }
}
