using ZalvoNix.Controls;
using ZalvoNix.Controls._Extensions;

namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileFileFilter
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileFileFilter));
            PDFShared.Classes.DateFilter dateFilter1 = new PDFShared.Classes.DateFilter();
            PDFShared.Classes.DateFilter dateFilter2 = new PDFShared.Classes.DateFilter();
            PDFShared.Classes.FileSizeFilter fileSizeFilter1 = new PDFShared.Classes.FileSizeFilter();
            PDFShared.Classes.FileSizeValue fileSizeValue1 = new PDFShared.Classes.FileSizeValue();
            PDFShared.Classes.FileSizeValue fileSizeValue2 = new PDFShared.Classes.FileSizeValue();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
            this.pnlSpace = new System.Windows.Forms.Panel();
            this.vwDateModified = new ucFilterDate();
            this.vwDateCreated = new ucFilterDate();
            this.vwFileSize = new ucFilterGroupFileSize();
            this.vwFilePath = new ucFilterGroupText();
            this.vwFileName = new ucFilterGroupText();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chkEvaluateLeadingAndTrailingSpaces);
            this.panel1.Controls.Add(this.pnlSpace);
            this.panel1.Controls.Add(this.vwDateModified);
            this.panel1.Controls.Add(this.vwDateCreated);
            this.panel1.Controls.Add(this.vwFileSize);
            this.panel1.Controls.Add(this.vwFilePath);
            this.panel1.Controls.Add(this.vwFileName);
            this.panel1.Name = "panel1";
            // 
            // chkEvaluateLeadingAndTrailingSpaces
            // 
            resources.ApplyResources(this.chkEvaluateLeadingAndTrailingSpaces, "chkEvaluateLeadingAndTrailingSpaces");
            this.chkEvaluateLeadingAndTrailingSpaces.Name = "chkEvaluateLeadingAndTrailingSpaces";
            this.chkEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
            // 
            // pnlSpace
            // 
            resources.ApplyResources(this.pnlSpace, "pnlSpace");
            this.pnlSpace.Name = "pnlSpace";
            // 
            // vwDateModified
            // 
            resources.ApplyResources(this.vwDateModified, "vwDateModified");
            dateFilter1.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            dateFilter1.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            dateFilter1.Operator = default(PDFShared.Classes.DateFilter.ComparisonOperators);
            this.vwDateModified.DateFilter = dateFilter1;
            this.vwDateModified.Name = "vwDateModified";
            // 
            // vwDateCreated
            // 
            resources.ApplyResources(this.vwDateCreated, "vwDateCreated");
            dateFilter2.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            dateFilter2.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            dateFilter2.Operator = default(PDFShared.Classes.DateFilter.ComparisonOperators);
            this.vwDateCreated.DateFilter = dateFilter2;
            this.vwDateCreated.Name = "vwDateCreated";
            // 
            // vwFileSize
            // 
            resources.ApplyResources(this.vwFileSize, "vwFileSize");
            fileSizeFilter1.Operator = default(PDFShared.Classes.FileSizeFilter.ComparisonOperators);
            fileSizeValue1.Unit = default(PDFShared.Classes.FileSizeValue.Units);
            fileSizeValue1.Value = 0;
            fileSizeFilter1.Value1 = fileSizeValue1;
            fileSizeValue2.Unit = default(PDFShared.Classes.FileSizeValue.Units);
            fileSizeValue2.Value = 0;
            fileSizeFilter1.Value2 = fileSizeValue2;
            this.vwFileSize.FileSizeFilter = fileSizeFilter1;
            this.vwFileSize.Name = "vwFileSize";
            // 
            // vwFilePath
            // 
            resources.ApplyResources(this.vwFilePath, "vwFilePath");
            this.vwFilePath.FilterTextC = "";
            this.vwFilePath.FilterTextDNC = "";
            this.vwFilePath.Name = "vwFilePath";
            this.vwFilePath.OnChange = null;
            // 
            // vwFileName
            // 
            resources.ApplyResources(this.vwFileName, "vwFileName");
            this.vwFileName.FilterTextC = "";
            this.vwFileName.FilterTextDNC = "";
            this.vwFileName.Name = "vwFileName";
            this.vwFileName.OnChange = null;
            // 
            // ucProfileFileFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "ucProfileFileFilter";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private ucFilterGroupText vwFileName;
        private System.Windows.Forms.CheckBox chkEvaluateLeadingAndTrailingSpaces;
        private System.Windows.Forms.Panel pnlSpace;
        private ucFilterGroupFileSize vwFileSize;
        private ucFilterDate vwDateCreated;
        private ucFilterDate vwDateModified;
        private ucFilterGroupText vwFilePath;
    }
}
