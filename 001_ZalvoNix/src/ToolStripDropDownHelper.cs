/*
 * Makes submenus open toward the side of the screen that has room. ToolStripActiveDropDownFlip
 * hooks a drop-down's Opening event and walks its item tree. Each drop-down item gets a
 * DropDownOpening handler that re-hooks its children, measures its submenu, and picks the
 * direction. Handlers are always removed before being added, so repeated calls never stack them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public static class ToolStripDropDownHelper
{
    /// <summary>
    /// Public and assignable, so the working-area lookup can be replaced; the default uses the
    /// screen that contains the rectangle.
    /// </summary>
    public static Func<Rectangle, Rectangle> WorkingAreaSelector = (box) => Screen.FromRectangle(box).WorkingArea;

    public static void ToolStripActiveDropDownFlip(ToolStrip toolStrip)
    {
        if (toolStrip == null)
            return;

        if (toolStrip is ToolStripDropDown toolStripDown)
        {
            toolStripDown.Opening -= OnToolStripDown_Opening;
            toolStripDown.Opening += OnToolStripDown_Opening;
        }

        AttachDropDownHandlers(toolStrip.Items);
    }

    public static void AttachDropDownHandlers(ToolStripItemCollection collection)
    {
        if (collection is null)
            return;

        // Recurses into nested submenus so every level gets the handler.
        foreach (var ddi in (from i in collection.OfType<ToolStripDropDownItem>()
                             select i))
        {
            ddi.DropDownOpening -= OnDdi_DropDownOpening;
            ddi.DropDownOpening += OnDdi_DropDownOpening;

            if (ddi.HasDropDownItems)
                AttachDropDownHandlers(ddi.DropDownItems);
        }
    }

    public static ToolStripDropDownDirection ChooseDropDownDirection(Rectangle toolStripBoundsInScreen, int droptDownWidth, Rectangle workingBounds)
    {
        // Example: item right edge 1800, submenu width 200, working area 0–1920. 2000 > 1920, so
        // it does not fit on the right; 1600 − 200 = 1400 ≥ 0, so it fits on the left, and the
        // result is Left. If neither side fits, Right is kept.
        var fitsOnRight = toolStripBoundsInScreen.Right + droptDownWidth <= workingBounds.Right;
        var fitsOnLeft = toolStripBoundsInScreen.Left - droptDownWidth >= workingBounds.Left;

        if (!fitsOnRight && fitsOnLeft)
            return ToolStripDropDownDirection.Left;

        return ToolStripDropDownDirection.Right;
    }

    private static void OnToolStripDown_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Re-attaching on open covers items added after the first call.
        AttachDropDownHandlers((sender as ToolStripDropDown)?.Items);
    }

    private static void OnDdi_DropDownOpening(object sender, EventArgs e)
    {
        try
        {
            if (sender is not ToolStripDropDownItem ddi)
                return;

            if (!ddi.HasDropDownItems)
                return;

            AttachDropDownHandlers(ddi.DropDownItems);

            // PointToScreen needs the owner's handle; items that are not inside a drop-down are
            // left unchanged.
            if (!ddi.IsOnDropDown || ddi.Owner is null || !ddi.Owner.IsHandleCreated)
                return;

            var current = new Rectangle(
                ddi.Owner.PointToScreen(ddi.Bounds.Location),
                ddi.Bounds.Size);

            var wa = WorkingAreaSelector(current);
            // Size.Empty asks for the submenu's unconstrained preferred width.
            var w = ddi.DropDown.GetPreferredSize(Size.Empty).Width;

            ddi.DropDownDirection = ChooseDropDownDirection(current, w, wa);
        }
        catch { }
    }
}
