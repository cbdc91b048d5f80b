/*
 * A user control for editing a filter: a text box holds the filter expression and a combo box
 * picks its scope. Menu items from the placeholders link insert placeholder text into the
 * expression, including one entry per dynamic query list that is read from the options each time
 * the menu opens. Changes to the text or the scope invoke the ValueChanged delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

public sealed partial class FilterControl : UserControl
{
	private EventHandler valueChanged;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string ExpressionText
	{
		get
		{
			return expressionTextBox.Text;
		}
		set
		{
			expressionTextBox.Text = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Filter.Scopes Scope
	{
		get
		{
			if (scopeComboBox.DataSource == null)
			{
				// With no bound list yet, the scope is the one a new Filter holds in
				// FILE_Name_ScopeC.
				return new Filter().FILE_Name_ScopeC;
			}
			return (Filter.Scopes)scopeComboBox.SelectedValue;
		}
		set
		{
			// The scope list is filled lazily, on the first set, so a value can be selected only
			// after the bound list exists.
			if (scopeComboBox.DataSource == null)
			{
				FillScopes();
			}
			scopeComboBox.SelectedValue = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler ValueChanged
	{
		get
		{
			return valueChanged;
		}
		set
		{
			valueChanged = value;
		}
	}

	[Localizable(true)]
	public string FilterDescription
	{
		set
		{
			descriptionLabel.Text = value;
		}
	}

	public FilterControl()
	{
		InitializeComponent();
		ToolStripDropDownHelper.ToolStripActiveDropDownFlip(placeholdersContextMenu);
		// Marking wheel events as handled keeps scrolling over the combo box from changing the
		// selected scope.
		scopeComboBox.MouseWheel += delegate(object sender, MouseEventArgs e)
		{
			((HandledMouseEventArgs)e).Handled = true;
		};
	}

	public string GetFilterDescription()
	{
		return descriptionLabel.Text;
	}

	private void FillScopes()
	{
		// Each item pairs display text with its scope, so the two entries map to OnlyInitial and
		// AlsoAfterRenaming.
		scopeComboBox.Items.Add(new KeyValuePair<string, Filter.Scopes>(LocalizedStrings.GetFirstScopeText(), Filter.Scopes.OnlyInitial));
		scopeComboBox.Items.Add(new KeyValuePair<string, Filter.Scopes>(LocalizedStrings.GetSecondScopeText(), Filter.Scopes.AlsoAfterRenaming));
		scopeComboBox.DisplayMember = "Key";
		scopeComboBox.ValueMember = "Value";
		// The combo box is bound to a list of its items so that SelectedValue yields the
		// Filter.Scopes part of each pair.
		scopeComboBox.DataSource = scopeComboBox.Items.Cast<object>().ToList();
	}

	private void placeholdersLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Shows the menu one pixel below the bottom edge of the link label.
		placeholdersContextMenu.Show(placeholdersLinkLabel, 0, placeholdersLinkLabel.Height + 1);
	}

	private void firstFieldMenuItem_Click(object sender, EventArgs e)
	{
		ReportTextHelper.InsertPlaceholderText(expressionTextBox, "\u0016\u0012\u001e\b?[P]1\u0012\u001e\b?" + LocalizedStrings.GetFirstFieldText() + "]");
	}

	private void secondFieldMenuItem_Click(object sender, EventArgs e)
	{
		ReportTextHelper.InsertPlaceholderText(expressionTextBox, "\u0016\u0012\u001e\b?[P]1\u0012\u001e\b?" + LocalizedStrings.GetSecondFieldText() + "]");
	}

	private void firstPlaceholderMenuItem_Click(object sender, EventArgs e)
	{
		ReportTextHelper.InsertPlaceholderText(expressionTextBox, $"\u0016\u0012\u001e\b?[P]1\u0016\u0012\u001e\b?{Filter.Placeholders.BeginOfRegex}{Filter.Placeholders.EndOfRegex}\u0012\u001e\b?");
	}

	private void secondPlaceholderMenuItem_Click(object sender, EventArgs e)
	{
		ReportTextHelper.InsertPlaceholderText(expressionTextBox, $"\u0016\u0012\u001e\b?{Filter.Placeholders.Wildcard}\u0012\u001e\b?");
	}

	private void placeholdersLinkLabel_MouseUp(object sender, MouseEventArgs e)
	{
		// Returns focus to the expression text box after the link is clicked.
		expressionTextBox.Focus();
	}

	private void expressionTextBox_TextChanged(object sender, EventArgs e)
	{
		// Text and scope changes both report through the same delegate, with EventArgs.Empty.
		ValueChanged?.Invoke(this, EventArgs.Empty);
	}

	private void scopeComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		ValueChanged?.Invoke(this, EventArgs.Empty);
	}

	private void placeholdersContextMenu_Opening(object sender, CancelEventArgs e)
	{
		// The submenu is cleared and rebuilt on every opening, so edits to the dynamic query lists
		// show the next time the menu opens.
		queryListsMenuItem.DropDownItems.Clear();
		Options.Instance.DynamicQueryLists.Items.ForEach(AddQueryListItem);
		queryListsMenuItem.DropDownItems.Add("\u0016\r\u00128?\u000b\u0016\u001a\u0012\u00128?");
		queryListsMenuItem.DropDownItems.Add(LocalizedStrings.GetResourceString25373707() + "\u0016\r\u00128?").Click += delegate
		{
			using OptionsForm optionsForm = new OptionsForm();
			optionsForm.SelectPage(OptionsForm.OptionsPage.DynamicQueryLists);
			optionsForm.ShowDialog();
		};
	}

	private void AddQueryListItem(DynamicQueryList queryList)
	{
		ToolStripItem item = queryListsMenuItem.DropDownItems.Add(queryList.Name);
		item.Tag = queryList.Name;
		item.Click += delegate(object sender, EventArgs e)
		{
			// The lambda captures queryList, so each item inserts the name of its own list.
			ReportTextHelper.InsertPlaceholderText(expressionTextBox, $"\u0016\u0012\u001e\b?[P]1\u0016\u0012\u001e\b?{Filter.Placeholders.EntryFromList}\u0012\u001e\b?{queryList.Name}\u0012\u001e\b?");
		};
	}
}
