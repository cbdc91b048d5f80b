/*
 * Lets the user choose between registering a full version and upgrading, using two radio buttons.
 * It reports that choice through IRegisterStartPageView.
 */
using ZalvoNix.Properties;
using Patagames.Pdf.Net;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
	public partial class ucRegisterStartPageView : UserControl, IRegisterStartPageView
	{
        #region Constructors

        public ucRegisterStartPageView()
		{
			InitializeComponent();
			this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
		}

        #endregion Constructors

        #region IRegisterStartPageView

        /// <summary>
        /// When upgradable, the upgrade option is enabled and preselected, and the full-version
        /// option is relabelled as registering again. Otherwise the upgrade option is disabled and
        /// the full version is checked, so GetUpgradeSelected returns false.
        /// </summary>
        public void SetUpgradableStatus(bool upgradable)
        {
            if (upgradable)
            {
                rbtnUpgrade.Enabled = true;
                rbtnFullVersion.Text = GlobalStrings.VollversionErneutRegistrieren;
                rbtnUpgrade.Checked = true;
            }
            else
            {
                rbtnUpgrade.Enabled = false;
                rbtnFullVersion.Text = GlobalStrings.VollversionRegistrieren;
                rbtnFullVersion.Checked = true;
            }
        }

        public bool GetUpgradeSelected()
        {
            return rbtnUpgrade.Checked;
        }

        #endregion IRegisterStartPageView
    }
}
