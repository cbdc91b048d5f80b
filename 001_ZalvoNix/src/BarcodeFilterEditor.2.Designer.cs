partial class BarcodeFilterEditor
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodeFilterEditor));
        PDFShared.Classes.PageRangeRestriction pageRangeRestriction1 = new PDFShared.Classes.PageRangeRestriction();
        PDFShared.Classes.PageRangeRestriction.Restriction restriction1 = new PDFShared.Classes.PageRangeRestriction.Restriction();
        PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes._Data.DataIndex dataIndex2 = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes.PageRangeRestriction.Restriction restriction2 = new PDFShared.Classes.PageRangeRestriction.Restriction();
        PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes._Data.DataIndex dataIndex4 = new PDFShared.Classes._Data.DataIndex();
        this.gBoxFilter = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        this.cmbBarcodeOperator = new System.Windows.Forms.ComboBox();
        this.pnlBarcodeDetails = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.cmbBarcodeFormat = new System.Windows.Forms.ComboBox();
        this.lblBarcodeFormat = new System.Windows.Forms.Label();
        this.pnlBarcodeValueDNC = new System.Windows.Forms.Panel();
        this.lblDNCSeperator = new System.Windows.Forms.Label();
        this.pnlBarcodeValue = new System.Windows.Forms.Panel();
        this.lblBarcodeValue = new System.Windows.Forms.Label();
        this.cmbBarcodePreprocessing = new System.Windows.Forms.ComboBox();
        this.pageRangeRestrictionCtrl = new PageFilterEditor();
        this.gBoxFilter.SuspendLayout();
        this.tableLayoutPanel4.SuspendLayout();
        this.pnlBarcodeDetails.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // gBoxFilter
        // 
        resources.ApplyResources(this.gBoxFilter, "gBoxFilter");
        this.gBoxFilter.Controls.Add(this.tableLayoutPanel4);
        this.gBoxFilter.Name = "gBoxFilter";
        this.gBoxFilter.TabStop = false;
        // 
        // tableLayoutPanel4
        // 
        resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
        this.tableLayoutPanel4.Controls.Add(this.cmbBarcodeOperator, 0, 0);
        this.tableLayoutPanel4.Controls.Add(this.pnlBarcodeDetails, 0, 1);
        this.tableLayoutPanel4.Name = "tableLayoutPanel4";
        // 
        // cmbBarcodeOperator
        // 
        this.cmbBarcodeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbBarcodeOperator.FormattingEnabled = true;
        resources.ApplyResources(this.cmbBarcodeOperator, "cmbBarcodeOperator");
        this.cmbBarcodeOperator.Name = "cmbBarcodeOperator";
        this.cmbBarcodeOperator.SelectedIndexChanged += new System.EventHandler(this.cmbCondition_SelectedIndexChanged);
        // 
        // pnlBarcodeDetails
        // 
        resources.ApplyResources(this.pnlBarcodeDetails, "pnlBarcodeDetails");
        this.pnlBarcodeDetails.Controls.Add(this.tableLayoutPanel1, 0, 0);
        this.pnlBarcodeDetails.Controls.Add(this.pageRangeRestrictionCtrl, 0, 1);
        this.pnlBarcodeDetails.Name = "pnlBarcodeDetails";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.cmbBarcodeFormat, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.lblBarcodeFormat, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.pnlBarcodeValueDNC, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.lblDNCSeperator, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.pnlBarcodeValue, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.lblBarcodeValue, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.cmbBarcodePreprocessing, 1, 4);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // cmbBarcodeFormat
        // 
        this.cmbBarcodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbBarcodeFormat.FormattingEnabled = true;
        resources.ApplyResources(this.cmbBarcodeFormat, "cmbBarcodeFormat");
        this.cmbBarcodeFormat.Name = "cmbBarcodeFormat";
        // 
        // lblBarcodeFormat
        // 
        resources.ApplyResources(this.lblBarcodeFormat, "lblBarcodeFormat");
        this.lblBarcodeFormat.Name = "lblBarcodeFormat";
        // 
        // pnlBarcodeValueDNC
        // 
        this.pnlBarcodeValueDNC.BackColor = System.Drawing.Color.LightGray;
        this.tableLayoutPanel1.SetColumnSpan(this.pnlBarcodeValueDNC, 2);
        resources.ApplyResources(this.pnlBarcodeValueDNC, "pnlBarcodeValueDNC");
        this.pnlBarcodeValueDNC.Name = "pnlBarcodeValueDNC";
        // 
        // lblDNCSeperator
        // 
        resources.ApplyResources(this.lblDNCSeperator, "lblDNCSeperator");
        this.tableLayoutPanel1.SetColumnSpan(this.lblDNCSeperator, 2);
        this.lblDNCSeperator.Name = "lblDNCSeperator";
        // 
        // pnlBarcodeValue
        // 
        this.pnlBarcodeValue.BackColor = System.Drawing.Color.LightGray;
        this.tableLayoutPanel1.SetColumnSpan(this.pnlBarcodeValue, 2);
        resources.ApplyResources(this.pnlBarcodeValue, "pnlBarcodeValue");
        this.pnlBarcodeValue.Name = "pnlBarcodeValue";
        // 
        // lblBarcodeValue
        // 
        resources.ApplyResources(this.lblBarcodeValue, "lblBarcodeValue");
        this.lblBarcodeValue.Name = "lblBarcodeValue";
        // 
        // cmbBarcodePreprocessing
        // 
        this.cmbBarcodePreprocessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbBarcodePreprocessing.FormattingEnabled = true;
        resources.ApplyResources(this.cmbBarcodePreprocessing, "cmbBarcodePreprocessing");
        this.cmbBarcodePreprocessing.Name = "cmbBarcodePreprocessing";
        // 
        // pageRangeRestrictionCtrl
        // 
        resources.ApplyResources(this.pageRangeRestrictionCtrl, "pageRangeRestrictionCtrl");
        this.pageRangeRestrictionCtrl.SetShowOptions(false);
        this.pageRangeRestrictionCtrl.SetValue("");
        this.pageRangeRestrictionCtrl.SetValueDNC("");
        this.pageRangeRestrictionCtrl.Name = "pageRangeRestrictionCtrl";
        this.pageRangeRestrictionCtrl.SetSource(null);
        pageRangeRestriction1.Exclusion = PDFShared.Classes.PageRangeRestriction.PageExclusions.NotExcluded;
        dataIndex1.Number = 1;
        dataIndex1.Relation = PDFShared.Classes._Data.DataIndex.Relations.NoRelation;
        dataIndex1.UseOccurrence = true;
        restriction1.FromPage = dataIndex1;
        restriction1.TextNotToContain = "";
        restriction1.TextToContain = "";
        dataIndex2.Number = 1;
        dataIndex2.Relation = PDFShared.Classes._Data.DataIndex.Relations.NoRelation;
        dataIndex2.UseOccurrence = true;
        restriction1.ToPage = dataIndex2;
        pageRangeRestriction1.ExclusionRestriction = restriction1;
        pageRangeRestriction1.PageSource = PDFShared.Classes.PageRangeRestriction.PageSources.CompletePdf;
        dataIndex3.Number = 1;
        dataIndex3.Relation = PDFShared.Classes._Data.DataIndex.Relations.NoRelation;
        dataIndex3.UseOccurrence = true;
        restriction2.FromPage = dataIndex3;
        restriction2.TextNotToContain = "";
        restriction2.TextToContain = "";
        dataIndex4.Number = 1;
        dataIndex4.Relation = PDFShared.Classes._Data.DataIndex.Relations.NoRelation;
        dataIndex4.UseOccurrence = true;
        restriction2.ToPage = dataIndex4;
        pageRangeRestriction1.SourceRestriction = restriction2;
        this.pageRangeRestrictionCtrl.SetRestriction(pageRangeRestriction1);
        // 
        // BarcodeFilterEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gBoxFilter);
        this.Name = "BarcodeFilterEditor";
        this.gBoxFilter.ResumeLayout(false);
        this.gBoxFilter.PerformLayout();
        this.tableLayoutPanel4.ResumeLayout(false);
        this.tableLayoutPanel4.PerformLayout();
        this.pnlBarcodeDetails.ResumeLayout(false);
        this.pnlBarcodeDetails.PerformLayout();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }


    #endregion
    private System.Windows.Forms.GroupBox gBoxFilter;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.ComboBox cmbBarcodeOperator;
    private System.Windows.Forms.TableLayoutPanel pnlBarcodeDetails;
    private System.Windows.Forms.ComboBox cmbBarcodeFormat;
    private System.Windows.Forms.Label lblBarcodeFormat;
    private System.Windows.Forms.Panel pnlBarcodeValueDNC;
    private System.Windows.Forms.Label lblDNCSeperator;
    private System.Windows.Forms.Panel pnlBarcodeValue;
    private System.Windows.Forms.Label lblBarcodeValue;
    private PageFilterEditor pageRangeRestrictionCtrl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ComboBox cmbBarcodePreprocessing;
}
