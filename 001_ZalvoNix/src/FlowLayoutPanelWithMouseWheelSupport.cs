/*
 * Panel that keeps its scroll position when a focused child would otherwise scroll it into view.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed class FlowLayoutPanelWithMouseWheelSupport : Panel {
	public FlowLayoutPanelWithMouseWheelSupport() {
	}
	protected override Point ScrollToControl(Control activeControl) {
		return AutoScrollPosition;
	}
}
