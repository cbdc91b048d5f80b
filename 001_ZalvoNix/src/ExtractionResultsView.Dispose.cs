/*
 * Releases the designer component container, when present, before the base control's disposal.
 */
using System.Windows.Forms;

partial class ExtractionResultsView : System.Windows.Forms.UserControl {
    protected override void Dispose(bool disposing) {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
}
