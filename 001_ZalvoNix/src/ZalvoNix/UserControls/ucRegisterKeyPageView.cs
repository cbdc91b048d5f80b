/*
 * Page view that returns whatever is typed in its key box through GetKey.
 */
using PDFShared;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
    public partial class ucRegisterKeyPageView : UserControl, IRegisterKeyPageView
    {
        public ucRegisterKeyPageView()
        {
            InitializeComponent();
            // Replaces the designer font with the system message box font.
            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        public string GetKey()
        {
            return tbKey.Text;
        }
    }
}
