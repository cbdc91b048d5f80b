// Names that files of this part use for classes that already exist under another name; each name
// below stands for the one class that does the job.

// The search box of the main window's log tool strip (IsCaseSensitiveChecked, GetSearchText, ...).
global using FolderWatcher = SearchToolbar;
// What the profile dialog is opened for (frmZalvoNix.Status.cs edits the chosen overdue profile).
global using EditMode = ProfileAction;
// The rule categories the rule dialog selects.
global using ExtractionRuleTypes = Enumerations;

using System.Collections.Generic;

/// <summary>
/// The search tool strip's status as the main window reports it: the error text wins over the count.
/// </summary>
internal static class SearchToolbarStatus
{
	public static void ShowStatus(this SearchToolbar toolbar, bool inError, int count, string errorMessage)
	{
		toolbar.UpdateStatus(inError, count, errorMessage);
	}
}

/// <summary>
/// The stored column widths of the profile list, into which a missing column's width is inserted.
/// </summary>
internal sealed class IndexHolder
{
	public List<int> Indexes = new List<int>();
}

namespace ObdaNex.ZalvoNix.Controls.DataCustomControls
{
	/// <summary>
	/// The rule editor controls hosted in the rule dialog's tabs.
	/// </summary>
	public interface IDataCustomControl
	{
	}
}
