/*
 * Hosts the file filter and PDF metadata filter views on tabs, plus a third tab that previews the
 * filter result. SetControlValues stores the profile and fills a private Data with example files,
 * extraction rules and password manager through Serializer.GetObjectCopy. It then passes the
 * profile to both child views and refreshes the preview. GetFormattedCaption recounts both
 * children, updates the tab texts and returns the summed count. SetControlValues must run before
 * the preview tab is shown, since the preview uses the stored profile.
 */
using ZalvoNix.Controls._Extensions;
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System.Windows.Forms;
using PDFShared.Helper;
using File = System.IO.File;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileFilter : UserControl, IProfileSettingsView
    {
        /// <summary>
        /// Counts cached by GetFormattedCaption so that UpdateTabTexts can label each tab.
        /// </summary>
        private int _fileFilterCount;
        private int _metadataFilterCount;

        private Profile _profile;
        private Data _data = new Data();

        public ucProfileFilter()
        {
            Visible = false;
            InitializeComponent();
        }

        public void GetControlValues(Profile profile)
        {
            vwFileFilter.GetControlValues(profile);
            vwMetadataFilter.GetControlValues(profile);
        }

        public void SetControlValues(Profile profile)
        {
            _profile = profile;

            _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
            _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
            _data.PasswordManager = Serializer.GetObjectCopy(profile.General.PasswordManager);

            vwFileFilter.SetControlValues(profile);
            vwMetadataFilter.SetControlValues(profile);

            UpdatePreview();
        }

        public bool IsValid(Profile profile)
        {
            // The && means the metadata view is only checked once the file filter view passes.
            return vwFileFilter.IsValid(profile)
                   && vwMetadataFilter.IsValid(profile);
        }

        public string GetFormattedCaption(string caption)
        {
            _fileFilterCount = vwFileFilter.GetCount();
            _metadataFilterCount = vwMetadataFilter.GetCount();

            UpdateTabTexts();

            var count = _fileFilterCount + _metadataFilterCount;

            // E.g. 2 file filters and 1 metadata filter give "Filter (3)"; a total of zero returns
            // the caption unchanged.
            return count <= 0 ? caption : string.Format(caption + " ({0})", count);
        }

        private void UpdateTabTexts()
        {
            void UpdateIfDifferent(TabPage tpg, string text)
            {
                // Assigns only when the text differs, so frequent caption refreshes do not reset
                // an unchanged tab text.
                if (tpg.Text != text)
                {
                    tpg.Text = text;
                }
            }

            // With count 0 the bare caption is returned; with 4 it becomes caption + " (4)".
            string GetFormatted(string caption, int count) => caption + (count > 0 ? string.Format(" ({0})", count) : "");

            UpdateIfDifferent(tpgFileFilter, GetFormatted(GlobalStrings.Dateieigenschaften, _fileFilterCount));
            UpdateIfDifferent(tpgPDFFilter, GetFormatted(GlobalStrings.PDFDaten, _metadataFilterCount));
        }

        private void tcFilters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            // The preview is built only while its tab is selected. It first writes the current
            // control values into the profile, so the preview reflects unsaved edits to the
            // Filter.
            if (tcFilters.SelectedTab == tpgResultPreview)
            {
                GetControlValues(_profile);
                vwResultPreview.UpdateOverview(_data, _profile.Filter, _profile);
            }
        }
    }
}
