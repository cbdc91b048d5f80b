namespace ZalvoNix.UserControls.ProgramOptions
{
    partial class ucProgramOptionsNotifications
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsNotifications));
            this.label15 = new System.Windows.Forms.Label();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlCustom = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableSSL = new System.Windows.Forms.CheckBox();
            this.btnCheckConnection = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.udPort = new System.Windows.Forms.NumericUpDown();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.rbtnOutlook = new System.Windows.Forms.RadioButton();
            this.rbtnSMTP = new System.Windows.Forms.RadioButton();
            this.tpnlMain.SuspendLayout();
            this.tpnlCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.tpnlCustom, 0, 2);
            this.tpnlMain.Controls.Add(this.rbtnOutlook, 0, 0);
            this.tpnlMain.Controls.Add(this.rbtnSMTP, 0, 1);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // tpnlCustom
            // 
            resources.ApplyResources(this.tpnlCustom, "tpnlCustom");
            this.tpnlCustom.Controls.Add(this.chkEnableSSL, 0, 4);
            this.tpnlCustom.Controls.Add(this.btnCheckConnection, 0, 9);
            this.tpnlCustom.Controls.Add(this.label5, 0, 7);
            this.tpnlCustom.Controls.Add(this.tbUserName, 0, 6);
            this.tpnlCustom.Controls.Add(this.label4, 0, 5);
            this.tpnlCustom.Controls.Add(this.label2, 0, 2);
            this.tpnlCustom.Controls.Add(this.label1, 0, 0);
            this.tpnlCustom.Controls.Add(this.tbHost, 0, 1);
            this.tpnlCustom.Controls.Add(this.udPort, 0, 3);
            this.tpnlCustom.Controls.Add(this.tbPassword, 0, 8);
            this.tpnlCustom.Name = "tpnlCustom";
            // 
            // chkEnableSSL
            // 
            resources.ApplyResources(this.chkEnableSSL, "chkEnableSSL");
            this.chkEnableSSL.Name = "chkEnableSSL";
            this.chkEnableSSL.UseVisualStyleBackColor = true;
            // 
            // btnCheckConnection
            // 
            resources.ApplyResources(this.btnCheckConnection, "btnCheckConnection");
            this.btnCheckConnection.Name = "btnCheckConnection";
            this.btnCheckConnection.UseVisualStyleBackColor = true;
            this.btnCheckConnection.Click += new System.EventHandler(this.btnCheckConnection_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbUserName
            // 
            resources.ApplyResources(this.tbUserName, "tbUserName");
            this.tbUserName.Name = "tbUserName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbHost
            // 
            resources.ApplyResources(this.tbHost, "tbHost");
            this.tbHost.Name = "tbHost";
            // 
            // udPort
            // 
            resources.ApplyResources(this.udPort, "udPort");
            this.udPort.Maximum = new decimal(new int[] { 65565, 0, 0, 0 });
            this.udPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPort.Name = "udPort";
            this.udPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // rbtnOutlook
            // 
            resources.ApplyResources(this.rbtnOutlook, "rbtnOutlook");
            this.rbtnOutlook.Name = "rbtnOutlook";
            this.rbtnOutlook.TabStop = true;
            this.rbtnOutlook.UseVisualStyleBackColor = true;
            this.rbtnOutlook.CheckedChanged += new System.EventHandler(this.rbtnOutlook_CheckedChanged);
            // 
            // rbtnSMTP
            // 
            resources.ApplyResources(this.rbtnSMTP, "rbtnSMTP");
            this.rbtnSMTP.Name = "rbtnSMTP";
            this.rbtnSMTP.TabStop = true;
            this.rbtnSMTP.UseVisualStyleBackColor = true;
            this.rbtnSMTP.CheckedChanged += new System.EventHandler(this.rbtnSMTP_CheckedChanged);
            // 
            // ucProgramOptionsNotifications
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Controls.Add(this.label15);
            this.Name = "ucProgramOptionsNotifications";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlCustom.ResumeLayout(false);
            this.tpnlCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlCustom;
        private System.Windows.Forms.CheckBox chkEnableSSL;
        private System.Windows.Forms.Button btnCheckConnection;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.NumericUpDown udPort;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.RadioButton rbtnOutlook;
        private System.Windows.Forms.RadioButton rbtnSMTP;
    }
}
