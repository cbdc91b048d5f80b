/*
 * Shows a data object's extraction rules in a single-column list view and lets the user add,
 * duplicate, reorder, remove, import, test and clear them from a toolbar. Each list item's Tag
 * holds its DataExtractionRule, and every edit changes the data's ExtractionRules collection and
 * then the list to match. Selection changes reach the owner through the ruleSelected callback.
 * Structural edits also raise rulesChanged. The panel keeps a history of selected rules for
 * UndoLastSelection and the last reported item index for restoring a selection after removals or
 * clicks on empty space. SetData must be called before any method that reads GetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Data._Editing;
using PDFShared.Classes._Options;
using PDFShared.Classes._Processing;

public sealed partial class DataExtractionRulesPanel : UserControl
{
	/// <summary>
	/// Carries the rule sent to the ruleSelected callback; a null rule means nothing is selected.
	/// </summary>
	public sealed class RuleSelectedEventArgs : EventArgs
	{
		private DataExtractionRule selectedExtractionRule;

		public DataExtractionRule GetRule() { return selectedExtractionRule; }
		public void SetRule(DataExtractionRule value) { selectedExtractionRule = value; }

		public RuleSelectedEventArgs() : base()
		{ }
	}

	Data myData;
	EventHandler<RuleSelectedEventArgs> ruleSelected;
	/// <summary>
	/// Raised after adding or importing rules, separately from ruleSelected.
	/// </summary>
	EventHandler rulesChanged; // could be replaced by ruleSelected but this would cause events to always arrive while selecting a different rule
	/// <summary>
	/// Rules in the order they were selected, with the most recent last; UndoLastSelection reads
	/// the end.
	/// </summary>
	List<DataExtractionRule> ruleHistory = new List<DataExtractionRule>();
	/// <summary>
	/// Last item index reported by ItemSelectionChanged, or -1 for none; SelectItem_LastUsedIndex
	/// lowers it until it hits a valid index.
	/// </summary>
	int selectedRuleIndex = -1;

	public DataExtractionRulesPanel() { InitializeComponent(); }

	public Data GetData() { return myData; }
	public void SetData(Data value) { myData = value; }

	public EventHandler<RuleSelectedEventArgs> GetRuleSelected() { return ruleSelected; }
	public void SetRuleSelected(EventHandler<RuleSelectedEventArgs> value) { ruleSelected = value; }

	public EventHandler GetRulesChanged() { return rulesChanged; }
	public void SetRulesChanged(EventHandler value) { rulesChanged = value; }

	private void UserControl_Load(object sender, EventArgs e)
	{
		var inDesigner = DesignMode;
	}

	/// <summary>
	/// Rebuilds the list from the data with no selection and an empty history; this method itself
	/// raises no callback.
	/// </summary>
	public void ReloadRules()
	{
		selectedRuleIndex = -1;
		ruleHistory.Clear();
		lstExtractionRules.Items.Clear();

		foreach (var rule in GetData().ExtractionRules.Items)
		{ lstExtractionRules.Items.Add(rule.General.Name).Tag = rule; }
	}

	/// <summary>
	/// Makes the rules match the selected form fields and then restores or resets the selection.
	/// Example: rules exist for fields A and C, and A and B are selected. The rule for C is
	/// removed, a rule for B is added, and the list shows A and B.
	/// </summary>
	public void FormFieldsSelectionHandler(object sender, MultipleFormFieldsSelectionEventArgs e)
	{
		// remove all existing rules whose form field is not among the selected fields
		GetData().ExtractionRules.Items.RemoveAll(x => !e.SelectedFormFields.Any(y => y.GetFullName() == x.General.DataDetermination.FormsSettings.NameInclIndex));

		foreach (var f in e.SelectedFormFields)
		{
			// Should not be necessary but to make sure there is only one rule for each form field
			if (!GetData().ExtractionRules.Items.Any(x => x.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue && x.General.DataDetermination.FormsSettings.NameInclIndex == f.GetFullName()))
			{
				var rule = new DataExtractionRule();

				if (Options.Instance.Other.AddTrimFunctionToNewRules)
				{ rule.CleanUp.EditingTasks.Items.Add(new EditingTask() { PrimaryTaskPart = EditingTask.PrimaryTaskParts.TrimAllLines }); }

				rule.General.Name = f.GetFullName();
				rule.General.DataDetermination.Source = DataDetermination.Sources.FormFieldValue;
				rule.General.DataDetermination.FormsSettings.NameInclIndex = f.GetFullName();
				GetData().ExtractionRules.Add(rule);
			}
		}

		// select previously selected rule
		var selectedRule = lstExtractionRules.SelectedItems.Count > 0 ? lstExtractionRules.SelectedItems[0].Tag as DataExtractionRule : null;

		ReloadRules();

		var toSelect = lstExtractionRules.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == selectedRule);

		// If the previous rule was removed or nothing was selected, fall back to the first item.
		if (toSelect == null && lstExtractionRules.Items.Count > 0) { toSelect = lstExtractionRules.Items[0]; }

		if (toSelect != null)
		{
			toSelect.Selected = true;
			var args = new RuleSelectedEventArgs();
			args.SetRule(toSelect.Tag as DataExtractionRule);
			// Raised here directly, so the owner is told about the restored selection even when it
			// did not change.
			GetRuleSelected()?.Invoke(this, args);
		}
	}

	public void RefreshItemTexts()
	{
		lstExtractionRules.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Text = ((DataExtractionRule)item.Tag).General.Name);
	}

	public void RenameSelectedRule(string name)
	{ if (lstExtractionRules.SelectedItems.Count > 0) { lstExtractionRules.SelectedItems[0].Text = name; } }

	/// <summary>
	/// Reselects the most recently recorded rule that is still in the list. The history entry is
	/// only dropped if a matching item exists.
	/// </summary>
	public void UndoLastSelection()
	{
		if (ruleHistory.Any())
		{
			var lastSelectedItem = lstExtractionRules.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == ruleHistory.Last());
			if (lastSelectedItem != null)
			{
				ruleHistory.Remove(ruleHistory.Last());

				lastSelectedItem.Selected = true;
			}
		}
	}

	public void SelectIndex(int index)
	{
		selectedRuleIndex = index;
		SelectItem_LastUsedIndex();
	}

	private void lstExtractionRules_SelectedIndexChanged(object sender, EventArgs e)
	{
		// A selection change can fire while the list is briefly empty of selections between
		// deselecting and selecting; skipping that case avoids sending a null rule while items
		// remain.
		if (lstExtractionRules.Items.Count > 0 && lstExtractionRules.SelectedItems.Count == 0)
		{ return; }

		var rule = lstExtractionRules.SelectedItems.Count > 0 ? lstExtractionRules.SelectedItems[0].Tag as DataExtractionRule : null;
		if (rule != null) { ruleHistory.Add(rule); }

		var args = new RuleSelectedEventArgs();
		args.SetRule(rule);
		GetRuleSelected()?.Invoke(this, args);
	}

	private void lstExtractionRules_SizeChanged(object sender, EventArgs e)
	{ lstExtractionRules.Columns[0].Width = lstExtractionRules.ClientSize.Width - 11 - 12; }

	private void lstExtractionRules_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
	{
		// keep track of selection index because this causes less problems when removing event handlers because other handler is also executed if selection is removed, which causes problems when exchanging individual rules (which doesn't rely on the selection)
		selectedRuleIndex = e.ItemIndex;

		// Example with three items and index 0 selected: Up is disabled and Down is enabled.
		tsbtnDuplicateRule.Enabled = lstExtractionRules.SelectedItems.Count > 0;
		tsbtnMoveRuleUp.Enabled = lstExtractionRules.SelectedItems.Count > 0 && lstExtractionRules.SelectedItems[0].Index > 0;
		tsbtnMoveRuleDown.Enabled = lstExtractionRules.SelectedItems.Count > 0 && lstExtractionRules.SelectedItems[0].Index < lstExtractionRules.Items.Count - 1;
		tsbtnRemoveRule.Enabled = lstExtractionRules.SelectedItems.Count > 0;
		tsbtnDeleteAllRules.Enabled = lstExtractionRules.Items.Count > 0;
	}

	private void lstExtractionRules_MouseUp(object sender, MouseEventArgs e)
	{
		// A click on empty space would clear the selection, so the last used item is selected
		// again.
		if (lstExtractionRules.GetItemAt(e.X, e.Y) == null) { SelectItem_LastUsedIndex(); }
	}

	/// <summary>
	/// Example: the index is 4 and the list has 3 items; 4 and 3 fail and item 2 is selected, and
	/// the field stays at 2. It returns false once the index drops below 0, or if it started at -1.
	/// </summary>
	private bool SelectItem_LastUsedIndex() // tries to select item by selectedRuleIndex from last to first until it succeeds
	{
		for (; selectedRuleIndex >= 0; selectedRuleIndex--)
		{
			if (selectedRuleIndex >= 0 && selectedRuleIndex < lstExtractionRules.Items.Count)
			{
				lstExtractionRules.Items[selectedRuleIndex].Selected = true;
				return true;
			}
		}

		return false;
	}

	private void tsbtnAddRule_Click(object sender, EventArgs e)
	{
		var rule = new DataExtractionRule();

		if (Options.Instance.Other.AddTrimFunctionToNewRules)
		{ rule.CleanUp.EditingTasks.Items.Add(new EditingTask() { PrimaryTaskPart = EditingTask.PrimaryTaskParts.TrimAllLines }); }

		GetData().ExtractionRules.Add(rule);

		ruleHistory.Add(rule);

		// The tag is the last item of the collection, the rule just added.
		var lvi = lstExtractionRules.Items.Add(ResourceStrings.NewRule());
		lvi.Tag = GetData().ExtractionRules.Items.Last();
		selectedRuleIndex = lvi.Index;
		SelectItem_LastUsedIndex();

		GetRulesChanged()?.Invoke(this, EventArgs.Empty);
	}

	private void tsbtnDuplicateRule_Click(object sender, EventArgs e)
	{
		if (lstExtractionRules.SelectedItems.Count == 0)
		{ return; }

		int duplicateAt = lstExtractionRules.SelectedItems[0].Index;
		var orgRule = lstExtractionRules.SelectedItems[0].Tag as DataExtractionRule;

		// The copy is inserted into the list directly after its original and then selected, which
		// raises ruleSelected through the selection handlers.
		var newRule = GetData().ExtractionRules.Duplicate(orgRule);

		ruleHistory.Add(newRule);

		lstExtractionRules.SelectedItems.Clear();

		var lvi = new ListViewItem(newRule.General.Name);
		lstExtractionRules.Items.Insert(++duplicateAt, lvi);
		lvi.Tag = newRule;
		lvi.Selected = true;
	}

	private void tsbtnRemoveRule_Click(object sender, EventArgs e)
	{
		if (lstExtractionRules.SelectedItems.Count == 0)
		{ return; }

		var lvi = lstExtractionRules.SelectedItems[0];
		var removeRule = lvi.Tag as DataExtractionRule;

		// The data, the history and the list are updated together, so no stale reference stays
		// behind.
		GetData().ExtractionRules.Remove(removeRule);

		ruleHistory.Remove(removeRule);

		lstExtractionRules.Items.Remove(lvi);

		// select possible next item
		if (!SelectItem_LastUsedIndex())
		{
			var args = new RuleSelectedEventArgs();
			args.SetRule(null);
			GetRuleSelected()?.Invoke(this, args);
		}
	}

	private void tsbtnMoveRuleUp_Click(object sender, EventArgs e)
	{
		if (lstExtractionRules.SelectedItems.Count == 0)
		{ return; }

		var lvi = lstExtractionRules.SelectedItems[0];
		var rule = lvi.Tag as DataExtractionRule;

		// The data is moved first, then the list item is taken out and put back one slot higher.
		// Button enablement keeps the index above 0.
		GetData().ExtractionRules.MoveUp(rule);

		var origIdx = lvi.Index;

		lstExtractionRules.Items.RemoveAt(origIdx);
		lstExtractionRules.Items.Insert(--origIdx, lvi);
	}

	private void tsbtnMoveRuleDown_Click(object sender, EventArgs e)
	{
		if (lstExtractionRules.SelectedItems.Count == 0)
		{ return; }

		var lvi = lstExtractionRules.SelectedItems[0];
		var rule = lvi.Tag as DataExtractionRule;

		// Mirrors the move up; button enablement keeps the item above the last slot.
		GetData().ExtractionRules.MoveDown(rule);

		var origIdx = lvi.Index;

		lstExtractionRules.Items.RemoveAt(origIdx);
		lstExtractionRules.Items.Insert(++origIdx, lvi);
	}

	private void tsbtnDeleteAllRules_Click(object sender, EventArgs e)
	{
		// Confirmation is asked only when more than one rule exists; with zero or one rule the
		// list is cleared at once.
		if (lstExtractionRules.Items.Count <= 1 || MessageBox.Show(ResourceStrings.DeleteAllRules(), ResourceStrings.ConfirmDeleteAction(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
		{
			GetData().ExtractionRules.Items.Clear();
			ReloadRules();

			var args = new RuleSelectedEventArgs();
			args.SetRule(null);
			GetRuleSelected()?.Invoke(this, args);
		}
	}

	private void tsbtnAddRulesFromFile_Click(object sender, EventArgs e)
	{
		using (var dlg = new RuleImportDialog())
		{
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// All imported rules go into the data first, then into the list, so the list order
				// follows the dialog's order.
				foreach (var rule in dlg.GetRules())
				{ GetData().ExtractionRules.Add(rule); }

				foreach (var rule in dlg.GetRules())
				{
					var lvi = lstExtractionRules.Items.Add(rule.General.Name);
					lvi.Tag = rule;

					// The first imported rule's index is stored; on reaching the last rule
					// (matched by Id) that index is selected and rulesChanged is raised. With a
					// single rule, both steps happen on the same item.
					if (rule.General.Id == dlg.GetRules().First().General.Id)
					{
						selectedRuleIndex = lvi.Index;
						ruleHistory.Add(rule);
					}

					if (rule.General.Id == dlg.GetRules().Last().General.Id)
					{
						SelectItem_LastUsedIndex();

						GetRulesChanged()?.Invoke(this, EventArgs.Empty);
					}
				}
			}
		}
	}

	private void tsbtnTestRule_Click(object sender, EventArgs e)
	{
		using (var form = new RuleTestForm())
		{
			form.SetData(GetData());
			// The handler is added to any existing one. When the test form reports a rule, it
			// closes the form and selects the list item with the same Id, if there is one.
			form.SetDataChangedHandler(form.GetDataChangedHandler() + new EventHandler<ExtractionResultsView.RuleSelectedEventArgs>((s, args) =>
			{
				form.Close();

				var lvi = lstExtractionRules.Items.Cast<ListViewItem>().ToList().FirstOrDefault(x => ((DataExtractionRule)x.Tag).General.Id == args.GetRule().General.Id);
				if (lvi != null)
				{ lvi.Selected = true; }
			}));

			form.ShowDialog();
		}
	}


	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) { components.Dispose(); }
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the list view, a label panel below it and the toolbar. Each button's click and the
	/// list's four events are wired to the handlers above.
	/// </summary>
	private void InitializeComponent()
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractionRulesPanel));
		lstExtractionRules = new System.Windows.Forms.ListView();
		columnHeader1 = new System.Windows.Forms.ColumnHeader();
		tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		panel1 = new System.Windows.Forms.Panel();
		label1 = new System.Windows.Forms.Label();
		toolStrip1 = new ActionToolStrip();
		tsbtnAddRule = new System.Windows.Forms.ToolStripButton();
		tsbtnDuplicateRule = new System.Windows.Forms.ToolStripButton();
		tsbtnMoveRuleUp = new System.Windows.Forms.ToolStripButton();
		tsbtnMoveRuleDown = new System.Windows.Forms.ToolStripButton();
		tsbtnRemoveRule = new System.Windows.Forms.ToolStripButton();
		tsbtnDeleteAllRules = new System.Windows.Forms.ToolStripButton();
		tsbtnAddRulesFromFile = new System.Windows.Forms.ToolStripButton();
		tsbtnTestRule = new System.Windows.Forms.ToolStripButton();
		tableLayoutPanel1.SuspendLayout();
		panel1.SuspendLayout();
		toolStrip1.SuspendLayout();
		SuspendLayout();
		// 
		// lstExtractionRules
		// 
		lstExtractionRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        columnHeader1});
		resources.ApplyResources(lstExtractionRules, "lstExtractionRules");
		lstExtractionRules.FullRowSelect = true;
		lstExtractionRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		lstExtractionRules.HideSelection = false;
		lstExtractionRules.MultiSelect = false;
		lstExtractionRules.Name = "lstExtractionRules";
		lstExtractionRules.UseCompatibleStateImageBehavior = false;
		lstExtractionRules.View = System.Windows.Forms.View.Details;
		lstExtractionRules.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(lstExtractionRules_ItemSelectionChanged);
		lstExtractionRules.SelectedIndexChanged += new System.EventHandler(lstExtractionRules_SelectedIndexChanged);
		lstExtractionRules.SizeChanged += new System.EventHandler(lstExtractionRules_SizeChanged);
		lstExtractionRules.MouseUp += new System.Windows.Forms.MouseEventHandler(lstExtractionRules_MouseUp);
		// 
		// columnHeader1
		// 
		resources.ApplyResources(columnHeader1, "columnHeader1");
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
		tableLayoutPanel1.Controls.Add(lstExtractionRules, 0, 0);
		tableLayoutPanel1.Controls.Add(panel1, 0, 1);
		tableLayoutPanel1.Name = "tableLayoutPanel1";
		// 
		// panel1
		// 
		resources.ApplyResources(panel1, "panel1");
		panel1.BackColor = System.Drawing.Color.LightGray;
		panel1.Controls.Add(label1);
		panel1.Name = "panel1";
		// 
		// label1
		// 
		label1.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(label1, "label1");
		label1.ForeColor = System.Drawing.Color.Gray;
		label1.Name = "label1";
		// 
		// toolStrip1
		// 
		toolStrip1.AllowItemReorder = true;
		toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
		toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        tsbtnAddRule,
        tsbtnDuplicateRule,
        tsbtnMoveRuleUp,
        tsbtnMoveRuleDown,
        tsbtnRemoveRule,
        tsbtnDeleteAllRules,
		tsbtnAddRulesFromFile,
		tsbtnTestRule});
		resources.ApplyResources(toolStrip1, "toolStrip1");
		toolStrip1.Name = "toolStrip1";
		// 
		// tsbtnAddRule
		// 
		tsbtnAddRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnAddRule.Image = ImageResources.GetBitmap01();
		resources.ApplyResources(tsbtnAddRule, "tsbtnAddRule");
		tsbtnAddRule.Margin = new System.Windows.Forms.Padding(0, 2, 4, 4);
		tsbtnAddRule.Name = "tsbtnAddRule";
		tsbtnAddRule.Click += new System.EventHandler(tsbtnAddRule_Click);
		// 
		// tsbtnDuplicateRule
		// 
		tsbtnDuplicateRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnDuplicateRule.Image = ImageResources.GetBitmap17();
		resources.ApplyResources(tsbtnDuplicateRule, "tsbtnDuplicateRule");
		tsbtnDuplicateRule.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
		tsbtnDuplicateRule.Name = "tsbtnDuplicateRule";
		tsbtnDuplicateRule.Click += new System.EventHandler(tsbtnDuplicateRule_Click);
		// 
		// tsbtnMoveRuleUp
		// 
		tsbtnMoveRuleUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnMoveRuleUp.Image = ImageResources.GetBitmap08();
		resources.ApplyResources(tsbtnMoveRuleUp, "tsbtnMoveRuleUp");
		tsbtnMoveRuleUp.Margin = new System.Windows.Forms.Padding(0, 2, 4, 4);
		tsbtnMoveRuleUp.Name = "tsbtnMoveRuleUp";
		tsbtnMoveRuleUp.Click += new System.EventHandler(tsbtnMoveRuleUp_Click);
		// 
		// tsbtnMoveRuleDown
		// 
		tsbtnMoveRuleDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnMoveRuleDown.Image = ImageResources.GetBitmap05();
		resources.ApplyResources(tsbtnMoveRuleDown, "tsbtnMoveRuleDown");
		tsbtnMoveRuleDown.Margin = new System.Windows.Forms.Padding(0, 2, 4, 4);
		tsbtnMoveRuleDown.Name = "tsbtnMoveRuleDown";
		tsbtnMoveRuleDown.Click += new System.EventHandler(tsbtnMoveRuleDown_Click);
		// 
		// tsbtnRemoveRule
		// 
		tsbtnRemoveRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnRemoveRule.Image = ImageResources.GetBitmap21();
		resources.ApplyResources(tsbtnRemoveRule, "tsbtnRemoveRule");
		tsbtnRemoveRule.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
		tsbtnRemoveRule.Name = "tsbtnRemoveRule";
		tsbtnRemoveRule.Click += new System.EventHandler(tsbtnRemoveRule_Click);
		// 
		// tsbtnDeleteAllRules
		// 
		tsbtnDeleteAllRules.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnDeleteAllRules.Image = ImageResources.GetBitmap42();
		resources.ApplyResources(tsbtnDeleteAllRules, "tsbtnDeleteAllRules");
		tsbtnDeleteAllRules.Margin = new System.Windows.Forms.Padding(0, 2, 4, 4);
		tsbtnDeleteAllRules.Name = "tsbtnDeleteAllRules";
		tsbtnDeleteAllRules.Click += new System.EventHandler(tsbtnDeleteAllRules_Click);
		// 
		// tsbtnAddRulesFromFile
		// 
		tsbtnAddRulesFromFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnAddRulesFromFile.Image = ImageResources.GetBitmap44();
		resources.ApplyResources(tsbtnAddRulesFromFile, "tsbtnAddRulesFromFile");
		tsbtnAddRulesFromFile.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
		tsbtnAddRulesFromFile.Name = "tsbtnAddRulesFromFile";
		tsbtnAddRulesFromFile.Click += new System.EventHandler(tsbtnAddRulesFromFile_Click);
		// 
		// tsbtnTestRule
		// 
		tsbtnTestRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tsbtnTestRule.Image = ImageResources.GetBitmap19();
		resources.ApplyResources(tsbtnTestRule, "tsbtnTestRule");
		tsbtnTestRule.Name = "tsbtnTestRule";
		tsbtnTestRule.Click += new System.EventHandler(tsbtnTestRule_Click);
		// 
		// ExtractionRuleControl
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		Controls.Add(tableLayoutPanel1);
		Controls.Add(toolStrip1);
		Name = "ExtractionRuleControl";
		Load += new System.EventHandler(UserControl_Load);
		tableLayoutPanel1.ResumeLayout(false);
		panel1.ResumeLayout(false);
		toolStrip1.ResumeLayout(false);
		toolStrip1.PerformLayout();
		ResumeLayout(false);
		PerformLayout();

	}

	/// <summary>
	/// Controls created in InitializeComponent; components is only disposed, never assigned.
	/// </summary>
	System.Windows.Forms.ListView lstExtractionRules;
	System.ComponentModel.IContainer components;
	ActionToolStrip toolStrip1;
	System.Windows.Forms.ToolStripButton tsbtnAddRule;
	System.Windows.Forms.ToolStripButton tsbtnRemoveRule;
	System.Windows.Forms.ColumnHeader columnHeader1;
	System.Windows.Forms.ToolStripButton tsbtnMoveRuleUp;
	System.Windows.Forms.ToolStripButton tsbtnMoveRuleDown;
	System.Windows.Forms.ToolStripButton tsbtnDeleteAllRules;
	System.Windows.Forms.ToolStripButton tsbtnDuplicateRule;
	System.Windows.Forms.ToolStripButton tsbtnTestRule;
	System.Windows.Forms.ToolStripButton tsbtnAddRulesFromFile;
	System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	System.Windows.Forms.Label label1;
	System.Windows.Forms.Panel panel1;
}
