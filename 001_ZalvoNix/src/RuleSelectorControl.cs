/*
 * Shows data extraction rules as a checkable, reorderable list and reports which are checked, in
 * list order. LoadRules fills the list from a rule set and a prior selection while isLoading keeps
 * ItemChecked from raising CheckedRulesChanged. After that, every check change made by the user or
 * by the toolbar buttons raises it. GetCheckedRules reads back the RuleInfo in each checked item's
 * Tag, so moving items changes the order it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class RuleSelectorControl : UserControl
{
	/// <summary>
	/// Exposed as a plain delegate property rather than an event, so assigning it replaces any
	/// earlier handler instead of adding one.
	/// </summary>
	private EventHandler checkedRulesChanged;

	private bool isLoading;

	public RuleSelectorControl()
	{
		InitializeComponent();
		listViewRules.ItemChecked += ListViewRules_ItemChecked;
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler CheckedRulesChanged
	{
		get { return checkedRulesChanged; }
		set { checkedRulesChanged = value; }
	}

	private void ListViewRules_ItemChecked(object sender, ItemCheckedEventArgs e)
	{
		if (!isLoading)
		{
			CheckedRulesChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public void SetToolStripVisible(bool visible)
	{
		toolStrip.Visible = visible;
	}

	public List<RuleInfo> GetCheckedRules()
	{
		return listViewRules.Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => (RuleInfo)item.Tag).ToList();
	}

	public void LoadRules(List<RuleInfo> checkedRules, DataExtractionRules rules)
	{
		isLoading = true;
		listViewRules.Items.Clear();
		rules.UpdateRuleInfos(checkedRules);
		// Rules sharing a name collapse to one item: the first whose Id is in checkedRules, or
		// else the group's first. Checked rules share one sort key and are ordered by their
		// position in checkedRules. Unchecked ones get IndexOf -1 and a key of a fixed prefix plus
		// their name, so they sort by name among themselves.
		rules.Items.GroupBy(rule => rule.General.Name).Select(group => group.FirstOrDefault(rule => checkedRules.Select(ruleInfo => ruleInfo.ID).Contains(rule.General.Id)) ?? group.First()).ToList().OrderBy(rule => checkedRules.Select(ruleInfo => ruleInfo.ID).ToList().IndexOf(rule.General.Id) <= -1 ? StringTable.Get(25412176) + rule.General.Name : StringTable.Get(25412167)).ThenBy((DataExtractionRule rule) => checkedRules.Select(ruleInfo => ruleInfo.ID).ToList().IndexOf(rule.General.Id)).ToList().ForEach(rule =>
		{
			listViewRules.Items.Add(rule.General.Name).Tag = new RuleInfo { ID = rule.General.Id, Name = rule.General.Name };
		});
		// Checks are applied only after every item exists, matching by Id rather than by name.
		listViewRules.Items.Cast<ListViewItem>().ToList().ForEach(item => { item.Checked = checkedRules.Select(ruleInfo => ruleInfo.ID).Contains(((RuleInfo)item.Tag).ID); });
		isLoading = false;
	}

	private void ListViewRules_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
	{
		// Disabling the buttons at the list's ends keeps the move handlers from inserting at an
		// index outside the list.
		buttonMoveUp.Enabled = listViewRules.SelectedItems.Count > 0 && listViewRules.SelectedItems[0].Index > 0;
		buttonMoveDown.Enabled = listViewRules.SelectedItems.Count > 0 && listViewRules.SelectedItems[0].Index < listViewRules.Items.Count - 1;
	}

	private void ButtonCheckAll_Click(object sender, EventArgs e)
	{
		// Each item whose state changes passes through ListViewRules_ItemChecked, so listeners may
		// hear CheckedRulesChanged once per item rather than once per click.
		listViewRules.Items.Cast<ListViewItem>().ToList().ForEach(item => { item.Checked = true; });
	}

	private void ButtonUncheckAll_Click(object sender, EventArgs e)
	{
		listViewRules.Items.Cast<ListViewItem>().ToList().ForEach(item => { item.Checked = false; });
	}

	private void ButtonCheckSelected_Click(object sender, EventArgs e)
	{
		listViewRules.SelectedItems.Cast<ListViewItem>().ToList().ForEach(item => { item.Checked = true; });
	}

	private void ButtonMoveUp_Click(object sender, EventArgs e)
	{
		if (listViewRules.SelectedItems.Count == 0)
		{
			return;
		}

		ListViewItem listViewItem = listViewRules.SelectedItems[0];
		int index = listViewItem.Index;
		listViewRules.Items.RemoveAt(index);
		// Example: the item at index 3 is removed and reinserted at 2, swapping places with its
		// upper neighbour, and its Tag moves with it.
		listViewRules.Items.Insert(--index, listViewItem);
	}

	private void ButtonMoveDown_Click(object sender, EventArgs e)
	{
		if (listViewRules.SelectedItems.Count == 0)
		{
			return;
		}

		ListViewItem listViewItem = listViewRules.SelectedItems[0];
		int index = listViewItem.Index;
		listViewRules.Items.RemoveAt(index);
		listViewRules.Items.Insert(++index, listViewItem);
	}

	private void ListViewRules_ClientSizeChanged(object sender, EventArgs e)
	{
		// Sizes the only column to the client width minus a scroll bar's width, leaving room for a
		// vertical scroll bar whether or not one is showing.
		listViewRules.Columns[0].Width = listViewRules.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
	}
}
