/*
 * A WinForms user control that shows processed-document results in virtual-mode grids spread over
 * tab pages. Cell values are fetched on demand from the change notifier's snapshot for the active
 * category, or the Retry category for the retry grid, joined with stored PDF info by its id. The
 * paint handlers then draw profile-coloured row markers, column separators and coloured status
 * text over the default cell painting. Tab pages are shown or hidden from result counts and
 * reinserted in their place in the allTabs order. A timer tick refreshes the deferred tab only
 * when the deferred-processing signature has changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Retry;
using PDFShared.Classes._Service;

public sealed partial class ProcessedItemsView : UserControl
{
   // The pieces call the load handler's grid, category, tab list and timer by other names.
   private DataGridView ResultsGrid { get => activeGrid; set => activeGrid = value; }
   private ProcessedLogCache.CellType activeView { get => selectedCategory; set => selectedCategory = value; }
   private TabPage[] allTabPages => allTabs;
   private System.Windows.Forms.Timer refreshTimer => deferredTimer;

   /// <summary>
   /// Shrinking, or an explicit reset, first drops the grid to zero rows so that every row is
   /// rebuilt from empty; growing without reset only adds rows. For example, going from 10 rows to
   /// 4 sets 0 and then 4, while going from 4 rows to 10 just sets 10.
   /// </summary>
   private static void SetRowCount(DataGridView grid, Int32 rowCount, Boolean reset)
   {
      if (reset || grid.RowCount > rowCount)
      {
         grid.RowCount = 0;
      }

      grid.RowCount = rowCount;
   }

   /// <summary>
   /// Nothing happens without an active query. The first tab in this fixed order whose count is
   /// above zero is selected, but only when exactly one tab has results or none of the six is
   /// empty. Counts of 0,3,0,0,0,0 select errorTab, and all counts above zero select successTab.
   /// Counts of 2,3,0,0,0,0 leave the current selection as it is.
   /// </summary>
   private void SelectActiveTab(ProcessedLogCache cache)
   {
      if (!cache.HasQuery()) { return; }

      var tabCounts = new[]
      {
         (successTab, cache.GetSuccessListCount()),
         (errorTab, cache.GetErrorListCount()),
         (matchedTab, cache.GetNoMatchListCount()),
         (failedTab, cache.GetNoTextListCount()),
         (lockedFilesTab, cache.GetLockedFileListCount()),
         (retryTab, cache.GetRetryListCount())
      };

      var visibleTabs = tabCounts.Where(p => p.Item2 > 0).Select(p => p.Item1).ToList();

      if (visibleTabs.Count == 0) { return; }

      var hasEmptyTab = tabCounts.Any(p => p.Item2 == 0);

      if (visibleTabs.Count == 1 || !hasEmptyTab)
      {
         if (resultsTabControl.SelectedTab != visibleTabs[0])
         {
            resultsTabControl.SelectedTab = visibleTabs[0];
         }
      }
   }

   private void UpdateDeferredTabText()
   {
      try
      {
         (Int32 Retry, Int32 Remaining) deferredCounts = new DeferredProcessingManager(ProfileManager.Instance.UserProfiles.List).GetDeferredCounts();

         Int32 retryCount = deferredCounts.Retry;
         Int32 restCount = deferredCounts.Remaining;

         // The localized format string receives the tab title, the retry count and the remaining
         // count, in that order.
         deferredTab.Text = String.Format(LocalizedStrings.Get(25178974), SharedGlobalStrings.VerzoegerteVerarbeitungenTab, retryCount, restCount);
      }
      catch (Exception ex)
      {
         // On failure the error is logged and the tab keeps its previous text.
         ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
   }

   private void OnDeferredCheckTick(Object sender, EventArgs e)
   {
      try
      {
         // The signature is a cheap change check. An equal value means nothing deferred has
         // changed, so the tick does no further work.
         var signature = DeferredProcessingManager.GetDeferredSignature();

         if (signature == deferredSignature) { return; }

         // The signature is stored before the refresh steps run. If a later step throws, the same
         // state is not retried until the signature changes again.
         deferredSignature = signature;

         UpdateDeferredTabText();
         // The tab stays visible while the first signature element is positive.
         SetTabVisible(deferredTab, signature.Item1 > 0);

         if (resultsTabControl.SelectedTab == deferredTab)
         {
            // The summary is reloaded only when the user is looking at the deferred tab.
            gridRefresher.LoadSummary();
         }
      }
      catch (Exception ex)
      {
         ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
   }

   private void UpdateTabVisibility()
   {
      var cache = BackgroundMonitor.Instance.GetChangeNotifier();
      SetTabVisible(failedTab, cache.GetNoTextTotalCount() > 0);
      SetTabVisible(retryTab, cache.GetRetryFoundCount() > 0);
      SetTabVisible(lockedFilesTab, cache.GetLockedFileTotalCount() > 0);
   }

   /// <summary>
   /// Does nothing until allTabPages is set, or when the tab is already in the requested state. The
   /// insert index counts the tabs that come before tabPage in allTabPages and are currently shown.
   /// With allTabs [A,B,C,D] and [A,D] shown, showing C counts only A, so C is inserted at index 1,
   /// giving [A,C,D].
   /// </summary>
   private void SetTabVisible(TabPage tabPage, Boolean visible)
   {
      if (allTabPages == null) { return; }

      var isShown = resultsTabControl.TabPages.Contains(tabPage);

      if (visible == isShown) { return; }

      if (visible)
      {
         var insertIndex = 0;

         foreach (var page in allTabPages)
         {
            if (page == tabPage) { break; }
            if (resultsTabControl.TabPages.Contains(page)) { insertIndex++; }
         }

         resultsTabControl.TabPages.Insert(insertIndex, tabPage);
      }
      else
      {
         resultsTabControl.TabPages.Remove(tabPage);
      }
   }

   private void OnGridCellPainting(Object sender, DataGridViewCellPaintingEventArgs e)
   {
      if (DesignMode) { return; }

      try
      {
         var grid = (DataGridView)sender;
         var cellText = e.Value?.ToString() ?? String.Empty;
         // Everything except the border is painted first; the custom lines and text below are
         // drawn over it.
         e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Border);

         if (e.ColumnIndex == 0)
         {
            // This neutral grey is kept when no profile can be found for the row, for example when
            // the profile has been deleted.
            var markerColor = Color.FromArgb(225, 225, 225);

            if (BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, e.RowIndex, out ProcessedItem currentItem) && ProfileManager.Instance.UserProfiles.List.Any(p => p.General.Id == currentItem.ProfileId))
            {
               markerColor = ProfileManager.Instance.UserProfiles.List.First(p => p.General.Id == currentItem.ProfileId).General.Color;
            }
            else
            {
               // Retry rows are stored as (RetryInfo, ProcessedItem) tuples, so the plain-item
               // lookup fails for them and the colour comes from the RetryInfo's profile instead.
               if (BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, e.RowIndex, out (RetryInfo, ProcessedItem) retryEntry) && (retryEntry.Item1 != null) && ProfileManager.Instance.UserProfiles.List.Any(p => p.General.Id == retryEntry.Item1.ProfileId))
               {
                  markerColor = ProfileManager.Instance.UserProfiles.List.First(p => p.General.Id == retryEntry.Item1.ProfileId).General.Color;
               }
            }

            // Data rows get a 5-pixel colour marker, while the header (RowIndex -1) gets a thin
            // grey line.
            if (e.RowIndex >= 0)
            {
               DrawBorderLine(markerColor, 5F, new Point(e.CellBounds.Left + 1, e.CellBounds.Top), new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true, e);
            }
            else
            {
               DrawBorderLine(Color.LightGray, 1F, new Point(e.CellBounds.Left + 1, e.CellBounds.Top), new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true, e);
            }
         }

         // Draws a right separator after the row header and after each odd column except the last.
         // With 10 columns, columns 1, 3, 5 and 7 get the line, because 9 is the last column. Each
         // line therefore closes a caption/value pair.
         if ((e.ColumnIndex < 0) || ((e.ColumnIndex < (grid.ColumnCount - 1)) && (e.ColumnIndex > 0) && ((e.ColumnIndex % 2) != 0)))
         {
            DrawBorderLine(Color.LightGray, 1F, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom), true, e);
         }

         // Retry details are shown green, or grey when there is no RetryInfo, which matches the
         // no-further-tries text supplied by OnRetryCellValueNeeded.
         if ((grid == retryGrid) && (e.ColumnIndex == 3))
         {
            if (BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, e.RowIndex, out (RetryInfo, ProcessedItem) retryRow))
            {
               var textColor = Color.ForestGreen;

               if (retryRow.Item1 == null)
               {
                  textColor = Color.Gray;
               }

               using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
               using (Brush textBrush = new SolidBrush(textColor))
               {
                  e.Graphics.FillRectangle(backBrush, e.CellBounds);

                  TextRenderer.DrawText(
                     e.Graphics
                     , cellText
                     , e.CellStyle.Font
                     , new Point(
                        e.CellBounds.X
                        , e.CellBounds.Y + e.CellStyle.Padding.Top + 1)
                     , textColor
                     , TextFormatFlags.NoPrefix
                  );
               }
            }
            // The cell is marked handled even when the lookup fails, so only the default
            // background painted earlier stays visible.
            e.Handled = true;
         }

         if (e.ColumnIndex == 9)
         {
            if (BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, e.RowIndex, out ProcessedItem processedItem) || BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, e.RowIndex, out (RetryInfo, ProcessedItem) retryStatusRow))
            {
               // The retry grid always keeps this fixed dark red; the other grids take the colour
               // from the item's status.
               var statusColor = Color.FromArgb(180, 0, 0);

               if (grid != retryGrid)
               {
                  statusColor = ProcessedItemActions.GetStatusColor(processedItem);
               }

               using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
               using (Brush textBrush = new SolidBrush(statusColor))
               {
                  e.Graphics.FillRectangle(backBrush, e.CellBounds);

                  TextRenderer.DrawText(
                     e.Graphics
                     , cellText
                     , e.CellStyle.Font
                     , new Point(
                        e.CellBounds.X
                        , e.CellBounds.Y + e.CellStyle.Padding.Top + 1)
                     , statusColor
                     , TextFormatFlags.NoPrefix
                  );
               }
            }
            e.Handled = true;
         }

         // Header cells get a silver bottom line and a white right edge, except on columns 1 and
         // 7. Marking them handled stops default header painting from drawing over these lines.
         if (e.RowIndex < 0)
         {
            DrawBorderLine(Color.Silver, 1F, new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1), new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1), false, e);

            if (!new Int32[] { 1, 7 }.Contains(e.ColumnIndex))
            {
               DrawBorderLine(Color.White, 1F, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 2), false, e);
            }

            if ((grid == retryGrid) && (e.ColumnIndex == 3))
            {
               DrawBorderLine(Color.LightGray, 1F, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom), true, e);
            }

            e.Handled = true;
         }
      }
      catch (Exception ex)
      {
         ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
   }

   private void OnRowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs e)
   {
      using (Pen linePen = new Pen(Color.LightGray, 1F))
      {
         // The line sits at Bottom - 1 so that it stays inside the row's bounds.
         e.Graphics.DrawLine(linePen, new Point(e.RowBounds.Left, e.RowBounds.Bottom - 1), new Point(e.RowBounds.Right, e.RowBounds.Bottom - 1));
      }
   }


   private void OnProcessedCellValueNeeded(Object sender, DataGridViewCellValueEventArgs e)
   {
      // If either lookup fails the value stays unset, so the cell is blank. Rows come from the
      // snapshot of activeView, so the row index must match the category the grid was sized for.
      if ((!BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(activeView, e.RowIndex, out ProcessedItem item)) || (!ProcessingHistoryStore.Instance.TryGetInfo(item.PDFInfoId, out PDFInfo info))) { return; }

      // A row counts as matched only when it is neither a no-match nor a no-text item; this
      // changes the profile caption and values.
      var isMatched = (!item.IsNoMatch && !item.HasNoText);

      // Even columns hold captions and the odd column after each holds its values: profile 0/1,
      // date 2/3, data1 4/5, data2 6/7 and status 8/9.
      switch (e.ColumnIndex)
      {
         case 0: e.Value = ProcessedItem.GetProfileCaption(isMatched); break;
         case 1: e.Value = item.GetProfileValues(AppData.OriginalCulture, isMatched); break;
         case 4: e.Value = ProcessedItem.GetData1Caption(info); break;
         case 5: e.Value = item.GetData1Values(info); break;
         case 6: e.Value = ProcessedItem.GetData2Caption(); break;
         case 7: e.Value = item.GetData2Values(info, AppData.OriginalCulture); break;
         case 2: e.Value = ProcessedItem.GetDateCaption(); break;
         case 3: e.Value = item.GetDateValues(info, AppData.OriginalCulture); break;
         case 8: e.Value = item.GetStatusCaption(false, ProcessedItem.ItemProcessType.Regular); break;
         case 9: e.Value = item.GetStatusValues(info, false, false, ProcessedItem.ItemProcessType.Regular); break;
      }
   }


   private void OnRetryCellValueNeeded(Object sender, DataGridViewCellValueEventArgs e)
   {
      // This handler always reads the Retry category, whatever activeView is, and the PDF info is
      // looked up through the tuple's ProcessedItem.
      if ((!BackgroundMonitor.Instance.GetChangeNotifier().TryGetSnapshotItem(ProcessedLogCache.CellType.Retry, e.RowIndex, out (RetryInfo, ProcessedItem) retryEntry)) || (!ProcessingHistoryStore.Instance.TryGetInfo(retryEntry.Item2.PDFInfoId, out PDFInfo info))) { return; }

      var (retryInfo, item) = (retryEntry.Item1, retryEntry.Item2);

      var isMatched = (!item.IsNoMatch && !item.HasNoText);

      switch (e.ColumnIndex)
      {
         // The profile caption is always built as matched here, unlike column 1, which still uses
         // isMatched.
         case 0: e.Value = ProcessedItem.GetProfileCaption(true); break;
         case 1: e.Value = item.GetProfileValues(AppData.OriginalCulture, isMatched); break;
         case 2: e.Value = RetryInfo.GetLogItemCaption(); break;
         case 3: e.Value = (retryInfo != null) ? retryInfo.GetLogItemValues() : RetryInfo.GetLogItemValuesWithNoFurtherTries(); break;
         case 4: e.Value = ProcessedItem.GetData1Caption(info); break;
         case 5: e.Value = item.GetData1Values(info); break;
         case 6: e.Value = ProcessedItem.GetData2Caption(); break;
         case 7: e.Value = item.GetData2Values(info, AppData.OriginalCulture); break;
         case 8: e.Value = item.GetStatusCaption(false, ProcessedItem.ItemProcessType.Retry); break;
         case 9: e.Value = item.GetStatusValues(info, false, false, ProcessedItem.ItemProcessType.Retry); break;
      }
   }

}
