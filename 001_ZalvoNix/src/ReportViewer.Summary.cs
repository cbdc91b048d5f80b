using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Retry;

public sealed partial class ReportViewer : UserControl
{
    private void UpdateSummaryText(object sender, EventArgs e)
    {
        noneTab.Text = string.Format(ResourceStrings2.Lookup(-734828886), ResourceStrings.dje_z7FPNQ6T9GRG4NFNZZD6PUL9X3ZXFEFJVGJTZF84G_ejd(), resultSource.GetDeferredProcessedCount(), resultSource.GetDeferredPendingCount(), ResourceStrings.dje_zRDSND69R4NE577Z_ejd());
    }

    /// <summary>
    /// Switches the result tabs to the summary tab that UpdateSummaryText fills.
    /// </summary>
    private void ShowSummaryTab(object sender, EventArgs e)
    {
        resultTabs.SelectedTab = noneTab;
    }

    /// <summary>
    /// Draws one line over a grid cell during CellPainting. The pen is disposed as soon as the line
    /// is drawn. Passing markHandled sets Handled so the grid skips its own painting of that cell;
    /// pass false to keep the default painting under the line.
    /// </summary>
    private static void DrawBorderLine(Color color, float width, Point start, Point end, bool markHandled, ref CellPaintContext context)
    {
        using (Pen pen = new Pen(color, width))
        {
            context.paintArgs.Graphics.DrawLine(pen, start, end);
        }

        if (markHandled)
        {
            context.paintArgs.Handled = true;
        }
    }

    /// <summary>
    /// As above, for the paint handler that passes its event args.
    /// </summary>
    private static void DrawBorderLine(Color color, float width, Point start, Point end, bool markHandled, DataGridViewCellPaintingEventArgs paintArgs)
    {
        CellPaintContext context = new CellPaintContext { paintArgs = paintArgs };
        DrawBorderLine(color, width, start, end, markHandled, ref context);
    }

    private sealed class RetryFilter
{
    public RetryInfo retryInfo;

    /// <summary>
    /// Matches only when the profile id equals the retry's ProfileId and the profile has ShowColor
    /// set; MatchesProfile drops the colour condition.
    /// </summary>
    internal bool MatchesColoredProfile(Profile profile)
    {
        return profile.General.Id == retryInfo.ProfileId && profile.General.ShowColor;
    }

    internal bool MatchesProfile(Profile profile)
    {
        return profile.General.Id == retryInfo.ProfileId;
    }
}

private sealed class ProcessedItemFilter
{
    public ProcessedItem processedItem;

    internal bool MatchesColoredItemProfile(Profile profile)
    {
        return profile.General.Id == processedItem.ProfileId && profile.General.ShowColor;
    }

    internal bool MatchesItemProfile(Profile profile)
    {
        return profile.General.Id == processedItem.ProfileId;
    }
}

/// <summary>
/// Auto layout, since the struct only carries the paint event args by ref and is never marshalled.
/// </summary>
[StructLayout(LayoutKind.Auto)]
private struct CellPaintContext
{
    public DataGridViewCellPaintingEventArgs paintArgs;
}
}
