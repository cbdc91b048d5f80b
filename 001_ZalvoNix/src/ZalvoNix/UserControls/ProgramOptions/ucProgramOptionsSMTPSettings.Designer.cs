namespace ZalvoNix.UserControls.ProgramOptions
{
    partial class ucProgramOptionsSMTPSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsSMTPSettings));
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.tpnlCustom = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.tbSenderEmailAddress = new System.Windows.Forms.TextBox();
            this.btnCheckConnection = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.udPort = new System.Windows.Forms.NumericUpDown();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbSenderName = new System.Windows.Forms.TextBox();
            this.cbEncryptions = new System.Windows.Forms.ComboBox();
            this.chkPause = new System.Windows.Forms.CheckBox();
            this.tpnlPause = new System.Windows.Forms.TableLayoutPanel();
            this.udPause = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.tpnlMain.SuspendLayout();
            this.tpnlCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPort)).BeginInit();
            this.tpnlPause.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPause)).BeginInit();
            this.SuspendLayout();
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.label8, 0, 0);
            this.tpnlMain.Controls.Add(this.tpnlCustom, 0, 1);
            this.tpnlMain.Controls.Add(this.chkPause, 0, 2);
            this.tpnlMain.Controls.Add(this.tpnlPause, 0, 3);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tpnlCustom
            // 
            resources.ApplyResources(this.tpnlCustom, "tpnlCustom");
            this.tpnlCustom.Controls.Add(this.label9, 0, 4);
            this.tpnlCustom.Controls.Add(this.tbSenderEmailAddress, 0, 14);
            this.tpnlCustom.Controls.Add(this.btnCheckConnection, 0, 10);
            this.tpnlCustom.Controls.Add(this.label5, 0, 8);
            this.tpnlCustom.Controls.Add(this.tbUserName, 0, 7);
            this.tpnlCustom.Controls.Add(this.label4, 0, 6);
            this.tpnlCustom.Controls.Add(this.label2, 0, 2);
            this.tpnlCustom.Controls.Add(this.label1, 0, 0);
            this.tpnlCustom.Controls.Add(this.tbHost, 0, 1);
            this.tpnlCustom.Controls.Add(this.udPort, 0, 3);
            this.tpnlCustom.Controls.Add(this.tbPassword, 0, 9);
            this.tpnlCustom.Controls.Add(this.label3, 0, 11);
            this.tpnlCustom.Controls.Add(this.label6, 0, 13);
            this.tpnlCustom.Controls.Add(this.tbSenderName, 0, 12);
            this.tpnlCustom.Controls.Add(this.cbEncryptions, 0, 5);
            this.tpnlCustom.Name = "tpnlCustom";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tbSenderEmailAddress
            // 
            resources.ApplyResources(this.tbSenderEmailAddress, "tbSenderEmailAddress");
            this.tbSenderEmailAddress.Name = "tbSenderEmailAddress";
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
            this.udPort.Maximum = new decimal(new int[] {
            65565,
            0,
            0,
            0});
            this.udPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udPort.Name = "udPort";
            this.udPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbSenderName
            // 
            resources.ApplyResources(this.tbSenderName, "tbSenderName");
            this.tbSenderName.Name = "tbSenderName";
            // 
            // cbEncryptions
            // 
            resources.ApplyResources(this.cbEncryptions, "cbEncryptions");
            this.cbEncryptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncryptions.FormattingEnabled = true;
            this.cbEncryptions.Name = "cbEncryptions";
            // 
            // chkPause
            // 
            resources.ApplyResources(this.chkPause, "chkPause");
            this.chkPause.Name = "chkPause";
            this.chkPause.UseVisualStyleBackColor = true;
            this.chkPause.CheckedChanged += new System.EventHandler(this.chkPause_CheckedChanged);
            // 
            // tpnlPause
            // 
            resources.ApplyResources(this.tpnlPause, "tpnlPause");
            this.tpnlPause.Controls.Add(this.udPause, 0, 0);
            this.tpnlPause.Controls.Add(this.label7, 1, 0);
            this.tpnlPause.Name = "tpnlPause";
            // 
            // udPause
            // 
            resources.ApplyResources(this.udPause, "udPause");
            this.udPause.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udPause.Name = "udPause";
            this.udPause.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ucProgramOptionsSMTPSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Name = "ucProgramOptionsSMTPSettings";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlCustom.ResumeLayout(false);
            this.tpnlCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPort)).EndInit();
            this.tpnlPause.ResumeLayout(false);
            this.tpnlPause.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPause)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlCustom;
        private System.Windows.Forms.Button btnCheckConnection;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.NumericUpDown udPort;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbSenderEmailAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbSenderName;
        private System.Windows.Forms.CheckBox chkPause;
        private System.Windows.Forms.TableLayoutPanel tpnlPause;
        private System.Windows.Forms.NumericUpDown udPause;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbEncryptions;
    }
}
