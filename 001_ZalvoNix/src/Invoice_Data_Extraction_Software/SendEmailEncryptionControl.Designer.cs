using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Invoice_Data_Extraction_Software
{
    partial class SendEmailEncryptionControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox chkEncryptFile;
        private System.Windows.Forms.Panel pnlEncryption;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.RadioButton rdbPassword;
        private System.Windows.Forms.RadioButton rdbAccessRule;
        private System.Windows.Forms.ComboBox cmbPassword;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailEncryptionControl));
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbPassword = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.rdbPassword = new System.Windows.Forms.RadioButton();
            this.rdbAccessRule = new System.Windows.Forms.RadioButton();
            this.chkEncryptFile = new System.Windows.Forms.CheckBox();
            this.pnlEncryption = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlEncryption.SuspendLayout();
            this.SuspendLayout();

            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, ResourceStrings2.Lookup(-734810869));
            this.tableLayoutPanel3.Controls.Add(this.cmbPassword, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtPassword, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.rdbPassword, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.rdbAccessRule, 1, 2);
            this.tableLayoutPanel3.Name = ResourceStrings2.Lookup(-734810869);
            // 
            // cmbPassword
            // 
            this.cmbPassword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPassword.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPassword, ResourceStrings2.Lookup(-734809257));
            this.cmbPassword.Name = ResourceStrings2.Lookup(-734809257);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, ResourceStrings2.Lookup(-734806929));
            this.txtPassword.Name = ResourceStrings2.Lookup(-734806929);
            // 
            // rdbPassword
            // 
            resources.ApplyResources(this.rdbPassword, ResourceStrings2.Lookup(-734810844));
            this.tableLayoutPanel3.SetColumnSpan(this.rdbPassword, 2);
            this.rdbPassword.Name = ResourceStrings2.Lookup(-734810844);
            this.rdbPassword.TabStop = true;
            this.rdbPassword.UseVisualStyleBackColor = true;
            this.rdbPassword.CheckedChanged += new System.EventHandler(this.rdbPassword_CheckedChanged);
            // 
            // rdbAccessRule
            // 
            resources.ApplyResources(this.rdbAccessRule, ResourceStrings2.Lookup(-734810825));
            this.tableLayoutPanel3.SetColumnSpan(this.rdbAccessRule, 2);
            this.rdbAccessRule.Name = ResourceStrings2.Lookup(-734810825);
            this.rdbAccessRule.TabStop = true;
            this.rdbAccessRule.UseVisualStyleBackColor = true;
            this.rdbAccessRule.CheckedChanged += new System.EventHandler(this.rdbAccessRule_CheckedChanged);
            // 
            // chkEncryptFile
            // 
            resources.ApplyResources(this.chkEncryptFile, ResourceStrings2.Lookup(-734810431));
            this.chkEncryptFile.Name = ResourceStrings2.Lookup(-734810431);
            this.chkEncryptFile.UseVisualStyleBackColor = true;
            this.chkEncryptFile.CheckedChanged += new System.EventHandler(this.chkEncryptFile_CheckedChanged);
            // 
            // pnlEncryption
            // 
            resources.ApplyResources(this.pnlEncryption, ResourceStrings2.Lookup(-734805426));
            this.pnlEncryption.Controls.Add(this.chkEncryptFile);
            this.pnlEncryption.Name = ResourceStrings2.Lookup(-734805426);
            // 
            // ResultActionSendEmail
            // 
            resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.pnlEncryption);
            this.Name = ResourceStrings2.Lookup(-734810416);
            this.Load += new System.EventHandler(this.ResultActionSendEmailControl_Load);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.pnlEncryption.ResumeLayout(false);
            this.pnlEncryption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
