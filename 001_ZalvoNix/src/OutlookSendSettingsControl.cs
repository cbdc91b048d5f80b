/*
 * Edits the Outlook part of the send settings: which account sends mail, whether to check the
 * default account, and an optional pause after each send. LoadSettings pushes a SendSettings into
 * the controls, and SaveSettings reads them back through GetOutlookSettings. The check boxes and
 * radio buttons re-run the Update methods to enable the controls that depend on them.
 * LoadEmailAccounts fills the account list on Load, so SelectAccount can only match a stored
 * address after that. Outlook calls that may block run on a worker thread.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using PDFShared.Dialogs;
using PDFShared.EWS;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using static PDFShared.Classes._Options.SendSettings.OutlookSettings;

public sealed partial class OutlookSendSettingsControl : UserControl
{
	public OutlookSendSettingsControl()
    {
		InitializeComponent();
	}

    /// <summary>
    /// Holds the last address entered for a test send, so the next prompt starts with it.
    /// </summary>
    string testRecipientAddress = string.Empty;
    void OutlookSendSettingsControl_Load(object sender, EventArgs e)
    {
        if (!DesignMode)
        {
            LoadEmailAccounts();
        }
    }

    async void TestButton_Click(object sender, EventArgs e)
    {
        testButton.Enabled = false;
        Parent.Parent.Cursor = Cursors.WaitCursor;

        try
        {
            string address = testRecipientAddress;

            // Loops only to prompt again after a blank entry; a cancelled dialog or any finished
            // send leaves the loop.
            while (true)
            {
                if (InputDialog.ShowInputDialog(Handle, ref address, ResourceStrings.dje_zXX3EL5QHG77HRPWFQZNM9W58R8GZK249DYR79N2E_ejd(), ResourceStrings.dje_q5SD3RQH7NBS773VKPWAM2M74NSXNRK4ERMXKVJE6QBPU6FSVVXYA_ejd() + "You can test your settings here.") != DialogResult.OK)
                    break;
                else if (string.IsNullOrWhiteSpace(address))
                    continue;

                testRecipientAddress = address;
                string errorMessage = string.Empty;

                // Exceptions on the worker are turned into errorMessage, preferring the inner
                // exception's text, so an empty string means the send succeeded.
                await Task.Run(() =>
                {
                    try
                    {
                        EmailSenderOutlook.SendTestMessage(address, out errorMessage);
                    }
                    catch (Exception ex)
                    {
                        var size = ex.InnerException ?? ex;
                        errorMessage = size.Message;
                    }
                });

                if (string.IsNullOrEmpty(errorMessage))
                {
                    _ = MessageBox.Show(ResourceStrings.dje_zL2V9VDSKKRGQTXPUUCDUY9W3F8EMPRB98P67EVJZLSCMPPM8K5PPE_ejd());
                }
                else
                {
                    _ = MessageBox.Show(ResourceStrings.dje_z9CML9QWGCMG8LXGMRM3HAH3MSQ7UCEJCSH8T534YHPPAMKTBE8B2X_ejd() + ":\r\n" + errorMessage);
                }

                break;
            }
        }
        catch (Exception ex)
        {
            // Catches failures outside the worker, such as from the dialog, and both logs and
            // shows them.
            var size = ex.InnerException ?? ex;
            ErrorLog.Instance.Add(new ErrorLogItem(size, string.Empty));
            _ = MessageBox.Show(ResourceStrings.dje_z9CML9QWGCMG8LXGMRM3HAH3MSQ7UCEJCSH8T534YHPPAMKTBE8B2X_ejd() + ":\r\n" + size.Message);
        }
        finally
        {
            testButton.Enabled = true;
            // The button is re-enabled first, so an error while resetting the cursor, which is
            // swallowed, cannot leave the button disabled.
            try
            {
                Parent.Parent.Cursor = Cursors.Default;
            }
            catch { }
        }
    }

    void DefaultAccountRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateAccountControls();
    }

    /// <summary>
    /// The account choice is always written, but the pause values only when Outlook is the account
    /// type, so pause values set for another type are left as they are.
    /// </summary>
    public void SaveSettings(SendSettings settings)
    {
        settings.Outlook = GetOutlookSettings();
        
        if (settings.AccountType == SendSettings.AccountTypes.Outlook)
        {
            settings.PauseAfterSending = pauseAfterSendingCheckBox.Checked;
            settings.PauseInSeconds = (int)pauseSecondsNumericUpDown.Value;
        }
    }

    SendSettings.OutlookSettings GetOutlookSettings()
    {
		SendSettings.OutlookSettings settings = new SendSettings.OutlookSettings
		{
			Account = defaultAccountRadioButton.Checked ? Accounts.Default : Accounts.Custom,
			CheckDefaultAccount = checkDefaultAccountCheckBox.Checked
		};
		// SelectedValue is null when nothing is selected, and that is stored as an empty address.
		string address = accountComboBox.SelectedValue as string;
		settings.CustomSMTPAddress = address != null ? address : string.Empty;
		return settings;
    }

    public void LoadSettings(SendSettings settings)
    {
        var outlook = settings.Outlook;

        defaultAccountRadioButton.Checked = outlook.Account == Accounts.Default;
        checkDefaultAccountCheckBox.Checked = outlook.CheckDefaultAccount;
        customAccountRadioButton.Checked = outlook.Account == Accounts.Custom;

        SelectAccount(outlook.CustomSMTPAddress);

        pauseAfterSendingCheckBox.Checked = settings.PauseAfterSending;
        // NumericUpDown throws for values below its designer minimum of 1, so a stored pause of 0
        // fails here.
        pauseSecondsNumericUpDown.Value = settings.PauseInSeconds;

        UpdateAccountControls();
        UpdatePauseControls();

        // This call is not awaited, so the default-account caption is filled in after LoadSettings
        // returns.
        LoadDefaultAddress();
    }

    async void LoadDefaultAddress()
    {
        string errorMessage = string.Empty;
        string address = string.Empty;

        await Task.Run(() =>
        {
            try
            {
                OutlookHelper.TryGetDefaultEmailAddress(out address, out errorMessage);
            }
            catch (Exception ex)
            {
                var size = ex.InnerException ?? ex;
                errorMessage = size.Message;
            }
        });

        // The code after the await runs on the UI thread again, so the caption can be set here.
        // With address a@b the caption reads the localized text followed by (a@b). If the lookup
        // fails, address stays empty and a placeholder appears in the brackets.
        if (!string.IsNullOrEmpty(address))
            defaultAccountRadioButton.Text = ResourceStrings.dje_z4YZHDDJG595WSPTPBEQFUT4VN38YB93UTEYNULZDP6JUNQA_ejd() + " (" + address + ")";
        else
            defaultAccountRadioButton.Text = ResourceStrings.dje_z4YZHDDJG595WSPTPBEQFUT4VN38YB93UTEYNULZDP6JUNQA_ejd() + " (" + ResourceStrings.dje_zKFBWM5AP4P46SMJ6J3JWTPBE7NLYP52XKW_ejd() + ")";
    }

    void UpdateAccountControls()
    {
        // Only the default button is read, so when neither radio button is checked the custom
        // branch applies.
        var account = defaultAccountRadioButton.Checked ? Accounts.Default : Accounts.Custom;
        checkDefaultAccountCheckBox.Enabled = account == Accounts.Default;
        accountComboBox.Enabled = account == Accounts.Custom;
    }

    void LoadEmailAccounts()
    {
        List<string> accounts = new List<string>();
        string error = null;

        // If Outlook is not included, accounts stays empty and an empty list is bound. If the
        // lookup fails, the error is shown and nothing is bound.
        if (AppData.GetShouldIncludeOutlook() && !OutlookHelper.TryGetEmailAccounts(out accounts, out error))
        {
            _ = MessageBox.Show(error, ResourceStrings.dje_z246RKEFEXHZ9VEXCFD54F_ejd(), MessageBoxButtons.OK);
            return;
        }

        accounts.ForEach(AddAccount);
        accountComboBox.DisplayMember = nameof(KeyValuePair<string, string>.Key);
        accountComboBox.ValueMember = nameof(KeyValuePair<string, string>.Value);
        // Binding a list of the items as DataSource lets SelectedValue return the pair's Value
        // string, which GetOutlookSettings reads.
        accountComboBox.DataSource = accountComboBox.Items.Cast<object>().ToList();
    }

    void AddAccount(string account)
    {
        // The address is both key and value, so the text shown matches what SelectedValue returns.
        _ = accountComboBox.Items.Add(new KeyValuePair<string, string>(account, account));
    }

    /// <summary>
    /// Selects the first item whose key matches; an unknown address leaves the current selection
    /// unchanged.
    /// </summary>
    void SelectAccount(string address)
    {
        for (int i = 0; i < accountComboBox.Items.Count; i++)
        {
            var item = accountComboBox.Items[i];

            if (item is KeyValuePair<string, string> pair)
            {
                if (pair.Key == address)
                {
                    accountComboBox.SelectedIndex = i;
                    break;
                }
            }
        }
    }

    void UpdatePauseControls()
    {
        pauseLayoutPanel.Enabled = pauseAfterSendingCheckBox.Checked;
    }

    void PauseAfterSendingCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdatePauseControls();
    }
}
