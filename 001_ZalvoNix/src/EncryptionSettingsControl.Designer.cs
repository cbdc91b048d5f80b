partial class EncryptionSettingsControl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncryptionSettingsControl));
        optionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        ruleComboBox = new System.Windows.Forms.ComboBox();
        passwordBox = new System.Windows.Forms.TextBox();
        userPasswordRadioButton = new System.Windows.Forms.RadioButton();
        ruleRadioButton = new System.Windows.Forms.RadioButton();
        encryptCheckBox = new System.Windows.Forms.CheckBox();
        encryptPanel = new System.Windows.Forms.Panel();
        optionsTableLayoutPanel.SuspendLayout();
        encryptPanel.SuspendLayout();
        SuspendLayout();
        // 
        // optionsTableLayoutPanel
        // 
        resources.ApplyResources(optionsTableLayoutPanel, EncryptedStrings.Get(25417993));
        optionsTableLayoutPanel.Controls.Add(ruleComboBox, 2, 3);
        optionsTableLayoutPanel.Controls.Add(passwordBox, 2, 1);
        optionsTableLayoutPanel.Controls.Add(userPasswordRadioButton, 1, 0);
        optionsTableLayoutPanel.Controls.Add(ruleRadioButton, 1, 2);
        optionsTableLayoutPanel.Name = EncryptedStrings.Get(25417993);
        // 
        // ruleComboBox
        // 
        ruleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        ruleComboBox.FormattingEnabled = true;
        resources.ApplyResources(ruleComboBox, EncryptedStrings.Get(25403682));
        ruleComboBox.Name = EncryptedStrings.Get(25403682);
        // 
        // passwordBox
        // 
        resources.ApplyResources(passwordBox, EncryptedStrings.Get(25369259));
        passwordBox.Name = EncryptedStrings.Get(25369259);
        // 
        // userPasswordRadioButton
        // 
        resources.ApplyResources(userPasswordRadioButton, EncryptedStrings.Get(25418102));
        optionsTableLayoutPanel.SetColumnSpan(userPasswordRadioButton, 2);
        userPasswordRadioButton.Name = EncryptedStrings.Get(25418102);
        userPasswordRadioButton.TabStop = true;
        userPasswordRadioButton.UseVisualStyleBackColor = true;
        userPasswordRadioButton.CheckedChanged += userPasswordRadioButton_CheckedChanged;
        // 
        // ruleRadioButton
        // 
        resources.ApplyResources(ruleRadioButton, EncryptedStrings.Get(25418085));
        optionsTableLayoutPanel.SetColumnSpan(ruleRadioButton, 2);
        ruleRadioButton.Name = EncryptedStrings.Get(25418085);
        ruleRadioButton.TabStop = true;
        ruleRadioButton.UseVisualStyleBackColor = true;
        ruleRadioButton.CheckedChanged += ruleRadioButton_CheckedChanged;
        // 
        // encryptCheckBox
        // 
        resources.ApplyResources(encryptCheckBox, EncryptedStrings.Get(25418067));
        encryptCheckBox.Name = EncryptedStrings.Get(25418067);
        encryptCheckBox.UseVisualStyleBackColor = true;
        encryptCheckBox.CheckedChanged += encryptCheckBox_CheckedChanged;
        // 
        // encryptPanel
        // 
        resources.ApplyResources(encryptPanel, EncryptedStrings.Get(25410258));
        encryptPanel.Controls.Add(encryptCheckBox);
        encryptPanel.Name = EncryptedStrings.Get(25410258);
        // 
        // EncryptionSettingsControl
        // 
        resources.ApplyResources(this, EncryptedStrings.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(optionsTableLayoutPanel);
        Controls.Add(encryptPanel);
        Name = EncryptedStrings.Get(25418050);
        Load += EncryptionSettingsControl_Load;
        optionsTableLayoutPanel.ResumeLayout(false);
        optionsTableLayoutPanel.PerformLayout();
        encryptPanel.ResumeLayout(false);
        encryptPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel optionsTableLayoutPanel;
    private System.Windows.Forms.ComboBox ruleComboBox;
    private System.Windows.Forms.TextBox passwordBox;
    private System.Windows.Forms.RadioButton userPasswordRadioButton;
    private System.Windows.Forms.RadioButton ruleRadioButton;
    private System.Windows.Forms.CheckBox encryptCheckBox;
    private System.Windows.Forms.Panel encryptPanel;
}
