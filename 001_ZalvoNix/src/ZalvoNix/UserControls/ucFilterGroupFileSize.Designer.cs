namespace ZalvoNix.UserControls
{
    partial class ucFilterGroupFileSize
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterGroupFileSize));
            PDFShared.Classes.FileSizeValue fileSizeValue1 = new PDFShared.Classes.FileSizeValue();
            PDFShared.Classes.FileSizeValue fileSizeValue2 = new PDFShared.Classes.FileSizeValue();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbComparisonType = new System.Windows.Forms.ComboBox();
            this.lblAnd = new System.Windows.Forms.Label();
            this.ucFilterItemSize1 = new ucFilterItemSize();
            this.ucFilterItemSize2 = new ucFilterItemSize();
            this.gbMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cbComparisonType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblAnd, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucFilterItemSize1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucFilterItemSize2, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cbComparisonType
            // 
            this.cbComparisonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComparisonType.FormattingEnabled = true;
            resources.ApplyResources(this.cbComparisonType, "cbComparisonType");
            this.cbComparisonType.Name = "cbComparisonType";
            this.cbComparisonType.SelectedIndexChanged += new System.EventHandler(this.cbComparisonType_SelectedIndexChanged);
            // 
            // lblAnd
            // 
            resources.ApplyResources(this.lblAnd, "lblAnd");
            this.lblAnd.Name = "lblAnd";
            // 
            // ucFilterItemSize1
            // 
            fileSizeValue1.Unit = default(PDFShared.Classes.FileSizeValue.Units);
            fileSizeValue1.Value = 0;
            this.ucFilterItemSize1.FileSizeValue = fileSizeValue1;
            resources.ApplyResources(this.ucFilterItemSize1, "ucFilterItemSize1");
            this.ucFilterItemSize1.Name = "ucFilterItemSize1";
            // 
            // ucFilterItemSize2
            // 
            fileSizeValue2.Unit = default(PDFShared.Classes.FileSizeValue.Units);
            fileSizeValue2.Value = 0;
            this.ucFilterItemSize2.FileSizeValue = fileSizeValue2;
            resources.ApplyResources(this.ucFilterItemSize2, "ucFilterItemSize2");
            this.ucFilterItemSize2.Name = "ucFilterItemSize2";
            // 
            // ucFilterGroupFileSize
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.DoubleBuffered = true;
            this.Name = "ucFilterGroupFileSize";
            this.gbMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbComparisonType;
        private System.Windows.Forms.Label lblAnd;
        private ucFilterItemSize ucFilterItemSize1;
        private ucFilterItemSize ucFilterItemSize2;
    }
}
