/*
 * Keeps a ToolStrip's items within its width by switching chosen items between image-and-text and
 * image-only. The constructor hooks strip events (items added or removed, resize, handle creation,
 * DPI change, paint) and each item's Available and Text changes. All of these lead to
 * RequestRefit, which posts a single deferred FitToWidth through BeginInvoke, so a burst of
 * changes becomes one pass. isFitting blocks re-entry from layout events raised during a fit, and
 * refitPending keeps at most one call queued. lastLayoutHash lets Paint notice layout changes that
 * no hooked event reported.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class ToolStripItemFitter
{
    private readonly ToolStrip toolStrip;
    /// <summary>
    /// Only these items are ever collapsed, in array order; null entries are dropped at
    /// construction.
    /// </summary>
    private readonly ToolStripItem[] managedItems;
    private readonly HashSet<ToolStripItem> subscribedItems = new();

    private bool isFitting;
    /// <summary>
    /// Set while a refit is queued; cleared when it runs or when posting fails.
    /// </summary>
    private bool refitPending;
    /// <summary>
    /// A sentinel value that no fit has stored yet, so the first Paint compares against it.
    /// </summary>
    private int lastLayoutHash = int.MinValue;

    public ToolStripItemFitter(ToolStrip toolStrip, params ToolStripItem[] items)
    {
        this.toolStrip = toolStrip ?? throw new ArgumentNullException(StringResources.Get(25397025));
        // A null array is treated as empty.
        managedItems = (items ?? Array.Empty<ToolStripItem>()).Where(item => item != null).ToArray();

        // Items present now are subscribed here; items added later are subscribed in OnItemAdded.
        foreach (ToolStripItem item in this.toolStrip.Items)
            Subscribe(item);

        this.toolStrip.ItemAdded += OnItemAdded;
        this.toolStrip.ItemRemoved += OnItemRemoved;
        this.toolStrip.SizeChanged += OnSizeChanged;
        this.toolStrip.HandleCreated += OnHandleCreated;
        typeof(Control).GetEvent("DpiChangedAfterParent")?.AddEventHandler(this.toolStrip, new EventHandler(OnDpiChangedAfterParent)); // Mono's WinForms lacks the event
        this.toolStrip.Paint += OnPaint;
    }

    /// <summary>
    /// Moves each non-null entry to its own index. Example: strip [a, b, c] with order [b, a]
    /// becomes [b, a, c], and a is left alone because it is already at 1. Items not in order end up
    /// after the ordered ones. Layout is suspended so the strip lays out once.
    /// </summary>
    public static void ReorderItems(ToolStrip toolStrip, ToolStripItem[] order)
    {
        toolStrip.SuspendLayout();
        try
        {
            for (int index = 0; index < order.Length; index++)
            {
                ToolStripItem item = order[index];
                if (item != null && toolStrip.Items.IndexOf(item) != index)
                {
                    toolStrip.Items.Remove(item);
                    toolStrip.Items.Insert(index, item);
                }
            }
        }
        finally
        {
            toolStrip.ResumeLayout();
        }
    }

    public int GetImageOnlyCount() => managedItems.Count(item => item.DisplayStyle == ToolStripItemDisplayStyle.Image);

    /// <summary>
    /// Leaves early while a fit runs, while one is queued, or when BeginInvoke cannot be used; a
    /// later HandleCreated requests again.
    /// </summary>
    public void RequestRefit()
    {
        if (isFitting || refitPending || 
            toolStrip.IsDisposed || !toolStrip.IsHandleCreated)
            return;

        refitPending = true;
        try
        {
            toolStrip.BeginInvoke(new Action(OnRefitInvoked));
        }
        catch (InvalidOperationException)
        {
            // Clearing the flag here keeps a failed post from blocking every later request.
            refitPending = false;
        }
    }

    public void FitToWidth()
    {
        if (isFitting || toolStrip.IsDisposed)
            return;

        // A width of zero or less means the strip has no usable area yet, so nothing is changed.
        int availableWidth = toolStrip.DisplayRectangle.Width;
        if (availableWidth <= 0)
            return;

        isFitting = true;
        try
        {
            toolStrip.SuspendLayout();
            try
            {
                // Restoring full labels first lets items grow back when space returns, before they
                // are collapsed again as needed.
                foreach (ToolStripItem item in managedItems)
                    if (item.DisplayStyle != ToolStripItemDisplayStyle.ImageAndText)
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

                // The total covers every available item on the strip, not only managed ones.
                int totalWidth = GetTotalWidth();

                foreach (ToolStripItem item in managedItems)
                {
                    if (totalWidth <= availableWidth)
                        break;

                    // Hidden or image-less items are skipped. Example: width 300, total 360; the
                    // first item shrinks from 100 to 30, the total becomes 290, and the loop
                    // stops.
                    if (item.Available && item.Image != null)
                    {
                        int previousWidth = GetItemWidth(item);
                        item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                        totalWidth -= previousWidth - GetItemWidth(item);
                    }
                }
            }
            finally
            {
                // Passing true performs the pending layout now, so the hash below reflects the new
                // widths.
                toolStrip.ResumeLayout(true);
            }

            // Stored so OnPaint ignores repaints of the layout this fit just produced.
            lastLayoutHash = ComputeLayoutHash();
        }
        finally
        {
            isFitting = false;
        }
    }

    public int GetTotalWidth()
    {
        int total = 0;
        foreach (ToolStripItem item in toolStrip.Items)
            if (item.Available)
                total += GetItemWidth(item);

        return total;
    }

    private static int GetItemWidth(ToolStripItem item) =>
        item.GetPreferredSize(Size.Empty).Width + item.Margin.Horizontal;

    /// <summary>
    /// Folds the display width and each item's width, with -1 for hidden items, in strip order
    /// using multiplier 31. A change in any width or in visibility alters the result.
    /// </summary>
    private int ComputeLayoutHash()
    {
        int hash = toolStrip.DisplayRectangle.Width;
        foreach (ToolStripItem item in toolStrip.Items)
            hash = hash * 31 + (item.Available ? GetItemWidth(item) : -1);
        return hash;
    }

    private void Subscribe(ToolStripItem item)
    {
        // HashSet.Add returns false for an item already present, so handlers are attached once per
        // item.
        if (item == null || !subscribedItems.Add(item))
            return;

        item.AvailableChanged += OnItemAvailableChanged;
        item.TextChanged += OnItemTextChanged;
    }

    private void OnItemAdded(object sender, ToolStripItemEventArgs e)
    {
        Subscribe(e.Item);
        RequestRefit();
    }

    private void OnItemRemoved(object sender, ToolStripItemEventArgs e) => RequestRefit();

    private void OnSizeChanged(object sender, EventArgs e) => RequestRefit();

    private void OnHandleCreated(object sender, EventArgs e) => RequestRefit();

    private void OnDpiChangedAfterParent(object sender, EventArgs e) => RequestRefit();

    private void OnPaint(object sender, PaintEventArgs e)
    {
        // Detects layout changes that raised none of the hooked events; skipped during a fit.
        if (!isFitting && ComputeLayoutHash() != lastLayoutHash)
            RequestRefit();
    }

    private void OnRefitInvoked()
    {
        // The flag is cleared before fitting, so a later change can queue another pass even if
        // FitToWidth returns early.
        refitPending = false;
        FitToWidth();
    }

    private void OnItemAvailableChanged(object sender, EventArgs e) => RequestRefit();

    private void OnItemTextChanged(object sender, EventArgs e) => RequestRefit();
}
