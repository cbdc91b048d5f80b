/*
 * Binds the file-level part of a profile's Filter to child controls: C and DNC texts for path and
 * name, size, created and modified dates, and the leading/trailing-space option. SetControlValues
 * copies the filter into the controls. GetControlValues writes the values back through
 * AssignValuesToFilter, and the same mapping fills a throwaway Filter to count the active filters
 * for the caption.
 */
using ZalvoNix.Controls;
using ZalvoNix.Controls._Extensions;
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileFileFilter : UserControl, IProfileSettingsView
    {
        public ucProfileFileFilter()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint this control and its children
                // double-buffered, which reduces flicker among the many child filter controls.
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        public void GetControlValues(Profile profile)
        {
            AssignValuesToFilter(profile.Filter);
        }

        public void SetControlValues(Profile profile)
        {
            vwFilePath.FilterTextC = profile.Filter.FILE_Path;
            vwFilePath.FilterTextDNC = profile.Filter.FILE_PathDNC;
            vwFileName.FilterTextC = profile.Filter.FILE_Name;
            vwFileName.FilterTextDNC = profile.Filter.FILE_NameDNC;
            vwFileSize.FileSizeFilter = profile.Filter.FILE_Size;
            vwDateCreated.DateFilter = profile.Filter.FILE_DateCreated;
            vwDateModified.DateFilter = profile.Filter.FILE_DateModified;
            chkEvaluateLeadingAndTrailingSpaces.Checked = profile.Filter.FILE_EvaluateLeadingAndTrailingSpaces;
        }

        /// <summary>
        /// One mapping serves both saving and counting, so a field added here counts toward the
        /// caption as well as being saved.
        /// </summary>
        private void AssignValuesToFilter(Filter filter)
        {
            filter.FILE_Path = vwFilePath.FilterTextC;
            filter.FILE_PathDNC = vwFilePath.FilterTextDNC;
            filter.FILE_Name = vwFileName.FilterTextC;
            filter.FILE_NameDNC = vwFileName.FilterTextDNC;
            filter.FILE_Size = vwFileSize.FileSizeFilter;
            filter.FILE_DateCreated = vwDateCreated.DateFilter;
            filter.FILE_DateModified = vwDateModified.DateFilter;
            filter.FILE_EvaluateLeadingAndTrailingSpaces = chkEvaluateLeadingAndTrailingSpaces.Checked;
        }

        public bool IsValid(Profile profile)
        {
            // Only the path and name controls are checked, each told whether leading and trailing
            // spaces count; size and date controls are not validated here.
            return new ucFilterGroupText[]
            {
                vwFilePath,
                vwFileName,
            }.All(c => c.IsValid(chkEvaluateLeadingAndTrailingSpaces.Checked));
        }

        public string GetFormattedCaption(string caption)
        {
            var count = GetCount();

            // A count of zero or less leaves the caption as is; e.g. "File" with 2 active filters
            // gives "File (2)".
            return count <= 0 ? caption : string.Format(caption + " ({0})", count);
        }

        public int GetCount()
        {
            // Counts from a new Filter filled with the current control values, so unsaved edits
            // are reflected and the profile stays untouched.
            var dataFilter = new Filter();
            AssignValuesToFilter(dataFilter);

            return dataFilter.GetTotalFileFilterCount();
        }
    }
}
