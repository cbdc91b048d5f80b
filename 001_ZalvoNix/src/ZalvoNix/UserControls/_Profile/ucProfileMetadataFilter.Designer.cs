namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileMetadataFilter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileMetadataFilter));
            PDFShared.Classes.NumberFilter numberFilter1 = new PDFShared.Classes.NumberFilter();
            PDFShared.Classes.NumberFilter numberFilter2 = new PDFShared.Classes.NumberFilter();
            PDFShared.Classes.DateFilter dateFilter1 = new PDFShared.Classes.DateFilter();
            PDFShared.Classes.DateFilter dateFilter2 = new PDFShared.Classes.DateFilter();
            this.chkEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.vwCreator = new ucFilterGroupText();
            this.vwText = new ucFilterGroupTextWithPageRestriction();
            this.vwAuthor = new ucFilterGroupText();
            this.vwTitle = new ucFilterGroupText();
            this.vwKeywords = new ucFilterGroupText();
            this.vwSubject = new ucFilterGroupText();
            this.vwProducer = new ucFilterGroupText();
            this.vwAttachmentName = new ucFilterGroupText();
            this.vwAttachmentCount = new ucFilterNumber();
            this.vwPageCount = new ucFilterNumber();
            this.vwDateCreated = new ucFilterDate();
            this.vwDateModified = new ucFilterDate();
            this.tpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEvaluateLeadingAndTrailingSpaces
            // 
            resources.ApplyResources(this.chkEvaluateLeadingAndTrailingSpaces, "chkEvaluateLeadingAndTrailingSpaces");
            this.chkEvaluateLeadingAndTrailingSpaces.Name = "chkEvaluateLeadingAndTrailingSpaces";
            this.chkEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.vwCreator, 0, 1);
            this.tpnlMain.Controls.Add(this.vwText, 0, 0);
            this.tpnlMain.Controls.Add(this.vwAuthor, 0, 2);
            this.tpnlMain.Controls.Add(this.vwTitle, 0, 3);
            this.tpnlMain.Controls.Add(this.vwKeywords, 0, 4);
            this.tpnlMain.Controls.Add(this.vwSubject, 0, 5);
            this.tpnlMain.Controls.Add(this.vwProducer, 0, 6);
            this.tpnlMain.Controls.Add(this.vwAttachmentName, 0, 7);
            this.tpnlMain.Controls.Add(this.vwAttachmentCount, 0, 8);
            this.tpnlMain.Controls.Add(this.vwPageCount, 0, 9);
            this.tpnlMain.Controls.Add(this.vwDateCreated, 0, 10);
            this.tpnlMain.Controls.Add(this.vwDateModified, 0, 11);
            this.tpnlMain.Controls.Add(this.chkEvaluateLeadingAndTrailingSpaces, 0, 12);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // vwCreator
            // 
            resources.ApplyResources(this.vwCreator, "vwCreator");
            this.vwCreator.FilterTextC = "";
            this.vwCreator.FilterTextDNC = "";
            this.vwCreator.Name = "vwCreator";
            this.vwCreator.OnChange = null;
            // 
            // vwText
            // 
            resources.ApplyResources(this.vwText, "vwText");
            this.vwText.FilterTextC = "";
            this.vwText.FilterTextDNC = "";
            this.vwText.Name = "vwText";
            this.vwText.OnChange = null;
            // 
            // vwAuthor
            // 
            resources.ApplyResources(this.vwAuthor, "vwAuthor");
            this.vwAuthor.FilterTextC = "";
            this.vwAuthor.FilterTextDNC = "";
            this.vwAuthor.Name = "vwAuthor";
            this.vwAuthor.OnChange = null;
            // 
            // vwTitle
            // 
            resources.ApplyResources(this.vwTitle, "vwTitle");
            this.vwTitle.FilterTextC = "";
            this.vwTitle.FilterTextDNC = "";
            this.vwTitle.Name = "vwTitle";
            this.vwTitle.OnChange = null;
            // 
            // vwKeywords
            // 
            resources.ApplyResources(this.vwKeywords, "vwKeywords");
            this.vwKeywords.FilterTextC = "";
            this.vwKeywords.FilterTextDNC = "";
            this.vwKeywords.Name = "vwKeywords";
            this.vwKeywords.OnChange = null;
            // 
            // vwSubject
            // 
            resources.ApplyResources(this.vwSubject, "vwSubject");
            this.vwSubject.FilterTextC = "";
            this.vwSubject.FilterTextDNC = "";
            this.vwSubject.Name = "vwSubject";
            this.vwSubject.OnChange = null;
            // 
            // vwProducer
            // 
            resources.ApplyResources(this.vwProducer, "vwProducer");
            this.vwProducer.FilterTextC = "";
            this.vwProducer.FilterTextDNC = "";
            this.vwProducer.Name = "vwProducer";
            this.vwProducer.OnChange = null;
            // 
            // vwAttachmentName
            // 
            resources.ApplyResources(this.vwAttachmentName, "vwAttachmentName");
            this.vwAttachmentName.FilterTextC = "";
            this.vwAttachmentName.FilterTextDNC = "";
            this.vwAttachmentName.Name = "vwAttachmentName";
            this.vwAttachmentName.OnChange = null;
            // 
            // vwAttachmentCount
            // 
            resources.ApplyResources(this.vwAttachmentCount, "vwAttachmentCount");
            this.vwAttachmentCount.Name = "vwAttachmentCount";
            numberFilter1.Operator = default(PDFShared.Classes.NumberFilter.ComparisonOperators);
            numberFilter1.Value1 = 0;
            numberFilter1.Value2 = 2;
            this.vwAttachmentCount.NumberFilter = numberFilter1;
            // 
            // vwPageCount
            // 
            resources.ApplyResources(this.vwPageCount, "vwPageCount");
            this.vwPageCount.Name = "vwPageCount";
            numberFilter2.Operator = default(PDFShared.Classes.NumberFilter.ComparisonOperators);
            numberFilter2.Value1 = 0;
            numberFilter2.Value2 = 2;
            this.vwPageCount.NumberFilter = numberFilter2;
            // 
            // vwDateCreated
            // 
            resources.ApplyResources(this.vwDateCreated, "vwDateCreated");
            dateFilter1.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            dateFilter1.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            dateFilter1.Operator = default(PDFShared.Classes.DateFilter.ComparisonOperators);
            this.vwDateCreated.DateFilter = dateFilter1;
            this.vwDateCreated.Name = "vwDateCreated";
            // 
            // vwDateModified
            // 
            resources.ApplyResources(this.vwDateModified, "vwDateModified");
            dateFilter2.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            dateFilter2.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            dateFilter2.Operator = default(PDFShared.Classes.DateFilter.ComparisonOperators);
            this.vwDateModified.DateFilter = dateFilter2;
            this.vwDateModified.Name = "vwDateModified";
            // 
            // ucProfileMetadataFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.DoubleBuffered = true;
            this.Name = "ucProfileMetadataFilter";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ucFilterGroupText vwSubject;
        private ucFilterGroupText vwKeywords;
        private ucFilterGroupText vwTitle;
        private ucFilterGroupText vwAuthor;
        private ucFilterGroupText vwCreator;
        private System.Windows.Forms.CheckBox chkEvaluateLeadingAndTrailingSpaces;
        private ucFilterGroupText vwProducer;
        private ucFilterNumber vwPageCount;
        private ucFilterDate vwDateCreated;
        private ucFilterDate vwDateModified;
        private ucFilterNumber vwAttachmentCount;
        private ucFilterGroupTextWithPageRestriction vwText;
        private ucFilterGroupText vwAttachmentName;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
    }
}
