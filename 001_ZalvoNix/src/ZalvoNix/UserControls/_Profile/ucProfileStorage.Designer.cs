using System;
using System.Windows.Forms;
using ZalvoNix.Classes;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes.Processing;

namespace ZalvoNix.UserControls._Profile
{
	partial class ucProfileStorage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
            if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileStorage));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFileExistsOption = new System.Windows.Forms.Label();
			this.cbFileExistsOptions = new System.Windows.Forms.ComboBox();
			this.tpnlFolder = new System.Windows.Forms.TableLayoutPanel();
			this.tbStorageDirectory = new System.Windows.Forms.TextBox();
			this.btnSelectStorageDirectory = new System.Windows.Forms.Button();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.lblFilename = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.lblSubFolderCaption = new System.Windows.Forms.Label();
			this.lblSubfolders = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFolderCaption = new System.Windows.Forms.Label();
			this.tbStorageSubfolders = new System.Windows.Forms.TextBox();
			this.tbStorageFilename = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPreview = new System.Windows.Forms.Label();
			this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.gbMain = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.tpnlFolder.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.gbMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblFileExistsOption, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.cbFileExistsOptions, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.tpnlFolder, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tbStorageSubfolders, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.tbStorageFilename, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.lblPreview, 0, 7);
			this.tableLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblFileExistsOption
			// 
			resources.ApplyResources(this.lblFileExistsOption, "lblFileExistsOption");
			this.lblFileExistsOption.Name = "lblFileExistsOption";
			// 
			// cbFileExistsOptions
			// 
			this.cbFileExistsOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFileExistsOptions.FormattingEnabled = true;
			resources.ApplyResources(this.cbFileExistsOptions, "cbFileExistsOptions");
			this.cbFileExistsOptions.Name = "cbFileExistsOptions";
			// 
			// tpnlFolder
			// 
			resources.ApplyResources(this.tpnlFolder, "tpnlFolder");
			this.tpnlFolder.Controls.Add(this.tbStorageDirectory, 0, 0);
			this.tpnlFolder.Controls.Add(this.btnSelectStorageDirectory, 1, 0);
			this.tpnlFolder.Name = "tpnlFolder";
			// 
			// tbStorageDirectory
			// 
			resources.ApplyResources(this.tbStorageDirectory, "tbStorageDirectory");
			this.tbStorageDirectory.Name = "tbStorageDirectory";
			this.tbStorageDirectory.TextChanged += new System.EventHandler(this.tbStorageDirectory_TextChanged);
			// 
			// btnSelectStorageDirectory
			// 
			resources.ApplyResources(this.btnSelectStorageDirectory, "btnSelectStorageDirectory");
			this.btnSelectStorageDirectory.Name = "btnSelectStorageDirectory";
			this.btnSelectStorageDirectory.UseVisualStyleBackColor = true;
			this.btnSelectStorageDirectory.Click += new System.EventHandler(this.btnSelectStorageDirectory_Click);
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.lblFilename, 1, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// lblFilename
			// 
			resources.ApplyResources(this.lblFilename, "lblFilename");
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.TabStop = true;
			this.lblFilename.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFilename_LinkClicked);
			this.lblFilename.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblFilename_MouseUp);
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.lblSubFolderCaption, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblSubfolders, 1, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// lblSubFolderCaption
			// 
			resources.ApplyResources(this.lblSubFolderCaption, "lblSubFolderCaption");
			this.lblSubFolderCaption.Name = "lblSubFolderCaption";
			// 
			// lblSubfolders
			// 
			resources.ApplyResources(this.lblSubfolders, "lblSubfolders");
			this.lblSubfolders.Name = "lblSubfolders";
			this.lblSubfolders.TabStop = true;
			this.lblSubfolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSubfolders_LinkClicked);
			this.lblSubfolders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblSubfolders_MouseUp);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.lblFolderCaption, 0, 0);
			this.tableLayoutPanel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// lblFolderCaption
			// 
			resources.ApplyResources(this.lblFolderCaption, "lblFolderCaption");
			this.lblFolderCaption.Name = "lblFolderCaption";
			// 
			// tbStorageSubfolders
			// 
			resources.ApplyResources(this.tbStorageSubfolders, "tbStorageSubfolders");
			this.tbStorageSubfolders.Name = "tbStorageSubfolders";
			this.tbStorageSubfolders.TextChanged += new System.EventHandler(this.tbStorageSubfolders_TextChanged);
			// 
			// tbStorageFilename
			// 
			resources.ApplyResources(this.tbStorageFilename, "tbStorageFilename");
			this.tbStorageFilename.Name = "tbStorageFilename";
			this.tbStorageFilename.TextChanged += new System.EventHandler(this.tbStorageFilename_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblPreview
			// 
			resources.ApplyResources(this.lblPreview, "lblPreview");
			this.lblPreview.ForeColor = System.Drawing.Color.Gray;
			this.lblPreview.Name = "lblPreview";
			// 
			// cmsMain
			// 
			this.cmsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.cmsMain.Name = "cmsMain";
			resources.ApplyResources(this.cmsMain, "cmsMain");
			this.cmsMain.Tag = "PropertyReader. ";
			this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
			// 
			// gbMain
			// 
			resources.ApplyResources(this.gbMain, "gbMain");
			this.gbMain.Controls.Add(this.tableLayoutPanel1);
			this.gbMain.ForeColor = System.Drawing.Color.Gray;
			this.gbMain.Name = "gbMain";
			this.gbMain.TabStop = false;
			// 
			// ucProfileStorage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gbMain);
			this.DoubleBuffered = true;
			this.Name = "ucProfileStorage";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tpnlFolder.ResumeLayout(false);
			this.tpnlFolder.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.gbMain.ResumeLayout(false);
			this.gbMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private TableLayoutPanel tableLayoutPanel1;
		private ComboBox cbFileExistsOptions;
		private Label lblFileExistsOption;
		private TableLayoutPanel tpnlFolder;
		private TextBox tbStorageDirectory;
		private Button btnSelectStorageDirectory;
		private TableLayoutPanel tableLayoutPanel4;
		private Label label3;
		private LinkLabel lblFilename;
		private TableLayoutPanel tableLayoutPanel3;
		private Label lblSubFolderCaption;
		private LinkLabel lblSubfolders;
		private TableLayoutPanel tableLayoutPanel2;
		private Label lblFolderCaption;
		private TextBox tbStorageSubfolders;
		private TextBox tbStorageFilename;
		private ContextMenuStrip cmsMain;
		private GroupBox gbMain;
        private Label label2;
        private Label lblPreview;
    }
}
