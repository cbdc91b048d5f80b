namespace ZalvoNix.UserControls
{
    partial class ucFilterGroupTextWithPageRestriction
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterGroupTextWithPageRestriction));
            PDFShared.Classes.PageRangeRestriction pageRangeRestriction1 = new PDFShared.Classes.PageRangeRestriction();
            PDFShared.Classes.PageRangeRestriction.Restriction restriction1 = new PDFShared.Classes.PageRangeRestriction.Restriction();
            PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
            PDFShared.Classes._Data.DataIndex dataIndex2 = new PDFShared.Classes._Data.DataIndex();
            PDFShared.Classes.PageRangeRestriction.Restriction restriction2 = new PDFShared.Classes.PageRangeRestriction.Restriction();
            PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
            PDFShared.Classes._Data.DataIndex dataIndex4 = new PDFShared.Classes._Data.DataIndex();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.vwContains = new ucFilterItemText();
            this.vwDoesNotContain = new ucFilterItemText();
            this.vwPageRangeRestriction = new ucPageRangeRestriction();
            this.gbMain.SuspendLayout();
            this.tpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Controls.Add(this.tpnlMain);
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.vwContains, 0, 0);
            this.tpnlMain.Controls.Add(this.vwDoesNotContain, 0, 1);
            this.tpnlMain.Controls.Add(this.vwPageRangeRestriction, 0, 2);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // vwContains
            // 
            resources.ApplyResources(this.vwContains, "vwContains");
            this.vwContains.FilterText = "";
            this.vwContains.Name = "vwContains";
            this.vwContains.OnChange = null;
            // 
            // vwDoesNotContain
            // 
            resources.ApplyResources(this.vwDoesNotContain, "vwDoesNotContain");
            this.vwDoesNotContain.FilterText = "";
            this.vwDoesNotContain.Name = "vwDoesNotContain";
            this.vwDoesNotContain.OnChange = null;
            // 
            // vwPageRangeRestriction
            // 
            resources.ApplyResources(this.vwPageRangeRestriction, "vwPageRangeRestriction");
            this.vwPageRangeRestriction.Name = "vwPageRangeRestriction";
            pageRangeRestriction1.Exclusion = default(PDFShared.Classes.PageRangeRestriction.PageExclusions);
            dataIndex1.Number = 1;
            dataIndex1.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
            dataIndex1.UseOccurrence = true;
            restriction1.FromPage = dataIndex1;
            restriction1.TextNotToContain = "";
            restriction1.TextToContain = "";
            dataIndex2.Number = 1;
            dataIndex2.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
            dataIndex2.UseOccurrence = true;
            restriction1.ToPage = dataIndex2;
            pageRangeRestriction1.ExclusionRestriction = restriction1;
            pageRangeRestriction1.PageSource = default(PDFShared.Classes.PageRangeRestriction.PageSources);
            dataIndex3.Number = 1;
            dataIndex3.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
            dataIndex3.UseOccurrence = true;
            restriction2.FromPage = dataIndex3;
            restriction2.TextNotToContain = "";
            restriction2.TextToContain = "";
            dataIndex4.Number = 1;
            dataIndex4.Relation = default(PDFShared.Classes._Data.DataIndex.Relations);
            dataIndex4.UseOccurrence = true;
            restriction2.ToPage = dataIndex4;
            pageRangeRestriction1.SourceRestriction = restriction2;
            this.vwPageRangeRestriction.PageRangeRestriction = pageRangeRestriction1;
            // 
            // ucFilterGroupTextWithPageRestriction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.DoubleBuffered = true;
            this.Name = "ucFilterGroupTextWithPageRestriction";
            this.Load += new System.EventHandler(this.ucFilterGroupText_Load);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private ucFilterItemText vwDoesNotContain;
        private ucFilterItemText vwContains;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private ucPageRangeRestriction vwPageRangeRestriction;
    }
}
