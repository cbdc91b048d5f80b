namespace ZalvoNix.UserControls._Profile
{
	partial class ucProfileSplitSettings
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileSplitSettings));
			this.gbMain = new System.Windows.Forms.GroupBox();
			this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.gbSkipPages = new System.Windows.Forms.GroupBox();
			this.vwExcludeByContent = new ZalvoNix.UserControls.ucFilterGroupText();
			this.tpnlLessThanXCharacters = new System.Windows.Forms.TableLayoutPanel();
			this.udLessThanXCharacters = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.chkLessThanXCharacters = new System.Windows.Forms.CheckBox();
			this.tpnlSplitByKeywords = new System.Windows.Forms.TableLayoutPanel();
			this.vwToPage = new ZalvoNix.UserControls.ucFilterGroupText();
			this.vwFromPage = new ZalvoNix.UserControls.ucFilterGroupText();
			this.tpnlSplitByBookmarks = new System.Windows.Forms.TableLayoutPanel();
			this.lblFolderCaption = new System.Windows.Forms.Label();
			this.cbSplittingTypes = new System.Windows.Forms.ComboBox();
			this.tpnlSplitByNumberOfPages = new System.Windows.Forms.TableLayoutPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.udPages = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.tpnlSplitByFileSize = new System.Windows.Forms.TableLayoutPanel();
			this.label10 = new System.Windows.Forms.Label();
			this.udMegabytes = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.gbMain.SuspendLayout();
			this.tpnlMain.SuspendLayout();
			this.gbSkipPages.SuspendLayout();
			this.tpnlLessThanXCharacters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udLessThanXCharacters)).BeginInit();
			this.tpnlSplitByKeywords.SuspendLayout();
			this.tpnlSplitByNumberOfPages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udPages)).BeginInit();
			this.tpnlSplitByFileSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udMegabytes)).BeginInit();
			this.SuspendLayout();
			// 
			// gbMain
			// 
			resources.ApplyResources(this.gbMain, "gbMain");
			this.gbMain.Controls.Add(this.tpnlMain);
			this.gbMain.ForeColor = System.Drawing.Color.Gray;
			this.gbMain.Name = "gbMain";
			this.gbMain.TabStop = false;
			// 
			// tpnlMain
			// 
			resources.ApplyResources(this.tpnlMain, "tpnlMain");
			this.tpnlMain.Controls.Add(this.gbSkipPages, 0, 6);
			this.tpnlMain.Controls.Add(this.tpnlSplitByKeywords, 0, 5);
			this.tpnlMain.Controls.Add(this.tpnlSplitByBookmarks, 0, 4);
			this.tpnlMain.Controls.Add(this.lblFolderCaption, 0, 0);
			this.tpnlMain.Controls.Add(this.cbSplittingTypes, 0, 1);
			this.tpnlMain.Controls.Add(this.tpnlSplitByNumberOfPages, 0, 2);
			this.tpnlMain.Controls.Add(this.tpnlSplitByFileSize, 0, 3);
			this.tpnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tpnlMain.Name = "tpnlMain";
			// 
			// gbSkipPages
			// 
			resources.ApplyResources(this.gbSkipPages, "gbSkipPages");
			this.gbSkipPages.Controls.Add(this.vwExcludeByContent);
			this.gbSkipPages.Controls.Add(this.tpnlLessThanXCharacters);
			this.gbSkipPages.Name = "gbSkipPages";
			this.gbSkipPages.TabStop = false;
			// 
			// vwExcludeByContent
			// 
			resources.ApplyResources(this.vwExcludeByContent, "vwExcludeByContent");
			this.vwExcludeByContent.FilterTextC = "";
			this.vwExcludeByContent.FilterTextDNC = "";
			this.vwExcludeByContent.Name = "vwExcludeByContent";
			this.vwExcludeByContent.OnChange = null;
			// 
			// tpnlLessThanXCharacters
			// 
			resources.ApplyResources(this.tpnlLessThanXCharacters, "tpnlLessThanXCharacters");
			this.tpnlLessThanXCharacters.Controls.Add(this.udLessThanXCharacters, 1, 0);
			this.tpnlLessThanXCharacters.Controls.Add(this.label13, 2, 0);
			this.tpnlLessThanXCharacters.Controls.Add(this.chkLessThanXCharacters, 0, 0);
			this.tpnlLessThanXCharacters.Name = "tpnlLessThanXCharacters";
			// 
			// udLessThanXCharacters
			// 
			resources.ApplyResources(this.udLessThanXCharacters, "udLessThanXCharacters");
			this.udLessThanXCharacters.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.udLessThanXCharacters.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udLessThanXCharacters.Name = "udLessThanXCharacters";
			this.udLessThanXCharacters.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// chkLessThanXCharacters
			// 
			resources.ApplyResources(this.chkLessThanXCharacters, "chkLessThanXCharacters");
			this.chkLessThanXCharacters.Name = "chkLessThanXCharacters";
			this.chkLessThanXCharacters.UseVisualStyleBackColor = true;
			this.chkLessThanXCharacters.CheckedChanged += new System.EventHandler(this.chkLessThanXCharacters_CheckedChanged);
			// 
			// tpnlSplitByKeywords
			// 
			resources.ApplyResources(this.tpnlSplitByKeywords, "tpnlSplitByKeywords");
			this.tpnlSplitByKeywords.Controls.Add(this.vwToPage, 0, 1);
			this.tpnlSplitByKeywords.Controls.Add(this.vwFromPage, 0, 0);
			this.tpnlSplitByKeywords.Name = "tpnlSplitByKeywords";
			// 
			// vwToPage
			// 
			resources.ApplyResources(this.vwToPage, "vwToPage");
			this.vwToPage.FilterTextC = "";
			this.vwToPage.FilterTextDNC = "";
			this.vwToPage.Name = "vwToPage";
			this.vwToPage.OnChange = null;
			// 
			// vwFromPage
			// 
			resources.ApplyResources(this.vwFromPage, "vwFromPage");
			this.vwFromPage.FilterTextC = "";
			this.vwFromPage.FilterTextDNC = "";
			this.vwFromPage.Name = "vwFromPage";
			this.vwFromPage.OnChange = null;
			// 
			// tpnlSplitByBookmarks
			// 
			resources.ApplyResources(this.tpnlSplitByBookmarks, "tpnlSplitByBookmarks");
			this.tpnlSplitByBookmarks.Name = "tpnlSplitByBookmarks";
			// 
			// lblFolderCaption
			// 
			resources.ApplyResources(this.lblFolderCaption, "lblFolderCaption");
			this.lblFolderCaption.Name = "lblFolderCaption";
			// 
			// cbSplittingTypes
			// 
			resources.ApplyResources(this.cbSplittingTypes, "cbSplittingTypes");
			this.cbSplittingTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSplittingTypes.FormattingEnabled = true;
			this.cbSplittingTypes.Name = "cbSplittingTypes";
			this.cbSplittingTypes.SelectedIndexChanged += new System.EventHandler(this.cbSplittingTypes_SelectedIndexChanged);
			// 
			// tpnlSplitByNumberOfPages
			// 
			resources.ApplyResources(this.tpnlSplitByNumberOfPages, "tpnlSplitByNumberOfPages");
			this.tpnlSplitByNumberOfPages.Controls.Add(this.label9, 0, 0);
			this.tpnlSplitByNumberOfPages.Controls.Add(this.udPages, 1, 0);
			this.tpnlSplitByNumberOfPages.Controls.Add(this.label1, 2, 0);
			this.tpnlSplitByNumberOfPages.Name = "tpnlSplitByNumberOfPages";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// udPages
			// 
			resources.ApplyResources(this.udPages, "udPages");
			this.udPages.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.udPages.Name = "udPages";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tpnlSplitByFileSize
			// 
			resources.ApplyResources(this.tpnlSplitByFileSize, "tpnlSplitByFileSize");
			this.tpnlSplitByFileSize.Controls.Add(this.label10, 0, 0);
			this.tpnlSplitByFileSize.Controls.Add(this.udMegabytes, 1, 0);
			this.tpnlSplitByFileSize.Controls.Add(this.label2, 2, 0);
			this.tpnlSplitByFileSize.Name = "tpnlSplitByFileSize";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// udMegabytes
			// 
			resources.ApplyResources(this.udMegabytes, "udMegabytes");
			this.udMegabytes.DecimalPlaces = 2;
			this.udMegabytes.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this.udMegabytes.Name = "udMegabytes";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ucProfileSplitSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gbMain);
			this.Name = "ucProfileSplitSettings";
			this.Load += new System.EventHandler(this.ucProfileSplitSettings_Load);
			this.gbMain.ResumeLayout(false);
			this.gbMain.PerformLayout();
			this.tpnlMain.ResumeLayout(false);
			this.tpnlMain.PerformLayout();
			this.gbSkipPages.ResumeLayout(false);
			this.gbSkipPages.PerformLayout();
			this.tpnlLessThanXCharacters.ResumeLayout(false);
			this.tpnlLessThanXCharacters.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udLessThanXCharacters)).EndInit();
			this.tpnlSplitByKeywords.ResumeLayout(false);
			this.tpnlSplitByNumberOfPages.ResumeLayout(false);
			this.tpnlSplitByNumberOfPages.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udPages)).EndInit();
			this.tpnlSplitByFileSize.ResumeLayout(false);
			this.tpnlSplitByFileSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udMegabytes)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox gbMain;
		private System.Windows.Forms.TableLayoutPanel tpnlMain;
		private System.Windows.Forms.Label lblFolderCaption;
		private System.Windows.Forms.ComboBox cbSplittingTypes;
		private System.Windows.Forms.TableLayoutPanel tpnlSplitByNumberOfPages;
		private System.Windows.Forms.NumericUpDown udPages;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel tpnlSplitByFileSize;
		private System.Windows.Forms.NumericUpDown udMegabytes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tpnlSplitByKeywords;
		private System.Windows.Forms.TableLayoutPanel tpnlSplitByBookmarks;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private ZalvoNix.UserControls.ucFilterGroupText vwFromPage;
		private ZalvoNix.UserControls.ucFilterGroupText vwToPage;
		private System.Windows.Forms.GroupBox gbSkipPages;
		private System.Windows.Forms.TableLayoutPanel tpnlLessThanXCharacters;
		private System.Windows.Forms.NumericUpDown udLessThanXCharacters;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox chkLessThanXCharacters;
		private ZalvoNix.UserControls.ucFilterGroupText vwExcludeByContent;
	}
}
