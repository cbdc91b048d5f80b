using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class MetadataFilterPanel
{
    private IContainer components = null;

    private ContainsFilterEditor ucStringFilter_PDF_SubjectFilter;
    private ContainsFilterEditor ucStringFilter_PDF_KeywordsFilter;
    private ContainsFilterEditor ucStringFilter_PDF_TitleFilter;
    private ContainsFilterEditor ucStringFilter_PDF_AuthorFilter;
    private ContainsFilterEditor ucStringFilter_PDF_CreatorFilter;
    private CheckBox checkBox_PDF_EvaluateLeadingAndTrailingSpaces;
    private ContainsFilterEditor ucStringFilter_PDF_ProducerFilter;
    private NumberFilterControl ucNumberFilter_PDF_PageCount;
    private DateFilterPanel ucDateFilter_PDF_CreationDateFilter;
    private DateFilterPanel ucDateFilter_PDF_LastModifiedDateFilter;
    private NumberFilterControl ucNumberFilter_PDF_AttachmentCount;
    private TextFilterEditor ucStringFilter_PDF_TextFilter;
    private ContainsFilterEditor ucStringFilter_PDF_AttachmentName;
    private TableLayoutPanel mainLayout;
    private BarcodeFilterEditor ucBarcodeFilter_PDF_Barcode;
    private PageNumberOddEvenFilterControl ucPageNumberFilter_PDF_StartPage;
    private NumberFilterControl ucNumberFilter_PDF_TextLength;

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MetadataFilterPanel));
        PDFShared.Classes.NumberFilter numberFilter1 = new PDFShared.Classes.NumberFilter();
        PDFShared.Classes.NumberFilter numberFilter2 = new PDFShared.Classes.NumberFilter();
        PDFShared.Classes.NumberFilter numberFilter3 = new PDFShared.Classes.NumberFilter();
        PDFShared.Classes.DateFilter dateFilter1 = new PDFShared.Classes.DateFilter();
        PDFShared.Classes.DateFilter dateFilter2 = new PDFShared.Classes.DateFilter();
        this.checkBox_PDF_EvaluateLeadingAndTrailingSpaces = new CheckBox();
        this.mainLayout = new TableLayoutPanel();
        this.ucNumberFilter_PDF_TextLength = new NumberFilterControl();
        this.ucStringFilter_PDF_CreatorFilter = new ContainsFilterEditor();
        this.ucStringFilter_PDF_TextFilter = new TextFilterEditor();
        this.ucStringFilter_PDF_AuthorFilter = new ContainsFilterEditor();
        this.ucStringFilter_PDF_TitleFilter = new ContainsFilterEditor();
        this.ucStringFilter_PDF_KeywordsFilter = new ContainsFilterEditor();
        this.ucStringFilter_PDF_SubjectFilter = new ContainsFilterEditor();
        this.ucStringFilter_PDF_ProducerFilter = new ContainsFilterEditor();
        this.ucStringFilter_PDF_AttachmentName = new ContainsFilterEditor();
        this.ucNumberFilter_PDF_AttachmentCount = new NumberFilterControl();
        this.ucNumberFilter_PDF_PageCount = new NumberFilterControl();
        this.ucDateFilter_PDF_CreationDateFilter = new DateFilterPanel();
        this.ucDateFilter_PDF_LastModifiedDateFilter = new DateFilterPanel();
        this.ucBarcodeFilter_PDF_Barcode = new BarcodeFilterEditor();
        this.ucPageNumberFilter_PDF_StartPage = new PageNumberOddEvenFilterControl();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.checkBox_PDF_EvaluateLeadingAndTrailingSpaces, "checkBox_PDF_EvaluateLeadingAndTrailingSpaces");
        this.checkBox_PDF_EvaluateLeadingAndTrailingSpaces.Name = "checkBox_PDF_EvaluateLeadingAndTrailingSpaces";
        this.checkBox_PDF_EvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
        resources.ApplyResources(this.mainLayout, "tableLayoutPanel_Text");
        this.mainLayout.Controls.Add(this.ucNumberFilter_PDF_TextLength, 0, 12);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_CreatorFilter, 0, 1);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_TextFilter, 0, 0);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_AuthorFilter, 0, 2);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_TitleFilter, 0, 3);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_KeywordsFilter, 0, 4);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_SubjectFilter, 0, 5);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_ProducerFilter, 0, 6);
        this.mainLayout.Controls.Add(this.ucStringFilter_PDF_AttachmentName, 0, 7);
        this.mainLayout.Controls.Add(this.ucNumberFilter_PDF_AttachmentCount, 0, 9);
        this.mainLayout.Controls.Add(this.ucNumberFilter_PDF_PageCount, 0, 11);
        this.mainLayout.Controls.Add(this.ucDateFilter_PDF_CreationDateFilter, 0, 13);
        this.mainLayout.Controls.Add(this.ucDateFilter_PDF_LastModifiedDateFilter, 0, 14);
        this.mainLayout.Controls.Add(this.checkBox_PDF_EvaluateLeadingAndTrailingSpaces, 0, 15);
        this.mainLayout.Controls.Add(this.ucBarcodeFilter_PDF_Barcode, 0, 8);
        this.mainLayout.Controls.Add(this.ucPageNumberFilter_PDF_StartPage, 0, 10);
        this.mainLayout.Name = "tableLayoutPanel_Text";
        resources.ApplyResources(this.ucNumberFilter_PDF_TextLength, "ucNumberFilter_PDF_TextLength");
        this.ucNumberFilter_PDF_TextLength.Name = "ucNumberFilter_PDF_TextLength";
        numberFilter1.Operator = PDFShared.Classes.NumberFilter.ComparisonOperators.GreaterThan;
        numberFilter1.Value1 = 0;
        numberFilter1.Value2 = 2;
        this.ucNumberFilter_PDF_TextLength.Filter = numberFilter1;
        resources.ApplyResources(this.ucStringFilter_PDF_CreatorFilter, "ucStringFilter_PDF_CreatorFilter");
        this.ucStringFilter_PDF_CreatorFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_CreatorFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_CreatorFilter.Name = "ucStringFilter_PDF_CreatorFilter";
        this.ucStringFilter_PDF_CreatorFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_TextFilter, "ucStringFilter_PDF_TextFilter");
        this.ucStringFilter_PDF_TextFilter.SetBoldTitle(true);
        this.ucStringFilter_PDF_TextFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_TextFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_TextFilter.Name = "ucStringFilter_PDF_TextFilter";
        this.ucStringFilter_PDF_TextFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_AuthorFilter, "ucStringFilter_PDF_AuthorFilter");
        this.ucStringFilter_PDF_AuthorFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_AuthorFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_AuthorFilter.Name = "ucStringFilter_PDF_AuthorFilter";
        this.ucStringFilter_PDF_AuthorFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_TitleFilter, "ucStringFilter_PDF_TitleFilter");
        this.ucStringFilter_PDF_TitleFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_TitleFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_TitleFilter.Name = "ucStringFilter_PDF_TitleFilter";
        this.ucStringFilter_PDF_TitleFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_KeywordsFilter, "ucStringFilter_PDF_KeywordsFilter");
        this.ucStringFilter_PDF_KeywordsFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_KeywordsFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_KeywordsFilter.Name = "ucStringFilter_PDF_KeywordsFilter";
        this.ucStringFilter_PDF_KeywordsFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_SubjectFilter, "ucStringFilter_PDF_SubjectFilter");
        this.ucStringFilter_PDF_SubjectFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_SubjectFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_SubjectFilter.Name = "ucStringFilter_PDF_SubjectFilter";
        this.ucStringFilter_PDF_SubjectFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_ProducerFilter, "ucStringFilter_PDF_ProducerFilter");
        this.ucStringFilter_PDF_ProducerFilter.FirstFilterText = "";
        this.ucStringFilter_PDF_ProducerFilter.SecondFilterText = "";
        this.ucStringFilter_PDF_ProducerFilter.Name = "ucStringFilter_PDF_ProducerFilter";
        this.ucStringFilter_PDF_ProducerFilter.Changed = null;
        resources.ApplyResources(this.ucStringFilter_PDF_AttachmentName, "ucStringFilter_PDF_AttachmentName");
        this.ucStringFilter_PDF_AttachmentName.FirstFilterText = "";
        this.ucStringFilter_PDF_AttachmentName.SecondFilterText = "";
        this.ucStringFilter_PDF_AttachmentName.Name = "ucStringFilter_PDF_AttachmentName";
        this.ucStringFilter_PDF_AttachmentName.Changed = null;
        resources.ApplyResources(this.ucNumberFilter_PDF_AttachmentCount, "ucNumberFilter_PDF_AttachmentCount");
        this.ucNumberFilter_PDF_AttachmentCount.Name = "ucNumberFilter_PDF_AttachmentCount";
        numberFilter2.Operator = PDFShared.Classes.NumberFilter.ComparisonOperators.GreaterThan;
        numberFilter2.Value1 = 0;
        numberFilter2.Value2 = 2;
        this.ucNumberFilter_PDF_AttachmentCount.Filter = numberFilter2;
        resources.ApplyResources(this.ucNumberFilter_PDF_PageCount, "ucNumberFilter_PDF_PageCount");
        this.ucNumberFilter_PDF_PageCount.Name = "ucNumberFilter_PDF_PageCount";
        numberFilter3.Operator = PDFShared.Classes.NumberFilter.ComparisonOperators.GreaterThan;
        numberFilter3.Value1 = 0;
        numberFilter3.Value2 = 2;
        this.ucNumberFilter_PDF_PageCount.Filter = numberFilter3;
        resources.ApplyResources(this.ucDateFilter_PDF_CreationDateFilter, "ucDateFilter_PDF_CreationDateFilter");
        dateFilter1.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
        dateFilter1.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
        dateFilter1.Operator = PDFShared.Classes.DateFilter.ComparisonOperators.NewerThan;
        dateFilter1.Period = PDFShared.Classes.DateFilter.Periods.Days;
        dateFilter1.Value = 1;
        this.ucDateFilter_PDF_CreationDateFilter.ApplyFilter(dateFilter1);
        this.ucDateFilter_PDF_CreationDateFilter.Name = "ucDateFilter_PDF_CreationDateFilter";
        resources.ApplyResources(this.ucDateFilter_PDF_LastModifiedDateFilter, "ucDateFilter_PDF_LastModifiedDateFilter");
        dateFilter2.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
        dateFilter2.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
        dateFilter2.Operator = PDFShared.Classes.DateFilter.ComparisonOperators.NewerThan;
        dateFilter2.Period = PDFShared.Classes.DateFilter.Periods.Days;
        dateFilter2.Value = 1;
        this.ucDateFilter_PDF_LastModifiedDateFilter.ApplyFilter(dateFilter2);
        this.ucDateFilter_PDF_LastModifiedDateFilter.Name = "ucDateFilter_PDF_LastModifiedDateFilter";
        resources.ApplyResources(this.ucBarcodeFilter_PDF_Barcode, "ucBarcodeFilter_PDF_Barcode");
        this.ucBarcodeFilter_PDF_Barcode.Name = "ucBarcodeFilter_PDF_Barcode";
        resources.ApplyResources(this.ucPageNumberFilter_PDF_StartPage, "ucPageNumberFilter_PDF_StartPage");
        this.ucPageNumberFilter_PDF_StartPage.Name = "ucPageNumberFilter_PDF_StartPage";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = "ucFilter";
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
