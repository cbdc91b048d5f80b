#nullable disable
partial class TemplateManagerControl {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlItems;
    private ScalableToolStrip starToolStrip1;
    private System.Windows.Forms.ToolStripButton tsbNewTemplate;

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TemplateManagerControl ) );
      this.pnlItems = new System.Windows.Forms.Panel();
      this.starToolStrip1 = new ScalableToolStrip();
      this.tsbNewTemplate = new System.Windows.Forms.ToolStripButton();
      this.starToolStrip1.SuspendLayout();
      this.SuspendLayout();
      resources.ApplyResources( this.pnlItems, StringManager.Get( 25369219 ) );
      this.pnlItems.Name = StringManager.Get( 25369219 );
      resources.ApplyResources( this.starToolStrip1, StringManager.Get( 25356097 ) );
      this.starToolStrip1.SetClickActivation( true );
      this.starToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.starToolStrip1.ImageScalingSize = new System.Drawing.Size( 32, 32 );
      this.starToolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.tsbNewTemplate } );
      this.starToolStrip1.Name = StringManager.Get( 25356097 );
      resources.ApplyResources( this.tsbNewTemplate, StringManager.Get( 25369328 ) );
      this.tsbNewTemplate.Image = ImageResources.GetBitmap25401231();
      this.tsbNewTemplate.Name = StringManager.Get( 25369328 );
      this.tsbNewTemplate.Click += new System.EventHandler( this.tsbNewTemplate_Click );
      resources.ApplyResources( this, StringManager.Get( 25354493 ) );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add( this.pnlItems );
      this.Controls.Add( this.starToolStrip1 );
      this.Name = StringManager.Get( 25403730 );
      this.Load += new System.EventHandler( this.TemplateManager_Load );
      this.starToolStrip1.ResumeLayout( false );
      this.starToolStrip1.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    }
}
