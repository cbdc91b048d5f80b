/*
 * Connects a profile's Filter to a panel of PDF filter editors. ApplyProfile copies the filter's
 * values into the editors through SetMetadataFilterValues, and ResetProfile copies the editors'
 * current values back into the profile's filter through GetMetadataFilterValues. The two helpers
 * map the same fields in the same order, so a field added to one must be added to the other.
 * Counting reads the editors into a fresh Filter, so it never writes to a profile.
 */
using PDFShared.Classes;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed partial class MetadataFilterPanel : UserControl, IProfileProcessor
{
    public MetadataFilterPanel()
    {
        // Until ApplyProfile runs, the editors show the designer's defaults, such as GreaterThan 0
        // for the three number filters.
        InitializeComponent();
    }

    /// <summary>
    /// Writes to the profile rather than to the controls: whatever the editors hold now replaces
    /// the matching fields of currentProfile.Filter.
    /// </summary>
    public void ResetProfile(Profile currentProfile)
    {
        GetMetadataFilterValues(currentProfile.Filter);
    }

    /// <summary>
    /// Overwrites every editor and the checkbox with the profile's values.
    /// </summary>
    public void ApplyProfile(Profile currentProfile)
    {
        SetMetadataFilterValues(currentProfile.Filter);
    }

    private void GetMetadataFilterValues(Filter filter)
    {
        // For each string editor, FirstFilterText goes to the plain field and SecondFilterText to
        // the DNC-suffixed field. Only the text editor also carries a page range.
        filter.PDF_Text = ucStringFilter_PDF_TextFilter.FirstFilterText;
        filter.PDF_TextDNC = ucStringFilter_PDF_TextFilter.SecondFilterText;
        filter.PDF_TextRestriction = ucStringFilter_PDF_TextFilter.PageRange;
        filter.PDF_Author = ucStringFilter_PDF_AuthorFilter.FirstFilterText;
        filter.PDF_AuthorDNC = ucStringFilter_PDF_AuthorFilter.SecondFilterText;
        filter.PDF_Title = ucStringFilter_PDF_TitleFilter.FirstFilterText;
        filter.PDF_TitleDNC = ucStringFilter_PDF_TitleFilter.SecondFilterText;
        filter.PDF_Subject = ucStringFilter_PDF_SubjectFilter.FirstFilterText;
        filter.PDF_SubjectDNC = ucStringFilter_PDF_SubjectFilter.SecondFilterText;
        filter.PDF_Keywords = ucStringFilter_PDF_KeywordsFilter.FirstFilterText;
        filter.PDF_KeywordsDNC = ucStringFilter_PDF_KeywordsFilter.SecondFilterText;
        filter.PDF_Creator = ucStringFilter_PDF_CreatorFilter.FirstFilterText;
        filter.PDF_CreatorDNC = ucStringFilter_PDF_CreatorFilter.SecondFilterText;
        filter.PDF_Producer = ucStringFilter_PDF_ProducerFilter.FirstFilterText;
        filter.PDF_ProducerDNC = ucStringFilter_PDF_ProducerFilter.SecondFilterText;
        filter.PDF_AttachmentName = ucStringFilter_PDF_AttachmentName.FirstFilterText;
        filter.PDF_AttachmentNameDNC = ucStringFilter_PDF_AttachmentName.SecondFilterText;
        filter.PDF_Barcode = ucBarcodeFilter_PDF_Barcode.BarcodeFilter;
        filter.PDF_AttachmentCount = ucNumberFilter_PDF_AttachmentCount.Filter;
        filter.PDF_PageCount = ucNumberFilter_PDF_PageCount.Filter;
        // The odd/even and date editors use getter methods rather than properties, and their
        // setters in SetMetadataFilterValues are methods too.
        filter.PDF_PageNumberOddEven = ucPageNumberFilter_PDF_StartPage.GetPageNumberOddEvenFilter();
        filter.PDF_DateCreated = ucDateFilter_PDF_CreationDateFilter.GetFilter();
        filter.PDF_DateModified = ucDateFilter_PDF_LastModifiedDateFilter.GetFilter();
        filter.PDF_CharacterCount = ucNumberFilter_PDF_TextLength.Filter;
        filter.PDF_EvaluateLeadingAndTrailingSpaces = checkBox_PDF_EvaluateLeadingAndTrailingSpaces.Checked;
    }

    public string FormatLabel(string currentText)
    {
        int totalMetadataFilterCount = GetTotalMetadataFilterCount();
        // With zero or fewer active filters, the label is returned unchanged and the app setting
        // is not read.
        if (totalMetadataFilterCount <= 0) return currentText;

        // The app setting is appended to the label and the whole string is used as a composite
        // format with the count as argument 0. For example, with 3 active filters the call is
        // string.Format(currentText + setting, 3).
        return string.Format(currentText + ConfigurationManager.AppSettings["GroupBoxFilter_FilterCount"], totalMetadataFilterCount);
    }

    public int GetTotalMetadataFilterCount()
    {
        // A throwaway Filter lets the count reflect unsaved editor values without touching any
        // profile.
        Filter filter = new Filter();

        GetMetadataFilterValues(filter);

        return filter.GetTotalMetadataFilterCount();
    }

    private void SetMetadataFilterValues(Filter filter)
    {
        ucStringFilter_PDF_TextFilter.FirstFilterText = filter.PDF_Text;
        ucStringFilter_PDF_TextFilter.SecondFilterText = filter.PDF_TextDNC;
        ucStringFilter_PDF_TextFilter.PageRange = filter.PDF_TextRestriction;
        ucStringFilter_PDF_AuthorFilter.FirstFilterText = filter.PDF_Author;
        ucStringFilter_PDF_AuthorFilter.SecondFilterText = filter.PDF_AuthorDNC;
        ucStringFilter_PDF_TitleFilter.FirstFilterText = filter.PDF_Title;
        ucStringFilter_PDF_TitleFilter.SecondFilterText = filter.PDF_TitleDNC;
        ucStringFilter_PDF_SubjectFilter.FirstFilterText = filter.PDF_Subject;
        ucStringFilter_PDF_SubjectFilter.SecondFilterText = filter.PDF_SubjectDNC;
        ucStringFilter_PDF_KeywordsFilter.FirstFilterText = filter.PDF_Keywords;
        ucStringFilter_PDF_KeywordsFilter.SecondFilterText = filter.PDF_KeywordsDNC;
        ucStringFilter_PDF_CreatorFilter.FirstFilterText = filter.PDF_Creator;
        ucStringFilter_PDF_CreatorFilter.SecondFilterText = filter.PDF_CreatorDNC;
        ucStringFilter_PDF_ProducerFilter.FirstFilterText = filter.PDF_Producer;
        ucStringFilter_PDF_ProducerFilter.SecondFilterText = filter.PDF_ProducerDNC;
        ucStringFilter_PDF_AttachmentName.FirstFilterText = filter.PDF_AttachmentName;
        ucStringFilter_PDF_AttachmentName.SecondFilterText = filter.PDF_AttachmentNameDNC;
        ucBarcodeFilter_PDF_Barcode.BarcodeFilter = filter.PDF_Barcode;
        ucNumberFilter_PDF_AttachmentCount.Filter = filter.PDF_AttachmentCount;
        ucNumberFilter_PDF_PageCount.Filter = filter.PDF_PageCount;
        // Runs in the same order as the reads in GetMetadataFilterValues, so a round trip restores
        // each editor.
        ucPageNumberFilter_PDF_StartPage.SetPageNumberOddEvenFilter(filter.PDF_PageNumberOddEven);
        ucDateFilter_PDF_CreationDateFilter.ApplyFilter(filter.PDF_DateCreated);
        ucDateFilter_PDF_LastModifiedDateFilter.ApplyFilter(filter.PDF_DateModified);
        ucNumberFilter_PDF_TextLength.Filter = filter.PDF_CharacterCount;
        checkBox_PDF_EvaluateLeadingAndTrailingSpaces.Checked = filter.PDF_EvaluateLeadingAndTrailingSpaces;
    }

    /// <summary>
    /// The currentProfile argument is not used; the result depends only on the editors' state.
    /// </summary>
    public bool IsProfileValid(Profile currentProfile)
    {
        // All returns true only if each of the six editors returns true. The text and
        // attachment-name editors are not in the list. Each call receives the current state of the
        // leading/trailing spaces checkbox.
        return new List<ContainsFilterEditor>() { ucStringFilter_PDF_CreatorFilter, ucStringFilter_PDF_AuthorFilter, ucStringFilter_PDF_TitleFilter, ucStringFilter_PDF_KeywordsFilter, ucStringFilter_PDF_SubjectFilter, ucStringFilter_PDF_ProducerFilter }.All(ucC => ucC.IsFilterFieldCleared(checkBox_PDF_EvaluateLeadingAndTrailingSpaces.Checked));
    }
}
