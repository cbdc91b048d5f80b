namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileEmailRecipients
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileEmailRecipients));
            this.dlgSelectFiles = new System.Windows.Forms.OpenFileDialog();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblPreview = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.tbBCC = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbCC = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tpnlPlaceholder = new System.Windows.Forms.TableLayoutPanel();
            this.lblPlaceholders = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPlaceholder = new System.Windows.Forms.TextBox();
            this.cbRecipientTypes = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tpnlFixed = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.tpnlCSV = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.udEmailAddressIndex = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPlaceholdersCSV = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPlaceholderCSV = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tbCSVFile = new System.Windows.Forms.TextBox();
            this.btnSelectCSVFile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.udPlaceholderIndex = new System.Windows.Forms.NumericUpDown();
            this.tbCSVDelimiter = new System.Windows.Forms.TextBox();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tpnlMain.SuspendLayout();
            this.tpnlPlaceholder.SuspendLayout();
            this.tpnlFixed.SuspendLayout();
            this.tpnlCSV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udEmailAddressIndex)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPlaceholderIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // dlgSelectFiles
            // 
            resources.ApplyResources(this.dlgSelectFiles, "dlgSelectFiles");
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.lblPreview, 0, 10);
            this.tpnlMain.Controls.Add(this.Label13, 0, 9);
            this.tpnlMain.Controls.Add(this.tbBCC, 0, 8);
            this.tpnlMain.Controls.Add(this.label8, 0, 7);
            this.tpnlMain.Controls.Add(this.tbCC, 0, 6);
            this.tpnlMain.Controls.Add(this.label7, 0, 5);
            this.tpnlMain.Controls.Add(this.tpnlPlaceholder, 0, 3);
            this.tpnlMain.Controls.Add(this.cbRecipientTypes, 0, 1);
            this.tpnlMain.Controls.Add(this.label29, 0, 0);
            this.tpnlMain.Controls.Add(this.tpnlFixed, 0, 2);
            this.tpnlMain.Controls.Add(this.tpnlCSV, 0, 4);
            this.tpnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpnlMain.Name = "tpnlMain";
            // 
            // lblPreview
            // 
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.ForeColor = System.Drawing.Color.DimGray;
            this.lblPreview.Name = "lblPreview";
            // 
            // Label13
            // 
            resources.ApplyResources(this.Label13, "Label13");
            this.Label13.Name = "Label13";
            // 
            // tbBCC
            // 
            resources.ApplyResources(this.tbBCC, "tbBCC");
            this.tpnlMain.SetColumnSpan(this.tbBCC, 2);
            this.tbBCC.Name = "tbBCC";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbCC
            // 
            resources.ApplyResources(this.tbCC, "tbCC");
            this.tpnlMain.SetColumnSpan(this.tbCC, 2);
            this.tbCC.Name = "tbCC";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tpnlPlaceholder
            // 
            resources.ApplyResources(this.tpnlPlaceholder, "tpnlPlaceholder");
            this.tpnlPlaceholder.Controls.Add(this.lblPlaceholders, 1, 0);
            this.tpnlPlaceholder.Controls.Add(this.label2, 0, 0);
            this.tpnlPlaceholder.Controls.Add(this.tbPlaceholder, 0, 1);
            this.tpnlPlaceholder.Name = "tpnlPlaceholder";
            // 
            // lblPlaceholders
            // 
            resources.ApplyResources(this.lblPlaceholders, "lblPlaceholders");
            this.lblPlaceholders.Name = "lblPlaceholders";
            this.lblPlaceholders.TabStop = true;
            this.lblPlaceholders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPlaceholders_LinkClicked);
            this.lblPlaceholders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPlaceholders_MouseUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbPlaceholder
            // 
            resources.ApplyResources(this.tbPlaceholder, "tbPlaceholder");
            this.tpnlPlaceholder.SetColumnSpan(this.tbPlaceholder, 2);
            this.tbPlaceholder.Name = "tbPlaceholder";
            this.tbPlaceholder.TextChanged += new System.EventHandler(this.tbPlaceholder_TextChanged);
            // 
            // cbRecipientTypes
            // 
            resources.ApplyResources(this.cbRecipientTypes, "cbRecipientTypes");
            this.cbRecipientTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRecipientTypes.FormattingEnabled = true;
            this.cbRecipientTypes.Name = "cbRecipientTypes";
            this.cbRecipientTypes.SelectedIndexChanged += new System.EventHandler(this.cbRecipientTypes_SelectedIndexChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // tpnlFixed
            // 
            resources.ApplyResources(this.tpnlFixed, "tpnlFixed");
            this.tpnlFixed.Controls.Add(this.label1, 0, 0);
            this.tpnlFixed.Controls.Add(this.tbAddress, 0, 1);
            this.tpnlFixed.Name = "tpnlFixed";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbAddress
            // 
            resources.ApplyResources(this.tbAddress, "tbAddress");
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.TextChanged += new System.EventHandler(this.tbAddress_TextChanged);
            // 
            // tpnlCSV
            // 
            resources.ApplyResources(this.tpnlCSV, "tpnlCSV");
            this.tpnlCSV.Controls.Add(this.label9, 0, 2);
            this.tpnlCSV.Controls.Add(this.udEmailAddressIndex, 0, 8);
            this.tpnlCSV.Controls.Add(this.label6, 0, 7);
            this.tpnlCSV.Controls.Add(this.tableLayoutPanel2, 0, 4);
            this.tpnlCSV.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tpnlCSV.Controls.Add(this.label3, 0, 0);
            this.tpnlCSV.Controls.Add(this.label4, 0, 5);
            this.tpnlCSV.Controls.Add(this.udPlaceholderIndex, 0, 6);
            this.tpnlCSV.Controls.Add(this.tbCSVDelimiter, 0, 3);
            this.tpnlCSV.Name = "tpnlCSV";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // udEmailAddressIndex
            // 
            resources.ApplyResources(this.udEmailAddressIndex, "udEmailAddressIndex");
            this.udEmailAddressIndex.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udEmailAddressIndex.Name = "udEmailAddressIndex";
            this.udEmailAddressIndex.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.udEmailAddressIndex.ValueChanged += new System.EventHandler(this.udEmailAddressIndex_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblPlaceholdersCSV, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbPlaceholderCSV, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblPlaceholdersCSV
            // 
            resources.ApplyResources(this.lblPlaceholdersCSV, "lblPlaceholdersCSV");
            this.lblPlaceholdersCSV.Name = "lblPlaceholdersCSV";
            this.lblPlaceholdersCSV.TabStop = true;
            this.lblPlaceholdersCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPlaceholdersCSV_LinkClicked);
            this.lblPlaceholdersCSV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPlaceholdersCSV_MouseUp);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbPlaceholderCSV
            // 
            resources.ApplyResources(this.tbPlaceholderCSV, "tbPlaceholderCSV");
            this.tableLayoutPanel2.SetColumnSpan(this.tbPlaceholderCSV, 2);
            this.tbPlaceholderCSV.Name = "tbPlaceholderCSV";
            this.tbPlaceholderCSV.TextChanged += new System.EventHandler(this.tbPlaceholderCSV_TextChanged);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tbCSVFile, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnSelectCSVFile, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tbCSVFile
            // 
            resources.ApplyResources(this.tbCSVFile, "tbCSVFile");
            this.tbCSVFile.Name = "tbCSVFile";
            this.tbCSVFile.TextChanged += new System.EventHandler(this.tbCSVFile_TextChanged);
            // 
            // btnSelectCSVFile
            // 
            resources.ApplyResources(this.btnSelectCSVFile, "btnSelectCSVFile");
            this.btnSelectCSVFile.Name = "btnSelectCSVFile";
            this.btnSelectCSVFile.UseVisualStyleBackColor = true;
            this.btnSelectCSVFile.Click += new System.EventHandler(this.btnSelectCSVFile_Click);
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
            // udPlaceholderIndex
            // 
            resources.ApplyResources(this.udPlaceholderIndex, "udPlaceholderIndex");
            this.udPlaceholderIndex.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPlaceholderIndex.Name = "udPlaceholderIndex";
            this.udPlaceholderIndex.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPlaceholderIndex.ValueChanged += new System.EventHandler(this.udPlaceholderIndex_ValueChanged);
            // 
            // tbCSVDelimiter
            // 
            resources.ApplyResources(this.tbCSVDelimiter, "tbCSVDelimiter");
            this.tbCSVDelimiter.Name = "tbCSVDelimiter";
            this.tbCSVDelimiter.TextChanged += new System.EventHandler(this.tbCSVDelimiter_TextChanged);
            // 
            // cmsMain
            // 
            resources.ApplyResources(this.cmsMain, "cmsMain");
            this.cmsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Tag = "PropertyReader. ";
            // 
            // ucProfileEmailRecipients
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Name = "ucProfileEmailRecipients";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlPlaceholder.ResumeLayout(false);
            this.tpnlPlaceholder.PerformLayout();
            this.tpnlFixed.ResumeLayout(false);
            this.tpnlFixed.PerformLayout();
            this.tpnlCSV.ResumeLayout(false);
            this.tpnlCSV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udEmailAddressIndex)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPlaceholderIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog dlgSelectFiles;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlPlaceholder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPlaceholder;
        private System.Windows.Forms.ComboBox cbRecipientTypes;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TableLayoutPanel tpnlFixed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.LinkLabel lblPlaceholders;
        private System.Windows.Forms.TableLayoutPanel tpnlCSV;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TextBox tbCSVFile;
        private System.Windows.Forms.Button btnSelectCSVFile;
        private System.Windows.Forms.NumericUpDown udEmailAddressIndex;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel lblPlaceholdersCSV;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbPlaceholderCSV;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown udPlaceholderIndex;
        private System.Windows.Forms.TextBox tbBCC;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbCC;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbCSVDelimiter;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.Label Label13;
    }
}
