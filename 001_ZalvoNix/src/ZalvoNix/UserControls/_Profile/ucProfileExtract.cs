/*
 * Binds an ExtractManager's extraction settings to the controls: file format, which rules are
 * checked and in what order, CSV options, text encoding and code page. FillLists binds each combo
 * box to Id/Label objects, so SelectedValue gives back an enum value or a code page number.
 * SetControlValues writes manager values into the controls and GetControlValues reads them back
 * into a manager. While SetControlValues runs, _loading stops the file-format and collective-file
 * callbacks from firing. IsValid is the check to run before reading the values.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileExtract : UserControl
    {
        public ucProfileExtract()
        {
            InitializeComponent();

            // The mouse wheel handlers and the list filling run only outside design mode.
            if (!DesignMode)
            {
                // Marking the wheel event handled keeps scrolling over a closed combo box from
                // changing its selection.
                cbFileFormats.MouseWheel += (o, e) => { ((HandledMouseEventArgs)e).Handled = true; };
                cbEncodings.MouseWheel += (o, e) => { ((HandledMouseEventArgs)e).Handled = true; };
                cbCodePages.MouseWheel += (o, e) => { ((HandledMouseEventArgs)e).Handled = true; };

                FillLists();
            }
        }

        public void GetControlValues(ExtractManager extractManager)
        {
            // These unboxing casts depend on FillLists setting ValueMember to "Id". A combo box
            // with no selection would make them throw.
            extractManager.FileFormat = (ExtractManager.FileFormats)cbFileFormats.SelectedValue;
            // The list view order is kept, so reordering with the move buttons changes the order
            // of the stored rule list. Each Tag holds the RuleInfo created in SetControlValues.
            extractManager.CheckedRuleInfos = lvRules.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (RuleInfo)i.Tag).ToList();
            extractManager.CSVDelimiter = tbCSVDelimiter.Text;
            extractManager.CSVColumnHeader = chkCSVColumnHeader.Checked;
            extractManager.CSVCollectiveFile = chkCSVCollectiveFile.Checked;
            extractManager.EncodingType = (ExtractManager.EncodingTypes)cbEncodings.SelectedValue;
            extractManager.Codepage = (int)cbCodePages.SelectedValue;
        }

        public void SetControlValues(ExtractManager extractManager, DataExtractionRules dataExtractionRules)
        {
            _loading = true;

            cbFileFormats.SelectedValue = extractManager.FileFormat;

            lvRules.Items.Clear();

            // Matches stored rule references to the current rules. A match by ID refreshes the
            // stored name. Otherwise a match by name takes over that rule's ID. An entry with no
            // match stays as it is and gets no list item.
            foreach (RuleInfo ruleInfo in extractManager.CheckedRuleInfos)
            {
                DataExtractionRule dataExtractionRuleByID = dataExtractionRules.Items.FirstOrDefault(e => e.General.Id == ruleInfo.ID);

                if (dataExtractionRuleByID != null)
                {
                    ruleInfo.Name = dataExtractionRuleByID.General.Name;

                    continue;
                }

                DataExtractionRule dataExtractionRuleByName = dataExtractionRules.Items.FirstOrDefault(e => e.General.Name == ruleInfo.Name);

                if (dataExtractionRuleByName != null)
                {
                    ruleInfo.ID = dataExtractionRuleByName.General.Id;
                    ruleInfo.Name = dataExtractionRuleByName.General.Name;
                }
            }

            // Keeps one rule per name: the one whose ID is checked, or else the first. Checked
            // rules get sort key "0" and the rest "1 " plus their name, so checked rules come
            // first and the rest follow by name. ThenBy keeps the saved order among checked rules.
            // Example: checked IDs [7,3] with rules A(3), B(7), C(9) give keys "0", "0", "1 C",
            // then indexes 1 and 0, so the order is B, A, C.
            dataExtractionRules.Items.GroupBy(r => r.General.Name).Select(g => g.FirstOrDefault(r => extractManager.CheckedRuleInfos.Select(c => c.ID).Contains(r.General.Id)) ?? g.First()).OrderBy(r => extractManager.CheckedRuleInfos.Select(c => c.ID).ToList().IndexOf(r.General.Id) > -1 ? "0" : "1 " + r.General.Name).ThenBy(r => extractManager.CheckedRuleInfos.Select(c => c.ID).ToList().IndexOf(r.General.Id)).ToList().ForEach(r =>
            {
                // Each item gets a new RuleInfo built from the current rule, not the stored
                // instance.
                lvRules.Items.Add(r.General.Name).Tag = new RuleInfo() { ID = r.General.Id, Name = r.General.Name };
            });

            lvRules.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = extractManager.CheckedRuleInfos.Select(c => c.ID).Contains(((RuleInfo)i.Tag).ID));

            tbCSVDelimiter.Text = extractManager.CSVDelimiter;
            chkCSVColumnHeader.Checked = extractManager.CSVColumnHeader;
            chkCSVCollectiveFile.Checked = extractManager.CSVCollectiveFile;
            cbEncodings.SelectedValue = extractManager.EncodingType;
            // A code page of 0 selects the first encoding from Encoding.GetEncodings, which is
            // also the first entry FillLists put into cbCodePages.
            cbCodePages.SelectedValue = (extractManager.Codepage == 0 ? Encoding.GetEncodings().First().CodePage : extractManager.Codepage);

            _loading = false;
        }

        public bool IsValid()
        {
            bool isValid = true;

            // Only the CSV format needs a delimiter. If it is empty, an information box is shown
            // and false is returned.
            if (isValid && (ExtractManager.FileFormats)cbFileFormats.SelectedValue == ExtractManager.FileFormats.CSV && string.IsNullOrEmpty(tbCSVDelimiter.Text))
            {
                isValid = false;
                MessageBox.Show(GlobalStrings.CSVTrennzeichenWurdeNichtAngegeben, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return isValid;
        }

        public bool GetIsCollectiveFile()
        {
            return chkCSVCollectiveFile.Checked;
        }

        /// <summary>
        /// The caption is returned unchanged.
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            return caption;
        }

        private void FillLists()
        {
            cbFileFormats.DisplayMember = "Label";
            cbFileFormats.ValueMember = "Id";
            cbFileFormats.DataSource = Enum.GetValues(typeof(ExtractManager.FileFormats)).Cast<ExtractManager.FileFormats>().Select(f => new { Id = f, Label = ExtractManager.GetFileFormatDescription(f) }).ToList();

            cbEncodings.DisplayMember = "Label";
            cbEncodings.ValueMember = "Id";
            // Each label comes from casting the value to EncodingUtils.EncodingTypes, so it is the
            // description of the member with the same underlying value.
            cbEncodings.DataSource = Enum.GetValues(typeof(ExtractManager.EncodingTypes)).Cast<ExtractManager.EncodingTypes>().Select(e => new { Id = e, Label = EncodingUtils.GetEncodingDescription((EncodingUtils.EncodingTypes)e) }).ToList();

            cbCodePages.DisplayMember = "Label";
            cbCodePages.ValueMember = "Id";
            // Labels take the form "code page - display name".
            cbCodePages.DataSource = Encoding.GetEncodings().Select(e => new { Id = e.CodePage, Label = e.CodePage + " - " + e.DisplayName }).ToList();
        }

        private void cbFileFormats_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Panel visibility changes even while loading; only the callback is held back.
            tpnlCSV.Visible = (ExtractManager.FileFormats)cbFileFormats.SelectedValue == ExtractManager.FileFormats.CSV;

            if (!_loading)
            {
                OnFileFormatChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        private void cbEncodings_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The code page label and combo box are shown only for the OTHER encoding type.
            lblCodepage.Visible = cbCodePages.Visible = (ExtractManager.EncodingTypes)cbEncodings.SelectedValue == ExtractManager.EncodingTypes.OTHER;
        }

        private void btnActivateAll_Click(object sender, System.EventArgs e)
        {
            lvRules.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = true);
        }

        private void btnDeactivateAll_Click(object sender, System.EventArgs e)
        {
            lvRules.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = false);
        }

        private void btnActivateSelection_Click(object sender, System.EventArgs e)
        {
            // Checks the selected items and leaves the check state of all others unchanged.
            lvRules.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = true);
        }

        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            if (lvRules.SelectedItems.Count == 0)
            {
                return;
            }

            // Only the first selected item moves. The same ListViewItem object is put back, so its
            // Tag moves with it.
            ListViewItem selectedItem = lvRules.SelectedItems[0];
            int itemIndex = selectedItem.Index;

            lvRules.Items.RemoveAt(itemIndex);
            lvRules.Items.Insert(--itemIndex, selectedItem);
        }

        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            if (lvRules.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem selectedItem = lvRules.SelectedItems[0];
            int itemIndex = selectedItem.Index;

            lvRules.Items.RemoveAt(itemIndex);
            // The item is removed first, so inserting at index + 1 puts it one place lower.
            lvRules.Items.Insert(++itemIndex, selectedItem);
        }

        private void lvRules_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            // Moving up is enabled only when the selection is not the first item, and moving down
            // only when it is not the last.
            btnMoveUp.Enabled = (lvRules.SelectedItems.Count > 0 && lvRules.SelectedItems[0].Index > 0);
            btnMoveDown.Enabled = (lvRules.SelectedItems.Count > 0 && lvRules.SelectedItems[0].Index < lvRules.Items.Count - 1);
        }

        private void chkCSVCollectiveFile_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!_loading)
            {
                OnCollectiveFileOptionChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts as true, so no callback fires before the first SetControlValues call has
        /// finished.
        /// </summary>
        private bool _loading = true;

        /// <summary>
        /// A settable delegate property rather than an event, hidden from the designer's property
        /// grid.
        /// </summary>
        [Browsable(false)]
        public System.EventHandler OnFileFormatChanged { get; set; }

        [Browsable(false)]
        public System.EventHandler OnCollectiveFileOptionChanged { get; set; }
    }
}
