/*
 * Drives the results tabs of a processed-items view. Switching tabs sets `activeView` and
 * `ResultsGrid`, and decides which context-menu items show. The add-example handler later reads
 * both of these to find the selected item. The locked-files grid is filled on demand from the
 * background monitor's snapshot, right-clicks prepare the context menu for the clicked row, and
 * custom painting draws light grid lines over the cells.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public sealed partial class ProcessedItemsView : UserControl {
    /// <summary>
    /// Adds the selected row's PDF to the example files of the first profile that matches it, then
    /// saves the profiles. It stops without a message when there is no current row, no item or no
    /// PDF info. It shows a message when no profile matches, the file is gone, or the path is
    /// already listed. Any exception is written to the error log instead of being thrown.
    /// </summary>
    private void OnAddExampleClick(object sender, EventArgs e) {
        try {
            AddExampleContext context = new AddExampleContext();
            if (ResultsGrid.CurrentRow == null) {
                return;
            }
            context.CurrentItem = null;
            // The Retry tab is recognised by the selected tab's Tag, and its snapshot holds
            // (RetryInfo, ProcessedItem) pairs. If that lookup fails, the code falls through to
            // the plain lookup in `activeView`.
            if ((ProcessedLogCache.CellType)resultsTabControl.SelectedTab.Tag == ProcessedLogCache.CellType.Retry
                && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, ResultsGrid.CurrentRow.Index, out ValueTuple<PDFShared.Classes._Retry.RetryInfo, ProcessedItem> dataErrorRetry)) {
                context.CurrentItem = dataErrorRetry.Item2;
            }
            else if (BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, ResultsGrid.CurrentRow.Index, out ProcessedItem dataError)) {
                context.CurrentItem = dataError;
            }
            if (context.CurrentItem == null
                || !ProcessingHistoryStore.Instance.TryGetInfo(context.CurrentItem.PDFInfoId, out PDFInfo? pdfInfo)) {
                return;
            }
            // When several profiles match, the order of `UserProfiles.List` decides which one
            // receives the example.
            Profile? profile = ProfileManager.Instance.UserProfiles.List.FirstOrDefault(context.MatchesItemProfile);
            if (profile == null) {
                MessageBox.Show(LocalizedStrings.ProfileNotMatchedMessage());
                return;
            }
            // The stored path is resolved to a full path, so the existence check, the duplicate
            // test and the saved entry all use the same form.
            context.SearchName = pdfInfo.CurrentPath.GetFullPath();
            if (!File.Exists(context.SearchName)) {
                MessageBox.Show(LocalizedStrings.FileMissingMessage() + Environment.NewLine + context.SearchName);
                return;
            }
            // Duplicates are detected ignoring case, so a path that differs from a saved one only
            // in case is rejected.
            if (profile.ExampleFiles.Any(context.MatchesNameIgnoreCase)) {
                MessageBox.Show(LocalizedStrings.DuplicateExampleMessage());
                return;
            }
            profile.ExampleFiles.Add(context.SearchName);
            ProfileManager.Instance.SaveProfiles(false);
        }
        catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
    /// <summary>
    /// The "none" tab does nothing. The deferred tab only reloads the summary and returns early, so
    /// `activeView` and `ResultsGrid` keep their values from the previous tab.
    /// </summary>
    private void OnTabSelectedIndexChanged(object sender, EventArgs e) {
        if (resultsTabControl.SelectedTab == noneTab) {
            return;
        }
        if (resultsTabControl.SelectedTab == deferredTab) {
            gridRefresher.LoadSummary();
            return;
        }
        activeView = (ProcessedLogCache.CellType)resultsTabControl.SelectedTab.Tag;
        // A tag with no listed grid keeps the current grid rather than clearing it.
        ResultsGrid = activeView switch {
            ProcessedLogCache.CellType.Success => successGrid,
            ProcessedLogCache.CellType.Error => errorGrid,
            ProcessedLogCache.CellType.NoMatch => noMatchGrid,
            ProcessedLogCache.CellType.NoText => noTextGrid,
            ProcessedLogCache.CellType.LockedFiles => lockedFilesGrid,
            ProcessedLogCache.CellType.Retry => retryGrid,
            _ => ResultsGrid
        };
        // Locked files cannot be removed. Retry is offered only for Error and Retry, and Ignore
        // only for Error, NoMatch and Retry.
        bool hasLockedFiles = activeView == ProcessedLogCache.CellType.LockedFiles;
        removeItem.Visible = !hasLockedFiles;
        menuSeparator1.Visible = !hasLockedFiles;
        retryMenuItem.Visible = activeView == ProcessedLogCache.CellType.Error
                                        || activeView == ProcessedLogCache.CellType.Retry;
        bool containsExampleFile = activeView == ProcessedLogCache.CellType.Error
                                    || activeView == ProcessedLogCache.CellType.NoMatch
                                    || activeView == ProcessedLogCache.CellType.Retry;
        ignoreItem.Visible = containsExampleFile;
        // The grid is repainted and its columns are sized to the rows now visible. Failures here
        // are logged and do not stop the tab switch.
        try {
            ResultsGrid.Invalidate();
            ResultsGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
    /// <summary>
    /// Supplies virtual-mode values for locked-file rows only. When the row index is not in the
    /// snapshot, `e.Value` is left unset. Column 0 formats `LockedSince` with a format string
    /// fetched by id, in the current culture. Columns beyond 2 get no value.
    /// </summary>
    private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
        if (!BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.LockedFiles, e.RowIndex, out LockedFileInfo fileInfo)) {
            return;
        }
        switch (e.ColumnIndex) {
            case 0: e.Value = fileInfo.LockedSince.ToString(EncodedStrings.Get(25179276), CultureInfo.CurrentCulture); break;
            case 1: e.Value = fileInfo.Path; break;
            case 2: e.Value = fileInfo.Reason; break;
            default: break;
        }
    }
    /// <summary>
    /// Prepares the menu for a right-click. The current cell moves to the first column of the
    /// clicked row; header clicks (row -1) leave it unchanged. Row-editing items are hidden.
    /// Reprocess is enabled only when the row exists in the locked-files snapshot, and Open and
    /// Show in Folder only when that file still exists on disk.
    /// </summary>
    private void OnCellContextMenuNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e) {
        DataGridView dataGridView = (DataGridView)sender;
        //clears selection
        dataGridView.ClearSelection();
        //sets focus on the current cell
        if (e.RowIndex != -1) {
            dataGridView.CurrentCell = dataGridView.Rows[e.RowIndex].Cells[0];
        }
        removeItem.Visible = menuSeparator1.Visible = false;
        retryMenuItem.Visible = false;
        ignoreItem.Visible = false;
        if (BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.LockedFiles, e.RowIndex, out LockedFileInfo file)) {
            ReprocessMenuItem.Enabled = true;
            openFileMenuItem.Enabled = File.Exists(file.Path);
            ShowInFolderMenuItem.Enabled = File.Exists(file.Path);
        }
        else {
            ReprocessMenuItem.Enabled = openFileMenuItem.Enabled = ShowInFolderMenuItem.Enabled = false;
        }
    }
    /// <summary>
    /// Paints everything except borders, then draws one-pixel lines. Cell (0,0) gets a left line
    /// one pixel in. Header cells get a silver bottom line plus a right line. Body cells get a
    /// right line and are marked handled. Header cells leave `Handled` false, so the grid's default
    /// painting still runs for them. Drawing errors are logged.
    /// </summary>
    private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
        CellPaintContext context = new CellPaintContext();
        context.Args = e;
        // In the designer nothing is custom drawn and the default painting applies.
        if (DesignMode) {
            return;
        }
        try {
            DataGridView dataGridView = (DataGridView)sender;
            context.Args.Paint(context.Args.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Border);
            if (context.Args.ColumnIndex == 0 && context.Args.RowIndex == 0) {
                DrawBorderLine(Color.LightGray, 1, new Point(context.Args.CellBounds.Left + 1, context.Args.CellBounds.Top), new Point(context.Args.CellBounds.Left + 1, context.Args.CellBounds.Bottom),
                    true, ref context);
            }
            if (context.Args.ColumnIndex < 0 || ((context.Args.ColumnIndex < dataGridView.ColumnCount - 1) && context.Args.ColumnIndex > 0)) {
                DrawBorderLine(Color.LightGray, 1, new Point(context.Args.CellBounds.Right - 1, context.Args.CellBounds.Top), new Point(context.Args.CellBounds.Right - 1, context.Args.CellBounds.Bottom), true, ref context);
            }
            if (context.Args.RowIndex < 0) { //header
                DrawBorderLine(Color.Silver, 1, new Point(context.Args.CellBounds.Left, context.Args.CellBounds.Bottom - 1), new Point(context.Args.CellBounds.Right, context.Args.CellBounds.Bottom - 1), false, ref context);
                DrawBorderLine(Color.LightGray, 1, new Point(context.Args.CellBounds.Right - 1, context.Args.CellBounds.Top), new Point(context.Args.CellBounds.Right - 1, context.Args.CellBounds.Bottom), true, ref context);
            }
            else {
                DrawBorderLine(Color.LightGray, 1, new Point(context.Args.CellBounds.Right - 1, context.Args.CellBounds.Top), new Point(context.Args.CellBounds.Right - 1, context.Args.CellBounds.Bottom), true, ref context);
                context.Args.Handled = true;
            }
        }
        catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
    /// <summary>
    /// Releases the designer's component container before the base control is disposed.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
