/// <summary>
/// A zoom-control strip that keeps a zoom factor between 0.5 and 3.0 and shows it as a percentage
/// between zoom-out and zoom-in buttons, with a reset button after them. Button clicks and
/// Ctrl+wheel all go through SetZoom, which rounds and clamps the value, updates the label and the
/// button states, then notifies subscribers.
/// </summary>
public sealed class ZoomBar : System.Windows.Forms.UserControl
{
    private System.EventHandler zoomChanged;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button zoomOutButton;
    private System.Windows.Forms.Label zoomLabel;
    private System.Windows.Forms.Button zoomInButton;
    private System.Windows.Forms.Button resetZoomButton;
    private System.Windows.Forms.ToolTip toolTip;
    private float zoom = 1.0f;
    public ZoomBar()
    {
        InitializeComponent();
    }
    public void AddZoomChangedHandler(System.EventHandler handler)
    {
        System.EventHandler current;
        System.EventHandler previous;
        current = zoomChanged;
        do
        {
            previous = current;
            // If another thread changed the delegate since it was read, CompareExchange returns
            // that newer value, so the loop combines again on it and no subscription is lost.
            current = System.Threading.Interlocked.CompareExchange(ref zoomChanged, (System.EventHandler)System.Delegate.Combine(previous, handler), previous);
        } while (current != previous);
    }
    public void RemoveZoomChangedHandler(System.EventHandler handler)
    {
        System.EventHandler current;
        System.EventHandler previous;
        current = zoomChanged;
        do
        {
            previous = current;
            current = System.Threading.Interlocked.CompareExchange(ref zoomChanged, (System.EventHandler)System.Delegate.Remove(previous, handler), previous);
        } while (current != previous);
    }
    public float GetZoom()
    {
        return zoom;
    }
    public void SetZoom(float value)
    {
        float newZoom;
        // The value is rounded to two decimals and then clamped. For example, 3.05 becomes 3.0 and
        // 0.449 becomes 0.45, then 0.5.
        newZoom = System.Math.Max(0.5F, System.Math.Min(3.0F, (float)System.Math.Round(value, 2)));
        // At a limit, for example 3.0 plus 0.1 clamped back to 3.0, this returns without raising
        // the event.
        if (System.Math.Abs(newZoom - zoom) < 0.001F) return;
        zoom = newZoom;
        UpdateZoomLabel();
        UpdateButtonStates();
        // The event is raised last, so handlers see the label and buttons already updated.
        zoomChanged?.Invoke(this, System.EventArgs.Empty);
    }
    private void ZoomBar_Load(object sender, System.EventArgs e)
    {
        UpdateZoomLabel();
        UpdateButtonStates();
        ApplyToolTips();
    }
    private void ApplyToolTips()
    {
        toolTip.SetToolTip(zoomInButton, LocalizedStrings.GetZoomInToolTip());
        toolTip.SetToolTip(zoomOutButton, LocalizedStrings.GetZoomOutToolTip());
        toolTip.SetToolTip(resetZoomButton, LocalizedStrings.GetResetZoomToolTip());
        toolTip.SetToolTip(zoomLabel, LocalizedStrings.GetZoomLevelToolTip());
    }
    private void ZoomInButton_Click(object sender, System.EventArgs e)
    {
        SetZoom(GetZoom() + 0.1F);
    }
    private void ZoomOutButton_Click(object sender, System.EventArgs e)
    {
        SetZoom(GetZoom() - 0.1F);
    }
    private void ResetZoomButton_Click(object sender, System.EventArgs e)
    {
        SetZoom(1.0F);
    }
    private void UpdateZoomLabel()
    {
        int percent;
        // For example, a zoom of 1.1 shows as 110.
        percent = (int)System.Math.Round(zoom * 100.0F);
        zoomLabel.Text = percent.ToString() + StringTable.Get(25302838);
    }
    private void UpdateButtonStates()
    {
        // These thresholds sit just inside the limits, which absorbs float error when a 0.1 step
        // lands on a bound.
        zoomInButton.Enabled = zoom < 2.999F;
        zoomOutButton.Enabled = zoom > 0.501F;
    }
    public bool HandleWheel(System.Windows.Forms.MouseEventArgs e)
    {
        float newZoom;
        // Only Control held alone qualifies. A false return leaves the wheel to the caller, while
        // true means it was consumed even if the zoom stayed at a limit.
        if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control) return false;
        // Each wheel event moves one step, whatever the size of Delta.
        newZoom = GetZoom() + (e.Delta > 0 ? 0.1F : -0.1F);
        SetZoom(newZoom);
        return true;
    }
    protected override void Dispose(bool disposing)
    {
        // components owns the tooltip, so disposing it releases the tooltip too.
        if (disposing && components is not null) components.Dispose();
        base.Dispose(disposing);
    }
    /// <summary>
    /// The panel keeps the four controls in one row without wrapping. Load is hooked here so the
    /// label, buttons and tooltips are set on first show.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        zoomOutButton = new System.Windows.Forms.Button();
        zoomLabel = new System.Windows.Forms.Label();
        zoomInButton = new System.Windows.Forms.Button();
        resetZoomButton = new System.Windows.Forms.Button();
        toolTip = new System.Windows.Forms.ToolTip(components);
        buttonPanel.SuspendLayout();
        SuspendLayout();
        buttonPanel.AutoSize = true;
        buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        buttonPanel.Controls.Add(zoomOutButton);
        buttonPanel.Controls.Add(zoomLabel);
        buttonPanel.Controls.Add(zoomInButton);
        buttonPanel.Controls.Add(resetZoomButton);
        buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        buttonPanel.Location = new System.Drawing.Point(0, 0);
        buttonPanel.Margin = new System.Windows.Forms.Padding(0);
        buttonPanel.Name = StringTable.Get(25369011);
        buttonPanel.Size = new System.Drawing.Size(185, 42);
        buttonPanel.TabIndex = 0;
        buttonPanel.WrapContents = false;
        zoomOutButton.FlatAppearance.BorderSize = 0;
        zoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        zoomOutButton.Image = (System.Drawing.Image)ImageResources.GetBitmap25398119();
        zoomOutButton.Location = new System.Drawing.Point(0, 0);
        zoomOutButton.Margin = new System.Windows.Forms.Padding(0);
        zoomOutButton.Name = StringTable.Get(25182028);
        zoomOutButton.Size = new System.Drawing.Size(36, 42);
        zoomOutButton.TabIndex = 0;
        zoomOutButton.UseVisualStyleBackColor = true;
        zoomOutButton.Click += new System.EventHandler(ZoomOutButton_Click);
        zoomLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        zoomLabel.AutoSize = true;
        zoomLabel.Location = new System.Drawing.Point(36, 0);
        zoomLabel.Margin = new System.Windows.Forms.Padding(0);
        zoomLabel.Name = StringTable.Get(25178299);
        zoomLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
        zoomLabel.Size = new System.Drawing.Size(73, 42);
        zoomLabel.TabIndex = 1;
        zoomLabel.Text = StringTable.Get(25178280);
        zoomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        zoomInButton.FlatAppearance.BorderSize = 0;
        zoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        zoomInButton.Image = (System.Drawing.Image)ImageResources.GetBitmap25398133();
        zoomInButton.Location = new System.Drawing.Point(109, 0);
        zoomInButton.Margin = new System.Windows.Forms.Padding(0);
        zoomInButton.Name = StringTable.Get(25178269);
        zoomInButton.Size = new System.Drawing.Size(36, 42);
        zoomInButton.TabIndex = 2;
        zoomInButton.UseVisualStyleBackColor = true;
        zoomInButton.Click += new System.EventHandler(ZoomInButton_Click);
        resetZoomButton.FlatAppearance.BorderSize = 0;
        resetZoomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        resetZoomButton.Image = (System.Drawing.Image)ImageResources.GetBitmap25398104();
        resetZoomButton.Location = new System.Drawing.Point(149, 0);
        resetZoomButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
        resetZoomButton.Name = StringTable.Get(25178253);
        resetZoomButton.Size = new System.Drawing.Size(36, 42);
        resetZoomButton.TabIndex = 3;
        resetZoomButton.UseVisualStyleBackColor = true;
        resetZoomButton.Click += new System.EventHandler(ResetZoomButton_Click);
        AutoScaleDimensions = new System.Drawing.SizeF(13.0F, 32.0F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(buttonPanel);
        Font = new System.Drawing.Font(StringTable.Get(25301167), 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0x0);
        Name = StringTable.Get(25178362);
        Size = new System.Drawing.Size(185, 42);
        Load += new System.EventHandler(ZoomBar_Load);
        buttonPanel.ResumeLayout(false);
        buttonPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
