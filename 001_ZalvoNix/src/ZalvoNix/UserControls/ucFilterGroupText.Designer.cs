namespace ZalvoNix.UserControls
{
    partial class ucFilterGroupText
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterGroupText));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vwDoesNotContain = new ZalvoNix.UserControls.ucFilterItemText();
            this.vwContains = new ZalvoNix.UserControls.ucFilterItemText();
            this.gbMain.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.panel1.Controls.Add(this.vwDoesNotContain);
            this.panel1.Controls.Add(this.vwContains);
            this.panel1.Name = "panel1";
            // 
            // vwDoesNotContain
            // 
            resources.ApplyResources(this.vwDoesNotContain, "vwDoesNotContain");
            this.vwDoesNotContain.FilterText = "";
            this.vwDoesNotContain.Name = "vwDoesNotContain";
            // 
            // vwContains
            // 
            resources.ApplyResources(this.vwContains, "vwContains");
            this.vwContains.FilterText = "";
            this.vwContains.Name = "vwContains";
            // 
            // ucFilterGroupText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.DoubleBuffered = true;
            this.Name = "ucFilterGroupText";
            this.Load += new System.EventHandler(this.ucFilterGroupText_Load);
            this.gbMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel panel1;
        private ucFilterItemText vwDoesNotContain;
        private ucFilterItemText vwContains;
    }
}
