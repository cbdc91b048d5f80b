namespace ZalvoNix.UserControls
{
	partial class ucVerificationText
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVerificationText));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFilterDescription = new System.Windows.Forms.Label();
			this.lblOp = new System.Windows.Forms.LinkLabel();
			this.tbFilter = new System.Windows.Forms.TextBox();
			this.cmsLogOperators = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tmiLogOperatorsAnd = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiLogOperatorsOr = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.cmsLogOperators.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblFilterDescription, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblOp, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.tbFilter, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
			// tbFilter
			// 
			resources.ApplyResources(this.tbFilter, "tbFilter");
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
			// 
			// cmsLogOperators
			// 
			resources.ApplyResources(this.cmsLogOperators, "cmsLogOperators");
			this.cmsLogOperators.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.cmsLogOperators.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tmiLogOperatorsAnd,
			this.tmiLogOperatorsOr});
			this.cmsLogOperators.Name = "cmsExecution";
			// 
			// tmiLogOperatorsAnd
			// 
			resources.ApplyResources(this.tmiLogOperatorsAnd, "tmiLogOperatorsAnd");
			this.tmiLogOperatorsAnd.Name = "tmiLogOperatorsAnd";
			this.tmiLogOperatorsAnd.Click += new System.EventHandler(this.tmiLogOperatorsAnd_Click);
			// 
			// tmiLogOperatorsOr
			// 
			resources.ApplyResources(this.tmiLogOperatorsOr, "tmiLogOperatorsOr");
			this.tmiLogOperatorsOr.Name = "tmiLogOperatorsOr";
			this.tmiLogOperatorsOr.Click += new System.EventHandler(this.tmiLogOperatorsOr_Click);
			// 
			// ucVerificationText
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Name = "ucVerificationText";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.cmsLogOperators.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblFilterDescription;
		private System.Windows.Forms.ContextMenuStrip cmsLogOperators;
		private System.Windows.Forms.LinkLabel lblOp;
		private System.Windows.Forms.TextBox tbFilter;
		private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsAnd;
		private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsOr;
	}
}
