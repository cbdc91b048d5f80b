/*
 * A Windows Forms control for Outlook sending options: send through Outlook's default account or
 * through an address picked from a drop-down, optionally pause after sending, and send a test
 * message. LoadSettings pushes a SendSettings object into the controls and refreshes which ones
 * are enabled, while SaveSettings and GetOutlookSettings read the controls back. On Load the
 * drop-down is filled with accounts, then the stored address is selected again. customSmtpAddress
 * holds the stored address and is the fallback when nothing in the list is selected. The
 * default-address lookup and the test send run on a thread-pool task, and the UI is updated after
 * the await.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class OutlookSendOptionsControl : UserControl
{
    private IContainer components = null;
    private TableLayoutPanel mainLayout;
    private Label headerLabel;
    private RadioButton outlookAccountRadioButton;
    private CheckBox checkDefaultAccountCheckBox;
    private RadioButton smtpAccountRadioButton;
    private ComboBox smtpAddressComboBox;
    private Button testSendButton;
    private CheckBox pauseAfterSendingCheckBox;
    private TableLayoutPanel pauseLayout;
    private NumericUpDown pauseSecondsUpDown;
    private Label secondsLabel;

    /// <summary>
    /// Prefills the test prompt with the address used last time, for as long as this control lives.
    /// </summary>
    private string lastTestAddress = string.Empty;
    private string customSmtpAddress = string.Empty;

    public OutlookSendOptionsControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// If LoadSettings ran while the list was still empty, SelectSmtpAddress found nothing then, so
    /// the address is selected again here after the accounts are added.
    /// </summary>
    private void OnControlLoad(object sender, EventArgs e)
    {
        if (!DesignMode)
        {
            LoadEmailAccounts();
            SelectSmtpAddress(customSmtpAddress);
        }
    }

    /// <summary>
    /// The Outlook block is always written. The pause values are written only when AccountType, set
    /// elsewhere, is already Outlook; otherwise the existing pause values are left as they were.
    /// </summary>
    public void SaveSettings (PDFShared.Classes._Options.SendSettings settings)
    {
        settings.Outlook = GetOutlookSettings();
        if (settings.AccountType == PDFShared.Classes._Options.SendSettings.AccountTypes.Outlook)
        {
            settings.PauseAfterSending = pauseAfterSendingCheckBox.Checked;
            settings.PauseInSeconds = (int)pauseSecondsUpDown.Value;
        }
    }

    /// <summary>
    /// When the selected item is a list entry, its key (the address) is used; otherwise
    /// customSmtpAddress is kept, so a stored address missing from the list survives a save.
    /// </summary>
    private PDFShared.Classes._Options.SendSettings.OutlookSettings GetOutlookSettings()
    {
        string address = smtpAddressComboBox.SelectedItem is KeyValuePair<string, string> entry ? entry.Key : customSmtpAddress;
        return new PDFShared.Classes._Options.SendSettings.OutlookSettings()
        {
            Account = (outlookAccountRadioButton.Checked ? PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Default : PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Custom),
            CheckDefaultAccount = checkDefaultAccountCheckBox.Checked,
            CustomSMTPAddress = address ?? string.Empty,
        };
    }

    /// <summary>
    /// Both radio buttons are set explicitly from the enum. The enabled states are refreshed at the
    /// end because they depend on the values just assigned.
    /// </summary>
    public void LoadSettings(PDFShared.Classes._Options.SendSettings settings)
    {
        outlookAccountRadioButton.Checked = (settings.Outlook.Account == PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Default);
        checkDefaultAccountCheckBox.Checked = settings.Outlook.CheckDefaultAccount;
        smtpAccountRadioButton.Checked = (settings.Outlook.Account == PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Custom);
        customSmtpAddress = settings.Outlook.CustomSMTPAddress ?? string.Empty;
        SelectSmtpAddress(customSmtpAddress);
        pauseAfterSendingCheckBox.Checked = settings.PauseAfterSending;
        // NumericUpDown throws if the value is outside its range, so PauseInSeconds must be at
        // least 1, the minimum set in InitializeComponent, and no more than the maximum.
        pauseSecondsUpDown.Value = settings.PauseInSeconds;
        UpdateAccountControls();
        UpdatePauseControls();
        UpdateDefaultAccountText();
    }

    /// <summary>
    /// Declared async void so callers do not wait. The button caption shows the found address, or
    /// the not-found text when the lookup leaves the address empty or throws.
    /// </summary>
    private async void UpdateDefaultAccountText ()
    {
        string error = string.Empty;
        string defaultAddress = string.Empty;
        await System.Threading.Tasks.Task.Run(() =>
        {
            try
            {
                PDFShared.Classes.OutlookHelper.TryGetDefaultEmailAddress(out defaultAddress, out error);
            }
            catch (Exception ex)
            {
                // Prefers the inner exception's message when there is one, since that is usually
                // more specific.
                Exception? inner = ex.InnerException ?? ex;
                error = inner.Message;
            }
        });

        if (!string.IsNullOrEmpty(defaultAddress))
        {
            outlookAccountRadioButton.Text = $"{LocalizedStrings.OutlookDefaultAccount()} {LocalizedStrings.AddressPrefix} {defaultAddress})";
        }
        else
        {
            outlookAccountRadioButton.Text = $"{LocalizedStrings.OutlookDefaultAccount()} {LocalizedStrings.AddressPrefix} {LocalizedStrings.NotFound()})";
        }
    }

    private void UpdateAccountControls ()
    {
        PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts account = outlookAccountRadioButton.Checked  ? PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Default : PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Custom;
        checkDefaultAccountCheckBox.Enabled = (account == PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Default);
        smtpAddressComboBox.Enabled = (account == PDFShared.Classes._Options.SendSettings.OutlookSettings.Accounts.Custom);
    }

    /// <summary>
    /// The button stays disabled until the finally block runs, so a second test cannot start while
    /// one is pending; cancelling the prompt also passes through finally.
    /// </summary>
    private async void OnTestSendClick (object sender, EventArgs e)
    {
        testSendButton.Enabled = false;
        Parent.Parent.Cursor = Cursors.WaitCursor;

        try
        {
            string address = lastTestAddress;
            // Prompts again until the address is not blank; Cancel leaves at once.
            do
            {
                DialogResult result = InputDialog.Prompt(this.Handle, ref address, LocalizedStrings.TestMessageTitle(), $"{LocalizedStrings.TestMessagePrompt()} Enter an email address to receive the test message:");
                if (result != DialogResult.OK) { return; }
            } while (string.IsNullOrWhiteSpace(address));
            lastTestAddress = address;

            string error = string.Empty;
            // The settings are read here on the UI thread, before Task.Run, because the worker
            // thread must not touch the controls.
            PDFShared.Classes._Options.SendSettings.OutlookSettings outlookSettings = GetOutlookSettings();

            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    PDFShared.Classes._Service.EmailSenderOutlook.SendTestMessage(address, outlookSettings, out error);
                }
                catch (Exception ex)
                {
                    Exception? inner = ex.InnerException ?? ex;
                    error = inner.Message;
                }
            });

            if (string.IsNullOrEmpty(error))
            {
                MessageBox.Show(LocalizedStrings.TestMessageSent());
            }
            else
            {
                MessageBox.Show(LocalizedStrings.TestMessageFailed() + @"
Error: " + error);
            }
        }
        catch (Exception ex)
        {
            Exception? inner = ex.InnerException ?? ex;
            // Failures outside the send task, such as in the prompt, are logged as well as shown.
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(inner, string.Empty));
            MessageBox.Show(LocalizedStrings.TestMessageFailed() + @"
Error: " + inner.Message);
        }
        finally
        {
            testSendButton.Enabled = true;
            // Restoring the cursor is attempted but never allowed to fail the handler.
            try
            {
                Parent.Parent.Cursor = Cursors.Default;
            }
            catch { }
        }
    }

    private void OnOutlookAccountCheckedChanged (object sender, EventArgs e)
    {
        UpdateAccountControls();
    }

    private void LoadEmailAccounts()
    {
        List<string> accounts = new List<string>();

        // Get SMTP accounts and add them to the combobox.
        string error = default!;
        // When Outlook is excluded, accounts stays an empty list and the drop-down ends up with no
        // entries. When the lookup fails, the error is shown and binding is skipped.
        if (PDFShared.Classes.AppData.GetShouldIncludeOutlook() && !PDFShared.Classes.OutlookHelper.TryGetEmailAccounts(out accounts, out error))
        {
            MessageBox.Show(error, LocalizedStrings.OutlookError(), MessageBoxButtons.OK);
            return;
        }

        accounts.ForEach(AddAccount);

        smtpAddressComboBox.DisplayMember = "Key";
        smtpAddressComboBox.ValueMember = "Value";
        // Binds the drop-down to a copy of the items just added, showing each entry's Key.
        smtpAddressComboBox.DataSource = smtpAddressComboBox.Items.Cast<object>().ToList();
    }

    private void SelectSmtpAddress (string address)
    {
        for (int i = 0; i < smtpAddressComboBox.Items.Count; i++)
        {
            if (smtpAddressComboBox.Items[i] is KeyValuePair<string, string> entry &&
                string.Equals(entry.Key, address, StringComparison.OrdinalIgnoreCase))
            {
                smtpAddressComboBox.SelectedIndex = i;
                break;
            }
        }
    }

    private void OnPauseAfterSendingCheckedChanged (object sender, EventArgs e)
    {
        UpdatePauseControls ();
    }

    private void UpdatePauseControls ()
    {
        pauseLayout.Enabled = pauseAfterSendingCheckBox.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out rows 0 to 7 of mainLayout (header, the two account choices with their controls, the
    /// test button, the pause check box and the pause row) and wires the four event handlers. The
    /// seconds box starts at 1, which is also its minimum.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainLayout = new TableLayoutPanel();
        this.pauseLayout = new TableLayoutPanel();
        this.pauseSecondsUpDown = new NumericUpDown();
        this.secondsLabel = new Label();
        this.pauseAfterSendingCheckBox = new CheckBox();
        this.outlookAccountRadioButton = new RadioButton();
        this.headerLabel = new Label();
        this.checkDefaultAccountCheckBox = new CheckBox();
        this.smtpAccountRadioButton = new RadioButton();
        this.smtpAddressComboBox = new ComboBox();
        this.testSendButton = new Button();

        // Resources
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookSendOptionsControl));

        this.mainLayout.SuspendLayout();
        this.pauseLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pauseSecondsUpDown)).BeginInit();
        this.SuspendLayout();

        // mainLayout
        resources.ApplyResources(this.mainLayout, "mainLayout");
        this.mainLayout.Controls.Add(this.pauseLayout, 0, 7);
        this.mainLayout.Controls.Add(this.pauseAfterSendingCheckBox, 0, 6);
        this.mainLayout.Controls.Add(this.outlookAccountRadioButton, 0, 1);
        this.mainLayout.Controls.Add(this.headerLabel, 0, 0);
        this.mainLayout.Controls.Add(this.checkDefaultAccountCheckBox, 0, 2);
        this.mainLayout.Controls.Add(this.smtpAccountRadioButton, 0, 3);
        this.mainLayout.Controls.Add(this.smtpAddressComboBox, 0, 4);
        this.mainLayout.Controls.Add(this.testSendButton, 0, 5);
        this.mainLayout.Name = "mainLayout";

        // pauseLayout
        resources.ApplyResources(this.pauseLayout, "pauseLayout");
        this.pauseLayout.Controls.Add(this.pauseSecondsUpDown, 0, 0);
        this.pauseLayout.Controls.Add(this.secondsLabel, 1, 0);
        this.pauseLayout.Name = "pauseLayout";

        // pauseSecondsUpDown
        resources.ApplyResources(this.pauseSecondsUpDown, "pauseSecondsUpDown");
        this.pauseSecondsUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.pauseSecondsUpDown.Name = "pauseSecondsUpDown";
        this.pauseSecondsUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

        // secondsLabel
        resources.ApplyResources(this.secondsLabel, "secondsLabel");
        this.secondsLabel.Name = "secondsLabel";

        // pauseAfterSendingCheckBox
        resources.ApplyResources(this.pauseAfterSendingCheckBox, "pauseAfterSendingCheckBox");
        this.pauseAfterSendingCheckBox.Name = "pauseAfterSendingCheckBox";
        this.pauseAfterSendingCheckBox.UseVisualStyleBackColor = true;
        this.pauseAfterSendingCheckBox.CheckedChanged += new EventHandler(OnPauseAfterSendingCheckedChanged);

        // outlookAccountRadioButton
        resources.ApplyResources(this.outlookAccountRadioButton, "outlookAccountRadioButton");
        this.outlookAccountRadioButton.Name = "outlookAccountRadioButton";
        this.outlookAccountRadioButton.TabStop = true;
        this.outlookAccountRadioButton.UseVisualStyleBackColor = true;
        this.outlookAccountRadioButton.CheckedChanged += new EventHandler(OnOutlookAccountCheckedChanged);

        // headerLabel
        resources.ApplyResources(this.headerLabel, "headerLabel");
        this.headerLabel.Name = "headerLabel";

        // checkDefaultAccountCheckBox
        resources.ApplyResources(this.checkDefaultAccountCheckBox, "checkDefaultAccountCheckBox");
        this.checkDefaultAccountCheckBox.Name = "checkDefaultAccountCheckBox";
        this.checkDefaultAccountCheckBox.UseVisualStyleBackColor = true;

        // smtpAccountRadioButton
        resources.ApplyResources(this.smtpAccountRadioButton, "smtpAccountRadioButton");
        this.smtpAccountRadioButton.Name = "smtpAccountRadioButton";
        this.smtpAccountRadioButton.TabStop = true;
        this.smtpAccountRadioButton.UseVisualStyleBackColor = true;

        // smtpAddressComboBox
        this.smtpAddressComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.smtpAddressComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.smtpAddressComboBox, "smtpAddressComboBox");
        this.smtpAddressComboBox.Name = "smtpAddressComboBox";

        // testSendButton
        resources.ApplyResources(this.testSendButton, "testSendButton");
        this.testSendButton.Name = "testSendButton";
        this.testSendButton.UseVisualStyleBackColor = true;
        this.testSendButton.Click += new EventHandler(OnTestSendClick);

        // OutlookSendOptionsControl
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = "OutlookSendOptionsControl";
        this.Load += new EventHandler(OnControlLoad);

        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.pauseLayout.ResumeLayout(false);
        this.pauseLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pauseSecondsUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Key and value are both the account string, so the displayed text and the saved address are
    /// the same.
    /// </summary>
    private void AddAccount(string account)
    {
        smtpAddressComboBox.Items.Add(
            new KeyValuePair<string, string>(
                account,
                account));
    }
}
