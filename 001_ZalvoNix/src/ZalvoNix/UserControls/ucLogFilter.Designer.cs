namespace ZalvoNix.UserControls
{
    partial class ucLogFilter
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
            this.pnlRows = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pnlRows
            // 
            this.pnlRows.AutoSize = true;
            this.pnlRows.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlRows.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRows.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRows.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlRows.Location = new System.Drawing.Point(0, 0);
            this.pnlRows.Name = "pnlRows";
            this.pnlRows.Size = new System.Drawing.Size(940, 0);
            this.pnlRows.TabIndex = 0;
            this.pnlRows.WrapContents = false;
            this.pnlRows.Resize += new System.EventHandler(this.pnlRows_Resize);
            // 
            // ucLogFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlRows);
            this.Name = "ucLogFilter";
            this.Size = new System.Drawing.Size(940, 62);
            this.Load += new System.EventHandler(this.ucLogFilter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlRows;
    }
}
