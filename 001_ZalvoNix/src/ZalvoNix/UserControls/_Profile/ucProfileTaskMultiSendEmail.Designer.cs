namespace ZalvoNix.UserControls._Profile
{
	partial class ucProfileTaskMultiSendEmail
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
            this.tcTasks = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.vwTaskSendEmail1 = new ZalvoNix.UserControls._Profile.ucProfileTaskSendEmail();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.vwTaskSendEmail2 = new ZalvoNix.UserControls._Profile.ucProfileTaskSendEmail();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.vwTaskSendEmail3 = new ZalvoNix.UserControls._Profile.ucProfileTaskSendEmail();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.tcTasks.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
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
            this.tcTasks.Size = new System.Drawing.Size(737, 689);
            this.tcTasks.TabIndex = 41;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vwTaskSendEmail1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(729, 661);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // vwTaskSendEmail1
            // 
            this.vwTaskSendEmail1.AutoSize = true;
            this.vwTaskSendEmail1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwTaskSendEmail1.BackColor = System.Drawing.SystemColors.Window;
            this.vwTaskSendEmail1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwTaskSendEmail1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwTaskSendEmail1.Location = new System.Drawing.Point(3, 3);
            this.vwTaskSendEmail1.Name = "vwTaskSendEmail1";
            this.vwTaskSendEmail1.OnActiveChanged = null;
            this.vwTaskSendEmail1.Size = new System.Drawing.Size(723, 705);
            this.vwTaskSendEmail1.TabIndex = 0;
            this.vwTaskSendEmail1.TaskIndex = 0;
            this.vwTaskSendEmail1.TaskType = PDFShared.Classes.TaskSettings.Types.SendEmail;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.vwTaskSendEmail2);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(729, 466);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // vwTaskSendEmail2
            // 
            this.vwTaskSendEmail2.AutoSize = true;
            this.vwTaskSendEmail2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwTaskSendEmail2.BackColor = System.Drawing.SystemColors.Window;
            this.vwTaskSendEmail2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwTaskSendEmail2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwTaskSendEmail2.Location = new System.Drawing.Point(3, 3);
            this.vwTaskSendEmail2.Name = "vwTaskSendEmail2";
            this.vwTaskSendEmail2.OnActiveChanged = null;
            this.vwTaskSendEmail2.Size = new System.Drawing.Size(723, 705);
            this.vwTaskSendEmail2.TabIndex = 1;
            this.vwTaskSendEmail2.TaskIndex = 0;
            this.vwTaskSendEmail2.TaskType = PDFShared.Classes.TaskSettings.Types.SendEmail;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.vwTaskSendEmail3);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(729, 466);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // vwTaskSendEmail3
            // 
            this.vwTaskSendEmail3.AutoSize = true;
            this.vwTaskSendEmail3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwTaskSendEmail3.BackColor = System.Drawing.SystemColors.Window;
            this.vwTaskSendEmail3.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwTaskSendEmail3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwTaskSendEmail3.Location = new System.Drawing.Point(3, 3);
            this.vwTaskSendEmail3.Name = "vwTaskSendEmail3";
            this.vwTaskSendEmail3.OnActiveChanged = null;
            this.vwTaskSendEmail3.Size = new System.Drawing.Size(723, 705);
            this.vwTaskSendEmail3.TabIndex = 1;
            this.vwTaskSendEmail3.TaskIndex = 0;
            this.vwTaskSendEmail3.TaskType = PDFShared.Classes.TaskSettings.Types.SendEmail;
            // 
            // lblTaskType
            // 
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblTaskType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTaskType.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold);
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTaskType.Location = new System.Drawing.Point(0, 0);
            this.lblTaskType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lblTaskType.Name = "lblTaskType";
            this.lblTaskType.Size = new System.Drawing.Size(737, 27);
            this.lblTaskType.TabIndex = 40;
            this.lblTaskType.Text = "Aufgabentyp";
            this.lblTaskType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLine
            // 
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine.Location = new System.Drawing.Point(0, 27);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(737, 10);
            this.pnlLine.TabIndex = 39;
            // 
            // ucProfileTaskMultiSendEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tcTasks);
            this.Controls.Add(this.pnlLine);
            this.Controls.Add(this.lblTaskType);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucProfileTaskMultiSendEmail";
            this.Size = new System.Drawing.Size(737, 776);
            this.Load += new System.EventHandler(this.ucProfileTaskMultiSendEmail_Load);
            this.VisibleChanged += new System.EventHandler(this.ucProfileTaskMultiSendEmail_VisibleChanged);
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

		private System.Windows.Forms.TabControl tcTasks;
		private System.Windows.Forms.TabPage tabPage1;
		private UserControls._Profile.ucProfileTaskSendEmail vwTaskSendEmail1;
		private System.Windows.Forms.TabPage tabPage2;
		private UserControls._Profile.ucProfileTaskSendEmail vwTaskSendEmail2;
		private System.Windows.Forms.TabPage tabPage3;
		private UserControls._Profile.ucProfileTaskSendEmail vwTaskSendEmail3;
		private System.Windows.Forms.Label lblTaskType;
		private System.Windows.Forms.Panel pnlLine;
	}
}
