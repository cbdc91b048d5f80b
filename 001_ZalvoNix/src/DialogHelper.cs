using System.Windows.Forms;

/// <summary>
/// Messages of the options pages.
/// </summary>
public static class DialogHelper
{
    /// <summary>
    /// Shows why a page's values cannot be taken; the page stays invalid, so this returns false.
    /// </summary>
    public static bool ShowInfoMessage(string message, string caption)
    {
        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }
}
