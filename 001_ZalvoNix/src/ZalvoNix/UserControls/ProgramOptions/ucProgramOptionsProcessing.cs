/*
 * Connects the processing part of the program options to this control. SetControlValues fills the
 * controls from options.Processing, and GetControlValues writes them back. GetIsValid accepts any
 * state. Each dependency checkbox's CheckedChanged handler calls UpdateControlEnablement, so a
 * dependent panel is enabled only while its checkbox is ticked. Three browse buttons share one
 * folder dialog to fill the path boxes. The expected order is to call SetControlValues to load,
 * let the user edit, then call GetControlValues to save.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls.ProgramOptions
{
    public partial class ucProgramOptionsProcessing : UserControl, IProgramOptionsView
    {
        public ucProgramOptionsProcessing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the state of every control into options.Processing. Both casts from decimal to
        /// Int32 fit, because the designer caps both spinners at 100000.
        /// </summary>
        public void GetControlValues(Options options)
        {
            options.Processing.CheckInterval = (Int32)udCheckInterval.Value;
            options.Processing.LogErrors = chkLogErrors.Checked;
            options.Processing.NotifyOnErrors = chkNotifyOnErrors.Checked;
            // Only this recipient list is trimmed. The path boxes and the other recipient list are
            // stored exactly as typed.
            options.Processing.RecipientsOnErrors = tbRecipientsOnErrors.Text.Trim();
            options.Processing.PauseUntilProcessingNextMessage = (Int32)udPauseUntilProcessingNextMessage.Value;
            options.Processing.LimitProcessingWindow = chkLimitProcessingWindow.Checked;
            options.Processing.ProcessFrom = dtpFrom.Value;
            options.Processing.ProcessTo = dtpTo.Value;
            // The weekday set is rebuilt from nothing, so a day that is unticked in the UI is
            // removed rather than kept from the set's earlier contents.
            options.Processing.ProcessWeekdays.Clear();
            SetWeekdayValue(chkMonday, DayOfWeek.Monday);
            SetWeekdayValue(chkTuesday, DayOfWeek.Tuesday);
            SetWeekdayValue(chkWednesday, DayOfWeek.Wednesday);
            SetWeekdayValue(chkThursday, DayOfWeek.Thursday);
            SetWeekdayValue(chkFriday, DayOfWeek.Friday);
            SetWeekdayValue(chkSaturday, DayOfWeek.Saturday);
            SetWeekdayValue(chkSunday, DayOfWeek.Sunday);
            options.Processing.MoveFilesCausingErrors = chkMoveFilesCausingErrors.Checked;
            options.Processing.PathForFilesCausingErrors = tbPathForFilesCausingErrors.Text;
            options.Processing.MoveFilesNotMatchingFilterCriteria = chkMoveFilesNotMatchingFilterCriteria.Checked;
            options.Processing.PathForFilesNotMatchingFilterCriteria = tbPathForMoveFilesNotMatchingFilterCriteria.Text;
            options.Processing.MoveFilesWithoutText = chkMoveFilesWithoutText.Checked;
            options.Processing.PathForFilesWithoutText = tbPathForFilesWithoutText.Text;
            options.Processing.SendFilesWithoutText = chkSendFilesWithoutText.Checked;
            options.Processing.RecipientsOnFilesWithoutText = tbRecipientsOnFilesWithoutText.Text;
            options.Processing.IgnoreFilesWithoutText = chkIgnoreFilesWithoutText.Checked;

            // This local function captures options, so it adds into the ProcessWeekdays set that
            // was just cleared. For example, if only Monday and Friday are ticked, the set becomes
            // {Monday, Friday}.
            void SetWeekdayValue(CheckBox checkBox, DayOfWeek dayOfWeek)
            {
                if (checkBox.Checked)
                {
                    options.Processing.ProcessWeekdays.Add(dayOfWeek);
                }
            }
        }

        /// <summary>
        /// Loads the stored options into the controls. Assigning NumericUpDown.Value throws
        /// ArgumentOutOfRangeException when the number is outside the spinner's Minimum..Maximum.
        /// That range is 0..100000 here, from the default minimum and the designer maximum, so
        /// stored values must stay inside it.
        /// </summary>
        public void SetControlValues(Options options)
        {
            udCheckInterval.Value = options.Processing.CheckInterval;
            chkLogErrors.Checked = options.Processing.LogErrors;
            chkNotifyOnErrors.Checked = options.Processing.NotifyOnErrors;
            tbRecipientsOnErrors.Text = options.Processing.RecipientsOnErrors;
            udPauseUntilProcessingNextMessage.Value = options.Processing.PauseUntilProcessingNextMessage;
            chkLimitProcessingWindow.Checked = options.Processing.LimitProcessingWindow;
            dtpFrom.Value = options.Processing.ProcessFrom;
            dtpTo.Value = options.Processing.ProcessTo;
            // An empty stored set is shown as Monday to Friday ticked, so saving without edits
            // writes those five days back. A non-empty set is used as stored and is only read
            // here.
            HashSet<DayOfWeek> daysOfWeek = options.Processing.ProcessWeekdays.Any() ?
                options.Processing.ProcessWeekdays :
                new HashSet<DayOfWeek>() { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday };
            SetWeekdayValue(chkMonday, DayOfWeek.Monday);
            SetWeekdayValue(chkTuesday, DayOfWeek.Tuesday);
            SetWeekdayValue(chkWednesday, DayOfWeek.Wednesday);
            SetWeekdayValue(chkThursday, DayOfWeek.Thursday);
            SetWeekdayValue(chkFriday, DayOfWeek.Friday);
            SetWeekdayValue(chkSaturday, DayOfWeek.Saturday);
            SetWeekdayValue(chkSunday, DayOfWeek.Sunday);
            chkMoveFilesCausingErrors.Checked = options.Processing.MoveFilesCausingErrors;
            tbPathForFilesCausingErrors.Text = options.Processing.PathForFilesCausingErrors;
            chkMoveFilesNotMatchingFilterCriteria.Checked = options.Processing.MoveFilesNotMatchingFilterCriteria;
            tbPathForMoveFilesNotMatchingFilterCriteria.Text = options.Processing.PathForFilesNotMatchingFilterCriteria;
            chkMoveFilesWithoutText.Checked = options.Processing.MoveFilesWithoutText;
            tbPathForFilesWithoutText.Text = options.Processing.PathForFilesWithoutText;
            chkSendFilesWithoutText.Checked = options.Processing.SendFilesWithoutText;
            tbRecipientsOnFilesWithoutText.Text = options.Processing.RecipientsOnFilesWithoutText;
            chkIgnoreFilesWithoutText.Checked = options.Processing.IgnoreFilesWithoutText;
            // Setting Checked raises CheckedChanged only when the value actually changes. This
            // explicit call keeps enablement in sync even when the loaded values equal the current
            // check states.
            UpdateControlEnablement();

            void SetWeekdayValue(CheckBox checkBox, DayOfWeek dayOfWeek)
            {
                checkBox.Checked = daysOfWeek.Contains(dayOfWeek);
            }
        }

        /// <summary>
        /// Returns true for every combination of control values, so nothing is checked before
        /// saving.
        /// </summary>
        public bool GetIsValid()
        {
            return true;
        }

        /// <summary>
        /// Each dependent group is enabled exactly when its controlling checkbox is ticked.
        /// Disabling a group keeps the values it holds, and GetControlValues still saves them.
        /// </summary>
        private void UpdateControlEnablement()
        {
            fpnlWeekdays.Enabled = fpnlFromTo.Enabled = chkLimitProcessingWindow.Checked;
            fpnlRecipientsOnErrors.Enabled = tbRecipientsOnErrors.Enabled = chkNotifyOnErrors.Checked;
            tpnlMoveFilesCausingErrors.Enabled = chkMoveFilesCausingErrors.Checked;
            tpnlMoveFilesNotMatchingFilterCriteria.Enabled = chkMoveFilesNotMatchingFilterCriteria.Checked;
            tpnlMoveFilesWithoutText.Enabled = chkMoveFilesWithoutText.Checked;
            fpnlRecipientsOnFilesWithoutText.Enabled = tbRecipientsOnFilesWithoutText.Enabled = chkSendFilesWithoutText.Checked;
        }

        /// <summary>
        /// All six CheckedChanged handlers only rerun UpdateControlEnablement, so the enablement
        /// rules live in one method.
        /// </summary>
        private void chkLimitProcessingWindow_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        private void chkNotifyOnErrors_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        private void chkMoveFilesCausingErrors_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        private void chkMoveFilesNotMatchingFilterCriteria_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        private void chkMoveFilesWithoutText_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        private void chkSendFilesWithoutText_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        /// <summary>
        /// Opens the shared folder dialog, starting at the current path. The text box changes only
        /// when the user confirms with OK, so cancelling keeps the old value.
        /// </summary>
        private void btnSelectPathForFilesCausingErrors_Click(Object sender, EventArgs e)
        {
            dlgSelectDirectory.SelectedPath = tbPathForFilesCausingErrors.Text;
            if (dlgSelectDirectory.ShowDialog() == DialogResult.OK)
            {
                tbPathForFilesCausingErrors.Text = dlgSelectDirectory.SelectedPath;
            }
        }

        /// <summary>
        /// Uses the same flow as the causing-errors button, applied to the path for files not
        /// matching the filter criteria.
        /// </summary>
        private void btnSelectPathForMoveFilesNotMatchingFilterCriteria_Click(Object sender, EventArgs e)
        {
            dlgSelectDirectory.SelectedPath = tbPathForMoveFilesNotMatchingFilterCriteria.Text;
            if (dlgSelectDirectory.ShowDialog() == DialogResult.OK)
            {
                tbPathForMoveFilesNotMatchingFilterCriteria.Text = dlgSelectDirectory.SelectedPath;
            }
        }

        /// <summary>
        /// Uses the same flow as the other browse buttons, applied to the path for files without
        /// text.
        /// </summary>
        private void btnSelectPathForFilesWithoutText_Click(Object sender, EventArgs e)
        {
            dlgSelectDirectory.SelectedPath = tbPathForFilesWithoutText.Text;
            if (dlgSelectDirectory.ShowDialog() == DialogResult.OK)
            {
                tbPathForFilesWithoutText.Text = dlgSelectDirectory.SelectedPath;
            }
        }
    }
}
