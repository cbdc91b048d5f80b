namespace ZalvoNix.UserControls._Profile
{
	partial class ucProfileDate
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileDate));
			this.gbMain = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cbModificationDateTypes = new System.Windows.Forms.ComboBox();
			this.chkUpdateModificationDate = new System.Windows.Forms.CheckBox();
			this.cbCreationDateTypes = new System.Windows.Forms.ComboBox();
			this.chkUpdateCreationDate = new System.Windows.Forms.CheckBox();
			this.gbMain.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbMain
			// 
			resources.ApplyResources(this.gbMain, "gbMain");
			this.gbMain.Controls.Add(this.tableLayoutPanel1);
			this.gbMain.ForeColor = System.Drawing.Color.Gray;
			this.gbMain.Name = "gbMain";
			this.gbMain.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.cbModificationDateTypes, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkUpdateModificationDate, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbCreationDateTypes, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.chkUpdateCreationDate, 0, 0);
			this.tableLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// cbModificationDateTypes
			// 
			this.cbModificationDateTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbModificationDateTypes.FormattingEnabled = true;
			resources.ApplyResources(this.cbModificationDateTypes, "cbModificationDateTypes");
			this.cbModificationDateTypes.Name = "cbModificationDateTypes";
			// 
			// chkUpdateModificationDate
			// 
			resources.ApplyResources(this.chkUpdateModificationDate, "chkUpdateModificationDate");
			this.chkUpdateModificationDate.Name = "chkUpdateModificationDate";
			this.chkUpdateModificationDate.UseVisualStyleBackColor = true;
			this.chkUpdateModificationDate.CheckedChanged += new System.EventHandler(this.chkUpdateModificationDate_CheckedChanged);
			// 
			// cbCreationDateTypes
			// 
			this.cbCreationDateTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCreationDateTypes.FormattingEnabled = true;
			resources.ApplyResources(this.cbCreationDateTypes, "cbCreationDateTypes");
			this.cbCreationDateTypes.Name = "cbCreationDateTypes";
			// 
			// chkUpdateCreationDate
			// 
			resources.ApplyResources(this.chkUpdateCreationDate, "chkUpdateCreationDate");
			this.chkUpdateCreationDate.Name = "chkUpdateCreationDate";
			this.chkUpdateCreationDate.UseVisualStyleBackColor = true;
			this.chkUpdateCreationDate.CheckedChanged += new System.EventHandler(this.chkUpdateCreationDate_CheckedChanged);
			// 
			// ucProfileDate
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gbMain);
			this.DoubleBuffered = true;
			this.Name = "ucProfileDate";
			this.gbMain.ResumeLayout(false);
			this.gbMain.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox gbMain;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ComboBox cbCreationDateTypes;
		private System.Windows.Forms.ComboBox cbModificationDateTypes;
		private System.Windows.Forms.CheckBox chkUpdateModificationDate;
		private System.Windows.Forms.CheckBox chkUpdateCreationDate;
	}
}
