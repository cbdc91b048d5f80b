namespace ZalvoNix.UserControls
{
	partial class ucPageRangeRestriction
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPageRangeRestriction));
			PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
			PDFShared.Classes._Data.DataIndex dataIndex2 = new PDFShared.Classes._Data.DataIndex();
			PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
			PDFShared.Classes._Data.DataIndex dataIndex4 = new PDFShared.Classes._Data.DataIndex();
			this.tpnlSource = new System.Windows.Forms.TableLayoutPanel();
			this.vwSourceFromPage = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
			this.vwSourceToPage = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
			this.cbPageSources = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.vwSourceTextFilter = new ZalvoNix.UserControls.ucFilterGroupText();
			this.tpnlExclusion = new System.Windows.Forms.TableLayoutPanel();
			this.vwExclusionTextFilter = new ZalvoNix.UserControls.ucFilterGroupText();
			this.vwExclusionToPage = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
			this.vwExclusionFromPage = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
			this.cbPageExclusions = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.tpnlSource.SuspendLayout();
			this.tpnlExclusion.SuspendLayout();
			this.tpnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpnlSource
			// 
			resources.ApplyResources(this.tpnlSource, "tpnlSource");
			this.tpnlSource.Controls.Add(this.vwSourceFromPage, 0, 2);
			this.tpnlSource.Controls.Add(this.vwSourceToPage, 0, 3);
			this.tpnlSource.Controls.Add(this.cbPageSources, 0, 1);
			this.tpnlSource.Controls.Add(this.lblType, 0, 0);
			this.tpnlSource.Controls.Add(this.vwSourceTextFilter, 0, 4);
			this.tpnlSource.Name = "tpnlSource";
			// 
			// vwSourceFromPage
			// 
			resources.ApplyResources(this.vwSourceFromPage, "vwSourceFromPage");
			this.vwSourceFromPage.BackColor = System.Drawing.SystemColors.Window;
			dataIndex1.Number = 1;
			dataIndex1.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
			dataIndex1.UseOccurrence = true;
			this.vwSourceFromPage.Index = dataIndex1;
			this.vwSourceFromPage.LabelText = "von Seite:";
			this.vwSourceFromPage.Name = "vwSourceFromPage";
			this.vwSourceFromPage.OnChange = null;
			// 
			// vwSourceToPage
			// 
			resources.ApplyResources(this.vwSourceToPage, "vwSourceToPage");
			this.vwSourceToPage.BackColor = System.Drawing.SystemColors.Window;
			dataIndex2.Number = 1;
			dataIndex2.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
			dataIndex2.UseOccurrence = true;
			this.vwSourceToPage.Index = dataIndex2;
			this.vwSourceToPage.LabelText = "bis Seite:";
			this.vwSourceToPage.Name = "vwSourceToPage";
			this.vwSourceToPage.OnChange = null;
			// 
			// cbPageSources
			// 
			resources.ApplyResources(this.cbPageSources, "cbPageSources");
			this.cbPageSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPageSources.FormattingEnabled = true;
			this.cbPageSources.Name = "cbPageSources";
			this.cbPageSources.SelectedIndexChanged += new System.EventHandler(this.cbPageSources_SelectedIndexChanged);
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			// 
			// vwSourceTextFilter
			// 
			resources.ApplyResources(this.vwSourceTextFilter, "vwSourceTextFilter");
			this.vwSourceTextFilter.FilterTextC = "";
			this.vwSourceTextFilter.FilterTextDNC = "";
			this.vwSourceTextFilter.Name = "vwSourceTextFilter";
			this.vwSourceTextFilter.OnChange = null;
			// 
			// tpnlExclusion
			// 
			resources.ApplyResources(this.tpnlExclusion, "tpnlExclusion");
			this.tpnlExclusion.Controls.Add(this.vwExclusionTextFilter, 0, 4);
			this.tpnlExclusion.Controls.Add(this.vwExclusionToPage, 0, 3);
			this.tpnlExclusion.Controls.Add(this.vwExclusionFromPage, 0, 2);
			this.tpnlExclusion.Controls.Add(this.cbPageExclusions, 0, 1);
			this.tpnlExclusion.Controls.Add(this.label1, 0, 0);
			this.tpnlExclusion.Name = "tpnlExclusion";
			// 
			// vwExclusionTextFilter
			// 
			resources.ApplyResources(this.vwExclusionTextFilter, "vwExclusionTextFilter");
			this.vwExclusionTextFilter.FilterTextC = "";
			this.vwExclusionTextFilter.FilterTextDNC = "";
			this.vwExclusionTextFilter.Name = "vwExclusionTextFilter";
			this.vwExclusionTextFilter.OnChange = null;
			// 
			// vwExclusionToPage
			// 
			resources.ApplyResources(this.vwExclusionToPage, "vwExclusionToPage");
			this.vwExclusionToPage.BackColor = System.Drawing.SystemColors.Window;
			dataIndex3.Number = 1;
			dataIndex3.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
			dataIndex3.UseOccurrence = true;
			this.vwExclusionToPage.Index = dataIndex3;
			this.vwExclusionToPage.LabelText = "bis Seite:";
			this.vwExclusionToPage.Name = "vwExclusionToPage";
			this.vwExclusionToPage.OnChange = null;
			// 
			// vwExclusionFromPage
			// 
			resources.ApplyResources(this.vwExclusionFromPage, "vwExclusionFromPage");
			this.vwExclusionFromPage.BackColor = System.Drawing.SystemColors.Window;
			dataIndex4.Number = 1;
			dataIndex4.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
			dataIndex4.UseOccurrence = true;
			this.vwExclusionFromPage.Index = dataIndex4;
			this.vwExclusionFromPage.LabelText = "von Seite:";
			this.vwExclusionFromPage.Name = "vwExclusionFromPage";
			this.vwExclusionFromPage.OnChange = null;
			// 
			// cbPageExclusions
			// 
			resources.ApplyResources(this.cbPageExclusions, "cbPageExclusions");
			this.cbPageExclusions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPageExclusions.FormattingEnabled = true;
			this.cbPageExclusions.Name = "cbPageExclusions";
			this.cbPageExclusions.SelectedIndexChanged += new System.EventHandler(this.cbPageExclusions_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tpnlMain
			// 
			resources.ApplyResources(this.tpnlMain, "tpnlMain");
			this.tpnlMain.Controls.Add(this.tpnlSource, 0, 0);
			this.tpnlMain.Controls.Add(this.tpnlExclusion, 2, 0);
			this.tpnlMain.Name = "tpnlMain";
			// 
			// ucPageRangeRestriction
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tpnlMain);
			this.Name = "ucPageRangeRestriction";
			this.Load += new System.EventHandler(this.ucPageRangeRestriction_Load);
			this.tpnlSource.ResumeLayout(false);
			this.tpnlSource.PerformLayout();
			this.tpnlExclusion.ResumeLayout(false);
			this.tpnlExclusion.PerformLayout();
			this.tpnlMain.ResumeLayout(false);
			this.tpnlMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tpnlSource;
		private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwSourceFromPage;
		private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwSourceToPage;
		private System.Windows.Forms.ComboBox cbPageSources;
		private System.Windows.Forms.Label lblType;
		private ZalvoNix.UserControls.ucFilterGroupText vwSourceTextFilter;
		private System.Windows.Forms.TableLayoutPanel tpnlExclusion;
		private ZalvoNix.UserControls.ucFilterGroupText vwExclusionTextFilter;
		private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwExclusionToPage;
		private ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex vwExclusionFromPage;
		private System.Windows.Forms.ComboBox cbPageExclusions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel tpnlMain;
	}
}
