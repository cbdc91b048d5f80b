sealed partial class PageFilterEditor
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageFilterEditor));
        PDFShared.Classes.PageRangeRestriction pageRangeRestriction1 = new PDFShared.Classes.PageRangeRestriction();
        PDFShared.Classes.PageRangeRestriction.Restriction restriction1 = new PDFShared.Classes.PageRangeRestriction.Restriction();
        PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes._Data.DataIndex dataIndex2 = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes.PageRangeRestriction.Restriction restriction2 = new PDFShared.Classes.PageRangeRestriction.Restriction();
        PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes._Data.DataIndex dataIndex4 = new PDFShared.Classes._Data.DataIndex();
        groupBox1 = new System.Windows.Forms.GroupBox();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        filter3 = new FilterTextBox();
        filter1 = new FilterTextBox();
        pageRangeSelectionControl1 = new PageRangeEditor();
        groupBox1.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // groupBox1
        // 
        resources.ApplyResources(groupBox1, "groupBox1");
        groupBox1.Controls.Add(tableLayoutPanel1);
        groupBox1.Name = "groupBox1";
        groupBox1.TabStop = false;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(filter3, 0, 0);
        tableLayoutPanel1.Controls.Add(filter1, 0, 1);
        tableLayoutPanel1.Controls.Add(pageRangeSelectionControl1, 0, 2);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // filter3
        // 
        resources.ApplyResources(filter3, "filter3");
        filter3.SetFilter(string.Empty);
        filter3.Name = "filter3";
        filter3.SetChangedHandler(null);
        // 
        // filter1
        // 
        resources.ApplyResources(filter1, "filter1");
        filter1.SetFilter(string.Empty);
        filter1.Name = "filter1";
        filter1.SetChangedHandler(null);
        // 
        // pageRangeSelectionControl1
        // 
        resources.ApplyResources(pageRangeSelectionControl1, "pageRangeSelectionControl1");
        pageRangeSelectionControl1.Name = "pageRangeSelectionControl1";
        pageRangeRestriction1.Exclusion = PDFShared.Classes.PageRangeRestriction.PageExclusions.PagesInDocument;
        dataIndex1.Number = 1;
        dataIndex1.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        dataIndex1.UseOccurrence = true;
        restriction1.FromPage = dataIndex1;
        restriction1.TextNotToContain = string.Empty;
        restriction1.TextToContain = string.Empty;
        dataIndex2.Number = 1;
        dataIndex2.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        dataIndex2.UseOccurrence = true;
        restriction1.ToPage = dataIndex2;
        pageRangeRestriction1.ExclusionRestriction = restriction1;
        pageRangeRestriction1.PageSource = PDFShared.Classes.PageRangeRestriction.PageSources.CurrentDocument;
        dataIndex3.Number = 1;
        dataIndex3.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        dataIndex3.UseOccurrence = true;
        restriction2.FromPage = dataIndex3;
        restriction2.TextNotToContain = string.Empty;
        restriction2.TextToContain = string.Empty;
        dataIndex4.Number = 1;
        dataIndex4.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        dataIndex4.UseOccurrence = true;
        restriction2.ToPage = dataIndex4;
        pageRangeRestriction1.SourceRestriction = restriction2;
        pageRangeSelectionControl1.LoadRestriction(pageRangeRestriction1);
        // 
        // PageFilterEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(groupBox1);
        DoubleBuffered = true;
        Name = "Filter";
        Load += new System.EventHandler(PageFilterEditor_Load);
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.GroupBox groupBox1;
    private FilterTextBox filter1;
    private FilterTextBox filter3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private PageRangeEditor pageRangeSelectionControl1;
}
