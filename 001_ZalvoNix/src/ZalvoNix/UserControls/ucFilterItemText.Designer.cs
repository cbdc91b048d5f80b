namespace ZalvoNix.UserControls
{
    partial class ucFilterItemText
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterItemText));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.lblFilterDescription = new System.Windows.Forms.Label();
            this.lblOp = new System.Windows.Forms.LinkLabel();
            this.cmsLogOperators = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.platzhalterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiRegex = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiNumberRange = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiList = new System.Windows.Forms.ToolStripMenuItem();
            this.logischeOperatorenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLogOperatorsAnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLogOperatorsOr = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.cmsLogOperators.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbFilter, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFilterDescription, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblOp, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tbFilter
            // 
            resources.ApplyResources(this.tbFilter, "tbFilter");
            this.tableLayoutPanel1.SetColumnSpan(this.tbFilter, 2);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // lblFilterDescription
            // 
            resources.ApplyResources(this.lblFilterDescription, "lblFilterDescription");
            this.lblFilterDescription.Name = "lblFilterDescription";
            // 
            // lblOp
            // 
            resources.ApplyResources(this.lblOp, "lblOp");
            this.lblOp.Name = "lblOp";
            this.lblOp.TabStop = true;
            this.lblOp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOp_LinkClicked);
            this.lblOp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblOp_MouseUp);
            // 
            // cmsLogOperators
            // 
            this.cmsLogOperators.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsLogOperators.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.platzhalterToolStripMenuItem,
            this.logischeOperatorenToolStripMenuItem});
            this.cmsLogOperators.Name = "cmsExecution";
            resources.ApplyResources(this.cmsLogOperators, "cmsLogOperators");
            this.cmsLogOperators.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLogOperators_Opening);
            // 
            // platzhalterToolStripMenuItem
            // 
            this.platzhalterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiRegex,
            this.tmiNumberRange,
            this.tmiList});
            this.platzhalterToolStripMenuItem.Name = "platzhalterToolStripMenuItem";
            resources.ApplyResources(this.platzhalterToolStripMenuItem, "platzhalterToolStripMenuItem");
            // 
            // tmiRegex
            // 
            this.tmiRegex.Name = "tmiRegex";
            resources.ApplyResources(this.tmiRegex, "tmiRegex");
            this.tmiRegex.Click += new System.EventHandler(this.tmiRegex_Click);
            // 
            // tmiNumberRange
            // 
            this.tmiNumberRange.Name = "tmiNumberRange";
            resources.ApplyResources(this.tmiNumberRange, "tmiNumberRange");
            this.tmiNumberRange.Click += new System.EventHandler(this.tmiNumberRange_Click);
            // 
            // tmiList
            // 
            this.tmiList.Name = "tmiList";
            resources.ApplyResources(this.tmiList, "tmiList");
            // 
            // logischeOperatorenToolStripMenuItem
            // 
            this.logischeOperatorenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiLogOperatorsAnd,
            this.tmiLogOperatorsOr});
            this.logischeOperatorenToolStripMenuItem.Name = "logischeOperatorenToolStripMenuItem";
            resources.ApplyResources(this.logischeOperatorenToolStripMenuItem, "logischeOperatorenToolStripMenuItem");
            // 
            // tmiLogOperatorsAnd
            // 
            this.tmiLogOperatorsAnd.Name = "tmiLogOperatorsAnd";
            resources.ApplyResources(this.tmiLogOperatorsAnd, "tmiLogOperatorsAnd");
            this.tmiLogOperatorsAnd.Click += new System.EventHandler(this.tmiLogOperatorsAnd_Click);
            // 
            // tmiLogOperatorsOr
            // 
            this.tmiLogOperatorsOr.Name = "tmiLogOperatorsOr";
            resources.ApplyResources(this.tmiLogOperatorsOr, "tmiLogOperatorsOr");
            this.tmiLogOperatorsOr.Click += new System.EventHandler(this.tmiLogOperatorsOr_Click);
            // 
            // ucFilterItemText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucFilterItemText";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cmsLogOperators.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblFilterDescription;
        private System.Windows.Forms.ContextMenuStrip cmsLogOperators;
        private System.Windows.Forms.LinkLabel lblOp;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.ToolStripMenuItem platzhalterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logischeOperatorenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsAnd;
        private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsOr;
        private System.Windows.Forms.ToolStripMenuItem tmiRegex;
        private System.Windows.Forms.ToolStripMenuItem tmiNumberRange;
        private System.Windows.Forms.ToolStripMenuItem tmiList;
    }
}
