/*
 * Shows the extraction rules of the assigned Data object in a single-column list view and edits
 * that collection through toolbar buttons: add, duplicate, move up or down, remove, clear, import,
 * and open an overview form. Each list item's Tag holds the rule object itself, so most edits
 * change Data.ExtractionRules first and then make the same change to the list items. Two pieces of
 * state drive reselection: the last selected index, which TrySelectListViewItem lowers until it
 * fits the list, and a history of selected rules that ReSelectLastRule reads from the end. Data
 * must be set before LoadRules or any button is used.
 */
using ZalvoNix.Forms;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
	public class ucRuleList : UserControl
	{
		#region Constructor + Load
		public ucRuleList()
		{
			this.InitializeComponent();
		}

		private void ucRuleList_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
				return;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Rebuilds the list in collection order, so an item's index equals its rule's position.
		/// The index and history are reset because they refer to the old items.
		/// </summary>
		public void LoadRules()
		{
			this._lastSelectedItemIndex = -1;
			this._previouslySelectedRules.Clear();
			this.lvRules.Items.Clear();

			foreach (var rule in this.Data.ExtractionRules.Items)
				this.lvRules.Items.Add(rule.General.Name).Tag = rule;
		}
		/// <summary>
		/// Refreshes every item's text from its tagged rule without rebuilding the list, so the
		/// current selection is kept.
		/// </summary>
		public void UpdateListViewValues()
		{
			this.lvRules.Items.Cast<ListViewItem>().ToList().ForEach(l => { l.Text = ((DataExtractionRule)l.Tag).General.Name; });
		}
		public void UpdateSelectedListViewItemText(string name)
		{
			if (this.lvRules.SelectedItems.Count > 0)
				this.lvRules.SelectedItems[0].Text = name;
		}
		/// <summary>
		/// The history entry is removed before selecting, because the selection raises
		/// SelectedIndexChanged, which adds the rule again. If the rule is no longer listed, its
		/// entry stays.
		/// </summary>
		public void ReSelectLastRule()
		{
			if (this._previouslySelectedRules.Any())
			{
				var item = this.lvRules.Items.Cast<ListViewItem>().FirstOrDefault(l => l.Tag == this._previouslySelectedRules.Last());
				if (item != null)
				{
					this._previouslySelectedRules.Remove(this._previouslySelectedRules.Last());
					item.Selected = true;
				}
			}
		}
		/// <summary>
		/// An index past the end falls back to a lower one. For example, index 5 with 3 items
		/// selects item 2.
		/// </summary>
		public void SelectRule(int index)
		{
			this._lastSelectedItemIndex = index;

			this.TrySelectListViewItem();
		}
		#endregion

		#region Events
		/// <summary>
		/// Moving the selection raises this event once for the deselect and once for the select.
		/// The early return skips the empty state in between, so listeners get null only when the
		/// list has no items.
		/// </summary>
		private void lvRules_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lvRules.Items.Count > 0 && this.lvRules.SelectedItems.Count == 0)
				return;

			var rule = this.lvRules.SelectedItems.Count > 0 ? this.lvRules.SelectedItems[0].Tag as DataExtractionRule : null;
			if (rule != null)
				this._previouslySelectedRules.Add(rule);

			this.OnSelectedRuleChanged?.Invoke(this, new RuleChangedEventArgs() { SelectedRule = rule });
		}
		private void lvRules_SizeChanged(object sender, EventArgs e) => this.lvRules.Columns[0].Width = this.lvRules.ClientSize.Width - 23;
		/// <summary>
		/// e.ItemIndex is recorded on deselect as well as select. Up is disabled on the first item
		/// and Down on the last, which keeps the Insert calls in btnUp_Click and btnDown_Click in
		/// range.
		/// </summary>
		private void lvRules_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			this._lastSelectedItemIndex = e.ItemIndex;

			this.btnDuplicate.Enabled = this.lvRules.SelectedItems.Count > 0;
			this.btnUp.Enabled = this.lvRules.SelectedItems.Count > 0 && this.lvRules.SelectedItems[0].Index > 0;
			this.btnDown.Enabled = this.lvRules.SelectedItems.Count > 0 && this.lvRules.SelectedItems[0].Index < this.lvRules.Items.Count - 1;
			this.btnRemove.Enabled = this.lvRules.SelectedItems.Count > 0;
			this.btnClear.Enabled = this.lvRules.Items.Count > 0;
		}
		/// <summary>
		/// A click on empty space clears the selection; this restores it so a rule stays selected.
		/// </summary>
		private void lvRules_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.lvRules.GetItemAt(e.X, e.Y) == null)
				this.TrySelectListViewItem();
		}

		/// <summary>
		/// Lowers the index until it fits. For example, index 4 with 2 items goes 4→3→2→1 and
		/// selects item 1. It returns false when the list is empty or the index is -1.
		/// </summary>
		private bool TrySelectListViewItem()
		{
			while (this._lastSelectedItemIndex >= 0)
			{
				if (this._lastSelectedItemIndex >= 0 && this._lastSelectedItemIndex < this.lvRules.Items.Count)
				{
					this.lvRules.Items[this._lastSelectedItemIndex].Selected = true;
					return true;
				}
				else
					this._lastSelectedItemIndex--;
			}
			return false;
		}
		/// <summary>
		/// A new rule gets a trim-all-lines editing task only when that option is on.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			var rule = new DataExtractionRule();

			if (PDFShared.Classes._Options.Options.Instance.Other.AddTrimFunctionToNewRules)
				rule.CleanUp.EditingTasks.Items.Add(new PDFShared.Classes._Data._Editing.EditingTask() { PrimaryTaskPart = PDFShared.Classes._Data._Editing.EditingTask.PrimaryTaskParts.TrimAllLines });

			this.Data.ExtractionRules.Add(rule);
			this._previouslySelectedRules.Add(rule);

			var listItem = this.lvRules.Items.Add(GlobalStrings.NeueRegel);
			// The tag is the last rule in the collection after Add, not the local variable.
			listItem.Tag = this.Data.ExtractionRules.Items.Last();

			this._lastSelectedItemIndex = listItem.Index;
			this.TrySelectListViewItem();

			this.OnRuleAdded?.Invoke(this, EventArgs.Empty);
		}
		/// <summary>
		/// The copy is inserted directly below the original and becomes the selection.
		/// </summary>
		private void btnDuplicate_Click(object sender, EventArgs e)
		{
			if (this.lvRules.SelectedItems.Count == 0)
				return;

			var indexOld = this.lvRules.SelectedItems[0].Index;

			var ruleOld = this.lvRules.SelectedItems[0].Tag as DataExtractionRule;
			var ruleDup = this.Data.ExtractionRules.Duplicate(ruleOld);

			this._previouslySelectedRules.Add(ruleDup);

			this.lvRules.SelectedItems.Clear();
			var item2 = new ListViewItem(ruleDup.General.Name);
			this.lvRules.Items.Insert(++indexOld, item2);
			item2.Tag = ruleDup;
			item2.Selected = true;
		}
		/// <summary>
		/// After removal, the control tries to select an item at or below the recorded index. When
		/// none is left, listeners are told no rule is selected.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (this.lvRules.SelectedItems.Count == 0)
				return;

			var item = this.lvRules.SelectedItems[0];
			var rule = item.Tag as DataExtractionRule;

			this.Data.ExtractionRules.Remove(rule);
			this._previouslySelectedRules.Remove(rule);
			this.lvRules.Items.Remove(item);

			if (!this.TrySelectListViewItem())
				this.OnSelectedRuleChanged?.Invoke(this, new RuleChangedEventArgs() { SelectedRule = null });
		}

		/// <summary>
		/// Moving a ListViewItem means removing it and reinserting it one place earlier. Its Tag
		/// travels with the item object.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			if (this.lvRules.SelectedItems.Count == 0)
				return;

			var item = this.lvRules.SelectedItems[0];
			var rule = item.Tag as DataExtractionRule;

			this.Data.ExtractionRules.MoveUp(rule);

			var index = item.Index;
			this.lvRules.Items.RemoveAt(index);
			this.lvRules.Items.Insert(--index, item);
		}
		/// <summary>
		/// Same as btnUp_Click, but the item is reinserted one place later.
		/// </summary>
		private void btnDown_Click(object sender, EventArgs e)
		{
			if (this.lvRules.SelectedItems.Count == 0)
				return;

			var item = this.lvRules.SelectedItems[0];
			var rule = item.Tag as DataExtractionRule;

			this.Data.ExtractionRules.MoveDown(rule);

			var index = item.Index;
			this.lvRules.Items.RemoveAt(index);
			this.lvRules.Items.Insert(++index, item);
		}

		/// <summary>
		/// Confirmation is asked only when more than one item exists, and No is the default button.
		/// LoadRules then empties the list and the history.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			if (this.lvRules.Items.Count > 1)
			{
				if (MessageBox.Show(GlobalStrings.ListeLeeren, GlobalStrings.Bestätigen, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;
			}

			this.Data.ExtractionRules.Items.Clear();
			this.LoadRules();

			this.OnSelectedRuleChanged?.Invoke(this, new RuleChangedEventArgs() { SelectedRule = null });
		}
		/// <summary>
		/// Imported rules go into Data first, then into the list. The first imported rule becomes
		/// the selection target; at the last one, the selection is made and OnRuleAdded is raised
		/// once. With no rules, the loop body never runs.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			using (var frm = new RuleImportDialog())
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					foreach (var rule in frm.GetRules())
						this.Data.ExtractionRules.Add(rule);

					foreach (var rule in frm.GetRules())
					{
						var item = this.lvRules.Items.Add(rule.General.Name);
						item.Tag = rule;

						if (rule.General.Id == frm.GetRules().First().General.Id)
						{
							this._lastSelectedItemIndex = item.Index;
							this._previouslySelectedRules.Add(rule);
						}

						if (rule.General.Id == frm.GetRules().Last().General.Id)
						{
							this.TrySelectListViewItem();
							this.OnRuleAdded?.Invoke(this, EventArgs.Empty);
						}
					}
				}
			}
		}
		/// <summary>
		/// The handler is added to the form's existing one. When the form reports a rule, the form
		/// closes and the list selects the item whose rule has the same Id.
		/// </summary>
		private void btnOverview_Click(object sender, EventArgs e)
		{
			using (var frm = new RuleTestForm())
			{
				frm.SetData(this.Data);
				frm.SetDataChangedHandler(frm.GetDataChangedHandler() + new EventHandler<ExtractionResultsView.RuleSelectedEventArgs>((se, ea) =>
				{
					frm.Close();

					var item = this.lvRules.Items.Cast<ListViewItem>().ToList().FirstOrDefault(l => ((DataExtractionRule)l.Tag).General.Id == ea.GetRule().General.Id);
					if (item != null)
						item.Selected = true;
				}));
				frm.ShowDialog();
			}
		}
		#endregion
		#region Properties
		[Browsable(false)]
		public PDFShared.Classes._Data.Data Data { get; set; }
		/// <summary>
		/// This is a delegate property, not an event, so assigning it replaces any earlier handler.
		/// </summary>
		[Browsable(false)]
		public EventHandler<RuleChangedEventArgs> OnSelectedRuleChanged { get; set; }
		[Browsable(false)]
		public EventHandler OnRuleAdded { get; set; }
		#endregion

		#region Fields
		/// <summary>
		/// Selection history, with the most recent rule at the end. Only ReSelectLastRule consumes
		/// it.
		/// </summary>
		private System.Collections.Generic.List<DataExtractionRule> _previouslySelectedRules = new System.Collections.Generic.List<DataExtractionRule>();
		/// <summary>
		/// -1 means no target; TrySelectListViewItem then selects nothing.
		/// </summary>
		private int _lastSelectedItemIndex = -1;
		#endregion

		#region Designer
		private System.ComponentModel.IContainer components = null;
		private ToolStripEx toolStrip1;
		private System.Windows.Forms.ListView lvRules;
		private System.Windows.Forms.ToolStripButton btnAdd;
		private System.Windows.Forms.ToolStripButton btnRemove;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ToolStripButton btnUp;
		private System.Windows.Forms.ToolStripButton btnDown;
		private System.Windows.Forms.ToolStripButton btnClear;
		private System.Windows.Forms.ToolStripButton btnDuplicate;
		private System.Windows.Forms.ToolStripButton btnOverview;
		private System.Windows.Forms.ToolStripButton btnImport;
		private System.Windows.Forms.TableLayoutPanel tpnlMain;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Panel pnlInfo;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// MultiSelect is false, so SelectedItems[0] is the only selection. HideSelection is false,
		/// so the highlight stays when focus leaves.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleList));
			this.toolStrip1 = new ToolStripEx();
			this.btnAdd = new System.Windows.Forms.ToolStripButton();
			this.btnDuplicate = new System.Windows.Forms.ToolStripButton();
			this.btnUp = new System.Windows.Forms.ToolStripButton();
			this.btnDown = new System.Windows.Forms.ToolStripButton();
			this.btnRemove = new System.Windows.Forms.ToolStripButton();
			this.btnClear = new System.Windows.Forms.ToolStripButton();
			this.btnImport = new System.Windows.Forms.ToolStripButton();
			this.btnOverview = new System.Windows.Forms.ToolStripButton();
			this.lvRules = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.toolStrip1.SuspendLayout();
			this.tpnlMain.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnAdd,
			this.btnDuplicate,
			this.btnUp,
			this.btnDown,
			this.btnRemove,
			this.btnClear,
			this.btnImport,
			this.btnOverview});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAdd.Image = ZalvoNix.Properties.Resources.@add;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDuplicate
			// 
			resources.ApplyResources(this.btnDuplicate, "btnDuplicate");
			this.btnDuplicate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDuplicate.Image = ZalvoNix.Properties.Resources.clipboard_copy;
			this.btnDuplicate.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
			this.btnDuplicate.Name = "btnDuplicate";
			this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
			// 
			// btnUp
			// 
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnUp.Image = ZalvoNix.Properties.Resources.arrow_up;
			this.btnUp.Name = "btnUp";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDown.Image = ZalvoNix.Properties.Resources.arrow_down;
			this.btnDown.Name = "btnDown";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRemove.Image = ZalvoNix.Properties.Resources.delete;
			this.btnRemove.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnClear.Image = ZalvoNix.Properties.Resources.list_delete;
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnImport
			// 
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnImport.Image = ZalvoNix.Properties.Resources.list_import;
			this.btnImport.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnImport.Name = "btnImport";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnOverview
			// 
			resources.ApplyResources(this.btnOverview, "btnOverview");
			this.btnOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOverview.Image = ZalvoNix.Properties.Resources.columns;
			this.btnOverview.Name = "btnOverview";
			this.btnOverview.Click += new System.EventHandler(this.btnOverview_Click);
			// 
			// lvRules
			// 
			resources.ApplyResources(this.lvRules, "lvRules");
			this.lvRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.lvRules.FullRowSelect = true;
			this.lvRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvRules.HideSelection = false;
			this.lvRules.MultiSelect = false;
			this.lvRules.Name = "lvRules";
			this.lvRules.UseCompatibleStateImageBehavior = false;
			this.lvRules.View = System.Windows.Forms.View.Details;
			this.lvRules.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvRules_ItemSelectionChanged);
			this.lvRules.SelectedIndexChanged += new System.EventHandler(this.lvRules_SelectedIndexChanged);
			this.lvRules.SizeChanged += new System.EventHandler(this.lvRules_SizeChanged);
			this.lvRules.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvRules_MouseUp);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// tpnlMain
			// 
			resources.ApplyResources(this.tpnlMain, "tpnlMain");
			this.tpnlMain.Controls.Add(this.lvRules, 0, 0);
			this.tpnlMain.Controls.Add(this.pnlInfo, 0, 1);
			this.tpnlMain.Name = "tpnlMain";
			// 
			// pnlInfo
			// 
			resources.ApplyResources(this.pnlInfo, "pnlInfo");
			this.pnlInfo.BackColor = System.Drawing.Color.LightGray;
			this.pnlInfo.Controls.Add(this.lblInfo);
			this.pnlInfo.Name = "pnlInfo";
			// 
			// lblInfo
			// 
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.BackColor = System.Drawing.SystemColors.Window;
			this.lblInfo.ForeColor = System.Drawing.Color.Gray;
			this.lblInfo.Name = "lblInfo";
			// 
			// ucRuleList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.tpnlMain);
			this.Controls.Add(this.toolStrip1);
			this.Name = "ucRuleList";
			this.Load += new System.EventHandler(this.ucRuleList_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tpnlMain.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Classes
		/// <summary>
		/// Carries the newly selected rule, or null when no rule is selected.
		/// </summary>
		public class RuleChangedEventArgs : System.EventArgs
		{
			public DataExtractionRule SelectedRule { get; set; }
		}
		#endregion
	}
}
