partial class FormFieldPreview
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox PictureBoxError;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.PictureBoxError = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.PictureBoxError)).BeginInit();
        this.SuspendLayout();
        // 
        // PictureBoxError
        // 
        this.PictureBoxError.Location = new System.Drawing.Point(0, 0);
        this.PictureBoxError.Name = "PictureBoxError";
        this.PictureBoxError.Size = new System.Drawing.Size(563, 50);
        this.PictureBoxError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.PictureBoxError.TabIndex = 1;
        this.PictureBoxError.TabStop = false;
        // 
        // FormFieldPreview
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.PictureBoxError);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "UCDataPreview";
        this.Size = new System.Drawing.Size(566, 53);
        this.Load += new System.EventHandler(this.UCDataPreview_Load);
        this.SizeChanged += new System.EventHandler(this.UCDataPreview_SizeChanged);
        ((System.ComponentModel.ISupportInitialize)(this.PictureBoxError)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
