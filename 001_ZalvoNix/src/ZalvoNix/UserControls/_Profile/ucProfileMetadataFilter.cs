/*
 * Edits the PDF metadata part of a profile's filter. This covers text groups that each hold a
 * FilterTextC and a FilterTextDNC value, attachment and page count filters, creation and
 * modification date filters, and a flag for leading and trailing spaces. SetControlValues copies
 * the profile's Filter into the child views, and GetControlValues copies them back through
 * AssignValuesToFilter, so the two directions are mapped field for field. GetCount reuses that
 * same copy on a throwaway Filter, so the caption count reflects what is on screen before anything
 * is saved.
 */
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileMetadataFilter : UserControl, Interfaces.IProfileSettingsView
    {
        public ucProfileMetadataFilter()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The composited extended style makes Windows paint this control and its many
                // child filter views together with double buffering, which cuts flicker while the
                // table layout redraws.
                cp.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Writes into the profile's existing Filter object, so only the metadata fields assigned
        /// in AssignValuesToFilter change and other settings on that Filter stay as they were.
        /// </summary>
        public void GetControlValues(Profile profile)
            => AssignValuesToFilter(profile.Filter);

        /// <summary>
        /// Mirror of AssignValuesToFilter: a new metadata field must be added in both places, or it
        /// will not survive a load and save round trip.
        /// </summary>
        public void SetControlValues(Profile profile)
        {
            vwText.FilterTextC = profile.Filter.PDF_Text;
            vwText.FilterTextDNC = profile.Filter.PDF_TextDNC;
            vwText.PageRangeRestriction = profile.Filter.PDF_TextRestriction;
            vwAuthor.FilterTextC = profile.Filter.PDF_Author;
            vwAuthor.FilterTextDNC = profile.Filter.PDF_AuthorDNC;
            vwTitle.FilterTextC = profile.Filter.PDF_Title;
            vwTitle.FilterTextDNC = profile.Filter.PDF_TitleDNC;
            vwSubject.FilterTextC = profile.Filter.PDF_Subject;
            vwSubject.FilterTextDNC = profile.Filter.PDF_SubjectDNC;
            vwKeywords.FilterTextC = profile.Filter.PDF_Keywords;
            vwKeywords.FilterTextDNC = profile.Filter.PDF_KeywordsDNC;
            vwCreator.FilterTextC = profile.Filter.PDF_Creator;
            vwCreator.FilterTextDNC = profile.Filter.PDF_CreatorDNC;
            vwProducer.FilterTextC = profile.Filter.PDF_Producer;
            vwProducer.FilterTextDNC = profile.Filter.PDF_ProducerDNC;
            vwAttachmentName.FilterTextC = profile.Filter.PDF_AttachmentName;
            vwAttachmentName.FilterTextDNC = profile.Filter.PDF_AttachmentNameDNC;

            vwAttachmentCount.NumberFilter = profile.Filter.PDF_AttachmentCount;
            vwPageCount.NumberFilter = profile.Filter.PDF_PageCount;

            vwDateCreated.DateFilter = profile.Filter.PDF_DateCreated;
            vwDateModified.DateFilter = profile.Filter.PDF_DateModified;

            chkEvaluateLeadingAndTrailingSpaces.Checked = profile.Filter.PDF_EvaluateLeadingAndTrailingSpaces;
        }

        /// <summary>
        /// Shared by GetControlValues and GetCount, so the saved values and the counted values come
        /// from the same mapping.
        /// </summary>
        private void AssignValuesToFilter(Filter filter)
        {
            filter.PDF_Text = vwText.FilterTextC;
            filter.PDF_TextDNC = vwText.FilterTextDNC;
            filter.PDF_TextRestriction = vwText.PageRangeRestriction;
            filter.PDF_Author = vwAuthor.FilterTextC;
            filter.PDF_AuthorDNC = vwAuthor.FilterTextDNC;
            filter.PDF_Title = vwTitle.FilterTextC;
            filter.PDF_TitleDNC = vwTitle.FilterTextDNC;
            filter.PDF_Subject = vwSubject.FilterTextC;
            filter.PDF_SubjectDNC = vwSubject.FilterTextDNC;
            filter.PDF_Keywords = vwKeywords.FilterTextC;
            filter.PDF_KeywordsDNC = vwKeywords.FilterTextDNC;
            filter.PDF_Creator = vwCreator.FilterTextC;
            filter.PDF_CreatorDNC = vwCreator.FilterTextDNC;
            filter.PDF_Producer = vwProducer.FilterTextC;
            filter.PDF_ProducerDNC = vwProducer.FilterTextDNC;
            filter.PDF_AttachmentName = vwAttachmentName.FilterTextC;
            filter.PDF_AttachmentNameDNC = vwAttachmentName.FilterTextDNC;

            filter.PDF_AttachmentCount = vwAttachmentCount.NumberFilter;
            filter.PDF_PageCount = vwPageCount.NumberFilter;

            filter.PDF_DateCreated = vwDateCreated.DateFilter;
            filter.PDF_DateModified = vwDateModified.DateFilter;

            filter.PDF_EvaluateLeadingAndTrailingSpaces = chkEvaluateLeadingAndTrailingSpaces.Checked;
        }

        /// <summary>
        /// Checks the six text groups listed, passing the checkbox state so each group judges its
        /// values with or without leading and trailing spaces; All stops at the first group that
        /// fails.
        /// </summary>
        public bool IsValid(Profile profile)
            => (new ucFilterGroupText[]
            {
                vwCreator,
                vwAuthor,
                vwTitle,
                vwKeywords,
                vwSubject,
                vwProducer
            }).All(c => c.IsValid(chkEvaluateLeadingAndTrailingSpaces.Checked));

        /// <summary>
        /// Example: caption "Metadata" with three filled filters gives "Metadata (3)"; a count of
        /// zero or below returns the caption unchanged.
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            var numberOfItems = GetCount();
            if (numberOfItems <= 0)
            {
                return caption;
            }

            return string.Format(caption + " ({0})", numberOfItems);
        }

        /// <summary>
        /// Copies the current control values into a new Filter rather than the profile's own, so
        /// counting never changes the profile; the number itself comes from
        /// Filter.GetTotalMetadataFilterCount.
        /// </summary>
        public int GetCount()
        {
            var tmpProfile = new Filter();
            AssignValuesToFilter(tmpProfile);
            return tmpProfile.GetTotalMetadataFilterCount();
        }
    }
}
