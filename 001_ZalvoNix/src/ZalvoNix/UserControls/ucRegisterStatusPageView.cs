/*
 * Shows the outcome of a registration as an icon and a localized message, both chosen by SetStatus
 * from a RegisterStatus value.
 */
using ZalvoNix.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
	public partial class ucRegisterStatusPageView : UserControl, IRegisterStatusPageView
	{
		public enum RegisterStatus
		{
			Success		= 0,
			Upgradable	= 1,
			Failed		= 2
		}

        #region Constructors

        public ucRegisterStatusPageView()
		{
			InitializeComponent();
			this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
		}

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Upgradable shows the add icon with the partial-success text. Failed, and any number
        /// outside the enum, falls to the default branch and shows the error icon and failure text.
        /// </summary>
        public void SetStatus(RegisterStatus status)
		{
			switch (status)
			{
				case RegisterStatus.Success:
					this.pbStatus.Image = Resources.ok_button;
					this.lblStatus.Text = GlobalStrings.RegistrierungErfolgreich;
					break;

				case RegisterStatus.Upgradable:
					this.pbStatus.Image = Resources.add_button;
					this.lblStatus.Text = GlobalStrings.RegistrierungTeilweiseErfolgreich;
					break;

				default:
					this.pbStatus.Image = Resources.error;
					this.lblStatus.Text = GlobalStrings.RegistrierungFehlgeschlagen;
					break;
			}
		}

        #endregion Public Methods
    }
}
