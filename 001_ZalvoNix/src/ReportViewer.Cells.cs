/*
 * Drives the report grids' cells: it fills cell values on demand, paints them, shows tooltips,
 * resizes columns on scroll, enables context-menu items and opens items. Each handler maps a grid
 * row index to an item through ProcessingMonitor.Instance.GetSource().TryGetItem, using the
 * (RetryInfo, ProcessedItem) overload for the retry outcome and the plain ProcessedItem overload
 * otherwise, keyed by currentKind. Data columns also need the item's PDFInfo from PdfInfoCache.
 * Columns come in caption/value pairs (0-1, 2-3, 4-5, 6-7, 8-9), and the painting code relies on
 * that layout. Exceptions in painting, scrolling and click handlers go to ErrorLog instead of
 * propagating.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Retry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class ReportViewer : UserControl
{
    /// <summary>
    /// Custom cell painter shared by the normal grids and retryGrid; it draws the default parts
    /// first, then overlays bars, lines and coloured text depending on column, row and grid.
    /// </summary>
    void PaintGridCell(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
    {
        // Returns before anything is drawn in design mode; e.Handled stays false, so the grid
        // paints the cell normally.
        if (DesignMode) return;
        try
        {
            var grid = (DataGridView) sender;
            // Border is left out of the painted parts, so the grid's own cell borders never
            // appear; the only lines are the ones drawn below.
            e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground
                                     | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon
                                     | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);

            // The bar stays light grey unless a profile whose General.Id matches the row item's
            // ProfileId is found. The plain item is tried first and the retry entry's
            // RetryInfo.ProfileId second.
            if (e.ColumnIndex == 0) //draw color bar
            {
                Color barColor = Color.FromArgb(225, 225, 225);

                if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out ProcessedItem processedItem)
                    && AppSettingsHost.ProfileStore.ProfileCollection.List.Any(profile => profile.General.Id == processedItem.ProfileId))
                {
                    barColor = AppSettingsHost.ProfileStore.ProfileCollection.List.First(profile => profile.General.Id == processedItem.ProfileId).General.Color;
                }
                else if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out (RetryInfo retryInfo, ProcessedItem item) retryEntry)
                    && retryEntry.retryInfo != null
                    && AppSettingsHost.ProfileStore.ProfileCollection.List.Any(profile => profile.General.Id == retryEntry.retryInfo.ProfileId))
                {
                    barColor = AppSettingsHost.ProfileStore.ProfileCollection.List.First(profile => profile.General.Id == retryEntry.retryInfo.ProfileId).General.Color;
                }

                // Row index -1 is the column header, which gets a 1px light-grey line instead of
                // the 5px profile-colour bar.
                if (e.RowIndex >= 0)
                {
                    DrawBorderLine(barColor, 5, new Point(e.CellBounds.Left + 1, e.CellBounds.Top), new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true, e);
                }
                else
                {
                    DrawBorderLine(Color.LightGray, 1, new Point(e.CellBounds.Left + 1, e.CellBounds.Top), new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true, e);
                }
            }

            // Draws a right separator after the row header (ColumnIndex < 0) and after each odd
            // value column except the last. For example, with 10 columns the line follows columns
            // 1, 3, 5 and 7, but not 9, so each caption/value pair is framed as one block.
            if (e.ColumnIndex < 0 || ((e.ColumnIndex < grid.ColumnCount - 1) && (e.ColumnIndex > 0 && e.ColumnIndex % 2 != 0)))//draw right line
            {
                DrawBorderLine(Color.LightGray, 1, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom), true, e);
            }

            // Column 3 of the retry grid holds the retry-log values. They are drawn green when a
            // RetryInfo exists and grey when it is null, which is the row FillRetryCellValue fills
            // with the "no further tries" text.
            if (grid == retryGrid && e.ColumnIndex == 3)
            {
                if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out (RetryInfo retryInfo, ProcessedItem item) retryEntry))
                {
                    Color retryColor = Color.ForestGreen;
                    if (retryEntry.retryInfo == null)
                    {
                        retryColor = Color.Gray;
                    }
                    // The background is refilled to erase the text already drawn by e.Paint, and
                    // the value is then redrawn in the chosen colour at the cell's top padding
                    // plus 1px.
                    using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
                    using (var textBrush = new SolidBrush(retryColor))
                    {
                        e.Graphics.FillRectangle(backBrush, e.CellBounds);
                        TextRenderer.DrawText(e.Graphics, e.Value.ToString(), e.CellStyle.Font,
                                              new Point(e.CellBounds.X, e.CellBounds.Y + e.CellStyle.Padding.Top + 1),
                                              retryColor, TextFormatFlags.NoPrefix);
                    }
                }

                // Handled is set even when the lookup fails, so the grid does no default painting;
                // the parts drawn by e.Paint above remain.
                e.Handled = true;
            }

            // Status column; its text colour is chosen per item in the same way as the retry
            // column above.
            if (e.ColumnIndex == 9 /*StatusValueColumnIndex*/)
            {
                // Because of the short-circuit ||, the retry overload is only tried when the plain
                // lookup fails.
                if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out ProcessedItem processedItem)
                    || ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out (RetryInfo retryInfo, ProcessedItem item) retryEntry))
                {
                    // Dark red is the colour used in retryGrid; the other grids take their colour
                    // from ProcessedItemActions.GetStatusColor.
                    Color statusColor = Color.FromArgb(180, 0, 0);

                    if (grid != retryGrid)
                    {
                        statusColor = ProcessedItemActions.GetStatusColor(processedItem);
                    }

                    using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
                    using (var textBrush = new SolidBrush(statusColor))
                    {
                        e.Graphics.FillRectangle(backBrush, e.CellBounds);
                        TextRenderer.DrawText(e.Graphics, e.Value.ToString(), e.CellStyle.Font,
                                              new Point(e.CellBounds.X, e.CellBounds.Y + e.CellStyle.Padding.Top + 1),
                                              statusColor, TextFormatFlags.NoPrefix);
                    }
                }

                e.Handled = true;
            }

            // Header cells get a silver bottom line and a white right line that hides the
            // separator, and are then marked handled.
            if (e.RowIndex < 0)//Header line
            {
                DrawBorderLine(Color.Silver, 1, new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1), new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1), false, e);

                if (!new[] { 1, 7 }.Contains(e.ColumnIndex))
                {
                    DrawBorderLine(Color.White, 1, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 2), false, e);//no line between merged header cells
                }

                // In the retry grid, header column 3 gets a light-grey right line drawn over the
                // white one, matching the line in its body cells.
                if (grid == retryGrid && e.ColumnIndex == 3)
                {
                    DrawBorderLine(Color.LightGray, 1, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom), true, e);
                }

                e.Handled = true;
            }
        }
        catch (Exception ex)
        {
            // A failure is logged with an empty message and painting carries on with the next
            // cell.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Row post-paint: draws a 1px light-grey line along the bottom pixel of each row across its
    /// full bounds, standing in for the suppressed cell borders.
    /// </summary>
    private void DrawRowSeparator(object sender, DataGridViewRowPostPaintEventArgs e)
    {
        using (Pen separatorPen = new Pen(Color.LightGray, 1))
        {
            e.Graphics.DrawLine(separatorPen, new Point(e.RowBounds.Left, e.RowBounds.Bottom - 1),
                               new Point(e.RowBounds.Right, e.RowBounds.Bottom - 1));
        }
    }

    /// <summary>
    /// Virtual-mode value provider for the non-retry grids. If the item or its PDFInfo cannot be
    /// found, e.Value is left unset.
    /// </summary>
    private void FillCellValue(object sender, DataGridViewCellValueEventArgs e)
    {
        if (!ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out ProcessedItem item)
           || !PdfInfoCache.Instance.TryGetInfo(item.PDFInfoId, out PDFInfo pdfInfo)) return;

        // An item counts as matched only when it is neither a no-match nor text-less, and that
        // flag changes both the profile caption and its values.
        bool isMatched = !item.IsNoMatch && !item.HasNoText;
        // Even columns get static captions and odd columns get the item's values; Short formats
        // keep the cells compact, and ShowCellToolTip exposes the Long form.
        switch (e.ColumnIndex)
        {
            case 0:
                e.Value = ProcessedItem.GetProfileCaption(isMatched);
                break;
            case 1:
                e.Value = item.GetProfileValues(AppData.OriginalCulture, isMatched);
                break;
            case 4:
                e.Value = ProcessedItem.GetData1Caption();
                break;
            case 5:
                e.Value = item.GetData1Values(pdfInfo, ProcessedItem.DataFormats.Short);
                break;
            case 6:
                e.Value = ProcessedItem.GetData2Caption();
                break;
            case 7:
                e.Value = item.GetData2Values(pdfInfo, AppData.OriginalCulture, ProcessedItem.DataFormats.Short);
                break;
            case 2:
                e.Value = ProcessedItem.GetDateCaption();
                break;
            case 3:
                e.Value = item.GetDateValues(pdfInfo, AppData.OriginalCulture);
                break;
            case 8:
                // The Regular process type distinguishes these captions from the Retry ones used
                // by FillRetryCellValue.
                e.Value = item.GetStatusCaption(false, ProcessedItem.ItemProcessType.Regular);
                break;
            case 9:
                e.Value = item.GetStatusValues(pdfInfo, false, false, ProcessedItem.ItemProcessType.Regular);
                break;
        }
    }

    /// <summary>
    /// Value provider for retryGrid. It always reads the Retry outcome, whatever currentKind is,
    /// and needs both the retry entry and the item's PDFInfo.
    /// </summary>
    private void FillRetryCellValue(object sender, DataGridViewCellValueEventArgs e)
    {
        if (!ProcessingMonitor.Instance.GetSource().TryGetItem(ItemSource.ItemOutcome.Retry, e.RowIndex, out (RetryInfo retryInfo, ProcessedItem item) retryEntry)
           || !PdfInfoCache.Instance.TryGetInfo(retryEntry.item.PDFInfoId, out PDFInfo pdfInfo)) return;

        RetryInfo retryInfo = retryEntry.retryInfo;
        ProcessedItem item = retryEntry.item;
        bool isMatched = !item.IsNoMatch && !item.HasNoText;
        switch (e.ColumnIndex)
        {
            case 0:
                // Unlike the normal grid, the profile caption is always the matched variant here,
                // although the values still use isMatched.
                e.Value = ProcessedItem.GetProfileCaption(true);
                break;
            case 1:
                e.Value = item.GetProfileValues(AppData.OriginalCulture, isMatched);
                break;
            case 2:
                e.Value = RetryInfo.GetLogItemCaption();
                break;
            case 3:
                // A null RetryInfo means no further tries remain, so a fixed text is shown;
                // PaintGridCell draws that cell grey.
                e.Value = retryInfo != null ? retryInfo.GetLogItemValues() : RetryInfo.GetLogItemValuesWithNoFurtherTries();
                break;
            case 4:
                e.Value = ProcessedItem.GetData1Caption();
                break;
            case 5:
                e.Value = item.GetData1Values(pdfInfo, ProcessedItem.DataFormats.Short);
                break;
            case 6:
                e.Value = ProcessedItem.GetData2Caption();
                break;
            case 7:
                e.Value = item.GetData2Values(pdfInfo, AppData.OriginalCulture, ProcessedItem.DataFormats.Short);
                break;
            case 8:
                e.Value = item.GetStatusCaption(false, ProcessedItem.ItemProcessType.Retry);
                break;
            case 9:
                e.Value = item.GetStatusValues(pdfInfo, false, false, ProcessedItem.ItemProcessType.Retry);
                break;
        }
    }

    /// <summary>
    /// Tooltips appear only on the Data1 (5) and Data2 (7) value columns.
    /// </summary>
    private void ShowCellToolTip(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
    {
        if (e.ColumnIndex == 5 || e.ColumnIndex == 7)
        {
            if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out ProcessedItem item)
               && PdfInfoCache.Instance.TryGetInfo(item.PDFInfoId, out PDFInfo pdfInfo))
            {
                // ToolTipText is set only when the Long format differs from the Short one shown in
                // the cell, so values that are not shortened get no tooltip.
                if (e.ColumnIndex == 5)
                {
                    if (item.GetData1Values(pdfInfo, ProcessedItem.DataFormats.Short) != item.GetData1Values(pdfInfo, ProcessedItem.DataFormats.Long))
                        e.ToolTipText = item.GetData1Values(pdfInfo, ProcessedItem.DataFormats.Long);
                }
                else if (e.ColumnIndex == 7)
                {
                    if (item.GetData2Values(pdfInfo, AppData.OriginalCulture, ProcessedItem.DataFormats.Short)
                        != item.GetData2Values(pdfInfo, AppData.OriginalCulture, ProcessedItem.DataFormats.Long))
                        e.ToolTipText = item.GetData2Values(pdfInfo, AppData.OriginalCulture, ProcessedItem.DataFormats.Long);
                }
            }
        }
    }

    /// <summary>
    /// Re-fits column widths to the displayed rows only, so widths follow whichever rows scroll
    /// into view.
    /// </summary>
    private void ResizeColumnsOnScroll(object sender, ScrollEventArgs e)
    {
        try
        {
            var grid = (DataGridView) sender;
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void PrepareCellContextMenu(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
    {
        var grid = (DataGridView) sender;

        // Clears the selection and moves the current cell to column 0 of the clicked row, so the
        // menu actions, which read activeGrid.CurrentRow, act on that row; a header click (-1)
        // leaves no current cell set.
        grid.ClearSelection();

        if (e.RowIndex != -1)
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[0];

        // The retry tab's items come from the (RetryInfo, ProcessedItem) overload, the others' from the plain one.
        ProcessedItem item = null;
        // The assignment inside the condition copies the retry entry's item into item, and a null
        // item counts as a failed lookup.
        if (currentKind == ItemSource.ItemOutcome.Retry
            ? ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out (RetryInfo retryInfo, ProcessedItem item) retryEntry) && (item = retryEntry.item) != null
            : ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, e.RowIndex, out item))
        {
            clearMenuItem.Enabled = true;
            // Copy and export need at least one storage path; clear only needs the item to exist.
            copyMenuItem.Enabled = exportMenuItem.Enabled = item.GetStoragePaths().Any();
        }
        else
            clearMenuItem.Enabled = copyMenuItem.Enabled = exportMenuItem.Enabled = false;
    }

    /// <summary>
    /// Shows the current row's item in Explorer. The selected tab's Tag, cast to ItemOutcome,
    /// decides whether the retry lookup is used.
    /// </summary>
    private void OnItemDetailsClick(object sender, EventArgs e)
    {
        try
        {
            // Nothing happens when the active grid has no current row.
            if (activeGrid.CurrentRow == null) return;
            if ((ItemSource.ItemOutcome) resultTabs.SelectedTab.Tag == ItemSource.ItemOutcome.Retry
               && ProcessingMonitor.Instance.GetSource().TryGetItem(ItemSource.ItemOutcome.Retry, activeGrid.CurrentRow.Index, out (RetryInfo retryInfo, ProcessedItem item) retryEntry))
            {
                ProcessedItemActions.ShowInExplorer(retryEntry.item);
            }
            else if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, activeGrid.CurrentRow.Index, out ProcessedItem item))
            {
                ProcessedItemActions.ShowInExplorer(item);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Opens the current row's item file, choosing the retry or plain lookup the same way as
    /// OnItemDetailsClick.
    /// </summary>
    private void OnItemActionClick(object sender, EventArgs e)
    {
        try
        {
            if (activeGrid.CurrentRow == null) return;
            if ((ItemSource.ItemOutcome) resultTabs.SelectedTab.Tag == ItemSource.ItemOutcome.Retry
               && ProcessingMonitor.Instance.GetSource().TryGetItem(ItemSource.ItemOutcome.Retry, activeGrid.CurrentRow.Index, out (RetryInfo retryInfo, ProcessedItem item) retryEntry))
            {
                ProcessedItemActions.OpenFile(retryEntry.item);
            }
            else if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, activeGrid.CurrentRow.Index, out ProcessedItem item))
            {
                ProcessedItemActions.OpenFile(item);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
