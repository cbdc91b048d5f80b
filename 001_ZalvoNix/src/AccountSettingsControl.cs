/*
 * Lets the user choose how messages are sent for one purpose and edit that account's settings. The
 * combo box selection decides which of four settings panels is shown and which account type is
 * saved. LoadSettings and SaveSettings use Transmissions when the purpose is Transmission and
 * Notifications otherwise, so SetPurpose must come first. Each visibility update is reported
 * through the stored handler.
 */
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes._Options.SendSettings;
using _Options = PDFShared.Classes._Options;

public sealed partial class AccountSettingsControl : UserControl
{
    /// <summary>
    /// Any value other than Transmission maps to the Notifications block.
    /// </summary>
    private Purposes purpose;
    /// <summary>
    /// UpdateVisibleSettings invokes this after every visibility change; if it is null, nothing is
    /// invoked.
    /// </summary>
    private EventHandler selectionChangedHandler;

    public AccountSettingsControl()
    {
        InitializeComponent();
        // Runs after the designer has created the combo box; binding its data source can raise
        // SelectedIndexChanged.
        InitializeAccountTypes();
    }

    public Purposes GetPurpose()
    {
        return purpose;
    }

    public void SetPurpose(Purposes value)
    {
        purpose = value;
    }

    public EventHandler GetSelectionChangedHandler()
    {
        return selectionChangedHandler;
    }

    public void SetSelectionChangedHandler(EventHandler value)
    {
        selectionChangedHandler = value;
    }

    private void AccountSettingsControl_Load(object sender, EventArgs e)
    {
        smtpSettingsControl.BackColor = BackColor;
        exchangeSettingsControl.BackColor = BackColor;
        outlookSendSettingsControl.BackColor = BackColor;
        webServicesSettingsControl.BackColor = BackColor;
    }

    public void SaveSettings(_Options.Options options)
    {
        _Options.SendSettings sendSettings = options.Notifications;

        if (GetPurpose() == Purposes.Transmission)
            sendSettings = options.Transmissions;

        // A null selection falls back to SMTP, so a saved AccountType is always set.
        sendSettings.AccountType = (AccountTypes)(accountTypeComboBox.SelectedValue ?? AccountTypes.SMTP);

        // Every panel writes into the same SendSettings whatever type is selected, so settings for
        // unselected types are saved too.
        smtpSettingsControl.CollectSettings(sendSettings);
        exchangeSettingsControl.SaveSettings(sendSettings);
        webServicesSettingsControl.WriteSettings(sendSettings);

        if (AppData.GetShouldIncludeOutlook())
            outlookSendSettingsControl.SaveSettings(sendSettings);
    }

    public void LoadSettings(_Options.Options options)
    {
        // The Exchange panel gets the purpose before any of its settings are loaded.
        exchangeSettingsControl.SetPurposes(GetPurpose());

        _Options.SendSettings sendSettings = options.Notifications;

        if (GetPurpose() == Purposes.Transmission)
            sendSettings = options.Transmissions;

        try
        {
            accountTypeComboBox.SelectedValue = sendSettings.AccountType;
        }
        catch (Exception)
        {
            // Any failure to select the stored type falls back to the first listed type.
            accountTypeComboBox.SelectedIndex = 0;
        }

        smtpSettingsControl.ShowSettings(sendSettings);
        exchangeSettingsControl.LoadSettings(sendSettings);
        webServicesSettingsControl.LoadFromSettings(sendSettings);

        // Outlook settings load whatever account type is stored, as they are saved, when Outlook is included.
        if (AppData.GetShouldIncludeOutlook())
            outlookSendSettingsControl.LoadSettings(sendSettings);

        // Called explicitly so the panels and handler reflect the loaded type even if the
        // selection index did not change.
        UpdateVisibleSettings();
    }

    private void InitializeAccountTypes()
    {
        accountTypeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        accountTypeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // Each entry pairs an AccountTypes value with its description, so SelectedValue yields the
        // enum value.
        accountTypeComboBox.DataSource = GetAccountTypes().Select(accountType => new DisplayItem<AccountTypes, string>(accountType, GetAccountTypeDescription(accountType))).ToList();
    }

    private void AccountTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateVisibleSettings();
    }

    private void UpdateVisibleSettings()
    {
        AccountTypes accountType = (AccountTypes)(accountTypeComboBox.SelectedValue ?? AccountTypes.SMTP);

        // At most one panel shows: Exchange shows only exchangeSettingsControl, and a type outside
        // these four hides all.
        smtpSettingsControl.Visible = accountType == AccountTypes.SMTP;
        exchangeSettingsControl.Visible = accountType == AccountTypes.Exchange;
        outlookSendSettingsControl.Visible = accountType == AccountTypes.Outlook;
        webServicesSettingsControl.Visible = accountType == AccountTypes.ExchangeOnline;

        GetSelectionChangedHandler()?.Invoke(this, EventArgs.Empty);
    }
}
