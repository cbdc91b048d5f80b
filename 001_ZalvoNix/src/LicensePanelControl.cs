/*
 * Lets the user activate a license: the activate button rereads license files from the app data
 * directory through the profile store's manager and, if the manager then reports valid, invokes
 * the stored completion handler. The folder button opens that directory when it exists, and
 * LogMessage puts a query string built from a hash of the key into the rich text box.
 */
using System;
using System.Windows.Forms;
using Decryption.Version4;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed partial class LicensePanelControl : UserControl, IEventNotifier
{
    /// <summary>
    /// Set through SetCompletedHandler; while it is null, a successful activation raises nothing.
    /// </summary>
    private EventHandler ActiveLicense;

    public LicensePanelControl()
    {
        this.InitializeComponent();
        this.Font = new System.Drawing.Font(
            System.Drawing.SystemFonts.MessageBoxFont,
            System.Drawing.FontStyle.Regular);
    }

    public EventHandler GetCompletedHandler()
    {
        return this.ActiveLicense;
    }

    public void SetCompletedHandler(EventHandler activeLicense)
    {
        this.ActiveLicense = activeLicense;
    }

    private void ActivateLink_Click(object sender, EventArgs e)
    {
        ((LManager4)ProfileStore.Instance.GetPdfManager()).ReadLicenseFiles(AppData.GetAppDataDirectory(), true);
        // Valid is read only after ReadLicenseFiles, so the handler runs only if that reread left
        // the manager valid; both casts throw if the manager is not an LManager4.
        if (((LManager4)ProfileStore.Instance.GetPdfManager()).Valid)
        {
            this.GetCompletedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }

    private void ShowPanel_Click(object sender, EventArgs e)
    {
        if (System.IO.Directory.Exists(AppData.GetAppDataDirectory()))
        {
            FileHelper.ShowFileInExplorer(AppData.GetAppDataDirectory());
        }
    }

    public void SetEnabled(bool show)
    {
        this.Visible = show;
    }

    public void LogMessage(string licenseKey)
    {
        string strHash = HashProvider.GetLicenseKeyHash(licenseKey);
        string machineForActionText = "?executeAction=PObrowse&org=mid2&h=" + strHash + "&rso=a001A00000IuJpzIAF&sloc=a001A00000IuJpzIAF#open";
        // The whole string is lowercased, the hash included.
        machineForActionText = machineForActionText.ToLower();
        this.MachineForAction.Text = machineForActionText;
    }

    private void MachineForAction_LinkClicked(object sender, LinkClickedEventArgs e)
    {
        LinkLauncher.OpenTarget(e.LinkText);
    }
}
