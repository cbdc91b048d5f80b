/*
 * Provides a panel the user can move by dragging its body and resize by dragging any of its four
 * corner grips, which are drawn as small light gray dot grids. OnMouseDown picks one mode from
 * where the press lands and records the start point and size. OnMouseMove applies that mode on
 * every move until OnMouseUp clears it; with no mode active, a move only sets the cursor shape.
 * Each move recomputes the size limits from the parent's client area, so the panel needs a parent.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoNix
{
    public class SizeablePanel : Panel
    {
        /// <summary>
        /// Side length in pixels of each square corner grip, used both for drawing and for hit
        /// testing.
        /// </summary>
        private const int cGripSize = 6;
        private bool mDraggingBR = false;
        private bool mDraggingTR = false;
        private bool mDraggingBL = false;
        private bool mDraggingTL = false;
        private bool mMoving = false;
        /// <summary>
        /// Last mouse position, used only for the step-by-step bottom-right resize.
        /// </summary>
        private Point mDragPos;
        /// <summary>
        /// Press position and size at press time; the other modes compute from these rather than
        /// step by step.
        /// </summary>
        private Point _cursorStartPoint;
        private Size _currentControlStartSize;

        public SizeablePanel()
        {
            // Double buffering with user painting reduces flicker, and ResizeRedraw repaints the
            // whole panel on every resize so the grips follow the new corners.
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Grips are painted before base.OnPaint, so Paint event handlers draw on top of them.
            ControlPaint.DrawGrid(e.Graphics, new Rectangle(this.ClientSize.Width - cGripSize, this.ClientSize.Height - cGripSize, cGripSize, cGripSize), new Size { Height = 1, Width = 1 }, Color.LightGray);
            ControlPaint.DrawGrid(e.Graphics, new Rectangle(this.ClientSize.Width - cGripSize, 0, cGripSize, cGripSize), new Size { Height = 1, Width = 1 }, Color.LightGray);
            ControlPaint.DrawGrid(e.Graphics, new Rectangle(0, this.ClientSize.Height - cGripSize, cGripSize, cGripSize), new Size { Height = 1, Width = 1 }, Color.LightGray);
            ControlPaint.DrawGrid(e.Graphics, new Rectangle(0, 0, cGripSize, cGripSize), new Size { Height = 1, Width = 1 }, Color.LightGray);
            base.OnPaint(e);
        }

        private bool IsOnBRGrip(Point pos)
        {
            // The bounds differ by side. The right and bottom tests accept width-6 or height-6 and
            // beyond, while the left and top tests accept up to and including pixel 6. With width
            // 100, the right grip starts at x 94 and the left grip spans x 0 to 6.
            if (pos.X < this.ClientSize.Width - cGripSize) return false;
            if (pos.Y < this.ClientSize.Height - cGripSize) return false;
            return true;
        }

        private bool IsOnTRGrip(Point pos)
        {
            if (pos.X < this.ClientSize.Width - cGripSize) return false;
            if (pos.Y > cGripSize) return false;
            return true;
        }

        private bool IsOnBLGrip(Point pos)
        {
            if (pos.X > cGripSize) return false;
            if (pos.Y < this.ClientSize.Height - cGripSize) return false;
            return true;
        }

        private bool IsOnTLGrip(Point pos)
        {
            if (pos.X > cGripSize) return false;
            if (pos.Y > cGripSize) return false;
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Each corner is tested on its own. OnMouseMove checks them in BR, TR, BL, TL order,
            // so if two overlap, the first true one wins.
            mDraggingBR = IsOnBRGrip(e.Location);
            mDraggingTR = IsOnTRGrip(e.Location);
            mDraggingBL = IsOnBLGrip(e.Location);
            mDraggingTL = IsOnTLGrip(e.Location);
            // A press anywhere outside the grips starts a move.
            mMoving = !mDraggingBR && !mDraggingTR && !mDraggingBL && !mDraggingTL;
            mDragPos = e.Location;
            _cursorStartPoint = e.Location;
            _currentControlStartSize = this.Size;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mDraggingBR = false;
            mDraggingTR = false;
            mDraggingBL = false;
            mDraggingTL = false;
            mMoving = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Limits are reset on every move because the parent can change size. The maximum keeps
            // 50 pixels free inside the parent, the minimum is 20 by 20, and WinForms clamps Width
            // and Height to these.
            this.MaximumSize = new Size { Width = this.Parent.ClientSize.Width - 50, Height = this.Parent.ClientSize.Height - 50 };
            this.MinimumSize = new Size { Width = 20, Height = 20 };

            // Mouse coordinates are relative to the panel, so after Left or Top changes, the grab
            // point stays at the same client position and e.X minus the start X remains the offset
            // from it. Example: with Left 200, width 100, a press at x 3 and the mouse now at x
            // -7, the offset is -10, mouseMoveX is 190 and mouseMoveXDiff is 110.
            var mouseMoveX = this.Left + (e.X - _cursorStartPoint.X);
            var mouseMoveXDiff = this.Width - (e.X - _cursorStartPoint.X);

            var mouseMoveY = this.Top + (e.Y - _cursorStartPoint.Y);
            var mouseMoveYDiff = this.Height - (e.Y - _cursorStartPoint.Y);

            if (mDraggingBR)
            {
                // The right and bottom edges may grow only to 50 pixels short of the parent's
                // right and bottom edges.
                this.MaximumSize = new Size { Width = this.Parent.ClientSize.Width - this.Left - 50, Height = this.Parent.ClientSize.Height - this.Top - 50 };

                // The origin does not move here, so the size grows by the change since the last
                // event.
                this.Width += e.X - mDragPos.X;
                this.Height += e.Y - mDragPos.Y;
                mDragPos = e.Location;
            }
            else if (mDraggingTR)
            {
                this.MaximumSize = new Size { Width = this.Parent.ClientSize.Width - this.Left - 50, Height = this.Parent.ClientSize.Height - 50 };

                this.Width = _currentControlStartSize.Width + (e.X - _cursorStartPoint.X);
                // The top edge moves only while the new top stays more than 50 pixels from the
                // parent's top and the new height exceeds the minimum; a drag past either limit
                // leaves the top where it is.
                if (mouseMoveY > 50 && mouseMoveYDiff > this.MinimumSize.Height)
                {
                    this.Height = mouseMoveYDiff;
                    this.Top = mouseMoveY;
                }
                mDragPos = e.Location;
            }
            else if (mDraggingBL)
            {
                this.MaximumSize = new Size { Width = this.Parent.ClientSize.Width - 50, Height = this.Parent.ClientSize.Height - this.Top - 50 };

                this.Height = _currentControlStartSize.Height + (e.Y - _cursorStartPoint.Y);
                // The left edge follows the same rule: Left shifts by the offset and Width shrinks
                // by the same amount, which keeps the right edge fixed.
                if (mouseMoveX > 50 && mouseMoveXDiff > this.MinimumSize.Width)
                {
                    this.Left += e.X - _cursorStartPoint.X;
                    this.Width -= e.X - _cursorStartPoint.X;
                }
                mDragPos = e.Location;
            }
            else if (mDraggingTL)
            {
                this.MaximumSize = new Size { Width = this.Parent.ClientSize.Width - 50, Height = this.Parent.ClientSize.Height - 50 };

                // Each moving edge is checked on its own, so one edge can still move while the
                // other is held at its limit.
                if (mouseMoveX > 50 && mouseMoveXDiff > this.MinimumSize.Width)
                {
                    this.Left = mouseMoveX;
                    this.Width = mouseMoveXDiff;
                }
                if (mouseMoveY > 50 && mouseMoveYDiff > this.MinimumSize.Height)
                {
                    this.Height = mouseMoveYDiff;
                    this.Top = mouseMoveY;
                }
                mDragPos = e.Location;
            }
            else if (mMoving)
            {
                // Adding the offset from the grab point to Left and Top makes the panel follow the
                // cursor; the position has no limit here.
                this.Left = e.X - _cursorStartPoint.X + this.Left;
                this.Top = e.Y - _cursorStartPoint.Y + this.Top;

                mDragPos = e.Location;
            }
            else if (IsOnBRGrip(e.Location) || IsOnTLGrip(e.Location))
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (IsOnTRGrip(e.Location) || IsOnBLGrip(e.Location))
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else
            {
                this.Cursor = Cursors.SizeAll;
            }
            base.OnMouseMove(e);
        }
    }
}
