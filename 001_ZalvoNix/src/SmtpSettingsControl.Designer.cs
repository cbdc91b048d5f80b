partial class SmtpSettingsControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmtpSettingsControl));
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.titleLabel = new System.Windows.Forms.Label();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.checkRevocationCheckBox = new System.Windows.Forms.CheckBox();
        this.ignoreCertificateErrorsCheckBox = new System.Windows.Forms.CheckBox();
        this.pauseLayout = new System.Windows.Forms.TableLayoutPanel();
        this.pauseSecondsNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.pauseSecondsLabel = new System.Windows.Forms.Label();
        this.pauseCheckBox = new System.Windows.Forms.CheckBox();
        this.encryptionLabel = new System.Windows.Forms.Label();
        this.senderAddressTextBox = new System.Windows.Forms.TextBox();
        this.sendTestButton = new System.Windows.Forms.Button();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.suffixBox = new System.Windows.Forms.TextBox();
        this.userNameLabel = new System.Windows.Forms.Label();
        this.portLabel = new System.Windows.Forms.Label();
        this.hostLabel = new System.Windows.Forms.Label();
        this.hostTextBox = new System.Windows.Forms.TextBox();
        this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.passwordBox = new System.Windows.Forms.TextBox();
        this.senderNameLabel = new System.Windows.Forms.Label();
        this.senderAddressLabel = new System.Windows.Forms.Label();
        this.senderNameTextBox = new System.Windows.Forms.TextBox();
        this.encryptionComboBox = new System.Windows.Forms.ComboBox();
        this.smimeSettingsPanel = new SmimeSettingsPanel();
        this.mainLayout.SuspendLayout();
        this.pauseLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pauseSecondsNumericUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // titleLabel
        // 
        resources.ApplyResources(this.titleLabel, "titleLabel");
        this.titleLabel.Name = "titleLabel";
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "mainLayout");
        this.mainLayout.Controls.Add(this.titleLabel, 0, 0);
        this.mainLayout.Controls.Add(this.checkRevocationCheckBox, 0, 18);
        this.mainLayout.Controls.Add(this.ignoreCertificateErrorsCheckBox, 0, 19);
        this.mainLayout.Controls.Add(this.pauseLayout, 0, 17);
        this.mainLayout.Controls.Add(this.pauseCheckBox, 0, 16);
        this.mainLayout.Controls.Add(this.encryptionLabel, 0, 5);
        this.mainLayout.Controls.Add(this.senderAddressTextBox, 0, 15);
        this.mainLayout.Controls.Add(this.sendTestButton, 0, 11);
        this.mainLayout.Controls.Add(this.passwordLabel, 0, 9);
        this.mainLayout.Controls.Add(this.suffixBox, 0, 8);
        this.mainLayout.Controls.Add(this.userNameLabel, 0, 7);
        this.mainLayout.Controls.Add(this.portLabel, 0, 3);
        this.mainLayout.Controls.Add(this.hostLabel, 0, 1);
        this.mainLayout.Controls.Add(this.hostTextBox, 0, 2);
        this.mainLayout.Controls.Add(this.portNumericUpDown, 0, 4);
        this.mainLayout.Controls.Add(this.passwordBox, 0, 10);
        this.mainLayout.Controls.Add(this.senderNameLabel, 0, 12);
        this.mainLayout.Controls.Add(this.senderAddressLabel, 0, 14);
        this.mainLayout.Controls.Add(this.senderNameTextBox, 0, 13);
        this.mainLayout.Controls.Add(this.encryptionComboBox, 0, 6);
        this.mainLayout.Controls.Add(this.smimeSettingsPanel, 0, 20);
        this.mainLayout.Name = "mainLayout";
        // 
        // checkRevocationCheckBox
        // 
        resources.ApplyResources(this.checkRevocationCheckBox, "checkRevocationCheckBox");
        this.checkRevocationCheckBox.Name = "checkRevocationCheckBox";
        this.checkRevocationCheckBox.UseVisualStyleBackColor = true;
        // 
        // ignoreCertificateErrorsCheckBox
        // 
        resources.ApplyResources(this.ignoreCertificateErrorsCheckBox, "ignoreCertificateErrorsCheckBox");
        this.ignoreCertificateErrorsCheckBox.Name = "ignoreCertificateErrorsCheckBox";
        this.ignoreCertificateErrorsCheckBox.UseVisualStyleBackColor = true;
        // 
        // pauseLayout
        // 
        resources.ApplyResources(this.pauseLayout, "pauseLayout");
        this.pauseLayout.Controls.Add(this.pauseSecondsNumericUpDown, 0, 0);
        this.pauseLayout.Controls.Add(this.pauseSecondsLabel, 1, 0);
        this.pauseLayout.Name = "pauseLayout";
        // 
        // pauseSecondsNumericUpDown
        // 
        resources.ApplyResources(this.pauseSecondsNumericUpDown, "pauseSecondsNumericUpDown");
        this.pauseSecondsNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.pauseSecondsNumericUpDown.Name = "pauseSecondsNumericUpDown";
        this.pauseSecondsNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // pauseSecondsLabel
        // 
        resources.ApplyResources(this.pauseSecondsLabel, "pauseSecondsLabel");
        this.pauseSecondsLabel.Name = "pauseSecondsLabel";
        // 
        // pauseCheckBox
        // 
        resources.ApplyResources(this.pauseCheckBox, "pauseCheckBox");
        this.pauseCheckBox.Name = "pauseCheckBox";
        this.pauseCheckBox.UseVisualStyleBackColor = true;
        this.pauseCheckBox.CheckedChanged += new System.EventHandler(this.pauseCheckBox_CheckedChanged);
        // 
        // encryptionLabel
        // 
        resources.ApplyResources(this.encryptionLabel, "encryptionLabel");
        this.encryptionLabel.Name = "encryptionLabel";
        // 
        // senderAddressTextBox
        // 
        resources.ApplyResources(this.senderAddressTextBox, "senderAddressTextBox");
        this.senderAddressTextBox.Name = "senderAddressTextBox";
        // 
        // sendTestButton
        // 
        resources.ApplyResources(this.sendTestButton, "sendTestButton");
        this.sendTestButton.Name = "sendTestButton";
        this.sendTestButton.UseVisualStyleBackColor = true;
        this.sendTestButton.Click += new System.EventHandler(this.sendTestButton_Click);
        // 
        // passwordLabel
        // 
        resources.ApplyResources(this.passwordLabel, "passwordLabel");
        this.passwordLabel.Name = "passwordLabel";
        // 
        // suffixBox
        // 
        resources.ApplyResources(this.suffixBox, "suffixBox");
        this.suffixBox.Name = "suffixBox";
        // 
        // userNameLabel
        // 
        resources.ApplyResources(this.userNameLabel, "userNameLabel");
        this.userNameLabel.Name = "userNameLabel";
        // 
        // portLabel
        // 
        resources.ApplyResources(this.portLabel, "portLabel");
        this.portLabel.Name = "portLabel";
        // 
        // hostLabel
        // 
        resources.ApplyResources(this.hostLabel, "hostLabel");
        this.hostLabel.Name = "hostLabel";
        // 
        // hostTextBox
        // 
        resources.ApplyResources(this.hostTextBox, "hostTextBox");
        this.hostTextBox.Name = "hostTextBox";
        // 
        // portNumericUpDown
        // 
        resources.ApplyResources(this.portNumericUpDown, "portNumericUpDown");
        this.portNumericUpDown.Maximum = new decimal(new int[] { 65565, 0, 0, 0 });
        this.portNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.portNumericUpDown.Name = "portNumericUpDown";
        this.portNumericUpDown.Value = new decimal(new int[] { 25, 0, 0, 0 });
        // 
        // passwordBox
        // 
        resources.ApplyResources(this.passwordBox, "passwordBox");
        this.passwordBox.Name = "passwordBox";
        // 
        // senderNameLabel
        // 
        resources.ApplyResources(this.senderNameLabel, "senderNameLabel");
        this.senderNameLabel.Name = "senderNameLabel";
        // 
        // senderAddressLabel
        // 
        resources.ApplyResources(this.senderAddressLabel, "senderAddressLabel");
        this.senderAddressLabel.Name = "senderAddressLabel";
        // 
        // senderNameTextBox
        // 
        resources.ApplyResources(this.senderNameTextBox, "senderNameTextBox");
        this.senderNameTextBox.Name = "senderNameTextBox";
        // 
        // encryptionComboBox
        // 
        this.encryptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.encryptionComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.encryptionComboBox, "encryptionComboBox");
        this.encryptionComboBox.Name = "encryptionComboBox";
        // 
        // smimeSettingsPanel
        // 
        this.smimeSettingsPanel.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.smimeSettingsPanel, "smimeSettingsPanel");
        this.smimeSettingsPanel.Name = "smimeSettingsPanel";
        // 
        // SmtpSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = "SmtpSettingsControl";
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.pauseLayout.ResumeLayout(false);
        this.pauseLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pauseSecondsNumericUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Button sendTestButton;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox suffixBox;
    private System.Windows.Forms.Label userNameLabel;
    private System.Windows.Forms.Label portLabel;
    private System.Windows.Forms.Label hostLabel;
    private System.Windows.Forms.TextBox hostTextBox;
    private System.Windows.Forms.NumericUpDown portNumericUpDown;
    private System.Windows.Forms.TextBox passwordBox;
    private System.Windows.Forms.TextBox senderAddressTextBox;
    private System.Windows.Forms.Label senderNameLabel;
    private System.Windows.Forms.Label senderAddressLabel;
    private System.Windows.Forms.TextBox senderNameTextBox;
    private System.Windows.Forms.CheckBox pauseCheckBox;
    private System.Windows.Forms.TableLayoutPanel pauseLayout;
    private System.Windows.Forms.NumericUpDown pauseSecondsNumericUpDown;
    private System.Windows.Forms.Label pauseSecondsLabel;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.Label encryptionLabel;
    private System.Windows.Forms.ComboBox encryptionComboBox;
    private System.Windows.Forms.CheckBox checkRevocationCheckBox;
    private System.Windows.Forms.CheckBox ignoreCertificateErrorsCheckBox;
    private SmimeSettingsPanel smimeSettingsPanel;
}
