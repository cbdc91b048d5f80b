namespace ZalvoNix.UserControls.ProgramOptions
{
    partial class ucProgramOptionsExchangeSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsExchangeSettings));
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.tbEmailAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rbtnUseCredentials = new System.Windows.Forms.RadioButton();
            this.btnCheckConnection = new System.Windows.Forms.Button();
            this.rbtnUseDefaultCredentials = new System.Windows.Forms.RadioButton();
            this.tpnlCredentials = new System.Windows.Forms.TableLayoutPanel();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.udTimeout = new System.Windows.Forms.NumericUpDown();
            this.tpnlMain.SuspendLayout();
            this.tpnlCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.label8, 0, 0);
            this.tpnlMain.Controls.Add(this.tbEmailAddress, 0, 5);
            this.tpnlMain.Controls.Add(this.label3, 0, 4);
            this.tpnlMain.Controls.Add(this.rbtnUseCredentials, 0, 2);
            this.tpnlMain.Controls.Add(this.btnCheckConnection, 0, 6);
            this.tpnlMain.Controls.Add(this.rbtnUseDefaultCredentials, 0, 1);
            this.tpnlMain.Controls.Add(this.tpnlCredentials, 0, 3);
            this.tpnlMain.Controls.Add(this.label1, 0, 7);
            this.tpnlMain.Controls.Add(this.udTimeout, 0, 8);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbEmailAddress
            // 
            resources.ApplyResources(this.tbEmailAddress, "tbEmailAddress");
            this.tbEmailAddress.Name = "tbEmailAddress";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // rbtnUseCredentials
            // 
            resources.ApplyResources(this.rbtnUseCredentials, "rbtnUseCredentials");
            this.rbtnUseCredentials.Name = "rbtnUseCredentials";
            this.rbtnUseCredentials.TabStop = true;
            this.rbtnUseCredentials.UseVisualStyleBackColor = true;
            this.rbtnUseCredentials.CheckedChanged += new System.EventHandler(this.rbtnUseCredentials_CheckedChanged);
            // 
            // btnCheckConnection
            // 
            resources.ApplyResources(this.btnCheckConnection, "btnCheckConnection");
            this.btnCheckConnection.Name = "btnCheckConnection";
            this.btnCheckConnection.UseVisualStyleBackColor = true;
            this.btnCheckConnection.Click += new System.EventHandler(this.btnCheckConnection_Click);
            // 
            // rbtnUseDefaultCredentials
            // 
            resources.ApplyResources(this.rbtnUseDefaultCredentials, "rbtnUseDefaultCredentials");
            this.rbtnUseDefaultCredentials.Name = "rbtnUseDefaultCredentials";
            this.rbtnUseDefaultCredentials.TabStop = true;
            this.rbtnUseDefaultCredentials.UseVisualStyleBackColor = true;
            // 
            // tpnlCredentials
            // 
            resources.ApplyResources(this.tpnlCredentials, "tpnlCredentials");
            this.tpnlCredentials.Controls.Add(this.tbDomain, 0, 5);
            this.tpnlCredentials.Controls.Add(this.tbPassword, 0, 3);
            this.tpnlCredentials.Controls.Add(this.tbUserName, 0, 1);
            this.tpnlCredentials.Controls.Add(this.label4, 0, 0);
            this.tpnlCredentials.Controls.Add(this.label5, 0, 2);
            this.tpnlCredentials.Controls.Add(this.label2, 0, 4);
            this.tpnlCredentials.Name = "tpnlCredentials";
            // 
            // tbDomain
            // 
            resources.ApplyResources(this.tbDomain, "tbDomain");
            this.tbDomain.Name = "tbDomain";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            // udTimeout
            // 
            resources.ApplyResources(this.udTimeout, "udTimeout");
            this.udTimeout.Maximum = new decimal(new int[] {
            65565,
            0,
            0,
            0});
            this.udTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udTimeout.Name = "udTimeout";
            this.udTimeout.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // ucProgramOptionsExchangeSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Name = "ucProgramOptionsExchangeSettings";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlCredentials.ResumeLayout(false);
            this.tpnlCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.Button btnCheckConnection;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbtnUseCredentials;
        private System.Windows.Forms.RadioButton rbtnUseDefaultCredentials;
        private System.Windows.Forms.TableLayoutPanel tpnlCredentials;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown udTimeout;
        private System.Windows.Forms.TextBox tbDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbEmailAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
    }
}
