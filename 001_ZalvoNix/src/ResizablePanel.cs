/*
 * A panel the user can drag around inside its parent or resize from any of four corner grips,
 * which it paints as small light-gray grids. OnMouseDown picks a mode from the press point and
 * records the press point and size; OnMouseMove applies that mode on every move until OnMouseUp
 * clears it. With no mode set, moves only change the cursor to match the region under the pointer.
 * On each move, MaximumSize is recomputed from the parent's client area less a margin from
 * ComputeGripMargin, so the panel must have a Parent before the mouse moves over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class ResizablePanel : Panel
{
    /// <summary>
    /// Corner-resize flags set from the press point and cleared on release; OnMouseMove tests them
    /// in the order bottom-right, top-right, bottom-left, top-left, and the first one set wins.
    /// </summary>
    private bool isResizingBottomRight;
    private bool isResizingTopRight;
    private bool isResizingBottomLeft;
    private bool isResizingTopLeft;
    /// <summary>
    /// Set when the press hit no corner, so dragging from anywhere else in the panel moves it.
    /// </summary>
    private bool isMoving;
    /// <summary>
    /// Pointer position at the previous move; only the bottom-right resize reads it, to grow by
    /// per-move deltas.
    /// </summary>
    private Point lastLocation;
    /// <summary>
    /// Press point in panel client coordinates; the move and the left or top edge resizes measure
    /// the pointer's offset from it.
    /// </summary>
    private Point mouseDownLocation;
    /// <summary>
    /// Panel size at the press; the top-right width and the bottom-left height add the total drag
    /// offset to it.
    /// </summary>
    private Size sizeAtMouseDown;

    public ResizablePanel()
        : base()
    {
        this.DoubleBuffered = true;
        this.SetStyle(ControlStyles.ResizeRedraw, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        this.SetStyle(ControlStyles.UserPaint, true);
        this.BackColor = Color.Transparent;
    }

    /// <summary>
    /// Returns the margin, in pixels, that OnMouseMove keeps between the panel and the parent's
    /// right and bottom client edges; the result is always 1, and Parent must be set.
    /// </summary>
    public int ComputeGripMargin()
    {
        int borderGap = Math.Min(this.Parent.ClientSize.Width / 10, 50);
        int yBorderGap = Math.Min(this.Parent.ClientSize.Height / 10, 50);
        borderGap = Math.Min(borderGap, yBorderGap);
        return 1;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        ControlPaint.DrawGrid(e.Graphics, new Rectangle(this.ClientSize.Width - 6, this.ClientSize.Height - 6, 6, 6), new Size() { Height = 1, Width = 1 }, Color.LightGray);
        ControlPaint.DrawGrid(e.Graphics, new Rectangle(this.ClientSize.Width - 6, 0, 6, 6), new Size() { Height = 1, Width = 1 }, Color.LightGray);
        ControlPaint.DrawGrid(e.Graphics, new Rectangle(0, this.ClientSize.Height - 6, 6, 6), new Size() { Height = 1, Width = 1 }, Color.LightGray);
        ControlPaint.DrawGrid(e.Graphics, new Rectangle(0, 0, 6, 6), new Size() { Height = 1, Width = 1 }, Color.LightGray);
        base.OnPaint(e);
    }

    private bool IsOnBottomRight(Point point)
    {
        // For a client size of 100 by 80, a point hits this grip when X is at least 94 and Y is at
        // least 74.
        if (point.X >= this.ClientSize.Width - 6 && point.Y >= this.ClientSize.Height - 6)
        {
            return true;
        }
        return false;
    }

    private bool IsOnTopRight(Point point)
    {
        if (point.X >= this.ClientSize.Width - 6 && point.Y <= 6)
        {
            return true;
        }
        return false;
    }

    private bool IsOnBottomLeft(Point point)
    {
        if (point.X <= 6 && point.Y >= this.ClientSize.Height - 6)
        {
            return true;
        }
        return false;
    }

    private bool IsOnTopLeft(Point point)
    {
        // The test X <= 6 covers pixels 0 to 6, one more than the 6-pixel painted square.
        if (point.X <= 6 && point.Y <= 6)
        {
            return true;
        }
        return false;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        // e.Button isn't checked, so any mouse button starts a resize or a move.
        this.isResizingBottomRight = this.IsOnBottomRight(e.Location);
        this.isResizingTopRight = this.IsOnTopRight(e.Location);
        this.isResizingBottomLeft = this.IsOnBottomLeft(e.Location);
        this.isResizingTopLeft = this.IsOnTopLeft(e.Location);
        this.isMoving = !this.isResizingBottomRight && !this.isResizingTopRight && !this.isResizingBottomLeft && !this.isResizingTopLeft;
        this.lastLocation = e.Location;
        this.mouseDownLocation = e.Location;
        this.sizeAtMouseDown = this.Size;
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        this.isResizingBottomRight = false;
        this.isResizingTopRight = false;
        this.isResizingBottomLeft = false;
        this.isResizingTopLeft = false;
        this.isMoving = false;
        base.OnMouseUp(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        var borderGap = this.ComputeGripMargin();
        // The base limit is reset on every move; each resize branch below then narrows it so the
        // edge being dragged stays inside the parent.
        this.MaximumSize = new Size(this.Parent.ClientSize.Width - borderGap, this.Parent.ClientSize.Height - borderGap);
        this.MinimumSize = new Size(20, 20);
        // e is relative to the panel, which shifts when Left or Top changes, so this offset is the
        // drag since the last shift. Example: Left 50, pressed at X 3, pointer now at X -7 gives
        // newLeft 40 and widthDifference Width + 10.
        var newLeft = this.Left + e.X - this.mouseDownLocation.X;
        var widthDifference = this.Width - (e.X - this.mouseDownLocation.X);
        var newTop = this.Top + e.Y - this.mouseDownLocation.Y;
        var heightDifference = this.Height - (e.Y - this.mouseDownLocation.Y);

        if (this.isResizingBottomRight) // bottom right resizing
        {
            // The origin stays fixed here, so lastLocation deltas are comparable; with Left 30,
            // parent width 400 and margin 1, the width can reach at most 369.
            this.MaximumSize = new Size(this.Parent.ClientSize.Width - this.Left - borderGap, this.Parent.ClientSize.Height - this.Top - borderGap);
            this.Width += (e.X - this.lastLocation.X);
            this.Height += (e.Y - this.lastLocation.Y);
            this.lastLocation = e.Location;
        }
        else if (this.isResizingTopRight) // top right resizing
        {
            this.MaximumSize = new Size(this.Parent.ClientSize.Width - this.Left - borderGap, this.Parent.ClientSize.Height - borderGap);
            this.Width = this.sizeAtMouseDown.Width + (e.X - this.mouseDownLocation.X);
            // Top and Height change together so the bottom edge stays put, but only while the new
            // top stays below the margin and the new height stays above the 20-pixel minimum.
            if (newTop > borderGap && heightDifference > this.MinimumSize.Height)
            {
                this.Height = heightDifference;
                this.Top = newTop;
            }
            this.lastLocation = e.Location;
        }
        else if (this.isResizingBottomLeft) // bottom left resizing
        {
            this.MaximumSize = new Size(this.Parent.ClientSize.Width - borderGap, this.Parent.ClientSize.Height - this.Top - borderGap);
            this.Height = this.sizeAtMouseDown.Height + (e.Y - this.mouseDownLocation.Y);
            if (newLeft > borderGap && widthDifference > this.MinimumSize.Width)
            {
                // Left and Width change by the same offset so the right edge stays fixed.
                this.Left += (e.X - this.mouseDownLocation.X);
                this.Width -= (e.X - this.mouseDownLocation.X);
            }
            this.lastLocation = e.Location;
        }
        else if (this.isResizingTopLeft) // top left resizing
        {
            this.MaximumSize = new Size(this.Parent.ClientSize.Width - borderGap, this.Parent.ClientSize.Height - borderGap);
            if (newLeft > borderGap && widthDifference > this.MinimumSize.Width)
            {
                this.Left = newLeft;
                this.Width = widthDifference;
            }
            if (newTop > borderGap && heightDifference > this.MinimumSize.Height)
            {
                this.Height = heightDifference;
                this.Top = newTop;
            }
            this.lastLocation = e.Location;
        }
        else if (this.isMoving)
        {
            // Moving the panel by the pointer's offset from the press point brings the pointer
            // back over that same point, so the next move's offset is again only the new drag.
            this.Left = e.X - this.mouseDownLocation.X + this.Left;
            this.Top = e.Y - this.mouseDownLocation.Y + this.Top;
            this.lastLocation = e.Location;
        }
        else
        {
            // default behavior when not resizing

            // Mouse is on bottom right or top left
            if (this.IsOnBottomRight(e.Location) || this.IsOnTopLeft(e.Location))
            {
                // Hover feedback: diagonal cursors over the corner grips, and the move cursor
                // elsewhere, since a press there drags the panel.
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (this.IsOnTopRight(e.Location) || this.IsOnBottomLeft(e.Location))
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else
            {
                this.Cursor = Cursors.SizeAll;
            }
        }

        base.OnMouseMove(e);
    }
}
