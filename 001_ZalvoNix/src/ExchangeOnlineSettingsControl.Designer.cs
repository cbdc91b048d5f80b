partial class ExchangeOnlineSettingsControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeOnlineSettingsControl));
        this.colorDialog1 = new System.Windows.Forms.ColorDialog();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.numPauseSeconds = new System.Windows.Forms.NumericUpDown();
        this.label4 = new System.Windows.Forms.Label();
        this.chkWaitAfterSend = new System.Windows.Forms.CheckBox();
        this.label3 = new System.Windows.Forms.Label();
        this.txtSenderMailAddress = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.btnTokenRefresh = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.numTimeout = new System.Windows.Forms.NumericUpDown();
        this.label7 = new System.Windows.Forms.Label();
        this.txtSenderRealname = new System.Windows.Forms.TextBox();
        this.btnDeleteToken = new System.Windows.Forms.Button();
        this.label5 = new System.Windows.Forms.Label();
        this.mainLayout.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numPauseSeconds)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, Strings.Get(25356024));
        this.mainLayout.Controls.Add(this.tableLayoutPanel3, 0, 11);
        this.mainLayout.Controls.Add(this.chkWaitAfterSend, 0, 10);
        this.mainLayout.Controls.Add(this.label3, 0, 0);
        this.mainLayout.Controls.Add(this.txtSenderMailAddress, 0, 2);
        this.mainLayout.Controls.Add(this.label1, 0, 1);
        this.mainLayout.Controls.Add(this.btnTokenRefresh, 0, 5);
        this.mainLayout.Controls.Add(this.label2, 0, 8);
        this.mainLayout.Controls.Add(this.numTimeout, 0, 9);
        this.mainLayout.Controls.Add(this.label7, 0, 3);
        this.mainLayout.Controls.Add(this.txtSenderRealname, 0, 4);
        this.mainLayout.Controls.Add(this.btnDeleteToken, 0, 6);
        this.mainLayout.Controls.Add(this.label5, 0, 7);
        this.mainLayout.Name = Strings.Get(25356024);
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(this.tableLayoutPanel3, Strings.Get(25410486));
        this.tableLayoutPanel3.Controls.Add(this.numPauseSeconds, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.label4, 1, 0);
        this.tableLayoutPanel3.Name = Strings.Get(25410486);
        // 
        // numPauseSeconds
        // 
        resources.ApplyResources(this.numPauseSeconds, Strings.Get(25410470));
        this.numPauseSeconds.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numPauseSeconds.Name = Strings.Get(25410470);
        this.numPauseSeconds.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, Strings.Get(25410456));
        this.label4.Name = Strings.Get(25410456);
        // 
        // chkWaitAfterSend
        // 
        resources.ApplyResources(this.chkWaitAfterSend, Strings.Get(25355561));
        this.chkWaitAfterSend.Name = Strings.Get(25355561);
        this.chkWaitAfterSend.UseVisualStyleBackColor = true;
        this.chkWaitAfterSend.CheckedChanged += new System.EventHandler(this.ChkWaitAfterSend_CheckedChanged);
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, Strings.Get(25410443));
        this.label3.Name = Strings.Get(25410443);
        // 
        // txtSenderMailAddress
        // 
        resources.ApplyResources(this.txtSenderMailAddress, Strings.Get(25410558));
        this.txtSenderMailAddress.Name = Strings.Get(25410558);
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, Strings.Get(25356151));
        this.label1.Name = Strings.Get(25356151);
        // 
        // btnTokenRefresh
        // 
        resources.ApplyResources(this.btnTokenRefresh, Strings.Get(25410537));
        this.btnTokenRefresh.Name = Strings.Get(25410537);
        this.btnTokenRefresh.UseVisualStyleBackColor = true;
        this.btnTokenRefresh.Click += new System.EventHandler(this.BtnTokenRefresh_Click);
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, Strings.Get(25356138));
        this.label2.Name = Strings.Get(25356138);
        // 
        // numTimeout
        // 
        resources.ApplyResources(this.numTimeout, Strings.Get(25410512));
        this.numTimeout.Maximum = new decimal(new int[] {
        65565,
        0,
        0,
        0});
        this.numTimeout.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.numTimeout.Name = Strings.Get(25410512);
        this.numTimeout.Value = new decimal(new int[] {
        25,
        0,
        0,
        0});
        // 
        // label7
        // 
        resources.ApplyResources(this.label7, Strings.Get(25356110));
        this.label7.Name = Strings.Get(25356110);
        // 
        // txtSenderRealname
        // 
        resources.ApplyResources(this.txtSenderRealname, Strings.Get(25410496));
        this.txtSenderRealname.Name = Strings.Get(25410496);
        // 
        // btnDeleteToken
        // 
        resources.ApplyResources(this.btnDeleteToken, Strings.Get(25410349));
        this.btnDeleteToken.Name = Strings.Get(25410349);
        this.btnDeleteToken.UseVisualStyleBackColor = true;
        this.btnDeleteToken.Click += new System.EventHandler(this.BtnDeleteToken_Click);
        // 
        // label5
        // 
        resources.ApplyResources(this.label5, Strings.Get(25410325));
        this.label5.Name = Strings.Get(25410325);
        // 
        // ExchangeOnlineSettingsControl
        // 
        resources.ApplyResources(this, Strings.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Name = Strings.Get(25410305);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numPauseSeconds)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ColorDialog colorDialog1;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Button btnTokenRefresh;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown numTimeout;
    private System.Windows.Forms.TextBox txtSenderRealname;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox chkWaitAfterSend;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.NumericUpDown numPauseSeconds;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtSenderMailAddress;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Button btnDeleteToken;
}
