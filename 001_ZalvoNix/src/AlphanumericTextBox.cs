/*
 * Builds a name from a labelled text box's text; disabling hides the whole control instead of
 * greying it.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed partial class AlphanumericTextBox : UserControl, INamedItem
{
    public AlphanumericTextBox()
    {
        InitializeComponent();
        this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
    }

    public string GetName()
    {
        string name = string.Empty;
        foreach (char c in txtLabel.Text)
        {
            // Keeps letters and digits only, so "a-b 1" yields "ab1".
            if (char.IsLetterOrDigit(c))
            {
                name += c.ToString();
            }
        }
        return name;
    }

    public void SetEnabled(bool enabled)
    {
        this.Visible = enabled;
    }
}
