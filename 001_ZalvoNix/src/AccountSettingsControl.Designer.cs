partial class AccountSettingsControl
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.ComboBox accountTypeComboBox;
    private SmtpSettingsControl smtpSettingsControl;
    private ExchangeSettingsControl exchangeSettingsControl;
    private OutlookSendSettingsControl outlookSendSettingsControl;
    private WebServicesSettingsControl webServicesSettingsControl;
    private System.Windows.Forms.Label accountTypeLabel;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountSettingsControl));
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.accountTypeLabel = new System.Windows.Forms.Label();
        this.accountTypeComboBox = new System.Windows.Forms.ComboBox();
        this.smtpSettingsControl = new SmtpSettingsControl();
        this.exchangeSettingsControl = new ExchangeSettingsControl();
        this.outlookSendSettingsControl = new OutlookSendSettingsControl();
        this.webServicesSettingsControl = new WebServicesSettingsControl();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "dje_zE5F7552FFJQQLU2_ejd");
        this.tableLayoutPanel.Controls.Add(this.accountTypeLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.accountTypeComboBox, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.smtpSettingsControl, 0, 2);
        this.tableLayoutPanel.Controls.Add(this.exchangeSettingsControl, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.outlookSendSettingsControl, 0, 4);
        this.tableLayoutPanel.Controls.Add(this.webServicesSettingsControl, 0, 5);
        this.tableLayoutPanel.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // accountTypeLabel
        // 
        resources.ApplyResources(this.accountTypeLabel, "dje_z83L233Y2_ejd");
        this.accountTypeLabel.Name = "dje_z83L233Y2_ejd";
        // 
        // accountTypeComboBox
        // 
        this.accountTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.accountTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.accountTypeComboBox, "dje_zKZ9GP4EBD87ATFA_ejd");
        this.accountTypeComboBox.Name = "dje_zKZ9GP4EBD87ATFA_ejd";
        this.accountTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.AccountTypeComboBox_SelectedIndexChanged);
        // 
        // smtpSettingsControl
        // 
        resources.ApplyResources(this.smtpSettingsControl, "dje_zGSETKKB599PEEQPLE53WC_ejd");
        this.smtpSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.smtpSettingsControl.Name = "dje_zGSETKKB599PEEQPLE53WC_ejd";
        // 
        // exchangeSettingsControl
        // 
        resources.ApplyResources(this.exchangeSettingsControl, "dje_zA2A59AY85BTXMV2_ejd");
        this.exchangeSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.exchangeSettingsControl.Name = "dje_zA2A59AY85BTXMV2_ejd";
        this.exchangeSettingsControl.SetPurposes(PDFShared.Classes._Options.SendSettings.Purposes.Notification);
        // 
        // outlookSendSettingsControl
        // 
        this.outlookSendSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.outlookSendSettingsControl, "dje_zNUCV8QWN3Y8ES3Z_ejd");
        this.outlookSendSettingsControl.Name = "dje_zNUCV8QWN3Y8ES3Z_ejd";
        // 
        // webServicesSettingsControl
        // 
        resources.ApplyResources(this.webServicesSettingsControl, "dje_zBN5TU9BH2LZZURLQNZFH3_ejd");
        this.webServicesSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.webServicesSettingsControl.Name = "dje_zBN5TU9BH2LZZURLQNZFH3_ejd";
        this.webServicesSettingsControl.SetPurposes(PDFShared.Classes._Options.SendSettings.Purposes.Notification);
        // 
        // AccountSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.Name = "dje_zEX6UTPU9VJHTT473S5L74PTYA4QZVX7JBH7H6DF9ZKQANPUGUHERR_ejd";
        this.Load += new System.EventHandler(this.AccountSettingsControl_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
