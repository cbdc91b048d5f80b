/*
 * Shows three task slots of one task type as tabs, each tab holding a ucProfileTaskStore for slot
 * 0, 1 or 2. SetControlValues stamps each store with the shared TaskType and its slot index before
 * loading it, and GetControlValues lets every store write its slot back into the profile. The
 * stores raise events when their active state or their size changes; these relabel the matching
 * tab or recompute the height so it follows the selected store. IsValid walks the slots in order
 * and brings the first invalid one to the front.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileTaskMultiStore : UserControl, Interfaces.IProfileSettingsView
    {
        #region Properties

        /// <summary>
        /// Set by the owner before SetControlValues; it is pushed into all three stores and decides
        /// the heading text.
        /// </summary>
        public TaskSettings.Types TaskType { get; set; }

        #endregion

        #region Constructor

        public ucProfileTaskMultiStore()
        {
            // Starts hidden; the VisibleChanged handler then recomputes the height once the
            // control is shown.
            this.Visible = false;
            InitializeComponent();
        }

        #endregion

        #region Private Events

        private void ucProfileTaskMultiStore_Load(object sender, EventArgs e)
        {
            // Event wiring runs only at run time, so the designer never calls GetTabPageText or
            // UpdateSize.
            if (DesignMode)
            {
                return;
            }

            // also adapt the tabpage label
            vwTaskStore1.OnActiveChanged += (se, ea) => tcTasks.TabPages[ 0].Text = GetTabPageText( 0, ((ucProfileTaskStore)se).Active);
            vwTaskStore2.OnActiveChanged += (se, ea) => tcTasks.TabPages[ 1].Text = GetTabPageText( 1, ((ucProfileTaskStore)se).Active);
            vwTaskStore3.OnActiveChanged += (se, ea) => tcTasks.TabPages[ 2].Text = GetTabPageText( 2, ((ucProfileTaskStore)se).Active);

            vwTaskStore1.OnDimensionsChanged += (se, ea) => UpdateSize();
            vwTaskStore2.OnDimensionsChanged += (se, ea) => UpdateSize();
            vwTaskStore3.OnDimensionsChanged += (se, ea) => UpdateSize();
        }

        #endregion

        #region Public Functions

        public void SetTaskText(string text)
        {
            lblTaskType.Text = text;
        }

        /// <summary>
        /// Array position is the slot index: position 0 pairs with the first tab page, which
        /// SetControlValues, IsValid and the tab labels all rely on.
        /// </summary>
        private ucProfileTaskStore[] GetTaskViews() => new ucProfileTaskStore[] { vwTaskStore1, vwTaskStore2, vwTaskStore3 };

        public void GetControlValues(Profile profile)
        {
            foreach (var vwTask in GetTaskViews())
            {
                vwTask.GetControlValues(profile);
            }
        }

        public void SetControlValues(Profile profile)
        {
            void SetTaskStore(ucProfileTaskStore vw, int taskIndex)
            {
                // TaskType and TaskIndex are set before the store loads, so they are in place when
                // it reads the profile.
                vw.TaskType = TaskType;
                vw.TaskIndex = taskIndex;
                vw.SetControlValues(profile);
                tcTasks.TabPages[taskIndex].Text = GetTabPageText(taskIndex, vw.Active);
            }

            // A null task type string becomes an empty heading.
            SetTaskText(TaskSettings.GetTaskTypeAsString(TaskType) ?? "");

            int i = 0;
            foreach (var vwTask in GetTaskViews())
            {
                SetTaskStore(vwTask, i++);
            }

            UpdateSize();
        }

        private void UpdateSize()
        {
            // change control hight acording to active tab view - ithis is a workaround regarding the known issue collapse dynamically sizable usercontrols
            if (tcTasks.SelectedTab == tabPage1)
            {
                // The difference between the tab control and its page is the header and border.
                // With the designer sizes, 840 - 812 = 28, plus the page's padding of 6 and 806
                // gives 840.
                tcTasks.Height = (tcTasks.Height - tabPage1.Height) + tabPage1.Padding.Vertical + vwTaskStore1.Height;
            }
            else if (tcTasks.SelectedTab == tabPage2)
            {
                // Only the selected tab's store decides the height; another tab's store is
                // measured when that tab is selected.
                tcTasks.Height = (tcTasks.Height - tabPage2.Height) + tabPage2.Padding.Vertical + vwTaskStore2.Height;
            }
            else if (tcTasks.SelectedTab == tabPage3)
            {
                tcTasks.Height = (tcTasks.Height - tabPage3.Height) + tabPage3.Padding.Vertical + vwTaskStore3.Height;
            }

            // With the designer sizes this gives 27 + 10 + 840 = 877 pixels.
            this.Height = lblTaskType.Height + pnlLine.Height + tcTasks.Height;
        }

        public bool IsValid(Profile profile)
        {
            bool GetIsValidTaskView(int taskIndex)
            {
                var view = GetTaskViews()[taskIndex];
                if (!view.IsValid(profile))
                {
                    // Selecting the failing tab brings the invalid slot into view.
                    tcTasks.SelectedTab = tcTasks.TabPages[taskIndex];
                    return false;
                }

                return true;
            }

            // Slots are checked from first to last and the loop stops at the first failure, so
            // only the earliest invalid slot is selected and later ones are not checked.
            for (int i = 0; i < GetTaskViews().Length; i++)
            {
                if (!GetIsValidTaskView(i))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Example: with slots one and three active, caption "Save" becomes "Save (2)"; with none
        /// active the caption is returned as is.
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            int nActiveTasks = GetTaskViews().Count(v => v.Active);

            if (GetTaskViews().Count(v => v.Active) <= 0)
            {
                return caption;
            }

            return string.Format(caption + " ({0})", nActiveTasks);
        }

        /// <summary>
        /// Both assigns the text to the tab page and returns it, so callers that assign the result
        /// set the same text again; the label numbers the slot from one and adds a lowercase active
        /// marker when the slot is active.
        /// </summary>
        private string GetTabPageText(int tabIndex, bool active)
            => tcTasks.TabPages[tabIndex].Text =
                string.Format(GlobalStrings.SpeicherortNrX, (tabIndex + 1)) + (active ? " (" + GlobalStrings.aktivKleinGeschrieben + ")" : "");

        #endregion

        #region Private Events

        /// <summary>
        /// Switching tabs resizes the control to fit the newly shown store.
        /// </summary>
        private void tcTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSize();
        }

        private void ucProfileTaskMultiStore_VisibleChanged(object sender, EventArgs e)
        {
            UpdateSize();
        }

        #endregion
    }
}
