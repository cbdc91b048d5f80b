/*
 * Runs a three-page license dialog: activation code entry, activation error, and license status
 * with deactivation. The three panels are created in Licensing_Shown, so ShowPage and the Next
 * handler must not run before the form is shown. The Next button drives the page flow from
 * m_CurrentPage. On the entry page it saves the key to an app-data file, has the PDF manager
 * re-read the license files, and picks the next page from the manager's Valid flag and last reject
 * reason. On the error page it re-reads and moves on, and on the status page it closes the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed class LicenseDialog : Form
{
    /// <summary>
    /// m_CurrentPage holds one of these, and the Next handler branches on it.
    /// </summary>
    public enum ViewState
    {
        EnterActivationCode = 0,
        ActivationError = 1,
        DeactivateLicense = 2
    }

    private IStatusToggle m_EnterActivationCodeControl;
    private IEventNotifier m_ActivationErrorControl;
    private ZalvoNix.Interfaces.IToggleable m_DeactivateLicenseControl;
    private ViewState m_CurrentPage;
    private System.ComponentModel.IContainer components;
    private Label _labelInfo;
    private TableLayoutPanel _headerTable;
    private PictureBox _pictureBox;
    private Button _nextButton;
    private GroupBox _groupBox;
    private Button _backButton;
    private LinkLabel linkLabel2;
    private TableLayoutPanel _buttonTable;

    public LicenseDialog()
    {
        InitializeComponent();
        // Replaces the resource font with the system message-box font, so the dialog follows the
        // user's system font settings.
        this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
    }

    private void Licensing_Shown(object sender, EventArgs e)
    {
        m_EnterActivationCodeControl = new AlphanumericFilterPanel();
        (m_EnterActivationCodeControl as AlphanumericFilterPanel).Dock = DockStyle.Fill;
        _groupBox.Controls.Add(m_EnterActivationCodeControl as AlphanumericFilterPanel);

        m_ActivationErrorControl = new LicensePanelControl();
        // Appends the retry handler to the panel's existing completed-handler delegate instead of
        // replacing it, so any handler already set keeps running.
        m_ActivationErrorControl.SetCompletedHandler((EventHandler)Delegate.Combine(m_ActivationErrorControl.GetCompletedHandler(), new EventHandler(m_ActivationErrorControl_RetryActivationButtonClicked)));
        (m_ActivationErrorControl as LicensePanelControl).Dock = DockStyle.Fill;
        _groupBox.Controls.Add(m_ActivationErrorControl as LicensePanelControl);

        m_DeactivateLicenseControl = new LicenseStatusPanel();
        (m_DeactivateLicenseControl as LicenseStatusPanel).Dock = DockStyle.Fill;
        _groupBox.Controls.Add(m_DeactivateLicenseControl as LicenseStatusPanel);

        ShowPage(ViewState.EnterActivationCode);
    }

    private void EnterActivationCodeControl_SavedActivationCode(object sender, EventArgs e)
    {
        if (m_CurrentPage == ViewState.EnterActivationCode)
        {
            string licenseKey = m_EnterActivationCodeControl.GetStatus();
            // A blank or whitespace key leaves the files and the page unchanged, so Next does
            // nothing.
            if (string.IsNullOrWhiteSpace(licenseKey))
                return;

            // The key is written as UTF-8 text before ReadLicenseFiles, because the manager reads
            // licenses from the app-data directory, not from the text box.
            System.IO.File.WriteAllText(AppData.GetAppDataPath(Constants.Get(25299553)), licenseKey, System.Text.Encoding.UTF8);
            (ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).ReadLicenseFiles(AppData.GetAppDataDirectory(), true);

            if ((ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).Valid)
            {
                m_DeactivateLicenseControl.Activate();
                ShowPage(ViewState.DeactivateLicense);
            }
            else if (LicenseMessages.IsUnableToActivateError((ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).LastRejectReason, (ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).LastServerStatusCode))
            {
                // Failures that IsUnableToActivateError flags go to the error page along with the
                // entered key. Other failures are logged, and the dialog still moves to the status
                // page.
                m_ActivationErrorControl.LogMessage(licenseKey);
                ShowPage(ViewState.ActivationError);
            }
            else
            {
                LogOnlineActivationError();
                m_DeactivateLicenseControl.Activate();
                ShowPage(ViewState.DeactivateLicense);
            }
        }
        else if (m_CurrentPage == ViewState.ActivationError)
        {
            // Read license file.
            (ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).ReadLicenseFiles(AppData.GetAppDataDirectory(), true);
            // On the error page, Next re-reads the license files and logs an error if they are
            // still invalid. It moves to the status page either way.
            if (!(ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).Valid)
            {
                // Add error.
                LogOnlineActivationError();
            }

            m_DeactivateLicenseControl.Activate();
            ShowPage(ViewState.DeactivateLicense);
        }
        else
        {
            // Only the DeactivateLicense page reaches this branch, so there Next closes the
            // dialog.
            Close();
        }
    }

    private static void LogOnlineActivationError()
    {
        // Builds one error-log entry from the manager's last reject reason, reject date and server
        // status code. The exception is only wrapped for the log, never thrown.
        var manager = ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4;
        PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(new Exception(LicenseMessages.BuildRejectDetails(
            manager.LastRejectReason, manager.LastRejectDate, manager.LastServerStatusCode)), string.Empty));
    }

    private void m_DeactivateLicenseControl_ReturnToLicensingButtonClicked(object sender, EventArgs e)
    {
        ShowPage(ViewState.EnterActivationCode);
    }

    private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MouseGestureEventArgs.OpenTarget(MouseGestureEventArgs.PathAlpha);
    }

    /// <summary>
    /// Reached through the completed handler hooked up in Licensing_Shown. It goes straight to the
    /// status page without re-reading the license files.
    /// </summary>
    void m_ActivationErrorControl_RetryActivationButtonClicked(object sender, EventArgs e)
    {
        m_DeactivateLicenseControl.Activate();
        ShowPage(ViewState.DeactivateLicense);
    }

    private void ShowPage(ViewState page)
    {
        // Only the panel for the requested page is enabled. The others stay in the group box but
        // are disabled.
        m_EnterActivationCodeControl.SetEnabled(page == ViewState.EnterActivationCode);
        m_ActivationErrorControl.SetEnabled(page == ViewState.ActivationError);
        m_DeactivateLicenseControl.SetEnabled(page == ViewState.DeactivateLicense);

        switch (page)
        {
            case ViewState.EnterActivationCode:
            case ViewState.ActivationError:
                _nextButton.Text = LocalizedStrings.ActivateButtonText();
                break;

            case ViewState.DeactivateLicense:
                _nextButton.Text = LocalizedStrings.LocalizedText33();
                break;
        }

        // Back is hidden only on the status page while the license is valid, so an invalid license
        // still lets the user return to code entry.
        _backButton.Visible = page != ViewState.DeactivateLicense || !(ProfileStore.Instance.GetPdfManager() as Decryption.Version4.LManager4).Valid;
        m_CurrentPage = page;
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
    /// Control names and layout come from the form's resources, keyed by Constants values. Next and
    /// Back are wired to the page-flow handlers, while the three panels are added later in
    /// Licensing_Shown.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseDialog));
        this._labelInfo = new Label();
        this._headerTable = new TableLayoutPanel();
        this._pictureBox = new PictureBox();
        this._nextButton = new Button();
        this._groupBox = new GroupBox();
        this._backButton = new Button();
        this.linkLabel2 = new LinkLabel();
        this._buttonTable = new TableLayoutPanel();
        this._headerTable.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
        this._buttonTable.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this._labelInfo, Constants.Get(25366677));
        this._labelInfo.Name = Constants.Get(25366677);

        resources.ApplyResources(this._headerTable, Constants.Get(25370320));
        this._headerTable.Controls.Add(this._pictureBox, 0, 0);
        this._headerTable.Controls.Add(this._labelInfo, 1, 0);
        this._headerTable.Name = Constants.Get(25370320);

        resources.ApplyResources(this._pictureBox, Constants.Get(25366664));
        this._pictureBox.Image = ImageResources.GetBitmap25401309();
        this._pictureBox.Name = Constants.Get(25366664);
        this._pictureBox.TabStop = false;

        resources.ApplyResources(this._nextButton, Constants.Get(25366774));
        this._nextButton.Name = Constants.Get(25366774);
        this._nextButton.UseVisualStyleBackColor = true;
        this._nextButton.Click += new EventHandler(this.EnterActivationCodeControl_SavedActivationCode);

        resources.ApplyResources(this._groupBox, Constants.Get(25368988));
        this._groupBox.BackColor = System.Drawing.SystemColors.Control;
        this._groupBox.Name = Constants.Get(25368988);
        this._groupBox.TabStop = false;

        resources.ApplyResources(this._backButton, Constants.Get(25366760));
        this._backButton.Name = Constants.Get(25366760);
        this._backButton.UseVisualStyleBackColor = true;
        this._backButton.Click += new EventHandler(this.m_DeactivateLicenseControl_ReturnToLicensingButtonClicked);

        resources.ApplyResources(this.linkLabel2, Constants.Get(25366746));
        this.linkLabel2.Name = Constants.Get(25366746);
        this.linkLabel2.TabStop = true;
        this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);

        resources.ApplyResources(this._buttonTable, Constants.Get(25356197));
        this._buttonTable.Controls.Add(this._nextButton, 2, 0);
        this._buttonTable.Controls.Add(this.linkLabel2, 0, 0);
        this._buttonTable.Controls.Add(this._backButton, 1, 0);
        this._buttonTable.Name = Constants.Get(25356197);

        resources.ApplyResources(this, Constants.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this._groupBox);
        this.Controls.Add(this._buttonTable);
        this.Controls.Add(this._headerTable);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = Constants.Get(25366731);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Shown += new EventHandler(this.Licensing_Shown);
        this._headerTable.ResumeLayout(false);
        this._headerTable.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
        this._buttonTable.ResumeLayout(false);
        this._buttonTable.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
