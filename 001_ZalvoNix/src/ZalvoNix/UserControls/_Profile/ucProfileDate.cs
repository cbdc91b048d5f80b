/*
 * Lets a profile choose whether and how to rewrite a document's creation and modification dates.
 * Each date has a checkbox that enables its combo box. Each combo lists the (date type, rule id,
 * label) tuples that DateManager.GetDateTypes offers for the current TaskType and extraction
 * rules. SetControlValues rebuilds both lists and then restores the checkboxes and selections from
 * a DateManager, while GetControlValues writes the selections back. TaskType must be set before
 * SetControlValues, because both the lists and the restored indexes depend on it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileDate : UserControl
    {
        #region Constructors
        public ucProfileDate()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Passed to every GetDateTypes call; changing it after SetControlValues does not rebuild
        /// the lists.
        /// </summary>
        public TaskSettings.Types TaskType { get; set; }
        #endregion

        #region Methods

        #region GetControlValues - Gets Controls values and place them into the provided DateManager.
        public void GetControlValues(DateManager dateManager)
        {
            // With nothing selected, the stored values fall back to no update, OriginalDate and
            // rule id -1, whatever the checkbox shows.
            if (cbCreationDateTypes.SelectedValue == null)
            {
                dateManager.CreationDate.UpdateDate = false;
                dateManager.CreationDate.DateType = DateManager.DateTypes.OriginalDate;
                dateManager.CreationDate.RuleIdOfExtractedDate = -1;
            }
            else
            {
                // ValueMember "Id" makes SelectedValue the whole tuple, and its label in Item3 is
                // ignored. UpdateDate follows the checkbox, so an unchecked box still stores the
                // selected type and rule id: an entry (type, 7, label) gives RuleIdOfExtractedDate
                // 7 with UpdateDate false.
                var info = (ValueTuple<DateManager.DateTypes, int, string>)cbCreationDateTypes.SelectedValue;
                dateManager.CreationDate.UpdateDate = chkUpdateCreationDate.Checked;
                dateManager.CreationDate.DateType = info.Item1;
                dateManager.CreationDate.RuleIdOfExtractedDate = info.Item2;
            }

            if (cbModificationDateTypes.SelectedValue == null)
            {
                dateManager.ModificationDate.UpdateDate = false;
                dateManager.ModificationDate.DateType = DateManager.DateTypes.OriginalDate;
                dateManager.ModificationDate.RuleIdOfExtractedDate = -1;
            }
            else
            {
                var info = (ValueTuple<DateManager.DateTypes, int, string>)cbModificationDateTypes.SelectedValue;
                dateManager.ModificationDate.UpdateDate = chkUpdateModificationDate.Checked;
                dateManager.ModificationDate.DateType = info.Item1;
                dateManager.ModificationDate.RuleIdOfExtractedDate = info.Item2;
            }
        }
        #endregion

        #region SetControlValues - Sets Controls values from the provided DateManager.
        public void SetControlValues(DateManager dateManager, PDFShared.Classes._Data.DataExtractionRules dataExtractionRules)
        {
            SetupControls(dataExtractionRules);

            chkUpdateCreationDate.Checked = dateManager.CreationDate.UpdateDate;
            chkUpdateModificationDate.Checked = dateManager.ModificationDate.UpdateDate;

            var info = ValueTuple.Create(dateManager.CreationDate.DateType, dateManager.CreationDate.RuleIdOfExtractedDate, "");
            var dates = DateManager.GetDateTypes(TaskType, DateManager.Targets.CreationDate, dataExtractionRules).ToList();
            // The index comes from a second GetDateTypes call, so it lines up with the combo only
            // while that call returns the same items in the same order. Matching uses only the
            // type and rule id. A miss yields the default tuple, whose IndexOf is -1 unless the
            // list holds an equal entry, and -1 clears the selection. An unchecked box leaves the
            // selection as the binding set it.
            if (chkUpdateCreationDate.Checked)
            {
                var val = dates.FirstOrDefault(d => d.Item1 == info.Item1 && d.Item2 == info.Item2);
                cbCreationDateTypes.SelectedIndex = dates.IndexOf(val);
            }

            info = ValueTuple.Create(dateManager.ModificationDate.DateType, dateManager.ModificationDate.RuleIdOfExtractedDate, "");
            dates = DateManager.GetDateTypes(TaskType, DateManager.Targets.ModificationDate, dataExtractionRules).ToList();
            if (chkUpdateModificationDate.Checked)
            {
                var val = dates.FirstOrDefault(d => d.Item1 == info.Item1 && d.Item2 == info.Item2);
                cbModificationDateTypes.SelectedIndex = dates.IndexOf(val);
            }

            // CheckedChanged fires only on an actual change, so without this call a restored value
            // equal to the previous state would leave the combos' enablement stale.
            UpdateControlEnablement();
        }
        #endregion

        #region IsValid - Determines whether the User Control data is valid.
        public bool IsValid()
        {
            return true;
        }
        #endregion

        #region SetupControls - Setup the User Controls.
        private void SetupControls(PDFShared.Classes._Data.DataExtractionRules dataExtractionRules)
        {
            cbCreationDateTypes.DisplayMember = "Label";
            cbCreationDateTypes.ValueMember = "Id";
            // Each item wraps the tuple as Id and shows its Item3 as Label.
            cbCreationDateTypes.DataSource = DateManager.GetDateTypes(TaskType, DateManager.Targets.CreationDate, dataExtractionRules).Select(p => new { Id = p, Label = p.Item3 }).ToList();

            cbModificationDateTypes.DisplayMember = "Label";
            cbModificationDateTypes.ValueMember = "Id";
            cbModificationDateTypes.DataSource = DateManager.GetDateTypes(TaskType, DateManager.Targets.ModificationDate, dataExtractionRules).Select(p => new { Id = p, Label = p.Item3 }).ToList();
        }
        #endregion

        #region chkUpdateCreationDate_CheckedChanged
        private void chkUpdateCreationDate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }
        #endregion

        #region chkUpdateModificationDate_CheckedChanged
        private void chkUpdateModificationDate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }
        #endregion

        #region UpdateControlEnablement
        /// <summary>
        /// Update control enablement by the update date checkboxes.
        /// </summary>
        private void UpdateControlEnablement()
        {
            cbCreationDateTypes.Enabled = chkUpdateCreationDate.Checked;

            cbModificationDateTypes.Enabled = chkUpdateModificationDate.Checked;
        }
        #endregion

        #endregion
    }
}
