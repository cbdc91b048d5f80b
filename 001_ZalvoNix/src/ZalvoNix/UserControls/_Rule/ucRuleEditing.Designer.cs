namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleEditing
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleEditing));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.vwEditingTasks = new ZalvoNix.UserControls._Rule._Editing.ucEditingTasks();
            this.scPreview = new System.Windows.Forms.SplitContainer();
            this.gbOriginal = new System.Windows.Forms.GroupBox();
            this.rtfOriginal = new System.Windows.Forms.RichTextBox();
            this.gbCleanedUp = new System.Windows.Forms.GroupBox();
            this.rtfCleanedUp = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPreview)).BeginInit();
            this.scPreview.Panel1.SuspendLayout();
            this.scPreview.Panel2.SuspendLayout();
            this.scPreview.SuspendLayout();
            this.gbOriginal.SuspendLayout();
            this.gbCleanedUp.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.vwEditingTasks, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.scPreview, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // vwEditingTasks
            // 
            resources.ApplyResources(this.vwEditingTasks, "vwEditingTasks");
            this.vwEditingTasks.BackColor = System.Drawing.SystemColors.Window;
            this.vwEditingTasks.Name = "vwEditingTasks";
            this.vwEditingTasks.OnChange = null;
            // 
            // scPreview
            // 
            resources.ApplyResources(this.scPreview, "scPreview");
            this.scPreview.Name = "scPreview";
            // 
            // scPreview.Panel1
            // 
            resources.ApplyResources(this.scPreview.Panel1, "scPreview.Panel1");
            this.scPreview.Panel1.Controls.Add(this.gbOriginal);
            // 
            // scPreview.Panel2
            // 
            resources.ApplyResources(this.scPreview.Panel2, "scPreview.Panel2");
            this.scPreview.Panel2.Controls.Add(this.gbCleanedUp);
            // 
            // gbOriginal
            // 
            resources.ApplyResources(this.gbOriginal, "gbOriginal");
            this.gbOriginal.Controls.Add(this.rtfOriginal);
            this.gbOriginal.Name = "gbOriginal";
            this.gbOriginal.TabStop = false;
            // 
            // rtfOriginal
            // 
            resources.ApplyResources(this.rtfOriginal, "rtfOriginal");
            this.rtfOriginal.BackColor = System.Drawing.SystemColors.Window;
            this.rtfOriginal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfOriginal.Name = "rtfOriginal";
            this.rtfOriginal.ReadOnly = true;
            // 
            // gbCleanedUp
            // 
            resources.ApplyResources(this.gbCleanedUp, "gbCleanedUp");
            this.gbCleanedUp.Controls.Add(this.rtfCleanedUp);
            this.gbCleanedUp.Name = "gbCleanedUp";
            this.gbCleanedUp.TabStop = false;
            // 
            // rtfCleanedUp
            // 
            resources.ApplyResources(this.rtfCleanedUp, "rtfCleanedUp");
            this.rtfCleanedUp.BackColor = System.Drawing.SystemColors.Window;
            this.rtfCleanedUp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCleanedUp.Name = "rtfCleanedUp";
            this.rtfCleanedUp.ReadOnly = true;
            // 
            // ucRuleEditing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucRuleEditing";
            this.Load += new System.EventHandler(this.ucRuleEditing_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.scPreview.Panel1.ResumeLayout(false);
            this.scPreview.Panel1.PerformLayout();
            this.scPreview.Panel2.ResumeLayout(false);
            this.scPreview.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPreview)).EndInit();
            this.scPreview.ResumeLayout(false);
            this.gbOriginal.ResumeLayout(false);
            this.gbCleanedUp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private _Editing.ucEditingTasks vwEditingTasks;
        private System.Windows.Forms.SplitContainer scPreview;
        private System.Windows.Forms.GroupBox gbOriginal;
        private System.Windows.Forms.GroupBox gbCleanedUp;
        private System.Windows.Forms.RichTextBox rtfOriginal;
        private System.Windows.Forms.RichTextBox rtfCleanedUp;
    }
}
