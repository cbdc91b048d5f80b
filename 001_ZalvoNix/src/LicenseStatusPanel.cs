/// <summary>
/// A user control that shows a license state as an icon next to a label in a two-cell table layout.
/// Activate reads the validity flag from the manager returned by the profile store. When the
/// license is valid, it sets one image and a localized message. Otherwise it sets another image and
/// a message built from the last reject reason and date. SetEnabled only changes visibility. Until
/// Activate runs, the panel shows the image set during construction.
/// </summary>
public sealed class LicenseStatusPanel : System.Windows.Forms.UserControl, ZalvoNix.Interfaces.IToggleable
{
#region Fields (4) 

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel layoutPanel;

    private System.Windows.Forms.PictureBox statusPictureBox;

    private System.Windows.Forms.Label statusLabel;

#endregion Fields 

#region Constructors (1) 

    public LicenseStatusPanel()
      {
          InitializeComponent();
          this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);

      }

#endregion Constructors 

#region Methods (4) 

    // Public Methods (2) 

    public void Activate()
      {
          if(((Decryption.Version4.LManager4)ProfileStore.Instance.GetPdfManager()).Valid)
          {
              statusPictureBox.Image = ImageResources.GetBitmap25397887();
              statusLabel.Text = LocalizedStrings.GetLicenseValidMessage();
          }
          else
          {
              statusPictureBox.Image = ImageResources.GetBitmap25397635();
              // The manager is fetched and cast again for each property, so every read uses
              // whatever GetPdfManager returns at that moment.
              statusLabel.Text = LicenseMessages.GetRejectMessage(((Decryption.Version4.LManager4)ProfileStore.Instance.GetPdfManager()).LastRejectReason,
                                                                   ((Decryption.Version4.LManager4)ProfileStore.Instance.GetPdfManager()).LastRejectDate);
          }
      }

    public void SetEnabled(bool enabled)
      {
          this.Visible = enabled;
      }

    // Protected Methods (1) 

    protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
              components.Dispose();
          base.Dispose(disposing);
      }

    // Private Methods (1) 

    private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseStatusPanel));
          this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
          this.statusPictureBox = new System.Windows.Forms.PictureBox();
          this.statusLabel = new System.Windows.Forms.Label();
          this.layoutPanel.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).BeginInit();
          this.SuspendLayout();
          // 
          // layoutPanel
          // 
          resources.ApplyResources(this.layoutPanel, StringTable.Get(25368598));
          this.layoutPanel.Controls.Add(this.statusPictureBox, 0, 0);
          this.layoutPanel.Controls.Add(this.statusLabel, 1, 0);
          this.layoutPanel.Name = StringTable.Get(25368598);
          // 
          // statusPictureBox
          // 
          this.statusPictureBox.Image = ImageResources.GetBitmap25397887();
          resources.ApplyResources(this.statusPictureBox, StringTable.Get(25174108));
          this.statusPictureBox.Name = StringTable.Get(25174108);
          this.statusPictureBox.TabStop = false;
          // 
          // statusLabel
          // 
          resources.ApplyResources(this.statusLabel, StringTable.Get(25358157));
          this.statusLabel.Name = StringTable.Get(25358157);
          // 
          // LicenseStatusPanel
          // 
          resources.ApplyResources(this, StringTable.Get(25354493));
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.layoutPanel);
          this.Name = StringTable.Get(25174093);
          this.layoutPanel.ResumeLayout(false);
          this.layoutPanel.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).EndInit();
          this.ResumeLayout(false);
      }

#endregion Methods 
}
