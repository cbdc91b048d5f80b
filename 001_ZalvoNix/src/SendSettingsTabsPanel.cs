/*
 * Hosts two send-settings editors on a tab control: one set to Notification on the e-mail tab and
 * one set to Transmission on the fax tab. Load and Save hand the same options object to both
 * editors in turn, so each one reads and writes its own part. The tabs themselves hold no settings
 * state. Tab switches and change events from either editor all lead into RefreshView.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Panel that hosts the e-mail and fax send settings on separate tabs
/// </summary>
public sealed class SendSettingsTabsPanel : UserControl, IOptionsPage
{
    public SendSettingsTabsPanel()
    {
        InitializeComponent();

        // These lines run after InitializeComponent, which sets both panels to Notification and
        // sets SettingsChanged to null. Assigning Purpose and subscribing here overrides that, so
        // the fax panel ends up as Transmission and the handlers are kept.
        emailSettingsPanel.Purpose = PDFShared.Classes._Options.SendSettings.Purposes.Notification;
        faxSettingsPanel.Purpose = PDFShared.Classes._Options.SendSettings.Purposes.Transmission;
        emailSettingsPanel.SettingsChanged += EmailSettingsPanel_SettingsChanged;
        faxSettingsPanel.SettingsChanged += FaxSettingsPanel_SettingsChanged;
    }

    public void Save(PDFShared.Classes._Options.Options options)
    {
        emailSettingsPanel.SaveSettings(options);
        faxSettingsPanel.SaveSettings(options);
    }

    public void Load(PDFShared.Classes._Options.Options options)
    {
        emailSettingsPanel.LoadSettings(options);
        faxSettingsPanel.LoadSettings(options);
        RefreshView();
    }

    /// <summary>
    /// Returns true without consulting either editor.
    /// </summary>
    public bool IsValid() => true;

    /// <summary>
    /// Fax and e-mail select their own tab; any other purpose leaves the current tab as it is.
    /// </summary>
    public void SelectPurposeTab(PDFShared.Classes._Options.SendSettings.Purposes purpose)
    {
        // The fax settings have their own tab
        if (purpose == PDFShared.Classes._Options.SendSettings.Purposes.Transmission)
        {
            purposeTabControl.SelectedTab = faxTabPage;
        }
        else if (purpose == PDFShared.Classes._Options.SendSettings.Purposes.Notification)
        {
            purposeTabControl.SelectedTab = emailTabPage;
        }
    }

    private void RefreshView()
    {
    }

    private void PurposeTabControl_SelectedIndexChanged(object sender, EventArgs e) => RefreshView();
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.Panel spacerPanel;
    private System.Windows.Forms.TabControl purposeTabControl;
    private System.Windows.Forms.TabPage emailTabPage;
    private System.Windows.Forms.TabPage faxTabPage;

    private System.ComponentModel.IContainer components;
    private SendSettingsPanel emailSettingsPanel;
    private SendSettingsPanel faxSettingsPanel;
    /// <summary>
    /// The fax page is added to the tab control before the e-mail page, so SelectedIndex 0 opens on
    /// the fax tab until SelectPurposeTab changes it.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendSettingsTabsPanel));
        descriptionLabel = new System.Windows.Forms.Label();
        spacerPanel = new System.Windows.Forms.Panel();
        purposeTabControl = new System.Windows.Forms.TabControl();
        faxTabPage = new System.Windows.Forms.TabPage();
        faxSettingsPanel = new SendSettingsPanel();
        emailTabPage = new System.Windows.Forms.TabPage();
        emailSettingsPanel = new SendSettingsPanel();
        purposeTabControl.SuspendLayout();
        faxTabPage.SuspendLayout();
        emailTabPage.SuspendLayout();
        SuspendLayout();
        // 
        // descriptionLabel
        // 
        descriptionLabel.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(descriptionLabel, StringResources.Get(25354358));
        descriptionLabel.ForeColor = Color.DimGray;
        descriptionLabel.Name = StringResources.Get(25354358);
        // 
        // spacerPanel
        // 
        resources.ApplyResources(spacerPanel, StringResources.Get(25406878));
        spacerPanel.Name = StringResources.Get(25406878);
        // 
        // purposeTabControl
        // 
        purposeTabControl.Controls.Add(faxTabPage);
        purposeTabControl.Controls.Add(emailTabPage);
        resources.ApplyResources(purposeTabControl, StringResources.Get(25406864));
        purposeTabControl.Name = StringResources.Get(25406864);
        purposeTabControl.SelectedIndex = 0;
        purposeTabControl.SelectedIndexChanged += PurposeTabControl_SelectedIndexChanged;
        // 
        // faxTabPage
        // 
        faxTabPage.BackColor = SystemColors.Window;
        faxTabPage.Controls.Add(faxSettingsPanel);
        resources.ApplyResources(faxTabPage, StringResources.Get(25406851));
        faxTabPage.Name = StringResources.Get(25406851);
        // 
        // faxSettingsPanel
        // 
        faxSettingsPanel.SettingsChanged = null;
        resources.ApplyResources(faxSettingsPanel, StringResources.Get(25406956));
        faxSettingsPanel.BackColor = SystemColors.Window;
        faxSettingsPanel.Name = StringResources.Get(25406956);
        faxSettingsPanel.Purpose = PDFShared.Classes._Options.SendSettings.Purposes.Notification;
        // 
        // emailTabPage
        // 
        emailTabPage.BackColor = SystemColors.Window;
        emailTabPage.Controls.Add(emailSettingsPanel);
        resources.ApplyResources(emailTabPage, StringResources.Get(25406922));
        emailTabPage.Name = StringResources.Get(25406922);
        // 
        // emailSettingsPanel
        // 
        emailSettingsPanel.SettingsChanged = null;
        resources.ApplyResources(emailSettingsPanel, StringResources.Get(25406771));
        emailSettingsPanel.BackColor = SystemColors.Window;
        emailSettingsPanel.Name = StringResources.Get(25406771);
        emailSettingsPanel.Purpose = PDFShared.Classes._Options.SendSettings.Purposes.Notification;
        // 
        // SendSettingsTabsPanel
        // 
        resources.ApplyResources(this, StringResources.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(purposeTabControl);
        Controls.Add(spacerPanel);
        Controls.Add(descriptionLabel);
        Name = StringResources.Get(25406737);
        purposeTabControl.ResumeLayout(false);
        faxTabPage.ResumeLayout(false);
        faxTabPage.PerformLayout();
        emailTabPage.ResumeLayout(false);
        emailTabPage.PerformLayout();
        ResumeLayout(false);
    }

    private void EmailSettingsPanel_SettingsChanged(object sender, EventArgs e) => RefreshView();

    private void FaxSettingsPanel_SettingsChanged(object sender, EventArgs e) => RefreshView();
}
