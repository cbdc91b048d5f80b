namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileFilter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileFilter));
            this.tcFilters = new System.Windows.Forms.TabControl();
            this.tpgFileFilter = new System.Windows.Forms.TabPage();
            this.vwFileFilter = new ucProfileFileFilter();
            this.tpgPDFFilter = new System.Windows.Forms.TabPage();
            this.vwMetadataFilter = new ucProfileMetadataFilter();
            this.tpgResultPreview = new System.Windows.Forms.TabPage();
            this.vwResultPreview = new ucProfileFilterResultPreview();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.tcFilters.SuspendLayout();
            this.tpgFileFilter.SuspendLayout();
            this.tpgPDFFilter.SuspendLayout();
            this.tpgResultPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcFilters
            // 
            this.tcFilters.Controls.Add(this.tpgFileFilter);
            this.tcFilters.Controls.Add(this.tpgPDFFilter);
            this.tcFilters.Controls.Add(this.tpgResultPreview);
            resources.ApplyResources(this.tcFilters, "tcFilters");
            this.tcFilters.Name = "tcFilters";
            this.tcFilters.SelectedIndex = 0;
            this.tcFilters.SelectedIndexChanged += new System.EventHandler(this.tcFilters_SelectedIndexChanged);
            // 
            // tpgFileFilter
            // 
            this.tpgFileFilter.Controls.Add(this.vwFileFilter);
            resources.ApplyResources(this.tpgFileFilter, "tpgFileFilter");
            this.tpgFileFilter.Name = "tpgFileFilter";
            this.tpgFileFilter.UseVisualStyleBackColor = true;
            // 
            // vwFileFilter
            // 
            this.vwFileFilter.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwFileFilter, "vwFileFilter");
            this.vwFileFilter.Name = "vwFileFilter";
            // 
            // tpgPDFFilter
            // 
            this.tpgPDFFilter.Controls.Add(this.vwMetadataFilter);
            resources.ApplyResources(this.tpgPDFFilter, "tpgPDFFilter");
            this.tpgPDFFilter.Name = "tpgPDFFilter";
            this.tpgPDFFilter.UseVisualStyleBackColor = true;
            // 
            // vwMetadataFilter
            // 
            resources.ApplyResources(this.vwMetadataFilter, "vwMetadataFilter");
            this.vwMetadataFilter.BackColor = System.Drawing.SystemColors.Window;
            this.vwMetadataFilter.Name = "vwMetadataFilter";
            // 
            // tpgResultPreview
            // 
            this.tpgResultPreview.Controls.Add(this.vwResultPreview);
            resources.ApplyResources(this.tpgResultPreview, "tpgResultPreview");
            this.tpgResultPreview.Name = "tpgResultPreview";
            this.tpgResultPreview.UseVisualStyleBackColor = true;
            // 
            // vwResultPreview
            // 
            resources.ApplyResources(this.vwResultPreview, "vwResultPreview");
            this.vwResultPreview.BackColor = System.Drawing.SystemColors.Window;
            this.vwResultPreview.Name = "vwResultPreview";
            // 
            // pnlLine
            // 
            resources.ApplyResources(this.pnlLine, "pnlLine");
            this.pnlLine.Name = "pnlLine";
            // 
            // lblTaskType
            // 
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.lblTaskType, "lblTaskType");
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.Name = "lblTaskType";
            // 
            // ucProfileFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcFilters);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.lblTaskType);
            this.DoubleBuffered = true;
            this.Name = "ucProfileFilter";
            this.tcFilters.ResumeLayout(false);
            this.tpgFileFilter.ResumeLayout(false);
            this.tpgPDFFilter.ResumeLayout(false);
            this.tpgPDFFilter.PerformLayout();
            this.tpgResultPreview.ResumeLayout(false);
            this.tpgResultPreview.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tcFilters;
        private System.Windows.Forms.TabPage tpgFileFilter;
        private System.Windows.Forms.TabPage tpgPDFFilter;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Label lblTaskType;
        private ucProfileFileFilter vwFileFilter;
        private ucProfileMetadataFilter vwMetadataFilter;
        private System.Windows.Forms.TabPage tpgResultPreview;
        private ucProfileFilterResultPreview vwResultPreview;
    }
}
