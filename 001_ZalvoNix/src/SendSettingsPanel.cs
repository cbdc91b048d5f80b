using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class SendSettingsPanel : UserControl
{
    /// <summary>
    /// Chooses which SendSettings in Options this panel reads and writes: Transmissions when set to
    /// Transmission, otherwise Notifications.
    /// </summary>
    private SendSettings.Purposes purpose = SendSettings.Purposes.Notification;
    /// <summary>
    /// A plain delegate rather than an event, so assigning the property replaces any earlier
    /// handler; UpdateAccountTypeVisibility invokes it.
    /// </summary>
    private EventHandler settingsChanged;

    private IContainer components;
    private ColorDialog colorDialog;
    private TableLayoutPanel mainLayout;
    private Label accountTypeLabel;
    private ComboBox accountTypeComboBox;
    private SmtpSettingsControl smtpSettingsControl;
    private OutlookSendOptionsControl outlookSendOptionsControl;
    private ExchangeOnlineSettingsControl exchangeOnlineSettingsControl;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SendSettings.Purposes Purpose
    {
        get => purpose;
        set => purpose = value;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler SettingsChanged
    {
        get => settingsChanged;
        set => settingsChanged = value;
    }

    public SendSettingsPanel()
    {
        InitializeComponent();

        // Must follow InitializeComponent, which creates the combo box this binds.
        InitializeAccountTypes();
    }

    private void SendSettingsPanel_Load(object sender, EventArgs e)
    {
        // The child controls start with the Window colour from InitializeComponent; on Load they
        // copy the panel's current BackColor, which a host may have changed.
        smtpSettingsControl.BackColor = this.BackColor;
        outlookSendOptionsControl.BackColor = this.BackColor;
        exchangeOnlineSettingsControl.BackColor = this.BackColor;
    }

    public void SaveSettings(Options options)
    {
        SendSettings sendSettings = options.Notifications;
        if (Purpose == SendSettings.Purposes.Transmission) sendSettings = options.Transmissions;

        // With nothing selected, SelectedValue is null and the account type falls back to SMTP.
        sendSettings.AccountType = (SendSettings.AccountTypes)(accountTypeComboBox.SelectedValue ?? SendSettings.AccountTypes.SMTP);

        // The SMTP and Exchange Online controls are written whatever type is chosen, so their
        // values are kept even while hidden.
        smtpSettingsControl.CollectSettings(sendSettings);
        exchangeOnlineSettingsControl.WriteSettings(sendSettings);
        if (AppData.GetShouldIncludeOutlook()) outlookSendOptionsControl.SaveSettings(sendSettings);
    }

    public void LoadSettings(Options options)
    {
        SendSettings sendSettings = options.Notifications;
        if (Purpose == SendSettings.Purposes.Transmission) sendSettings = options.Transmissions;

        try
        {
            accountTypeComboBox.SelectedValue = sendSettings.AccountType;
        }
        catch (Exception)
        {
            // If assigning the stored type throws, the second entry of the bound list is selected
            // instead.
            accountTypeComboBox.SelectedIndex = 1;
        }

        smtpSettingsControl.ShowSettings(sendSettings);
        exchangeOnlineSettingsControl.LoadFromSettings(sendSettings);
        // The Outlook control is filled whenever Outlook is included, as SaveSettings writes it back.
        if (AppData.GetShouldIncludeOutlook())
            outlookSendOptionsControl.LoadSettings(sendSettings);

        // Called directly because SelectedIndexChanged does not fire when the loaded type equals
        // the current selection, yet visibility and SettingsChanged must still reflect the loaded
        // values.
        UpdateAccountTypeVisibility();
    }

    private void InitializeAccountTypes()
    {
        // nameof yields "Label" and "Id", the member names of the IdLabelPair<AccountTypes,
        // string> items bound below.
        accountTypeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        accountTypeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);

        accountTypeComboBox.DataSource = SendSettings.GetAccountTypes()
            .Select(accountType => new IdLabelPair<SendSettings.AccountTypes, string>(accountType, SendSettings.GetAccountTypeDescription(accountType)))
            .ToList();

        if (DesignMode) accountTypeComboBox.SelectedIndex = 1;
    }

    private void accountTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateAccountTypeVisibility();
    }

    private void UpdateAccountTypeVisibility()
    {
        // SelectedValue is typed object, so the dynamic casts compare the boxed value with each
        // enum member at run time; with ExchangeOnline selected, only
        // exchangeOnlineSettingsControl becomes visible.
        var accountType = accountTypeComboBox.SelectedValue ?? SendSettings.AccountTypes.SMTP;
        smtpSettingsControl.Visible = (dynamic)accountType == SendSettings.AccountTypes.SMTP;
        outlookSendOptionsControl.Visible = (dynamic)accountType == SendSettings.AccountTypes.Outlook;
        exchangeOnlineSettingsControl.Visible = (dynamic)accountType == SendSettings.AccountTypes.ExchangeOnline;

        SettingsChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        // Designer components are released only on an explicit dispose, not from a finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SendSettingsPanel));
        this.colorDialog = new ColorDialog();
        this.mainLayout = new TableLayoutPanel();
        this.accountTypeLabel = new Label();
        this.accountTypeComboBox = new ComboBox();
        this.smtpSettingsControl = new SmtpSettingsControl();
        this.outlookSendOptionsControl = new OutlookSendOptionsControl();
        this.exchangeOnlineSettingsControl = new ExchangeOnlineSettingsControl();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "mainLayout");
        this.mainLayout.Controls.Add(this.accountTypeLabel, 0, 0);
        this.mainLayout.Controls.Add(this.accountTypeComboBox, 0, 1);
        this.mainLayout.Controls.Add(this.smtpSettingsControl, 0, 2);
        this.mainLayout.Controls.Add(this.outlookSendOptionsControl, 0, 4);
        this.mainLayout.Controls.Add(this.exchangeOnlineSettingsControl, 0, 5);
        this.mainLayout.Name = "mainLayout";
        // 
        // accountTypeLabel
        // 
        resources.ApplyResources(this.accountTypeLabel, "accountTypeLabel");
        this.accountTypeLabel.Name = "accountTypeLabel";
        // 
        // accountTypeComboBox
        // 
        resources.ApplyResources(this.accountTypeComboBox, "accountTypeComboBox");
        this.accountTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.accountTypeComboBox.FormattingEnabled = true;
        this.accountTypeComboBox.Name = "accountTypeComboBox";
        this.accountTypeComboBox.SelectedIndexChanged += new EventHandler(this.accountTypeComboBox_SelectedIndexChanged);
        // 
        // smtpSettingsControl
        // 
        resources.ApplyResources(this.smtpSettingsControl, "smtpSettingsControl");
        this.smtpSettingsControl.BackColor = SystemColors.Window;
        this.smtpSettingsControl.Name = "smtpSettingsControl";
        // 
        // outlookSendOptionsControl
        // 
        resources.ApplyResources(this.outlookSendOptionsControl, "outlookSendOptionsControl");
        this.outlookSendOptionsControl.BackColor = SystemColors.Window;
        this.outlookSendOptionsControl.Name = "outlookSendOptionsControl";
        // 
        // exchangeOnlineSettingsControl
        // 
        resources.ApplyResources(this.exchangeOnlineSettingsControl, "exchangeOnlineSettingsControl");
        this.exchangeOnlineSettingsControl.BackColor = SystemColors.Window;
        this.exchangeOnlineSettingsControl.Name = "exchangeOnlineSettingsControl";
        this.exchangeOnlineSettingsControl.SetPurposes(SendSettings.Purposes.Notification);
        // 
        // SendSettingsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = "SendSettingsPanel";
        this.Load += new EventHandler(this.SendSettingsPanel_Load);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
