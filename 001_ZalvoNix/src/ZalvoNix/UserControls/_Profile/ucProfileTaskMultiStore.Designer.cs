namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileTaskMultiStore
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
            this.lblTaskType = new System.Windows.Forms.Label();
            this.tcTasks = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.vwTaskStore1 = new ucProfileTaskStore();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.vwTaskStore2 = new ucProfileTaskStore();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.vwTaskStore3 = new ucProfileTaskStore();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.tcTasks.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTaskType
            // 
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblTaskType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTaskType.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold);
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTaskType.Location = new System.Drawing.Point(0, 0);
            this.lblTaskType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lblTaskType.Name = "lblTaskType";
            this.lblTaskType.Size = new System.Drawing.Size(631, 27);
            this.lblTaskType.TabIndex = 37;
            this.lblTaskType.Text = "Aufgabentyp";
            this.lblTaskType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tcTasks
            // 
            this.tcTasks.Controls.Add(this.tabPage1);
            this.tcTasks.Controls.Add(this.tabPage2);
            this.tcTasks.Controls.Add(this.tabPage3);
            this.tcTasks.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcTasks.Location = new System.Drawing.Point(0, 37);
            this.tcTasks.Name = "tcTasks";
            this.tcTasks.SelectedIndex = 0;
            this.tcTasks.Size = new System.Drawing.Size(631, 840);
            this.tcTasks.TabIndex = 38;
            this.tcTasks.SelectedIndexChanged += new System.EventHandler(this.tcTasks_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vwTaskStore1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(623, 812);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // vwTaskStore1
            // 
            this.vwTaskStore1.AutoSize = true;
            this.vwTaskStore1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwTaskStore1.BackColor = System.Drawing.SystemColors.Window;
            this.vwTaskStore1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwTaskStore1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwTaskStore1.Location = new System.Drawing.Point(3, 3);
            this.vwTaskStore1.Name = "vwTaskStore1";
            this.vwTaskStore1.OnActiveChanged = null;
            this.vwTaskStore1.OnDimensionsChanged = null;
            this.vwTaskStore1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.vwTaskStore1.Size = new System.Drawing.Size(617, 806);
            this.vwTaskStore1.TabIndex = 0;
            this.vwTaskStore1.TaskIndex = 0;
            this.vwTaskStore1.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.vwTaskStore2);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(623, 812);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // vwTaskStore2
            // 
            this.vwTaskStore2.AutoSize = true;
            this.vwTaskStore2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwTaskStore2.BackColor = System.Drawing.SystemColors.Window;
            this.vwTaskStore2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwTaskStore2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwTaskStore2.Location = new System.Drawing.Point(3, 3);
            this.vwTaskStore2.Name = "vwTaskStore2";
            this.vwTaskStore2.OnActiveChanged = null;
            this.vwTaskStore2.OnDimensionsChanged = null;
            this.vwTaskStore2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.vwTaskStore2.Size = new System.Drawing.Size(617, 806);
            this.vwTaskStore2.TabIndex = 1;
            this.vwTaskStore2.TaskIndex = 0;
            this.vwTaskStore2.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.vwTaskStore3);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(623, 812);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // vwTaskStore3
            // 
            this.vwTaskStore3.AutoSize = true;
            this.vwTaskStore3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwTaskStore3.BackColor = System.Drawing.SystemColors.Window;
            this.vwTaskStore3.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwTaskStore3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwTaskStore3.Location = new System.Drawing.Point(3, 3);
            this.vwTaskStore3.Name = "vwTaskStore3";
            this.vwTaskStore3.OnActiveChanged = null;
            this.vwTaskStore3.OnDimensionsChanged = null;
            this.vwTaskStore3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.vwTaskStore3.Size = new System.Drawing.Size(617, 806);
            this.vwTaskStore3.TabIndex = 1;
            this.vwTaskStore3.TaskIndex = 0;
            this.vwTaskStore3.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // pnlLine
            // 
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine.Location = new System.Drawing.Point(0, 27);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(631, 10);
            this.pnlLine.TabIndex = 2;
            // 
            // ucProfileTaskMultiStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tcTasks);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.lblTaskType);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucProfileTaskMultiStore";
            this.Size = new System.Drawing.Size(631, 887);
            this.Load += new System.EventHandler(this.ucProfileTaskMultiStore_Load);
            this.VisibleChanged += new System.EventHandler(this.ucProfileTaskMultiStore_VisibleChanged);
            this.tcTasks.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTaskType;
        private System.Windows.Forms.TabControl tcTasks;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private ucProfileTaskStore vwTaskStore1;
        private System.Windows.Forms.TabPage tabPage3;
        private ucProfileTaskStore vwTaskStore2;
        private ucProfileTaskStore vwTaskStore3;
        private System.Windows.Forms.Panel pnlLine;
    }
}
