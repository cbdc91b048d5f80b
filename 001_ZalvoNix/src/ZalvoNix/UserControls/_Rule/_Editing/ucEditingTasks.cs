/*
 * Shows an EditingTasks list as a stack of ucEditingTask rows in pnlContainer, and keeps the list
 * and the rows in step as the user adds, removes, reorders or edits tasks. The EditingTasks setter
 * must run before the other members, because they all read _editingTasks; it rebuilds the rows
 * through LoadList and AddEditingTaskControl, then clears _loading. Rows sit in
 * pnlContainer.Controls in reverse item order, so each handler maps a control index i to item
 * index Count - 1 - i, updates the model and then moves the row. Every edit ends in ValueChanged,
 * which copies each row's value back into the list and raises OnChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Properties;
using PDFShared.Attributes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Data._Editing;

namespace ZalvoNix.UserControls._Rule._Editing
{
    public partial class ucEditingTasks : UserControl
    {
        /// <summary>
        /// Null until the EditingTasks setter runs, so the getter and every handler depend on that
        /// setter being called first.
        /// </summary>
        private EditingTasks _editingTasks;
        /// <summary>
        /// Starts true so ValueChanged raises nothing before the first load, and is set again while
        /// the setter rebuilds the rows.
        /// </summary>
        private bool _loading = true;

        #region Public Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditingTasks EditingTasks
        {
            get
            {
                // Outside design mode, wraps the current Items in a new EditingTasks object.
                // Design mode gets an empty one, so the designer never reads the unset model.
                return DesignMode ? new EditingTasks() : new EditingTasks { Items = _editingTasks.Items };
            }
            set
            {
                _loading = true;
                _editingTasks = value;
                LoadList();
                _loading = false;
            }
        }

        // This will get set when used as a properties panel control
        [Browsable(false)]
        public EventHandler OnChange { get; set; }

        #endregion
        #region Constructor

        public ucEditingTasks()
        {
            InitializeComponent();
        }

        #endregion
        #region Overrides

        protected override CreateParams CreateParams
        {
            get
            {
                var baseParams = base.CreateParams;
                // Adds the WS_EX_COMPOSITED extended style, so the control and its children paint
                // double-buffered together and rebuilding the rows flickers less.
                baseParams.ExStyle |= 0x02000000;
                return baseParams;
            }
        }

        #endregion

        private void LoadList()
        {
            pnlContainer.Controls.Clear();

            // Rows are added from a reversed copy, leaving Items untouched. Top-docked controls
            // stack with the last one added at the top, so for items A, B, C the adds go C, B, A,
            // giving indices C=0, B=1, A=2 and showing A first.
            var editingTasks = new List<EditingTask>(_editingTasks.Items);
            editingTasks.Reverse();

            pnlContainer.SuspendLayout();

            foreach (var editingTask in editingTasks)
            {
                AddEditingTaskControl(editingTask);
            }

            pnlContainer.ResumeLayout();
        }

        private void AddEditingTaskControl(EditingTask editingTask)
        {
            // Add the control
            var editingTaskControl = new ucEditingTask();
            pnlContainer.Controls.Add(editingTaskControl);
            editingTaskControl.Parent = pnlContainer;
            editingTaskControl.Dock = DockStyle.Top;

            // Setup the control
            editingTaskControl.Tag = editingTask;
            // Tag keeps the task instance the row was built from; ValueChanged matches rows to
            // items through it.
            editingTaskControl.EditingTask = editingTask;
            // The first item gets CanMoveUp false and the last gets CanMoveDown false; a single
            // item gets both false.
            editingTaskControl.CanMoveUp = editingTask != _editingTasks.Items.First();
            editingTaskControl.CanMoveDown = editingTask != _editingTasks.Items.Last();
            editingTaskControl.OnRemoveClicked = (s, e) => OnRemoveClicked((ucEditingTask)s);
            editingTaskControl.OnMoveUpClicked = (s, e) => OnMoveUpClicked((ucEditingTask)s);
            editingTaskControl.OnMoveDownClicked = (s, e) => OnMoveDownClicked((ucEditingTask)s);
            editingTaskControl.OnChange = (s, e) => ValueChanged();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var editingTask = new EditingTask();

            _editingTasks = EditingTasks;
            _editingTasks.Items.Add(editingTask);

            pnlContainer.SuspendLayout();

            AddEditingTaskControl(editingTask);
            // A new control lands at the last index, which is shown at the top. Moving it to index
            // 0 puts it at the bottom, matching its place at the end of Items.
            pnlContainer.Controls.SetChildIndex(pnlContainer.Controls[pnlContainer.Controls.Count - 1], 0); 

            pnlContainer.ResumeLayout();

            // There has been a change
            ValueChanged();
        }

        private void OnRemoveClicked(ucEditingTask vw)
        {
            // Get the actual index (as the UI list holds the reverse of the actual index)
            var controlIndex = pnlContainer.Controls.GetChildIndex(vw);
            // With 3 items, the control at index 0 maps to item 3 - 1 - 0 = 2, the last item. The
            // index is worked out before _editingTasks is rewrapped, while Count still matches the
            // rows.
            var editingTasks = _editingTasks.Items.Count - 1 - controlIndex;

            _editingTasks = EditingTasks;
            _editingTasks.Remove(_editingTasks.Items[editingTasks]);
            pnlContainer.Controls.Remove(vw);
            UpdateMoveFlags();

            // There has been a change
            ValueChanged();
        }

        private void OnMoveUpClicked(ucEditingTask vw)
        {
            // Get the actual index (as the UI list holds the reverse of the actual index)
            var controlIndex = pnlContainer.Controls.GetChildIndex(vw);
            var editingTasks = _editingTasks.Items.Count - 1 - controlIndex;

            _editingTasks = EditingTasks;
            _editingTasks.MoveUp(_editingTasks.Items[editingTasks]);
            // A higher child index is shown higher, so the row moves from controlIndex to
            // controlIndex + 1 to follow its item toward the front of Items.
            pnlContainer.Controls.SetChildIndex(pnlContainer.Controls[controlIndex], ++controlIndex);

            UpdateMoveFlags();

            // There has been a change
            ValueChanged();
        }

        private void OnMoveDownClicked(ucEditingTask vw)
        {
            // Get the actual index (as the UI list holds the reverse of the actual index)
            var controlIndex = pnlContainer.Controls.GetChildIndex(vw);
            var editingTasks = _editingTasks.Items.Count - 1 - controlIndex;

            _editingTasks = EditingTasks;
            _editingTasks.MoveDown(_editingTasks.Items[editingTasks]);
            // Mirrors the move-up case: the row drops from controlIndex to controlIndex - 1.
            pnlContainer.Controls.SetChildIndex(pnlContainer.Controls[controlIndex], --controlIndex);

            UpdateMoveFlags();

            // There has been a change
            ValueChanged();
        }

        /// <summary>
        /// Recomputes the flags from child indices. The highest index is the top row and cannot
        /// move up; index 0 is the bottom row and cannot move down.
        /// </summary>
        private void UpdateMoveFlags()
        {
            var count = pnlContainer.Controls.Count;
            foreach (ucEditingTask control in pnlContainer.Controls)
            {
                var index = pnlContainer.Controls.GetChildIndex(control);
                control.CanMoveUp = index != count - 1;
                control.CanMoveDown = index != 0;
            }
        }

        private void ValueChanged()
        {
            if (!_loading)
            {
                // Each row's current EditingTask replaces the item it was built from, found by its
                // Tag. The Tag is set to the same object, so the next pass still finds the row.
                for (var i = 0; i < _editingTasks.Items.Count; i++)
                {
                    // Find the control that relates to this type...
                    var control = pnlContainer.Controls
                        .Cast<ucEditingTask>()
                        .FirstOrDefault(c => (EditingTask)c.Tag == _editingTasks.Items[i]);

                    if (control != null)
                    {
                        // Update their previous values
                        control.Tag = _editingTasks.Items[i] = control.EditingTask;
                    }
                }

                OnChange?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
