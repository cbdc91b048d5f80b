namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfilePrintSettings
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfilePrintSettings));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkUsePrintersDefaultPrintSettings = new System.Windows.Forms.CheckBox();
            this.tpnlScaling = new System.Windows.Forms.TableLayoutPanel();
            this.udMessageScaling = new System.Windows.Forms.NumericUpDown();
            this.lblMessageScaling = new System.Windows.Forms.Label();
            this.chkAutoCenterContent = new System.Windows.Forms.CheckBox();
            this.chkAutoRotatePages = new System.Windows.Forms.CheckBox();
            this.cbPrintSizeModeOptions = new System.Windows.Forms.ComboBox();
            this.lblRangeDetails1 = new System.Windows.Forms.Label();
            this.lblRangeType = new System.Windows.Forms.Label();
            this.btnSetMessagePrintSettings = new System.Windows.Forms.Button();
            this.lblMessagePrinter = new System.Windows.Forms.Label();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.btnPrintRange = new System.Windows.Forms.Button();
            this.lblRangeDetails2 = new System.Windows.Forms.Label();
            this.dlgPrint = new System.Windows.Forms.PrintDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.tpnlScaling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMessageScaling)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkUsePrintersDefaultPrintSettings, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tpnlScaling, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoCenterContent, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoRotatePages, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbPrintSizeModeOptions, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblRangeDetails1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRangeType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSetMessagePrintSettings, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMessagePrinter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPrinterName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPrintRange, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRangeDetails2, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkUsePrintersDefaultPrintSettings
            // 
            resources.ApplyResources(this.chkUsePrintersDefaultPrintSettings, "chkUsePrintersDefaultPrintSettings");
            this.tableLayoutPanel1.SetColumnSpan(this.chkUsePrintersDefaultPrintSettings, 3);
            this.chkUsePrintersDefaultPrintSettings.Name = "chkUsePrintersDefaultPrintSettings";
            this.chkUsePrintersDefaultPrintSettings.UseVisualStyleBackColor = true;
            // 
            // tpnlScaling
            // 
            resources.ApplyResources(this.tpnlScaling, "tpnlScaling");
            this.tpnlScaling.Controls.Add(this.udMessageScaling, 0, 0);
            this.tpnlScaling.Controls.Add(this.lblMessageScaling, 1, 0);
            this.tpnlScaling.Name = "tpnlScaling";
            // 
            // udMessageScaling
            // 
            resources.ApplyResources(this.udMessageScaling, "udMessageScaling");
            this.udMessageScaling.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.udMessageScaling.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udMessageScaling.Name = "udMessageScaling";
            this.udMessageScaling.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblMessageScaling
            // 
            resources.ApplyResources(this.lblMessageScaling, "lblMessageScaling");
            this.lblMessageScaling.Name = "lblMessageScaling";
            // 
            // chkAutoCenterContent
            // 
            resources.ApplyResources(this.chkAutoCenterContent, "chkAutoCenterContent");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAutoCenterContent, 2);
            this.chkAutoCenterContent.Name = "chkAutoCenterContent";
            this.chkAutoCenterContent.UseVisualStyleBackColor = true;
            // 
            // chkAutoRotatePages
            // 
            resources.ApplyResources(this.chkAutoRotatePages, "chkAutoRotatePages");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAutoRotatePages, 2);
            this.chkAutoRotatePages.Name = "chkAutoRotatePages";
            this.chkAutoRotatePages.UseVisualStyleBackColor = true;
            // 
            // cbPrintSizeModeOptions
            // 
            resources.ApplyResources(this.cbPrintSizeModeOptions, "cbPrintSizeModeOptions");
            this.tableLayoutPanel1.SetColumnSpan(this.cbPrintSizeModeOptions, 2);
            this.cbPrintSizeModeOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintSizeModeOptions.DropDownWidth = 241;
            this.cbPrintSizeModeOptions.FormattingEnabled = true;
            this.cbPrintSizeModeOptions.Items.AddRange(new object[] {
            resources.GetString("cbPrintSizeModeOptions.Items")});
            this.cbPrintSizeModeOptions.Name = "cbPrintSizeModeOptions";
            // 
            // lblRangeDetails1
            // 
            resources.ApplyResources(this.lblRangeDetails1, "lblRangeDetails1");
            this.lblRangeDetails1.Name = "lblRangeDetails1";
            // 
            // lblRangeType
            // 
            resources.ApplyResources(this.lblRangeType, "lblRangeType");
            this.lblRangeType.Name = "lblRangeType";
            // 
            // btnSetMessagePrintSettings
            // 
            resources.ApplyResources(this.btnSetMessagePrintSettings, "btnSetMessagePrintSettings");
            this.btnSetMessagePrintSettings.Name = "btnSetMessagePrintSettings";
            this.btnSetMessagePrintSettings.UseVisualStyleBackColor = true;
            this.btnSetMessagePrintSettings.Click += new System.EventHandler(this.btnSetMessagePrintSettings_Click);
            // 
            // lblMessagePrinter
            // 
            resources.ApplyResources(this.lblMessagePrinter, "lblMessagePrinter");
            this.lblMessagePrinter.Name = "lblMessagePrinter";
            // 
            // lblPrinterName
            // 
            resources.ApplyResources(this.lblPrinterName, "lblPrinterName");
            this.lblPrinterName.Name = "lblPrinterName";
            // 
            // btnPrintRange
            // 
            resources.ApplyResources(this.btnPrintRange, "btnPrintRange");
            this.btnPrintRange.Name = "btnPrintRange";
            this.btnPrintRange.UseVisualStyleBackColor = true;
            this.btnPrintRange.Click += new System.EventHandler(this.btnPrintRange_Click);
            // 
            // lblRangeDetails2
            // 
            resources.ApplyResources(this.lblRangeDetails2, "lblRangeDetails2");
            this.lblRangeDetails2.Name = "lblRangeDetails2";
            // 
            // dlgPrint
            // 
            this.dlgPrint.AllowSomePages = true;
            this.dlgPrint.UseEXDialog = true;
            // 
            // ucProfilePrintSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucProfilePrintSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tpnlScaling.ResumeLayout(false);
            this.tpnlScaling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMessageScaling)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnSetMessagePrintSettings;
        private System.Windows.Forms.Label lblMessagePrinter;
        private System.Windows.Forms.Label lblRangeDetails1;
        private System.Windows.Forms.Label lblRangeType;
        private System.Windows.Forms.Label lblPrinterName;
        private System.Windows.Forms.Button btnPrintRange;
        private System.Windows.Forms.PrintDialog dlgPrint;
        private System.Windows.Forms.Label lblRangeDetails2;
        private System.Windows.Forms.TableLayoutPanel tpnlScaling;
        private System.Windows.Forms.NumericUpDown udMessageScaling;
        private System.Windows.Forms.Label lblMessageScaling;
        private System.Windows.Forms.CheckBox chkAutoCenterContent;
        private System.Windows.Forms.CheckBox chkAutoRotatePages;
        private System.Windows.Forms.ComboBox cbPrintSizeModeOptions;
        private System.Windows.Forms.CheckBox chkUsePrintersDefaultPrintSettings;
    }
}
