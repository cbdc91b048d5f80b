using System;

namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleVerificationForNumber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleVerificationForNumber));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbDate = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.udNumberTo = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.chkNumberIsBetween = new System.Windows.Forms.CheckBox();
            this.udNumberFrom = new System.Windows.Forms.NumericUpDown();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.tpnlStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lblValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rtfPreview = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbDate.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberFrom)).BeginInit();
            this.gbStatus.SuspendLayout();
            this.tpnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gbDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbStatus, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gbDate
            // 
            resources.ApplyResources(this.gbDate, "gbDate");
            this.gbDate.Controls.Add(this.tableLayoutPanel2);
            this.gbDate.Name = "gbDate";
            this.gbDate.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.udNumberTo, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkNumberIsBetween, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.udNumberFrom, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // udNumberTo
            // 
            resources.ApplyResources(this.udNumberTo, "udNumberTo");
            this.udNumberTo.DecimalPlaces = 2;
            this.udNumberTo.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.udNumberTo.Minimum = new decimal(new int[] {
            2000000000,
            0,
            0,
            -2147483648});
            this.udNumberTo.Name = "udNumberTo";
            this.udNumberTo.ValueChanged += new System.EventHandler(this.udNumberTo_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkNumberIsBetween
            // 
            resources.ApplyResources(this.chkNumberIsBetween, "chkNumberIsBetween");
            this.chkNumberIsBetween.Name = "chkNumberIsBetween";
            this.chkNumberIsBetween.UseVisualStyleBackColor = true;
            this.chkNumberIsBetween.CheckedChanged += new System.EventHandler(this.chkNumberIsBetween_CheckedChanged);
            // 
            // udNumberFrom
            // 
            resources.ApplyResources(this.udNumberFrom, "udNumberFrom");
            this.udNumberFrom.DecimalPlaces = 2;
            this.udNumberFrom.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.udNumberFrom.Minimum = new decimal(new int[] {
            2000000000,
            0,
            0,
            -2147483648});
            this.udNumberFrom.Name = "udNumberFrom";
            this.udNumberFrom.ValueChanged += new System.EventHandler(this.udNumberFrom_ValueChanged);
            // 
            // gbStatus
            // 
            resources.ApplyResources(this.gbStatus, "gbStatus");
            this.gbStatus.Controls.Add(this.tpnlStatus);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.TabStop = false;
            // 
            // tpnlStatus
            // 
            resources.ApplyResources(this.tpnlStatus, "tpnlStatus");
            this.tpnlStatus.Controls.Add(this.lblValue, 1, 1);
            this.tpnlStatus.Controls.Add(this.label1, 0, 1);
            this.tpnlStatus.Controls.Add(this.rtfPreview, 1, 0);
            this.tpnlStatus.Controls.Add(this.label3, 0, 0);
            this.tpnlStatus.Controls.Add(this.label4, 0, 2);
            this.tpnlStatus.Controls.Add(this.lblStatus, 1, 2);
            this.tpnlStatus.Name = "tpnlStatus";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rtfPreview
            // 
            resources.ApplyResources(this.rtfPreview, "rtfPreview");
            this.rtfPreview.BackColor = System.Drawing.SystemColors.Window;
            this.rtfPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfPreview.Name = "rtfPreview";
            this.rtfPreview.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // ucRuleVerificationForNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucRuleVerificationForNumber";
            this.Load += new System.EventHandler(this.ucRuleVerification_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbDate.ResumeLayout(false);
            this.gbDate.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberFrom)).EndInit();
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            this.tpnlStatus.ResumeLayout(false);
            this.tpnlStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox gbDate;
        private System.Windows.Forms.GroupBox gbStatus;
        private System.Windows.Forms.TableLayoutPanel tpnlStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.RichTextBox rtfPreview;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkNumberIsBetween;
        private System.Windows.Forms.NumericUpDown udNumberTo;
        private System.Windows.Forms.NumericUpDown udNumberFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblValue;
    }
}
