using System.Windows.Forms;

/// <summary>
/// This UserControl contains various printing options.
/// </summary>
public sealed partial class PagePrintSettingsDialogControl : UserControl
{
    /// <summary>
    /// Null until LoadSettings runs; the page-range dialog and labels read it.
    /// </summary>
    private PDFShared.Classes.PageRange currentPageRange;
}
