/*
 * A base user control that sets font-based scaling, font and default size, and reports whether it
 * is running inside a designer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PDFShared.CustomControls
{
    public class DesignSafeUserControl : System.Windows.Forms.UserControl
    {
        private IContainer components = null;

        public DesignSafeUserControl()
        {
            this.InitializeComponent();
        }

        public bool IsInDesignMode()
        {
            // This check also works before the control has a Site, such as inside a constructor.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return true;
            }
            // Walks up the parents because a nested control may have no Site of its own while an
            // ancestor on the design surface is sited in design mode.
            for (Control control = this; control != null; control = control.Parent)
            {
                if (control.Site != null && control.Site.DesignMode)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "NoLicenseRequiredUserControl";
            this.Size = new Size(575, 137);
            this.ResumeLayout(false);
        }
    }
}
