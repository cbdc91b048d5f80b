// AutoSizeHelper.cs
using System;
using System.Drawing;
using System.Windows.Forms;


/// <summary>
/// Makes nested tables size themselves, then grows the user control to fit them.
/// </summary>
public static class AutoSizeHelper
{
    /// <summary>
    /// Force every embedded TableLayoutPanel to AutoSize and then make the popup fit its content.
    /// </summary>
    public static void FitHeightToContent(UserControl control)
    {
        EnableAutoSize(control);
        // Lays out the tables again so their new auto sizes are in place before the bottom is
        // measured.
        control.PerformLayout();

        // Measure absolute bottom
        int bottom = MeasureBottom(control, 0);
        // The height only grows here. With a height of 550 and content ending at 500, 500 > 430,
        // so the height becomes 620. A control that already has 120 px of slack keeps its size.
        if (bottom > control.Height - 120)  // keep 120 px of slack below the content
            control.Height = bottom + 120;
    }

    /// <summary>
    /// Walks the whole control tree, so tables nested in other containers are reached as well.
    /// </summary>
    private static void EnableAutoSize(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            if (c is TableLayoutPanel table)
            {
                table.AutoSize = true;
                table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
            EnableAutoSize(c);
        }
    }

    private static int MeasureBottom(Control parent, int offsetY)
    {
        int bottom = 0;
        foreach (Control c in parent.Controls)
        {
            // A hidden control and everything inside it add nothing to the height.
            if (!c.Visible) continue;
            // offsetY adds up the Top of each ancestor, so every child's bottom is measured from
            // the top of the control. For example, a child at Top 10, height 30 and bottom margin
            // 3, inside a panel at Top 40, ends at 83.
            int top = offsetY + c.Top;
            int controlBottom = top + c.Height + c.Margin.Bottom;
            bottom = Math.Max(bottom, controlBottom);
            bottom = Math.Max(bottom,
                                   MeasureBottom(c, top));
        }
        return bottom;
    }
}


#if STUPIDDOCKFIXER_RESIZABLEPANEL // ResizablePanel is built from ResizablePanel.cs (one copy)

/// <summary>
/// Small grips in each corner resize this panel; dragging anywhere else moves it inside its parent.
/// </summary>
public sealed class ResizablePanel : Panel
{
    private bool resizingBottomRight;
    private bool resizingTopRight;
    private bool resizingBottomLeft;
    private bool resizingTopLeft;
    private bool moving;
    private Point lastMouse, dragStart;
    private Size startSize;

