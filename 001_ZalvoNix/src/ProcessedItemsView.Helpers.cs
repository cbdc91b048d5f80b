/*
 * Helper members for a user control that shows processed items in a grid and a set of result tabs.
 * A teardown handler stops the refresh timer and unsubscribes from the shared background monitor.
 * Small handlers update the summary tab's caption and select it. Two predicates test tab entries
 * against the tab control. Overloads draw one line on a grid cell during painting, and nested
 * classes carry an item, a retry record or a search name so that their methods can serve as
 * profile or name predicates.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class ProcessedItemsView : UserControl
{
    /// <summary>
    /// Null-conditional calls let this run even if the refresh timer was never created.
    /// </summary>
    private void ReleaseTimer(object? sender, EventArgs e)
    {
        refreshTimer?.Stop();
        refreshTimer?.Dispose();
        // The monitor's handlers added on Load are removed too, so the monitor neither keeps the
        // disposed control alive nor calls into it.
        BackgroundMonitor.Instance.RemoveDataChanged(OnDataChanged);
        BackgroundMonitor.Instance.RemoveLockedFilesChanged(OnLockedFilesChanged);
    }

    private void UpdateTitle(object? sender, EventArgs e)
    {
        // The format arguments are passed in this order: a localized label, the current thread
        // count, the maximum thread count, then a trailing localized text.
        noneTab.Text = string.Format(StringTable.Get(25178974), LocalizedStrings.dje_zR986ZGZF5QYZXHZTNNK726G552EYCWS77X93FG4Q_ejd(), processingDetailsGrid.GetThreadCount(), processingDetailsGrid.GetMaxThreadCount(), LocalizedStrings.LocalizedText662());
    }

    private void ShowSummaryTab(object? sender, EventArgs e)
    {
        resultsTabControl.SelectedTab = noneTab;
    }

    /// <summary>
    /// The entry counts only when its count is positive and its page is still in the tab control's
    /// collection, so a removed page is never treated as visible.
    /// </summary>
    private bool HasVisibleTab((TabPage Page, int Count) entry)
    {
        return entry.Count > 0 && resultsTabControl.TabPages.Contains(entry.Page);
    }

    private bool IsSelectedTab((TabPage Page, int Count) entry)
    {
        // Reference comparison, so a null selected tab never matches a non-null page.
        return ReferenceEquals(entry.Page, resultsTabControl.SelectedTab);
    }

    /// <summary>
    /// The pen is created and disposed for each line. Setting Handled tells the grid that the cell
    /// was painted, so it skips its default painting.
    /// </summary>
    private static void DrawBorderLine(Color color, float width, Point start, Point end, bool markHandled, ref CellPaintContext2 context)
    {
        using (var pen = new Pen(color, width))
        {
            context.Args.Graphics.DrawLine(pen, start, end);
        }
        if (markHandled)
        {
            context.Args.Handled = true;
        }
    }

    /// <summary>
    /// As below, for the paint handler that passes its event args.
    /// </summary>
    private static void DrawBorderLine(Color color, float width, Point start, Point end, bool markHandled, DataGridViewCellPaintingEventArgs args)
    {
        // The event args are wrapped in the struct so this overload can reuse the ref-based
        // drawing code.
        CellPaintContext context = new CellPaintContext { Args = args };
        DrawBorderLine(color, width, start, end, markHandled, ref context);
    }

    private static void DrawBorderLine(Color color, float width, Point start, Point end, bool markHandled, ref CellPaintContext context)
    {
        using (var pen = new Pen(color, width))
        {
            context.Args.Graphics.DrawLine(pen, start, end);
        }
        if (markHandled)
        {
            context.Args.Handled = true;
        }
    }

    /// <summary>
    /// Holds one retry record so its methods can test profiles by profile id. The color variant
    /// also requires the profile's ShowColor flag.
    /// </summary>
    private sealed class RetryProfileFilter
    {
        public PDFShared.Classes._Retry.RetryInfo RetryInfo;

        internal bool MatchesRetryProfileWithColor(Profile profile)
        {
            return profile.General.Id == RetryInfo.ProfileId && profile.General.ShowColor;
        }

        internal bool MatchesRetryProfile(Profile profile)
        {
            return profile.General.Id == RetryInfo.ProfileId;
        }
    }

    private sealed class AddExampleContext
    {
        public ProcessedItem CurrentItem;
        public string SearchName;

        internal bool MatchesItemProfile(Profile profile)
        {
            return profile.General.Id == CurrentItem.ProfileId;
        }

        /// <summary>
        /// The comparison is ordinal and ignores case, so "Report" matches "REPORT".
        /// </summary>
        internal bool MatchesNameIgnoreCase(string name)
        {
            return string.Equals(name, SearchName, StringComparison.OrdinalIgnoreCase);
        }
    }

    private sealed class ColoredItemFilter
    {
        public ProcessedItem CurrentItem;

        internal bool MatchesProfileWithColor(Profile profile)
        {
            return profile.General.Id == CurrentItem.ProfileId && profile.General.ShowColor;
        }

        internal bool MatchesProfile(Profile profile)
        {
            return profile.General.Id == CurrentItem.ProfileId;
        }
    }

    [Serializable]
    private sealed class SelectorCache
    {
        public static Func<(TabPage Page, int Count), TabPage> TabSelector;
        public static Func<string, string> LabelPrefixer;
        public static readonly SelectorCache Instance = new SelectorCache();

        /// <summary>
        /// SelectTab projects an entry to its page. PrependLabel puts a localized prefix before the
        /// given text.
        /// </summary>
        internal TabPage SelectTab((TabPage Page, int Count) entry)
        {
            return entry.Page;
        }

        internal string PrependLabel(string text)
        {
            return StringTable.Get(25367608) + text;
        }
    }

    [StructLayout(LayoutKind.Auto)]
    private struct CellPaintContext
    {
        public DataGridViewCellPaintingEventArgs Args;
    }

    [StructLayout(LayoutKind.Auto)]
    private struct CellPaintContext2
    {
        public DataGridViewCellPaintingEventArgs Args;
    }
}
