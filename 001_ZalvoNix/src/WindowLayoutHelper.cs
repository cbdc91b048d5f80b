/*
 * Static helpers that choose which window size to store and fit a restored size back onto a
 * monitor. ResolveWindowSize and ResolveWindowDimension pick the value to keep, using the restore
 * bounds or a client-height-scaled figure when the window is maximized. AdjustDimension scales a
 * stored figure back the other way, and both share GetRestoreClientHeight.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Helpers for saving and restoring window sizes.
/// </summary>
public static class WindowLayoutHelper
{
    /// <summary>Clamps restored size to the monitor working area (prevents off-screen windows).</summary>
    public static (int Width, int Height) ClampToArea(int width, int height, Rectangle workingArea)
    {
        // Only shrinks: 1600x1200 in a 1280x1024 area gives 1280x1024, while smaller sizes pass
        // through unchanged and the position is not touched.
        int clampedWidth = Math.Min(width, workingArea.Width);
        int clampedHeight = Math.Min(height, workingArea.Height);
        return (clampedWidth, clampedHeight);
    }

    public static Rectangle GetWorkingAreaOf(Control? control)
    {
        // Prefers the control's own screen, then the active form's; both need a created handle,
        // and any exception falls through to the screen at point (0,0).
        try
        {
            if (control != null && control.IsHandleCreated)
            {
                return Screen.FromControl(control).WorkingArea;
            }

            if (Form.ActiveForm != null && Form.ActiveForm.IsHandleCreated)
            {
                return Screen.FromControl(Form.ActiveForm).WorkingArea;
            }
        }
        catch
        {
            /* ignored */
        }

        return Screen.GetWorkingArea(new Point(0, 0));
    }

    /// <summary>Size to keep: the current size when normal, the restore size when maximized, otherwise none.</summary>
    public static Size? ResolveWindowSize(FormWindowState windowState, Size currentSize, Size restoreSize)
    {
        switch (windowState)
        {
            case FormWindowState.Normal:
                return currentSize;
            case FormWindowState.Maximized:
                if (restoreSize.Width <= 0 || restoreSize.Height <= 0)
                {
                    return null;
                }

                return restoreSize;
            default:
                return null;
        }
    }

    public static int? ResolveWindowDimension(FormWindowState windowState, int value, int restoreHeight, int windowHeight, int clientHeight)
    {
        switch (windowState)
        {
            case FormWindowState.Normal:
                return value;
            case FormWindowState.Maximized:
                // When maximized, the value is scaled by restore client height over restore window
                // height. For example, restoreHeight 600, window 1040 and client 1001 give 561, so
                // 300 becomes Math.Round(280.5), which rounds to even and gives 280.
                var restoreClientHeight = GetRestoreClientHeight(restoreHeight, windowHeight, clientHeight);
                // GetRestoreClientHeight returns 0 whenever restoreHeight is not positive, so this
                // check also keeps the division below from dividing by zero.
                if (restoreClientHeight <= 0)
                {
                    return null;
                }

                return (int)Math.Round((double)value * restoreClientHeight / restoreHeight);
            default:
                return null;
        }
    }

    public static int AdjustDimension(FormWindowState windowState, int dimension, int restoreHeight, int windowHeight, int clientHeight)
    {
        if (windowState != FormWindowState.Maximized)
        {
            return dimension;
        }

        var restoreClientHeight = GetRestoreClientHeight(restoreHeight, windowHeight, clientHeight);
        if (restoreClientHeight <= 0)
        {
            return dimension;
        }

        // Reverses the scaling in ResolveWindowDimension: with the same figures, 280 becomes
        // round(280*600/561) = 299.
        return (int)Math.Round((double)dimension * restoreHeight / restoreClientHeight);
    }

    /// <summary>Client height the window would have at its restore height.</summary>
    private static int GetRestoreClientHeight(int restoreHeight, int windowHeight, int clientHeight)
    {
        if (restoreHeight <= 0 || windowHeight <= 0 || clientHeight <= 0)
        {
            return 0;
        }

        // Assumes the non-client height (window minus client) stays the same at restore size; 0
        // means no usable client height.
        int restoreClientHeight = restoreHeight - (windowHeight - clientHeight);
        if (restoreClientHeight <= 0)
        {
            return 0;
        }

        return restoreClientHeight;
    }
}
