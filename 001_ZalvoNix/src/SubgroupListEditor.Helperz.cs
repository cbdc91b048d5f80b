/*
 * Small per-item helpers for the list view; tags are read as strings, and a tag that does not
 * parse never counts as the empty Guid.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

partial class SubgroupListEditor
{
    private void RemoveItem(ListViewItem item)
    {
        itemListView.Items.Remove(item);
    }

    private static bool HasEmptyGuidTag(ListViewItem item)
    {
        return Guid.TryParse((string)item.Tag, out var id) && id == Guid.Empty;
    }

    private static string GetItemTag(ListViewItem item)
    {
        return (string)item.Tag;
    }
}
