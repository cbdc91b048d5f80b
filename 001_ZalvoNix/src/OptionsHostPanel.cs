using System.Windows.Forms;

/// <summary>
/// The panel of the options dialog that holds the selected page.
/// </summary>
public sealed class OptionsHostPanel : Panel
{
}
