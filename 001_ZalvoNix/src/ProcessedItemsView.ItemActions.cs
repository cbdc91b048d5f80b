/*
 * Handles cell events and context-menu commands for the results grid. Each handler maps the grid's
 * current (or event) row index to an entry in BackgroundMonitor's change-notifier snapshot. The
 * lookup key is the selected tab's Tag, cast to ProcessedLogCache.CellType, or activeView.
 * Locked-file rows give a LockedFileInfo, Retry rows a tuple whose second item is the
 * ProcessedItem, and other views a plain ProcessedItem, usually followed by a PDFInfo lookup in
 * ProcessingHistoryStore. Reprocess and retry hand work off by setting IPCData.PendingUserAction
 * to RequestImmediateCheck. The click and scroll handlers log exceptions to ErrorLog instead of
 * letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Windows.Forms;

public sealed partial class ProcessedItemsView : global::System.Windows.Forms.UserControl
{
    /// <summary>
    /// Sets a tooltip only where the cell shows a shortened value, or where a renamed file's
    /// current name is hidden; otherwise ToolTipText stays unset and no tooltip appears.
    /// </summary>
    private void OnCellToolTipTextNeeded(object sender, System.Windows.Forms.DataGridViewCellToolTipTextNeededEventArgs e)
    {


        // Only columns 5 and 7 carry tooltips; any other column returns before any snapshot or
        // history lookup.
        if(e.ColumnIndex == 5 || e.ColumnIndex == 7)
        {
            // Both the snapshot row and its PDFInfo must resolve; if either lookup fails the cell
            // gets no tooltip.
            if(BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, e.RowIndex, out PDFShared.Classes.ProcessedItem item) && ProcessingHistoryStore.Instance.TryGetInfo(item.PDFInfoId, out PDFShared.Classes.PDFInfo info))
            {
                if(e.ColumnIndex == 5)
                {
                    var k = item.GetData1Values(info, PDFShared.Classes.ProcessedItem.DataFormats.Short);
                    var l = item.GetData1Values(info, PDFShared.Classes.ProcessedItem.DataFormats.Long);

                    // The long form is used only when it differs from the short form. For example,
                    // if both render the same text, tt starts empty and only the renamed-file line
                    // below can still produce a tooltip.
                    var tt = k != l ? l : string.Empty;

                    // When the log is not set to show current file names and the file has been
                    // renamed, the current name is appended. A newline separator is added only if
                    // tt already holds the long value.
                    if(!PDFShared.Classes._Options.Options.Instance.Log.ShowCurrentFileName && PDFShared.Classes.ProcessedItem.GetHasChangedFileName(info))
                    {
                        tt += (tt.Length > 0 ? Environment.NewLine : string.Empty) + PDFShared.SharedGlobalStrings.AktuellerName + StringResources.Get(25305035) + info.CurrentPath.FileName;
                    }

                    // An empty tt leaves the tooltip unset rather than assigning an empty string.
                    if(tt.Length > 0)
                    {
                        e.ToolTipText = tt;
                    }

                }
                else if(e.ColumnIndex == 7)
                {

                    // Both formats use AppData.OriginalCulture, so the comparison is between the
                    // short and long renderings in the same culture.
                    var k = item.GetData2Values(info, PDFShared.Classes.AppData.OriginalCulture, PDFShared.Classes.ProcessedItem.DataFormats.Short);
                    var l = item.GetData2Values(info, PDFShared.Classes.AppData.OriginalCulture, PDFShared.Classes.ProcessedItem.DataFormats.Long);

                    if(k != l)
                    {
                        e.ToolTipText = l;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resizes columns to fit the currently displayed cells on every scroll, so widths follow the
    /// rows in view. Failures are logged and the scroll proceeds.
    /// </summary>
    private void OnGridScrollAutoResize(object sender, global::System.Windows.Forms.ScrollEventArgs e)
    {
        try
        {
            ((global::System.Windows.Forms.DataGridView)sender).AutoResizeColumns(global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
        catch(Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Runs on right-click before the menu opens. It moves the current cell to the clicked row so
    /// the menu handlers, which read CurrentRow, act on that row, and it enables or disables the
    /// menu items.
    /// </summary>
    private void OnGridCellContextMenuNeeded(object sender, global::System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventArgs e)
    {
        var grid = (global::System.Windows.Forms.DataGridView)sender;

        grid.ClearSelection();

        // RowIndex -1 is the header row; the current cell is left unchanged, and the lookup below
        // decides the menu state.
        if(e.RowIndex != -1)
        {
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[0];
        }


        // Enablement checks only whether the row resolves as a ProcessedItem in activeView; the
        // item itself is discarded.
        if(BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, e.RowIndex, out PDFShared.Classes.ProcessedItem _))
        {
            this.ReprocessMenuItem.Enabled = true;

            this.openFileMenuItem.Enabled = this.ShowInFolderMenuItem.Enabled = true;
        }
        else
        {
            // The chained assignment disables all three items at once.
            this.ReprocessMenuItem.Enabled = this.openFileMenuItem.Enabled = this.ShowInFolderMenuItem.Enabled = false;
        }
    }

    private void OnOpenFileClick(object sender, global::System.EventArgs e)
    {
        try
        {

            if(this.ResultsGrid.CurrentRow == null)
            {
                return;
            }

            // The tab's Tag must hold a CellType. Any other value makes the unboxing cast throw,
            // and the catch below logs it.
            var tabPageType = (ProcessedLogCache.CellType)this.resultsTabControl.SelectedTab.Tag;

            // Locked files are opened straight from their stored path, and only if the file still
            // exists.
            if(tabPageType == ProcessedLogCache.CellType.LockedFiles && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.LockedFiles, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.LockedFileInfo lockedFile))
            {


                if(global::System.IO.File.Exists(lockedFile.Path))
                {
                    // UseShellExecute lets the operating system open the file with its associated
                    // application instead of treating it as an executable.
                    global::System.Diagnostics.Process.Start(new global::System.Diagnostics.ProcessStartInfo(lockedFile.Path) { UseShellExecute = true });
                }
            }
            else if(tabPageType == ProcessedLogCache.CellType.Retry && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, this.ResultsGrid.CurrentRow.Index, out (PDFShared.Classes._Retry.RetryInfo, PDFShared.Classes.ProcessedItem) retryEntry))
            {
                // For Retry rows the second tuple element is the ProcessedItem that gets opened.
                ProcessedItemActions.OpenFile(retryEntry.Item2);
            }
            else if(BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.ProcessedItem processedItem))
            {
                ProcessedItemActions.OpenFile(processedItem);
            }

        }
        catch(Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Uses the same three-way row dispatch as OnOpenFileClick, but reveals the file in Explorer
    /// instead of opening it.
    /// </summary>
    private void OnShowInFolderClick(object sender, global::System.EventArgs e)
    {
        try
        {
            if(this.ResultsGrid.CurrentRow == null)
            {
                return;
            }

            var tabPageType = (ProcessedLogCache.CellType)this.resultsTabControl.SelectedTab.Tag;

            if(tabPageType == ProcessedLogCache.CellType.LockedFiles && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.LockedFiles, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.LockedFileInfo lockedFile))
            {


                if(global::System.IO.File.Exists(lockedFile.Path))
                {
                    PDFShared.Classes.FileHelper.ShowFileInExplorer(lockedFile.Path);
                }
            }
            else if(tabPageType == ProcessedLogCache.CellType.Retry && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, this.ResultsGrid.CurrentRow.Index, out (PDFShared.Classes._Retry.RetryInfo, PDFShared.Classes.ProcessedItem) retryEntry))
            {
                ProcessedItemActions.ShowInExplorer(retryEntry.Item2);
            }
            else if(BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.ProcessedItem processedItem))
            {
                ProcessedItemActions.ShowInExplorer(processedItem);
            }
        }
        catch(Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Queues the selected item's current file for reprocessing. It writes a request file into the
    /// reprocess directory and then flags an immediate check.
    /// </summary>
    private void OnReprocessClick(object sender, global::System.EventArgs e)
    {
        try
        {
            if(this.ResultsGrid.CurrentRow == null)
            {
                return;
            }

            PDFShared.Classes.ProcessedItem processedItem = null;

            var tabPageType = (ProcessedLogCache.CellType)this.resultsTabControl.SelectedTab.Tag;

            if(tabPageType == ProcessedLogCache.CellType.Retry && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, this.ResultsGrid.CurrentRow.Index, out (PDFShared.Classes._Retry.RetryInfo, PDFShared.Classes.ProcessedItem) retryEntry))
            {
                processedItem = retryEntry.Item2;
            }
            else if(BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.ProcessedItem cachedItem))
            {
                processedItem = cachedItem;
            }

            // Without a resolved item and its PDFInfo there is no path to queue, so nothing is
            // written.
            if(processedItem == null || !ProcessingHistoryStore.Instance.TryGetInfo(processedItem.PDFInfoId, out PDFShared.Classes.PDFInfo info))
            {
                return;
            }

            // CreateDirectory does nothing if the directory exists; it is needed because
            // File.WriteAllText does not create missing directories.
            global::System.IO.Directory.CreateDirectory(PDFShared.Classes.AppData.GetReprocessDirectory());

            // A new GUID per request gives each request its own file, so repeated clicks never
            // overwrite an earlier request.
            var name = global::System.IO.Path.Combine(PDFShared.Classes.AppData.GetReprocessDirectory(), Guid.NewGuid().ToString());
            var path = info.CurrentPath.GetFullPath();

            if(global::System.IO.File.Exists(path))
            {


                // The request file's whole content is the full path of the file to reprocess.
                global::System.IO.File.WriteAllText(name, path);

                // The flag is set only after the request file has been written.
                PDFShared.Classes.IPCData.PendingUserAction = PDFShared.Classes.IPCData.UserActions.RequestImmediateCheck;

            }
            else
            {
                // If the file is missing, only a message naming the path is shown and no request
                // is queued.
                _ = MessageBox.Show(LocalizedStrings.FileMissingMessage() + Environment.NewLine + path);
            }



        }
        catch(Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Builds a retry request for the selected item's pending tasks. PendingTasksRequest.TryCreate
    /// reports why it cannot when no retry is possible, and the request is saved only after the
    /// user confirms it.
    /// </summary>
    private void OnRetryClick(object sender, global::System.EventArgs e)
    {
        try
        {
            if(this.ResultsGrid.CurrentRow == null)
            {
                return;
            }

            PDFShared.Classes.ProcessedItem processedItem = null;

            var tabPageType = (ProcessedLogCache.CellType)this.resultsTabControl.SelectedTab.Tag;

            if(tabPageType == ProcessedLogCache.CellType.Retry && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, this.ResultsGrid.CurrentRow.Index, out (PDFShared.Classes._Retry.RetryInfo, PDFShared.Classes.ProcessedItem) retryEntry))
            {
                processedItem = retryEntry.Item2;
            }
            else if(BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.ProcessedItem cachedItem))
            {
                processedItem = cachedItem;
            }

            if(processedItem == null || !ProcessingHistoryStore.Instance.TryGetInfo(processedItem.PDFInfoId, out PDFShared.Classes.PDFInfo info))
            {
                return;
            }

            var caption = LocalizedStrings.RetryCaption();
            // TryCreate receives the info, the item's profile id, all user profiles and a list
            // snapshot of every stored info. It returns a state and, through out parameters, the
            // retry info, profile and task list used below.
            switch(PDFShared.Classes._Retry.PendingTasksRequest.TryCreate(info, processedItem.ProfileId, DataLists.Instance.UserProfiles.List, out var retryInfo, out var profile, out var tasks, ProcessingHistoryStore.Instance.EnumerateInfos().ToList()))
            {
                case PDFShared.Classes._Retry.PendingTasksRequest.States.NoFailureInfo:
                    _ = MessageBox.Show(LocalizedStrings.PdfInfoNotFoundMessage(), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    break;
                case PDFShared.Classes._Retry.PendingTasksRequest.States.ProfileMissing:
                    _ = MessageBox.Show(LocalizedStrings.ProfileNotFoundMessage(), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    break;
                case PDFShared.Classes._Retry.PendingTasksRequest.States.ProfileInactive:
                    // This case and NoPendingTasks format the profile's name into the message, so
                    // they rely on TryCreate supplying profile for those states.
                    _ = MessageBox.Show(string.Format(LocalizedStrings.ProfileChangedIdMessage(), profile.General.Name), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);


                    break;
                case PDFShared.Classes._Retry.PendingTasksRequest.States.NoPendingTasks:
                    _ = MessageBox.Show(string.Format(LocalizedStrings.StageErrorMessage(), profile.General.Name), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    break;
                // Any state not listed above counts as retryable and moves on to the file check
                // and confirmation.
                default:


                    var path = retryInfo.CurrentPath;

                    // The existence check uses retryInfo.CurrentPath, the path TryCreate computed,
                    // not info.CurrentPath.
                    if(!global::System.IO.File.Exists(path))
                    {
                        _ = MessageBox.Show(LocalizedStrings.FileMissingMessage() + Environment.NewLine + path, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    var m = string.Join(Environment.NewLine, PDFShared.Classes._Retry.PendingTasksRequest.GetTaskCaptions(profile, tasks).Select(i => i));

                    // Format arguments: {0} is the profile name, {1} a newline and {2} the task
                    // captions, one per line.
                    if(MessageBox.Show(string.Format(LocalizedStrings.ConfirmRetryMessage(), profile.General.Name, Environment.NewLine, m), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Saved only on Yes. The service is then flagged for an immediate check,
                        // and the view refresh is deferred by zero, so it is requested right away.
                        new PDFShared.Classes._Retry.RetryManager(DataLists.Instance.UserProfiles.List).SaveNewRetryInfo(retryInfo);

                        PDFShared.Classes.IPCData.PendingUserAction = PDFShared.Classes.IPCData.UserActions.RequestImmediateCheck;

                        BackgroundMonitor.Instance.DeferRefresh(TimeSpan.Zero);
                    }

                    break;
            }


        }
        catch(Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Copies a text summary of the selected row to the clipboard.
    /// </summary>
    private void OnCopySummaryClick(object sender, global::System.EventArgs e)
    {
        try
        {
            if(this.ResultsGrid.CurrentRow == null)
            {
                return;
            }

            var tabPageType = (ProcessedLogCache.CellType)this.resultsTabControl.SelectedTab.Tag;

            // Locked-file rows have no report, so only their path is copied.
            if(tabPageType == ProcessedLogCache.CellType.LockedFiles && BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.LockedFiles, this.ResultsGrid.CurrentRow.Index, out PDFShared.Classes.LockedFileInfo lockedFile))
            {
                global::System.Windows.Forms.Clipboard.SetText(lockedFile.Path);
                return;
            }


            PDFShared.Classes.ProcessedItem processedItem = null;
            PDFShared.Classes.PDFInfo info = null;

            if(tabPageType == ProcessedLogCache.CellType.Retry)
            {
                // A Retry row needs both the tuple and the PDFInfo of its ProcessedItem; otherwise
                // nothing is copied.
                if(!BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, this.ResultsGrid.CurrentRow.Index, out (PDFShared.Classes._Retry.RetryInfo, PDFShared.Classes.ProcessedItem) retryEntry) || !ProcessingHistoryStore.Instance.TryGetInfo(retryEntry.Item2.PDFInfoId, out info)) {
                    return;
                }
                processedItem = retryEntry.Item2;
            }
            else if(!BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(this.activeView, this.ResultsGrid.CurrentRow.Index, out processedItem) || !ProcessingHistoryStore.Instance.TryGetInfo(processedItem.PDFInfoId, out info)){
                return;
            }

            // The report is built with TaskProcessStatus.Success as the status argument, and its
            // formatted summary becomes the clipboard text.
            global::System.Windows.Forms.Clipboard.SetText(new PDFShared.Classes.ReportItem().ReadFrom(info, processedItem, PDFShared.Classes.TaskData.TaskProcessStatus.Success).GetFormattedSummary());
        }
        catch(Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }
}