    // ---------------------------------------------------------------------
    public ResizablePanel()
    {
        DoubleBuffered = true;
        // This style must be set before BackColor is set to Transparent.
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true);
        BackColor = Color.Transparent;
    }

    //------------------------------------------------------------------
    public int GetGripMargin()
    {
        // fixed one-pixel margin from the parent's edges
        return 1;
    }

    // ------------------------------------------------
    protected override void OnPaint(PaintEventArgs e)
    {
        // we draw a small 6-pixel grip in each corner
        //  so the panel can be resized from any corner.
        // BOTTOM-RIGHT (NWSE resize)
        var graphics = e.Graphics;
        ControlPaint.DrawGrid(graphics,
            new Rectangle(ClientSize.Width - 6,
                          ClientSize.Height - 6, 6, 6),
            new Size(1, 1), Color.LightGray);

        // TOP-RIGHT (NESW resize)
        var topRightGraphics = e.Graphics;
        ControlPaint.DrawGrid(topRightGraphics, new Rectangle(ClientSize.Width - 6,
                              0, 6, 6), new Size(1, 1), Color.LightGray);

        // BOTTOM-LEFT (NESW resize)
        var bottomLeftGraphics = e.Graphics;
        ControlPaint.DrawGrid(bottomLeftGraphics, new Rectangle(0,
                              ClientSize.Height - 6, 6, 6), new Size(1, 1), Color.LightGray);

        // TOP-LEFT (NWSE resize)
        ControlPaint.DrawGrid(e.Graphics, new Rectangle(0,
                              0, 6, 6), new Size(1, 1), Color.LightGray);
        // Runs after the grips are drawn, so Paint handlers draw on top of them.
        base.OnPaint(e);
    }

    // Helpers to recognise which corner the mouse is near
    private bool IsBottomRight(Point point) =>
        point.X >= ClientSize.Width - 6 && point.Y >= ClientSize.Height - 6;

    private bool IsTopRight(Point point) =>
        point.X >= ClientSize.Width - 6 && point.Y <= 6;

    private bool IsBottomLeft(Point point) =>
        point.X <= 6 && point.Y >= ClientSize.Height - 6;

    private bool IsTopLeft(Point point) =>
        point.X <= 6 && point.Y <= 6;

    //------------------------------------------------------------------
    protected override void OnMouseDown(MouseEventArgs e)
    {
        resizingBottomRight = IsBottomRight(e.Location);
        resizingTopRight = IsTopRight(e.Location);
        resizingBottomLeft = IsBottomLeft(e.Location);
        resizingTopLeft = IsTopLeft(e.Location);
        // A press that hits no corner grip starts a move.
        moving = !resizingBottomRight && !resizingTopRight && !resizingBottomLeft && !resizingTopLeft;

        lastMouse = e.Location;
        dragStart = e.Location;
        // The top-right and bottom-left drags size their fixed edge from this starting size.
        startSize = this.Size;
        base.OnMouseDown(e);
    }
    protected override void OnMouseUp(MouseEventArgs e)
    {
        // Releasing the button ends every drag, so later moves only update the cursor.
        resizingBottomRight = resizingTopRight = resizingBottomLeft = resizingTopLeft = moving = false;
        base.OnMouseUp(e);
    }

    //------------------------------------------------------------------
    protected override void OnMouseMove(MouseEventArgs e)
    {
        int margin = GetGripMargin();   // margin kept from the parent's edges
        // Recomputed on every move from the parent's current size. Parent must be set before the
        // mouse moves over the panel.
        this.MaximumSize = new Size(Parent.ClientSize.Width - margin,
                         Parent.ClientSize.Height - margin);
        this.MinimumSize = new Size(20, 20);   // so you can always get at it

        // While a left or top edge is dragged, the panel moves along with the cursor, so e.X -
        // dragStart.X is the step since the last event. Grabbing at x=3 and moving 5 px left gives
        // e.X = -2, a step of -5.
        int newLeft = Left + (e.X - dragStart.X);
        int newWidth = Width - (e.X - dragStart.X);
        int newTop = Top + (e.Y - dragStart.Y);
        int newHeight = Height - (e.Y - dragStart.Y);
        // --- move or resize according to drag type ---
        if (resizingBottomRight)
        {   // BOTTOM-RIGHT (NWSE)
            // Subtracting Left and Top keeps the right and bottom edges inside the parent, less
            // the margin.
            this.MaximumSize = new Size(
                        Parent.ClientSize.Width - Left - margin,
                        Parent.ClientSize.Height - Top - margin);
            // The origin stays fixed here, so the step is measured against the previous mouse
            // position instead.
            Width += e.X - lastMouse.X;
            Height += e.Y - lastMouse.Y;
            lastMouse = e.Location;
        }
        else if (resizingTopRight)
        {   // TOP-RIGHT (NESW)
            this.MaximumSize = new Size(
                        Parent.ClientSize.Width - Left - margin,
                        Parent.ClientSize.Height - margin);
            Width = startSize.Width + (e.X - dragStart.X);
            // The top edge moves only if it stays below the margin and the height stays above the
            // minimum. Otherwise that edge stays where it is, while the width still follows.
            if (newTop > margin && newHeight > this.MinimumSize.Height)
            {
                Height = newHeight;
                Top = newTop;
            }
            lastMouse = e.Location;
        }
        else if (resizingBottomLeft)
        {   // BOTTOM-LEFT (NESW)
            this.MaximumSize = new Size(
                        Parent.ClientSize.Width - margin,
                        Parent.ClientSize.Height - Top - margin);
            Height = startSize.Height + (e.Y - dragStart.Y);
            if (newLeft > margin && newWidth > this.MinimumSize.Width)
            {
                Left += e.X - dragStart.X;
                Width -= e.X - dragStart.X;
            }
            lastMouse = e.Location;
        }
        else if (resizingTopLeft)
        {   // TOP-LEFT (NWSE)
            this.MaximumSize = new Size(
                        Parent.ClientSize.Width - margin,
                        Parent.ClientSize.Height - margin);
            if (newLeft > margin && newWidth > this.MinimumSize.Width)
            {
                Left = newLeft;
                Width = newWidth;
            }
            if (newTop > margin && newHeight > this.MinimumSize.Height)
            {
                Height = newHeight;
                Top = newTop;
            }
            lastMouse = e.Location;
        }
        else if (moving)
        {   // simple move
            // Moving by the offset from the grab point keeps that point under the cursor.
            Left = e.X - dragStart.X + Left;
            Top = e.Y - dragStart.Y + Top;
            lastMouse = e.Location;
        }
        // --- cursor feedback ---
        else if (IsBottomRight(e.Location) || IsTopLeft(e.Location))
            Cursor = Cursors.SizeNWSE;
        else if (IsTopRight(e.Location) || IsBottomLeft(e.Location))
            Cursor = Cursors.SizeNESW;               // top-right and bottom-left corners
        else
            Cursor = Cursors.SizeAll;

        base.OnMouseMove(e);
    }
}
#endif
