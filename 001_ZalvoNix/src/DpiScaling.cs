/*
 * Scales WinForms control widths, lengths, sizes and images by the ratio of a window's DPI to 96.
 * All length and size scaling goes through GetScaleFactor, whose first successful result is cached
 * for the process, so every later call uses that factor whatever handle it gets. ScaleControl
 * records the handles it has widened in a shared set, so scaling a tree twice does not widen a
 * control twice. For pictures, ScaleImageOnDpiChange keeps the unscaled image and rebuilds an
 * enlarged copy through ScaleImage at once and, where the runtime has DpiChangedAfterParent, on
 * each DPI change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class DpiScaling
{
    [DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    public static extern uint GetDpiForWindow(IntPtr hWnd);

    private static float? _defaultDpiScale = null;
    /// <summary>
    /// Handles of controls that ScaleControl has already widened, which keeps repeated calls from
    /// compounding the scale.
    /// </summary>
    private static HashSet<IntPtr> _adjustedWindowHandles = new HashSet<IntPtr>();

    /// <summary>
    /// 取得縮放係數
    /// </summary>
    /// <param name="hWnd">要取得縮放係數的視窗控制代碼</param>
    /// <returns>
    /// 縮放係數
    /// </returns>
    public static float GetScaleFactor(IntPtr hWnd)
    {
        // After the first successful lookup, the cached factor is returned and hWnd is ignored.
        if (_defaultDpiScale != null) return _defaultDpiScale.Value;

        uint dpi = 96;
        // If the native call throws, dpi stays 96 and nothing is cached, so the factor is 1 and a
        // later call tries again.
        try
        {
            dpi = GetDpiForWindow(hWnd);
            _defaultDpiScale = (float)dpi / 96;

        }
        catch { }

        return (float)dpi / 96;
    }

    public static void ScaleControlsRecursively(System.Windows.Forms.Control control)
    {
        // Depth-first: each child is scaled before its own children, and the control passed in is
        // not itself scaled.
        foreach (System.Windows.Forms.Control child in control.Controls)
        {
            ScaleControl(child);
            ScaleControlsRecursively(child);
        }
    }

    public static void ScaleControl(System.Windows.Forms.Control control)
    {
        if (!_adjustedWindowHandles.Contains(control.Handle))
        {
            control.Width = ScaleLength(control.Handle, control.Width);
            _adjustedWindowHandles.Add(control.Handle);
        }
    }

    public static int ScaleLength(IntPtr hWnd, int length)
    {
        float s = GetScaleFactor(hWnd);
        // Convert.ToInt32 rounds half to even: at a factor of 1.25, 75 gives 93.75 and then 94,
        // while 10 gives 12.5 and then 12.
        return Convert.ToInt32(length * s);
    }

    /// <summary>
    /// Null on runtimes whose Control has no public LogicalToDeviceUnits(int), which makes
    /// LogicalToDeviceUnits fall back to ScaleLength.
    /// </summary>
    private static readonly System.Reflection.MethodInfo? _logicalToDeviceUnits = typeof(Control).GetMethod("LogicalToDeviceUnits", new[] { typeof(int) });

    /// <summary>
    /// Control.LogicalToDeviceUnits where the runtime has it (.NET Framework 4.7 and later); where it has not
    /// (Mono's WinForms), the value scaled as the runtime's DPI gives it (96 DPI: the value itself).
    /// </summary>
    public static int LogicalToDeviceUnits(Control control, int value)
        => _logicalToDeviceUnits != null ? (int)_logicalToDeviceUnits.Invoke(control, new object[] { value }) : ScaleLength(IntPtr.Zero, value);

    public static Size ScaleSize(IntPtr hWnd, Size size)
    {
        float s = GetScaleFactor(hWnd);
        return new Size
        {
            Width = Convert.ToInt32(size.Width * s),
            Height = Convert.ToInt32(size.Height * s),
        };
    }

    public static void ScaleImageOnDpiChange(PictureBox pictureBox, Action? onScaled)
    {
        // 1) 保存「原始未縮放」影像
        if (pictureBox.Image is not Image raw) return;
        Image raw0 = raw;

        // 2) 首次實作（也做 DPI 調整）
        RescaleImage();

        // 3) 訂閱控制項的 DPI 變更事件（最穩）
        typeof(Control).GetEvent("DpiChangedAfterParent")?.AddEventHandler(pictureBox, new EventHandler((s, e) => RescaleImage()));

        // =============== local ===============
        void RescaleImage()
        {
            var currentImg = pictureBox.Image;
            // At 150%, 96 logical units come back as 144, so the image is drawn for 144 DPI,
            // always from the kept original so scales never compound.
            var adjusted = ScaleImage(raw0, LogicalToDeviceUnits(pictureBox, 96)); // 96 logical units are the control's DeviceDpi (Mono's WinForms lacks DeviceDpi)

            // 沒有真的改變就不要重新指派，避免不必要的點陽資源抖動
            if (adjusted.Size == currentImg.Size)
            {
                // ScaleImage returns the original itself when it would not enlarge, and that image
                // must stay alive for later rescales.
                if (!ReferenceEquals(adjusted, raw0)) adjusted.Dispose(); // 避免洩漏
                return;
            }
            // 指派新的影像
            pictureBox.Image = adjusted;

            // 釋放舊的影像 “如果它不是原始圖”
            if (!ReferenceEquals(currentImg, raw0))
                currentImg.Dispose();

            // Reached only when a new image was assigned.
            onScaled?.Invoke();
        }
    }

    public static Image ScaleImage(Image src, int dpi)
    {
        int newWidth = (int)Math.Round(src.Width * dpi / 96.0);
        int newHeight = (int)Math.Round(src.Height * dpi / 96.0);

        // Only enlarges: 32x32 at 144 DPI becomes 48x48, but at 96 DPI or lower the same src
        // object is returned, so callers must compare references before disposing.
        if (newWidth <= src.Width || newHeight <= src.Height)
            return src;

        var dst = new Bitmap(newWidth, newHeight);
        using (var g = Graphics.FromImage(dst))
        {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            using (var wrap = new System.Drawing.Imaging.ImageAttributes())
            {
                // Mirrored tiling gives bicubic sampling real pixels past the source edges, so the
                // borders are not blended with empty space.
                wrap.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                g.DrawImage(src, new Rectangle(0, 0, newWidth, newHeight), 0, 0, src.Width, src.Height, GraphicsUnit.Pixel, wrap);
            }
        }
        return dst;
    }

    // 將任一尺寸固定到指定高度（例如 75px），寬度依比例等比縮放。
    public static Bitmap ResizeImageToHeight(Image src, int logicalHeight)
    {
        int srcWidth = src.Width, srcHeight = src.Height;

        // For 200x100 and a height of 75, scale is 0.75 and the result is 150x75. The height is
        // used as pixels with no DPI applied.
        float scale = (float)logicalHeight / srcHeight;                 // 依高度為主導
        int dstWidth = Math.Max((int)Math.Round(srcWidth * scale), 1);  // 寬度依比例
        int dstHeight = logicalHeight;                                  // 高度固定

        var bmp = new Bitmap(dstWidth, dstHeight);
        using (var g = Graphics.FromImage(bmp))
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            // Nearest-neighbor keeps hard pixel edges instead of blurring them.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.DrawImage(src, 0, 0, dstWidth, dstHeight);
        }
        return bmp;
    }

    /// <summary>
    /// ScaleLength under the name the input dialog calls it.
    /// </summary>
    public static int ScaleForDpi(IntPtr hWnd, int length) => ScaleLength(hWnd, length);
}
