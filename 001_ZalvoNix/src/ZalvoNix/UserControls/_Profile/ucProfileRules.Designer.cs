namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileRules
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileRules));
            this.label15 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vwRuleOverview = new ZalvoNix.UserControls._Rule._Other.ucRuleOverview();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.vwRuleOverview);
            this.panel1.Name = "panel1";
            // 
            // vwRuleOverview
            // 
            resources.ApplyResources(this.vwRuleOverview, "vwRuleOverview");
            this.vwRuleOverview.BackColor = System.Drawing.SystemColors.Window;
            this.vwRuleOverview.Name = "vwRuleOverview";
            this.vwRuleOverview.OnDoubleClicked = null;
            this.vwRuleOverview.OnOpenEditorClicked = null;
            // 
            // ucProfileRules
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label15);
            this.DoubleBuffered = true;
            this.Name = "ucProfileRules";
            this.Load += new System.EventHandler(this.ucProfileData_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private ZalvoNix.UserControls._Rule._Other.ucRuleOverview vwRuleOverview;
    }
}
