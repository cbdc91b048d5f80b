namespace ZalvoNix.UserControls._Rule._Verification
{
    partial class ucVerificationCount
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVerificationCount));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbComparisonType = new System.Windows.Forms.ComboBox();
            this.lblAnd = new System.Windows.Forms.Label();
            this.udValue1 = new System.Windows.Forms.NumericUpDown();
            this.udValue2 = new System.Windows.Forms.NumericUpDown();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cbComparisonType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblAnd, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.udValue1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.udValue2, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cbComparisonType
            // 
            resources.ApplyResources(this.cbComparisonType, "cbComparisonType");
            this.cbComparisonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComparisonType.FormattingEnabled = true;
            this.cbComparisonType.Name = "cbComparisonType";
            // 
            // lblAnd
            // 
            resources.ApplyResources(this.lblAnd, "lblAnd");
            this.lblAnd.Name = "lblAnd";
            // 
            // udValue1
            // 
            resources.ApplyResources(this.udValue1, "udValue1");
            this.udValue1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udValue1.Name = "udValue1";
            this.udValue1.ValueChanged += new System.EventHandler(this.udValue1_ValueChanged);
            // 
            // udValue2
            // 
            resources.ApplyResources(this.udValue2, "udValue2");
            this.udValue2.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.udValue2.Name = "udValue2";
            this.udValue2.ValueChanged += new System.EventHandler(this.udValue2_ValueChanged);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // ucVerificationCount
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucVerificationCount";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbComparisonType;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.NumericUpDown udValue1;
        private System.Windows.Forms.NumericUpDown udValue2;
        private System.Windows.Forms.Label lblDescription;
    }
}
