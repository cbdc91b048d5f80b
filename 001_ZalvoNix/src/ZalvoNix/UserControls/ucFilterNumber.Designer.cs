namespace ZalvoNix.UserControls
{
    partial class ucFilterNumber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterNumber));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.udValue2 = new System.Windows.Forms.NumericUpDown();
            this.udValue1 = new System.Windows.Forms.NumericUpDown();
            this.cbComparisonType = new System.Windows.Forms.ComboBox();
            this.lblAnd = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.udValue2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.udValue1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbComparisonType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblAnd, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // udValue2
            // 
            resources.ApplyResources(this.udValue2, "udValue2");
            this.udValue2.Name = "udValue2";
            // 
            // udValue1
            // 
            resources.ApplyResources(this.udValue1, "udValue1");
            this.udValue1.Name = "udValue1";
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
            // ucFilterNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.Name = "ucFilterNumber";
            this.gbMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbComparisonType;
        private System.Windows.Forms.NumericUpDown udValue1;
        private System.Windows.Forms.NumericUpDown udValue2;
        private System.Windows.Forms.Label lblAnd;
    }
}
