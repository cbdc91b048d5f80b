/*
 * Hosts a panel of PDF filter editors and moves their criteria to and from a profile's Filter. Add
 * pushes each Filter property into its editor, and SaveToFilter reads the editors back into a
 * Filter. LoadValues writes the panel's current state into the profile through SaveToFilter.
 * GetFilterCount saves into a throwaway Filter to count active criteria, which Translate appends
 * to a label. Contains checks the six document-property text boxes against the leading and
 * trailing spaces setting.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class MetadataFilterPanel : UserControl, IProfileFilterPanel
{
	public MetadataFilterPanel()
	{
		InitializeComponent();
	}

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams createParams = base.CreateParams;
			// ORs one extra extended-style bit into the base parameters, so every bit the base
			// class set stays in place.
			createParams.ExStyle = createParams.ExStyle | 33554432;
			return createParams;
		}
	}

	public void LoadValues(Profile xcProfile)
	{
		// Writing runs from the controls into the profile here, the same direction as SaveToFilter
		// and the opposite of Add.
		SaveToFilter(xcProfile.Filter);
	}

	public void Add(Profile xcProfile)
	{
		// Mirrors SaveToFilter property for property, so a new filter field needs a matching line
		// in both methods or it will not round-trip.
		this.tcPageRestriction.SetFilter(xcProfile.Filter.PDF_Text);
		this.tcPageRestriction.SetFilterDNC(xcProfile.Filter.PDF_TextDNC);
		this.tcPageRestriction.SetPageExclusionsFilter(xcProfile.Filter.PDF_TextRestriction);
		this.cbAuthor.SetFilter(xcProfile.Filter.PDF_Author);
		this.cbAuthor.SetFilterDNC(xcProfile.Filter.PDF_AuthorDNC);
		this.cbTitle.SetFilter(xcProfile.Filter.PDF_Title);
		this.cbTitle.SetFilterDNC(xcProfile.Filter.PDF_TitleDNC);
		this.cbSubject.SetFilter(xcProfile.Filter.PDF_Subject);
		this.cbSubject.SetFilterDNC(xcProfile.Filter.PDF_SubjectDNC);
		this.cbKeywords.SetFilter(xcProfile.Filter.PDF_Keywords);
		this.cbKeywords.SetFilterDNC(xcProfile.Filter.PDF_KeywordsDNC);
		this.cbCreator.SetFilter(xcProfile.Filter.PDF_Creator);
		this.cbCreator.SetFilterDNC(xcProfile.Filter.PDF_CreatorDNC);
		this.cbProducer.SetFilter(xcProfile.Filter.PDF_Producer);
		this.cbProducer.SetFilterDNC(xcProfile.Filter.PDF_ProducerDNC);
		this.cbAttachmentName.SetFilter(xcProfile.Filter.PDF_AttachmentName);
		this.cbAttachmentName.SetFilterDNC(xcProfile.Filter.PDF_AttachmentNameDNC);
		this.bfBarcode.SetFilter(xcProfile.Filter.PDF_Barcode);
		this.AttachmentCount.SetFilter(xcProfile.Filter.PDF_AttachmentCount);
		this.cbPageCount.SetFilter(xcProfile.Filter.PDF_PageCount);
		this.cbPageOddEvenFilter.SetFilter(xcProfile.Filter.PDF_PageNumberOddEven);
		this.dfDateCreated.SetFilter(xcProfile.Filter.PDF_DateCreated);
		this.dfDateModified.SetFilter(xcProfile.Filter.PDF_DateModified);
		this.cbCharacterCount.SetFilter(xcProfile.Filter.PDF_CharacterCount);
		this.cbEvaluateLeadingAndTrailingSpaces.Checked = xcProfile.Filter.PDF_EvaluateLeadingAndTrailingSpaces;
	}

	/// <summary>
	/// Overwrites every listed property of the given Filter with the editors' current values, so
	/// any earlier value in those properties is lost.
	/// </summary>
	private void SaveToFilter(PDFShared.Classes.Filter filter)
	{
		filter.PDF_Text = this.tcPageRestriction.GetFilter();
		filter.PDF_TextDNC = this.tcPageRestriction.GetFilterDNC();
		filter.PDF_TextRestriction = this.tcPageRestriction.GetPageExclusionsFilter();
		filter.PDF_Author = this.cbAuthor.GetFilter();
		filter.PDF_AuthorDNC = this.cbAuthor.GetFilterDNC();
		filter.PDF_Title = this.cbTitle.GetFilter();
		filter.PDF_TitleDNC = this.cbTitle.GetFilterDNC();
		filter.PDF_Subject = this.cbSubject.GetFilter();
		filter.PDF_SubjectDNC = this.cbSubject.GetFilterDNC();
		filter.PDF_Keywords = this.cbKeywords.GetFilter();
		filter.PDF_KeywordsDNC = this.cbKeywords.GetFilterDNC();
		filter.PDF_Creator = this.cbCreator.GetFilter();
		filter.PDF_CreatorDNC = this.cbCreator.GetFilterDNC();
		filter.PDF_Producer = this.cbProducer.GetFilter();
		filter.PDF_ProducerDNC = this.cbProducer.GetFilterDNC();
		filter.PDF_AttachmentName = this.cbAttachmentName.GetFilter();
		filter.PDF_AttachmentNameDNC = this.cbAttachmentName.GetFilterDNC();
		filter.PDF_Barcode = this.bfBarcode.GetFilter();
		filter.PDF_AttachmentCount = this.AttachmentCount.GetFilter();
		filter.PDF_PageCount = this.cbPageCount.GetFilter();
		filter.PDF_PageNumberOddEven = this.cbPageOddEvenFilter.GetFilter();
		filter.PDF_DateCreated = this.dfDateCreated.GetFilter();
		filter.PDF_DateModified = this.dfDateModified.GetFilter();
		filter.PDF_CharacterCount = this.cbCharacterCount.GetFilter();
		filter.PDF_EvaluateLeadingAndTrailingSpaces = this.cbEvaluateLeadingAndTrailingSpaces.Checked;
	}

	public bool Contains(Profile xcProfile)
	{
		// The same checkbox state goes to each box's IsValid, and the result is true only when all
		// six boxes pass. cbAttachmentName is not in this array, so it is not checked.
		return (new TextFilterBox[]
		{
			this.cbCreator,
			this.cbAuthor,
			this.cbTitle,
			this.cbKeywords,
			this.cbSubject,
			this.cbProducer
		}).All((TextFilterBox item) => item.IsValid(this.cbEvaluateLeadingAndTrailingSpaces.Checked));
	}

	public string Translate(string label)
	{
		int num = this.GetFilterCount();
		// With no active filters the label is returned as is; with 3 active filters the looked-up
		// suffix is appended and formatted with 3.
		if (num > 0)
		{
			return string.Format(label + ResourceStrings2.Lookup(-734812382), num);
		}
		return label;
	}

	public int GetFilterCount()
	{
		// A new Filter is filled instead of the profile's, so counting never changes a stored
		// profile.
		PDFShared.Classes.Filter xcFilter = new PDFShared.Classes.Filter();
		this.SaveToFilter(xcFilter);
		return xcFilter.GetTotalMetadataFilterCount();
	}

	protected override void Dispose(bool disposing)
	{
		// The components container is only created by designer code, so it can be null here.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Places the sixteen editors in tlpMain rows 0 to 15 and seeds each one with default filters.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MetadataFilterPanel));
		NumberFilter numberFilter = new NumberFilter();
		PageRangeRestriction pageRangeRestriction = new PageRangeRestriction();
		PageRangeRestriction.Restriction restriction = new PageRangeRestriction.Restriction();
		PDFShared.Classes._Data.DataIndex dataIndex = new PDFShared.Classes._Data.DataIndex();
		PDFShared.Classes._Data.DataIndex dataIndex2 = new PDFShared.Classes._Data.DataIndex();
		PageRangeRestriction.Restriction restriction2 = new PageRangeRestriction.Restriction();
		PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
		PDFShared.Classes._Data.DataIndex dataIndex4 = new PDFShared.Classes._Data.DataIndex();
		NumberFilter numberFilter2 = new NumberFilter();
		NumberFilter numberFilter3 = new NumberFilter();
		DateFilter dateFilter = new DateFilter();
		DateFilter dateFilter2 = new DateFilter();
		PDFShared.Classes.BarcodeFilter barcodeFilter = new PDFShared.Classes.BarcodeFilter();
		PageRangeRestriction pageRangeRestriction2 = new PageRangeRestriction();
		PageRangeRestriction.Restriction restriction3 = new PageRangeRestriction.Restriction();
		PDFShared.Classes._Data.DataIndex dataIndex5 = new PDFShared.Classes._Data.DataIndex();
		PDFShared.Classes._Data.DataIndex dataIndex6 = new PDFShared.Classes._Data.DataIndex();
		PageRangeRestriction.Restriction restriction4 = new PageRangeRestriction.Restriction();
		PDFShared.Classes._Data.DataIndex dataIndex7 = new PDFShared.Classes._Data.DataIndex();
		PDFShared.Classes._Data.DataIndex dataIndex8 = new PDFShared.Classes._Data.DataIndex();
		PDFShared.Classes._Filter.PageNumberOddEvenFilter pageNumberOddEvenFilter = new PDFShared.Classes._Filter.PageNumberOddEvenFilter();
		this.cbEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
		this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
		this.cbCharacterCount = new NumberTemplate();
		this.cbCreator = new TextFilterBox();
		this.tcPageRestriction = new PageFilterEditor();
		this.cbAuthor = new TextFilterBox();
		this.cbTitle = new TextFilterBox();
		this.cbKeywords = new TextFilterBox();
		this.cbSubject = new TextFilterBox();
		this.cbProducer = new TextFilterBox();
		this.cbAttachmentName = new TextFilterBox();
		this.AttachmentCount = new NumberTemplate();
		this.cbPageCount = new NumberTemplate();
		this.dfDateCreated = new DateTemplate();
		this.dfDateModified = new DateTemplate();
		this.bfBarcode = new BarcodeFilterEditor();
		this.cbPageOddEvenFilter = new PageNumberOddEvenFilterEditor();
		this.tlpMain.SuspendLayout();
		base.SuspendLayout();
		componentResourceManager.ApplyResources(this.cbEvaluateLeadingAndTrailingSpaces, "cbEvaluateLeadingAndTrailingSpaces");
		this.cbEvaluateLeadingAndTrailingSpaces.Name = "cbEvaluateLeadingAndTrailingSpaces";
		this.cbEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
		componentResourceManager.ApplyResources(this.tlpMain, "tlpMain");
		this.tlpMain.Controls.Add(this.cbCharacterCount, 0, 12);
		this.tlpMain.Controls.Add(this.cbCreator, 0, 1);
		this.tlpMain.Controls.Add(this.tcPageRestriction, 0, 0);
		this.tlpMain.Controls.Add(this.cbAuthor, 0, 2);
		this.tlpMain.Controls.Add(this.cbTitle, 0, 3);
		this.tlpMain.Controls.Add(this.cbKeywords, 0, 4);
		this.tlpMain.Controls.Add(this.cbSubject, 0, 5);
		this.tlpMain.Controls.Add(this.cbProducer, 0, 6);
		this.tlpMain.Controls.Add(this.cbAttachmentName, 0, 7);
		this.tlpMain.Controls.Add(this.AttachmentCount, 0, 9);
		this.tlpMain.Controls.Add(this.cbPageCount, 0, 11);
		this.tlpMain.Controls.Add(this.dfDateCreated, 0, 13);
		this.tlpMain.Controls.Add(this.dfDateModified, 0, 14);
		this.tlpMain.Controls.Add(this.cbEvaluateLeadingAndTrailingSpaces, 0, 15);
		this.tlpMain.Controls.Add(this.bfBarcode, 0, 8);
		this.tlpMain.Controls.Add(this.cbPageOddEvenFilter, 0, 10);
		this.tlpMain.Name = "tlpMain";
		componentResourceManager.ApplyResources(this.cbCharacterCount, ResourceStrings2.Lookup(-734814971));
		this.cbCharacterCount.Name = ResourceStrings2.Lookup(-734814971);
		numberFilter.Operator = NumberFilter.ComparisonOperators.Equal;
		numberFilter.Value1 = 0;
		numberFilter.Value2 = 2;
		this.cbCharacterCount.SetFilter(numberFilter);
		componentResourceManager.ApplyResources(this.cbCreator, "cbCreator");
		this.cbCreator.SetFilter("");
		this.cbCreator.SetFilterDNC("");
		this.cbCreator.Name = "cbCreator";
		this.cbCreator.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.tcPageRestriction, "tcPageRestriction");
		this.tcPageRestriction.SetReadFromIndex(true);
		this.tcPageRestriction.SetFilter("");
		this.tcPageRestriction.SetFilterDNC("");
		this.tcPageRestriction.Name = "tcPageRestriction";
		this.tcPageRestriction.SetSelectedMatch(null);
		restriction.Exclusion = PageRangeRestriction.PageExclusions.Disabled;
		dataIndex.Number = 1;
		dataIndex.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex.UseOccurrence = true;
		restriction.FromPage = dataIndex;
		restriction.TextNotToContain = "";
		restriction.TextToContain = "";
		dataIndex2.Number = 1;
		dataIndex2.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex2.UseOccurrence = true;
		restriction.ToPage = dataIndex2;
		pageRangeRestriction.ExclusionRestriction = restriction;
		pageRangeRestriction.PageSource = PageRangeRestriction.PageSources.ReadFromIndex;
		dataIndex3.Number = 1;
		dataIndex3.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex3.UseOccurrence = true;
		restriction2.FromPage = dataIndex3;
		restriction2.TextNotToContain = "";
		restriction2.TextToContain = "";
		dataIndex4.Number = 1;
		dataIndex4.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex4.UseOccurrence = true;
		restriction2.ToPage = dataIndex4;
		pageRangeRestriction.SourceRestriction = restriction2;
		this.tcPageRestriction.SetPageExclusionsFilter(pageRangeRestriction);
		componentResourceManager.ApplyResources(this.cbAuthor, "cbAuthor");
		this.cbAuthor.SetFilter("");
		this.cbAuthor.SetFilterDNC("");
		this.cbAuthor.Name = "cbAuthor";
		this.cbAuthor.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.cbTitle, "cbTitle");
		this.cbTitle.SetFilter("");
		this.cbTitle.SetFilterDNC("");
		this.cbTitle.Name = "cbTitle";
		this.cbTitle.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.cbKeywords, "cbKeywords");
		this.cbKeywords.SetFilter("");
		this.cbKeywords.SetFilterDNC("");
		this.cbKeywords.Name = "cbKeywords";
		this.cbKeywords.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.cbSubject, "cbSubject");
		this.cbSubject.SetFilter("");
		this.cbSubject.SetFilterDNC("");
		this.cbSubject.Name = "cbSubject";
		this.cbSubject.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.cbProducer, "cbProducer");
		this.cbProducer.SetFilter("");
		this.cbProducer.SetFilterDNC("");
		this.cbProducer.Name = "cbProducer";
		this.cbProducer.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.cbAttachmentName, "cbAttachmentName");
		this.cbAttachmentName.SetFilter("");
		this.cbAttachmentName.SetFilterDNC("");
		this.cbAttachmentName.Name = "cbAttachmentName";
		this.cbAttachmentName.SetSelectedMatch(null);
		componentResourceManager.ApplyResources(this.AttachmentCount, "AttachmentCount");
		this.AttachmentCount.Name = "AttachmentCount";
		numberFilter2.Operator = NumberFilter.ComparisonOperators.Equal;
		numberFilter2.Value1 = 0;
		numberFilter2.Value2 = 2;
		this.AttachmentCount.SetFilter(numberFilter2);
		componentResourceManager.ApplyResources(this.cbPageCount, "cbPageCount");
		this.cbPageCount.Name = "cbPageCount";
		numberFilter3.Operator = NumberFilter.ComparisonOperators.Equal;
		numberFilter3.Value1 = 0;
		numberFilter3.Value2 = 2;
		this.cbPageCount.SetFilter(numberFilter3);
		componentResourceManager.ApplyResources(this.dfDateCreated, "dfDateCreated");
		dateFilter.DateFrom = new DateTime(2020, 1, 1, 0, 0, 0, 0);
		dateFilter.DateTo = new DateTime(2020, 12, 31, 0, 0, 0, 0);
		dateFilter.Operator = DateFilter.ComparisonOperators.Equal;
		dateFilter.Period = DateFilter.Periods.Year;
		dateFilter.Value = 1;
		this.dfDateCreated.SetFilter(dateFilter);
		this.dfDateCreated.Name = "dfDateCreated";
		componentResourceManager.ApplyResources(this.dfDateModified, "dfDateModified");
		dateFilter2.DateFrom = new DateTime(2020, 1, 1, 0, 0, 0, 0);
		dateFilter2.DateTo = new DateTime(2020, 12, 31, 0, 0, 0, 0);
		dateFilter2.Operator = DateFilter.ComparisonOperators.Equal;
		dateFilter2.Period = DateFilter.Periods.Year;
		dateFilter2.Value = 1;
		this.dfDateModified.SetFilter(dateFilter2);
		this.dfDateModified.Name = "dfDateModified";
		componentResourceManager.ApplyResources(this.bfBarcode, "bfBarcode");
		barcodeFilter.BarcodeFormat = PDFShared.Classes._Data.Barcode.Formats.Code128;
		barcodeFilter.BarcodePreprocessing = PDFShared.Classes._Data.Barcode.Preprocessings.Default;
		barcodeFilter.BarcodeValue = "";
		barcodeFilter.BarcodeValueDNC = "";
		barcodeFilter.Operator = PDFShared.Classes.BarcodeFilter.ComparisonOperators.NoFilter;
		pageRangeRestriction2.Exclusion = PageRangeRestriction.PageExclusions.Disabled;
		dataIndex5.Number = 1;
		dataIndex5.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex5.UseOccurrence = true;
		restriction3.FromPage = dataIndex5;
		restriction3.TextNotToContain = "";
		restriction3.TextToContain = "";
		dataIndex6.Number = 1;
		dataIndex6.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex6.UseOccurrence = true;
		restriction3.ToPage = dataIndex6;
		pageRangeRestriction2.ExclusionRestriction = restriction3;
		pageRangeRestriction2.PageSource = PageRangeRestriction.PageSources.ReadFromIndex;
		dataIndex7.Number = 1;
		dataIndex7.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex7.UseOccurrence = true;
		restriction4.FromPage = dataIndex7;
		restriction4.TextNotToContain = "";
		restriction4.TextToContain = "";
		dataIndex8.Number = 1;
		dataIndex8.Relation = PDFShared.Classes._Data.DataIndex.Relations.EqualTo;
		dataIndex8.UseOccurrence = true;
		restriction4.ToPage = dataIndex8;
		pageRangeRestriction2.SourceRestriction = restriction4;
		barcodeFilter.PageRestriction = pageRangeRestriction2;
		this.bfBarcode.SetFilter(barcodeFilter);
		this.bfBarcode.Name = "bfBarcode";
		componentResourceManager.ApplyResources(this.cbPageOddEvenFilter, "cbPageOddEvenFilter");
		this.cbPageOddEvenFilter.Name = "cbPageOddEvenFilter";
		pageNumberOddEvenFilter.Operator = PDFShared.Classes._Filter.PageNumberOddEvenFilter.ComparisonOperators.Disabled;
		this.cbPageOddEvenFilter.SetFilter(pageNumberOddEvenFilter);
		componentResourceManager.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		base.Controls.Add(this.tlpMain);
		this.DoubleBuffered = true;
		this.Name = "Filter";
		this.tlpMain.ResumeLayout(false);
		this.tlpMain.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private IContainer components;

	private TextFilterBox cbCreator;

	private TextFilterBox cbAuthor;

	private TextFilterBox cbTitle;

	private TextFilterBox cbSubject;

	private TextFilterBox cbKeywords;

	private TextFilterBox cbProducer;

	/// <summary>
	/// Read both by Contains, as the validation mode, and by SaveToFilter, as a stored flag.
	/// </summary>
	private CheckBox cbEvaluateLeadingAndTrailingSpaces;

	private TextFilterBox cbAttachmentName;

	private NumberTemplate cbCharacterCount;

	private PageFilterEditor tcPageRestriction;

	private DateTemplate dfDateCreated;

	private DateTemplate dfDateModified;

	private TableLayoutPanel tlpMain;

	private BarcodeFilterEditor bfBarcode;

	private NumberTemplate AttachmentCount;

	private NumberTemplate cbPageCount;

	private PageNumberOddEvenFilterEditor cbPageOddEvenFilter;
}
