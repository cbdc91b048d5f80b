partial class ExchangeSettingsControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeSettingsControl));
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelPause = new System.Windows.Forms.TableLayoutPanel();
        this.numericUpDownPauseSeconds = new System.Windows.Forms.NumericUpDown();
        this.labelSeconds = new System.Windows.Forms.Label();
        this.checkBoxPauseAfterSending = new System.Windows.Forms.CheckBox();
        this.labelHeader = new System.Windows.Forms.Label();
        this.textBoxEmailAddress = new System.Windows.Forms.TextBox();
        this.labelEmailAddress = new System.Windows.Forms.Label();
        this.radioButtonCustomCredentials = new System.Windows.Forms.RadioButton();
        this.buttonSendTestEmail = new System.Windows.Forms.Button();
        this.radioButtonDefaultCredentials = new System.Windows.Forms.RadioButton();
        this.tableLayoutPanelCredentials = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxDomain = new System.Windows.Forms.TextBox();
        this.textBoxPassword = new System.Windows.Forms.TextBox();
        this.textBoxUserName = new System.Windows.Forms.TextBox();
        this.labelUserName = new System.Windows.Forms.Label();
        this.labelPassword = new System.Windows.Forms.Label();
        this.labelDomain = new System.Windows.Forms.Label();
        this.labelTimeout = new System.Windows.Forms.Label();
        this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelPause.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPauseSeconds)).BeginInit();
        this.tableLayoutPanelCredentials.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, "dje_zE5F7552FFJQQLU2_ejd");
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPause, 0, 10);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxPauseAfterSending, 0, 9);
        this.tableLayoutPanelMain.Controls.Add(this.labelHeader, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.textBoxEmailAddress, 0, 5);
        this.tableLayoutPanelMain.Controls.Add(this.labelEmailAddress, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.radioButtonCustomCredentials, 0, 2);
        this.tableLayoutPanelMain.Controls.Add(this.buttonSendTestEmail, 0, 6);
        this.tableLayoutPanelMain.Controls.Add(this.radioButtonDefaultCredentials, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCredentials, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.labelTimeout, 0, 7);
        this.tableLayoutPanelMain.Controls.Add(this.numericUpDownTimeout, 0, 8);
        this.tableLayoutPanelMain.Name = "dje_zE5F7552FFJQQLU2_ejd";
        // 
        // tableLayoutPanelPause
        // 
        resources.ApplyResources(this.tableLayoutPanelPause, "dje_z8Z2DFCSNG9U8VD2_ejd");
        this.tableLayoutPanelPause.Controls.Add(this.numericUpDownPauseSeconds, 0, 0);
        this.tableLayoutPanelPause.Controls.Add(this.labelSeconds, 1, 0);
        this.tableLayoutPanelPause.Name = "dje_z8Z2DFCSNG9U8VD2_ejd";
        // 
        // numericUpDownPauseSeconds
        // 
        resources.ApplyResources(this.numericUpDownPauseSeconds, "dje_zX37FBGXXD7RGKX2_ejd");
        this.numericUpDownPauseSeconds.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numericUpDownPauseSeconds.Name = "dje_zX37FBGXXD7RGKX2_ejd";
        this.numericUpDownPauseSeconds.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // labelSeconds
        // 
        resources.ApplyResources(this.labelSeconds, "dje_zSH7ZWW58_ejd");
        this.labelSeconds.Name = "dje_zSH7ZWW58_ejd";
        // 
        // checkBoxPauseAfterSending
        // 
        resources.ApplyResources(this.checkBoxPauseAfterSending, "dje_zCY92Y95JT6PGMBZ_ejd");
        this.checkBoxPauseAfterSending.Name = "dje_zCY92Y95JT6PGMBZ_ejd";
        this.checkBoxPauseAfterSending.UseVisualStyleBackColor = true;
        this.checkBoxPauseAfterSending.CheckedChanged += new System.EventHandler(this.checkBoxPauseAfterSending_CheckedChanged);
        // 
        // labelHeader
        // 
        resources.ApplyResources(this.labelHeader, "dje_z9BG82RLG_ejd");
        this.labelHeader.Name = "dje_z9BG82RLG_ejd";
        // 
        // textBoxEmailAddress
        // 
        resources.ApplyResources(this.textBoxEmailAddress, "dje_zUUPPYE3TC3QPGYQ_ejd");
        this.textBoxEmailAddress.Name = "dje_zUUPPYE3TC3QPGYQ_ejd";
        // 
        // labelEmailAddress
        // 
        resources.ApplyResources(this.labelEmailAddress, "dje_zYPM6AMW6_ejd");
        this.labelEmailAddress.Name = "dje_zYPM6AMW6_ejd";
        // 
        // radioButtonCustomCredentials
        // 
        resources.ApplyResources(this.radioButtonCustomCredentials, "dje_zAUNHNMQ3PPDJAKRJ4JT4W_ejd");
        this.radioButtonCustomCredentials.Name = "dje_zAUNHNMQ3PPDJAKRJ4JT4W_ejd";
        this.radioButtonCustomCredentials.TabStop = true;
        this.radioButtonCustomCredentials.UseVisualStyleBackColor = true;
        this.radioButtonCustomCredentials.CheckedChanged += new System.EventHandler(this.radioButtonCustomCredentials_CheckedChanged);
        // 
        // buttonSendTestEmail
        // 
        resources.ApplyResources(this.buttonSendTestEmail, "dje_z87KRB2W9JNJ8YQA_ejd");
        this.buttonSendTestEmail.Name = "dje_z87KRB2W9JNJ8YQA_ejd";
        this.buttonSendTestEmail.UseVisualStyleBackColor = true;
        this.buttonSendTestEmail.Click += new System.EventHandler(this.buttonSendTestEmail_Click);
        // 
        // radioButtonDefaultCredentials
        // 
        resources.ApplyResources(this.radioButtonDefaultCredentials, "dje_zZPNF5JXJCSZZSXEEMBCS3_ejd");
        this.radioButtonDefaultCredentials.Name = "dje_zZPNF5JXJCSZZSXEEMBCS3_ejd";
        this.radioButtonDefaultCredentials.TabStop = true;
        this.radioButtonDefaultCredentials.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelCredentials
        // 
        resources.ApplyResources(this.tableLayoutPanelCredentials, "dje_zM3X79ZRQVH75M2Q_ejd");
        this.tableLayoutPanelCredentials.Controls.Add(this.textBoxDomain, 0, 5);
        this.tableLayoutPanelCredentials.Controls.Add(this.textBoxPassword, 0, 3);
        this.tableLayoutPanelCredentials.Controls.Add(this.textBoxUserName, 0, 1);
        this.tableLayoutPanelCredentials.Controls.Add(this.labelUserName, 0, 0);
        this.tableLayoutPanelCredentials.Controls.Add(this.labelPassword, 0, 2);
        this.tableLayoutPanelCredentials.Controls.Add(this.labelDomain, 0, 4);
        this.tableLayoutPanelCredentials.Name = "dje_zM3X79ZRQVH75M2Q_ejd";
        // 
        // textBoxDomain
        // 
        resources.ApplyResources(this.textBoxDomain, "dje_zCV4UDTMALB7ETQA_ejd");
        this.textBoxDomain.Name = "dje_zCV4UDTMALB7ETQA_ejd";
        // 
        // textBoxPassword
        // 
        resources.ApplyResources(this.textBoxPassword, "dje_zPZTJYSC6R7P3ZRQ_ejd");
        this.textBoxPassword.Name = "dje_zPZTJYSC6R7P3ZRQ_ejd";
        // 
        // textBoxUserName
        // 
        resources.ApplyResources(this.textBoxUserName, "dje_zXZC2GEN8CXHVZ3Z_ejd");
        this.textBoxUserName.Name = "dje_zXZC2GEN8CXHVZ3Z_ejd";
        // 
        // labelUserName
        // 
        resources.ApplyResources(this.labelUserName, "dje_zEYLNAV7H_ejd");
        this.labelUserName.Name = "dje_zEYLNAV7H_ejd";
        // 
        // labelPassword
        // 
        resources.ApplyResources(this.labelPassword, "dje_zQV25YXNP_ejd");
        this.labelPassword.Name = "dje_zQV25YXNP_ejd";
        // 
        // labelDomain
        // 
        resources.ApplyResources(this.labelDomain, "dje_z7EA77LTR_ejd");
        this.labelDomain.Name = "dje_z7EA77LTR_ejd";
        // 
        // labelTimeout
        // 
        resources.ApplyResources(this.labelTimeout, "dje_z83L233Y2_ejd");
        this.labelTimeout.Name = "dje_z83L233Y2_ejd";
        // 
        // numericUpDownTimeout
        // 
        resources.ApplyResources(this.numericUpDownTimeout, "dje_zG4LSZRH7UPAV3BZ_ejd");
        this.numericUpDownTimeout.Maximum = new decimal(new int[] {
        65565,
        0,
        0,
        0});
        this.numericUpDownTimeout.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numericUpDownTimeout.Name = "dje_zG4LSZRH7UPAV3BZ_ejd";
        this.numericUpDownTimeout.Value = new decimal(new int[] {
        25,
        0,
        0,
        0});
        // 
        // ExchangeSettingsControl
        // 
        resources.ApplyResources(this, "dje_zWQY7HHMK4NNB2Z4ADUEYF8FVXY5FFW3USMJDVNBXHA6JWKQ_ejd");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "dje_zWQY7HHMK4NNB2Z4ADUEYF8FVXY5FFW3USMJDVNBXHA6JWKQ_ejd";
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tableLayoutPanelPause.ResumeLayout(false);
        this.tableLayoutPanelPause.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPauseSeconds)).EndInit();
        this.tableLayoutPanelCredentials.ResumeLayout(false);
        this.tableLayoutPanelCredentials.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Button buttonSendTestEmail;
    private System.Windows.Forms.Label labelPassword;
    private System.Windows.Forms.Label labelUserName;
    private System.Windows.Forms.RadioButton radioButtonCustomCredentials;
    private System.Windows.Forms.RadioButton radioButtonDefaultCredentials;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCredentials;
    private System.Windows.Forms.TextBox textBoxUserName;
    private System.Windows.Forms.TextBox textBoxPassword;
    private System.Windows.Forms.Label labelTimeout;
    private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
    private System.Windows.Forms.TextBox textBoxDomain;
    private System.Windows.Forms.Label labelDomain;
    private System.Windows.Forms.TextBox textBoxEmailAddress;
    private System.Windows.Forms.Label labelEmailAddress;
    private System.Windows.Forms.Label labelHeader;
    private System.Windows.Forms.CheckBox checkBoxPauseAfterSending;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPause;
    private System.Windows.Forms.NumericUpDown numericUpDownPauseSeconds;
    private System.Windows.Forms.Label labelSeconds;
}
