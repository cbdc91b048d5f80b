/// <summary>
/// A tool strip that enlarges button images on high-DPI displays and can let the first click on an
/// inactive window reach an item. On each paint outside design mode, it takes the scale from the
/// override or a cached device factor. If that scale is above 1.1, it resizes button images.
/// Resized bitmaps are recorded in a shared weak table so later paints skip them. All the click
/// setters set one flag, which WndProc reads.
/// </summary>
public sealed class ScalableToolStrip : System.Windows.Forms.ToolStrip
{
#region Fields (3) 

    private System.Nullable<float> cachedScale;

    private System.Nullable<float> scaleOverride;

    private bool clickActivation = true;
    public ScalableToolStrip()
    {
    }

#endregion Fields 

#region Methods (7) 

    /// <summary>
    /// Keys are the scaled bitmaps themselves, held weakly so discarded images drop out; only
    /// presence matters.
    /// </summary>
    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Drawing.Image, object> scaledImages = new System.Runtime.CompilerServices.ConditionalWeakTable<System.Drawing.Image, object>();
    private static readonly object scaledMarker = new object();
    public bool GetClickActivation()
      {
          return clickActivation;
      }

    public void SetClickActivation(bool value)
      {
          clickActivation = value;
      }

    public void SetClickThrough(bool value)
      {
          SetClickActivation(value);
      }

    // The task editors' designers set the same flag under these names.
    public void SetFlatStyle(bool value) { SetClickActivation(value); }
    public void SetFlatAppearance(bool value) { SetClickActivation(value); }
    public void ApplyStyle(bool value) { SetClickActivation(value); }

    protected override void WndProc(ref System.Windows.Forms.Message m)
      {
          base.WndProc(ref m);
          // 0x21 is the Win32 mouse-activate message; changing result 2 (activate and discard the
          // click) to 1 (activate) passes the click to the item.
          if (clickActivation && m.Msg == 0x21 && m.Result == (IntPtr)2)
              m.Result = (IntPtr)1;
      }

    public System.Nullable<float> GetScaleOverride()
    {
        return scaleOverride;
    }

    public void SetScaleOverride(System.Nullable<float> value)
    {
        scaleOverride = value;
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
      {
          if (!DesignMode)
          {
              try
              {
                  // The device factor is computed once; an override takes precedence without
                  // clearing it. Any failure here is swallowed so base painting still runs.
                  float scale = GetScaleOverride() ?? (cachedScale ?? (cachedScale = DpiScaling.GetScaleFactor(Handle)).Value);
                  ScaleItemImages(scale);
              }
              #pragma warning disable S108
              catch (System.Exception) { }
              #pragma warning restore S108
          }

          base.OnPaint(e);
      }

    public void ScaleItemImages(float scale)
      {
          // escalado Contenido de la ventana 100%
          if (scale <= 1.1f)
              return; // No-es-necesario-alterar-la-escala, Es la escala x defecto (razon por la que se retorna aqui.

          foreach (System.Windows.Forms.ToolStripItem item in Items)
          {
              if (item is System.Windows.Forms.ToolStripButton ||
                  item is System.Windows.Forms.ToolStripDropDownButton ||
                  item is System.Windows.Forms.ToolStripSplitButton)
              {
                  System.Drawing.Image? image = item.Image;
                  if (image != null && !scaledImages.TryGetValue(image, out _))
                  {
                      // Example: a 16-pixel image at scale 1.5 becomes 24 pixels high.
                      System.Drawing.Bitmap scaledImage = DpiScaling.ResizeImageToHeight(image, System.Convert.ToInt32(image.Height * scale));
                      scaledImages.Add(scaledImage, scaledMarker);
                      item.Image = scaledImage;
                  }
              }
          }
      }

#endregion Methods 
}
