using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;

/// <summary>
///     This control gives the User the option of choosing the email client to send Email/Fax
/// </summary>
public sealed partial class SendEmailSettingsPanel2 : UserControl
{
    private EventHandler settingsChanged;
    private OptionsTransmissions customSendSettings = new();
    /// <summary>
    /// Starts true so that CheckedChanged events raised while LoadSettings sets the radio buttons
    /// neither toggle each other nor fire SettingsChanged. It is cleared once and never set back.
    /// </summary>
    private bool isLoading = true;

    /// <summary>
    ///     This is the constructor to provide a way to set some controls
    /// </summary>
    public SendEmailSettingsPanel2()
    {
        InitializeComponent();
    }

    /// <summary>
    ///     Fires this event whenever the send settings are changed
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler SettingsChanged
    {
        get => settingsChanged;
        set => settingsChanged = value;
    }

    /// <summary>
    ///     Transfers the Email Send Options to the Automatic Decryption Process
    /// </summary>
    /// <param name="settings">
    ///     The <see cref="TaskSettingsSendEmail" /> that receives the user input.
    /// </param>
    public void ApplySettings(TaskSettingsSendEmail settings)
    {
        settings.UseCustomSendSettings = cAdvanced.Checked;
        // Stores whatever customSendSettings holds now, even when cAdvanced is unchecked.
        // Switching back to the default settings does not discard the custom ones.
        settings.CustomSendSettings = customSendSettings;
        settings.SendWithoutPrimaryAttachment = useTaskFileAsPrimaryAttachmentCheckBox.Checked;
        settings.ReplaceSpecialCharactersInAttachmentNames = replaceSpecialCharactersInAttachmentNamesCheckBox.Checked;
    }

    /// <summary>
    ///     Loads the Email Send Options of the Automatic Decryption Process into the control
    /// </summary>
    /// <param name="settings">
    ///     The <see cref="TaskSettingsSendEmail" /> whose values are shown.
    /// </param>
    public void LoadSettings(TaskSettingsSendEmail settings)
    {
        // This replaces any custom transmissions edited earlier, so call LoadSettings before the
        // user opens the advanced dialog.
        customSendSettings = settings.CustomSendSettings;
        cOutlook.Checked = !settings.UseCustomSendSettings;
        cAdvanced.Checked = settings.UseCustomSendSettings;
        useTaskFileAsPrimaryAttachmentCheckBox.Checked = settings.SendWithoutPrimaryAttachment;
        replaceSpecialCharactersInAttachmentNamesCheckBox.Checked = settings.ReplaceSpecialCharactersInAttachmentNames;
        // Cleared only after every control holds the loaded value, so LoadSettings raises exactly
        // one notification.
        isLoading = false;
        OnSettingsChanged();
    }

    /// <summary>
    ///     Checks whether the send settings are valid.
    /// </summary>
    /// <returns>
    ///     Always returns true.
    /// </returns>
    public bool IsValid() =>
        true;

    /// <summary>
    ///     Triggers when the RadioButton cOutlook is checked or unchecked
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The <see cref="EventArgs" /> of the event</param>
    private void cOutlook_CheckedChanged(object sender, EventArgs e)
    {
        if (isLoading)
        {
            return;
        }

        // The two radio buttons sit in different FlowLayoutPanels, so Windows Forms does not group
        // them. Each handler keeps the other button opposite. A click therefore fires
        // SettingsChanged twice: once here and once from the other button's handler.
        cAdvanced.Checked = !cOutlook.Checked;
        OnSettingsChanged();
    }

    /// <summary>
    ///     Triggers when the RadioButton cAdvanced is checked or unchecked
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The <see cref="EventArgs" /> of the event</param>
    private void cAdvanced_CheckedChanged(object sender, EventArgs e)
    {
        if (isLoading)
        {
            return;
        }

        cOutlook.Checked = !cAdvanced.Checked;
        OnSettingsChanged();
    }

    /// <summary>
    ///     Triggers when the linkLabel llChangeSetting is clicked
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The <see cref="EventArgs" /> of the event</param>
    private void llChangeSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        using var optionsForm = new OptionsForm();
        optionsForm.SelectPage(OptionsForm.OptionsPage.SendSettings);

        // The options form saves its own settings, so this panel only reports the change and
        // stores nothing itself.
        if (optionsForm.ShowDialog() == DialogResult.OK)
        {
            OnSettingsChanged();
        }
    }

    /// <summary>
    ///     Triggers when the linkLabel llAdvanced is clicked
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    /// <param name="e">The <see cref="EventArgs" /> of the event</param>
    private void llAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        using var transmissionOptionsForm = new TransmissionOptionsForm();
        transmissionOptionsForm.SetTransmissions(customSendSettings);
        if (transmissionOptionsForm.ShowDialog() == DialogResult.OK)
        {
            // Taken only when the dialog returns OK. Cancel keeps the previous settings and raises
            // no notification.
            customSendSettings = transmissionOptionsForm.GetTransmissions();
            OnSettingsChanged();
        }
    }

    private void OnSettingsChanged() =>
        SettingsChanged?.Invoke(this, EventArgs.Empty);

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
