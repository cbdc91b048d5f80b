/*
 * Tracks which result-row file label is selected and restores its normal colours when another
 * label is clicked.
 */
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable CS1591
public sealed partial class FilterResultsView : System.Windows.Forms.UserControl {
	/// <summary>
	/// Set by the label click handlers in AddRow; OpenSelectedFile reads its Tag as the
	/// FilterResult to open.
	/// </summary>
	private System.Windows.Forms.Label selectedLabel;

	private void ClearSelection() {
		// Stays null until the first click, so there may be nothing to un-highlight.
		if (this.selectedLabel != null) {
			this.selectedLabel.ForeColor = SystemColors.ControlText;
			this.selectedLabel.BackColor = SystemColors.Window;
		}
	}
}
#pragma warning restore CS1591
