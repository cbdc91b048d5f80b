/*
 * Keeps the result tabs and their grids in step with the shared processed-log cache that
 * BackgroundMonitor exposes. OnViewLoad tags each tab with a category, subscribes to the monitor's
 * change events, starts its polling and starts a two-second timer for deferred items. On each data
 * change, OnDataChanged sets every grid's row count from the cache, rebuilds the tab titles and
 * visibility, and repaints only the grid of the selected tab. Tab titles come from FormatTabTitle,
 * which picks one of two layouts depending on whether the cache has an active query.
 */
using System;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;

public sealed partial class ProcessedItemsView
	: UserControl
{
	private DataGridView activeGrid;
	private System.Windows.Forms.Timer deferredTimer;
	/// <summary>
	/// Filled in OnViewLoad in display order; it also holds deferredTab, which gets no category
	/// Tag.
	/// </summary>
	private TabPage[] allTabs;
	/// <summary>
	/// Last applied cache generation seen by OnDataChanged; a difference from the current
	/// generation marks a new generation. It starts at 0, so a cache still at generation 0 does not
	/// count as changed on the first event.
	/// </summary>
	private int lastCacheVersion;
	private System.ComponentModel.IContainer components;
	private DataGridView successGrid;
	private ContextMenuStrip gridContextMenu;
	private ToolStripMenuItem openMenuItem;
	private ToolStripMenuItem openFolderMenuItem;
	private ImageList statusImageList;
	/// <summary>
	/// Alias for resultsTabControl; its SelectedTab's Tag decides which grid OnDataChanged
	/// repaints.
	/// </summary>
	private TabControl logTabControl => resultsTabControl;
	private TabPage successTab;
	private TabPage errorTab;
	private TabPage noMatchTab => matchedTab;
	private DataGridView errorGrid;
	private DataGridView noMatchGrid;
	private ImageList tabImageList;
	private Panel successPanel;
	private Panel errorPanel;
	private Panel noMatchPanel;
	private ToolStripSeparator menuSeparator1;
	private ToolStripMenuItem copyPathMenuItem;
	private TabPage noTextTab => failedTab;
	private Panel noTextPanel;
	private DataGridView noTextGrid;
	private TabPage summaryTab => noneTab;
	private Panel summaryPanel;
	private ProcessingDetailsGrid detailsGrid => processingDetailsGrid;
	private TabPage deferredTab;
	private Panel deferredPanel;
	private DeferredProcessingView deferredView => gridRefresher;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
	private TabPage retryTab;
	private Panel retryPanel;
	private DataGridView retryGrid;
	private ToolStripSeparator menuSeparator2;
	private ToolStripMenuItem addExampleMenuItem;
	private ToolStripMenuItem retryMenuItem;
	private ToolStripMenuItem removeMenuItem;
	private DataGridViewTextBoxColumn column1;
	private DataGridViewTextBoxColumn column2;
	private DataGridViewTextBoxColumn column3;
	private DataGridViewTextBoxColumn column4;
	private DataGridViewTextBoxColumn column5;
	private DataGridViewTextBoxColumn column6;
	private DataGridViewTextBoxColumn column7;
	private DataGridViewTextBoxColumn column8;
	private DataGridViewTextBoxColumn column9;
	private DataGridViewTextBoxColumn column10;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
	private TabPage lockedFilesTab;
	private Panel lockedFilesPanel;
	private DataGridView lockedFilesGrid;
	private DataGridViewTextBoxColumn lockedColumn1;
	private DataGridViewTextBoxColumn lockedColumn2;
	private DataGridViewTextBoxColumn lockedColumn3;
	private ProcessedLogCache.CellType selectedCategory = ProcessedLogCache.CellType.Success;
	/// <summary>
	/// (-1, -1) stays in place until OnViewLoad overwrites it with the current deferred signature.
	/// </summary>
	private (int, long) deferredSignature = (-1, -1L);

	/// <summary>
	/// Repaints only successGrid; any exception is logged and swallowed, so callers never see a
	/// failure.
	/// </summary>
	public void InvalidateGrid()
	{
		try
		{
			successGrid.Invalidate();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	public void ReloadAllGrids()
	{
		try
		{
			// The six category grids; the deferred view and the summary details grid are not in
			// this set.
			DataGridView[] array = new DataGridView[] {
				successGrid,
				errorGrid,
				noMatchGrid,
				noTextGrid,
				lockedFilesGrid,
				retryGrid
			};
			foreach (DataGridView dataGridView in array)
			{
				// Dropping the count to zero and then restoring it makes each grid discard and
				// recreate its rows, even though the final count is unchanged.
				int rowCount = dataGridView.RowCount;
				dataGridView.RowCount = 0;
				dataGridView.RowCount = rowCount;
				dataGridView.Invalidate();
				dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			}
			// The details grid has its own redraw, so it is refreshed separately after the
			// category grids.
			detailsGrid.RedrawAll();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	public ProcessedItemsView()
	{
		InitializeComponent();
	}

	private void OnViewLoad(object sender, EventArgs e)
	{
		// In the designer the method returns before any singleton subscriptions or timers are set
		// up.
		if (base.DesignMode)
		{
			return;
		}
		activeGrid = successGrid;
		// These Tags are the only link from a tab to its category. OnDataChanged reads them back
		// to find the grid to repaint. summaryTab gets None, which maps to no grid.
		successTab.Tag = ProcessedLogCache.CellType.Success;
		errorTab.Tag = ProcessedLogCache.CellType.Error;
		noMatchTab.Tag = ProcessedLogCache.CellType.NoMatch;
		noTextTab.Tag = ProcessedLogCache.CellType.NoText;
		lockedFilesTab.Tag = ProcessedLogCache.CellType.LockedFiles;
		retryTab.Tag = ProcessedLogCache.CellType.Retry;
		summaryTab.Tag = ProcessedLogCache.CellType.None;
		allTabs = new TabPage[] { successTab, errorTab, noMatchTab, noTextTab, lockedFilesTab, retryTab, deferredTab, summaryTab };
		// These handlers are added on Load and removed when the control is disposed (ReleaseTimer).
		BackgroundMonitor.Instance.AddDataChanged((EventHandler)OnDataChanged);
		BackgroundMonitor.Instance.AddLockedFilesChanged((EventHandler)OnLockedFilesChanged);
		// The monitor gets a request, runs one poll cycle and then starts its refresh timer, all
		// before the tab titles below are read from the cache.
		BackgroundMonitor.Instance.EnqueueRequest();
		BackgroundMonitor.Instance.RunPollCycle();
		BackgroundMonitor.Instance.StartRefreshTimer();
		UpdateTabTitles();
		UpdateDeferredTabText();
		UpdateTabVisibility();
		// The deferred tab shows only when at least one deferred file exists.
		SetTabVisible(deferredTab, DeferredProcessingManager.GetDeferredFileCount() > 0);
		deferredSignature = DeferredProcessingManager.GetDeferredSignature();
		deferredTimer = new System.Windows.Forms.Timer
		{
			Interval = 2000
		};
		deferredTimer.Tick += OnDeferredCheckTick;
		deferredTimer.Start();
		Disposed += ReleaseTimer;
		ProcessingDetailsGrid titleGrid = detailsGrid;
		// Delegate.Combine adds UpdateTitle to any handler already set on the details grid instead
		// of replacing it; the get, combine and set must stay together or earlier subscribers are
		// lost.
		titleGrid.SetThreadCountChangedHandler((EventHandler)System.Delegate.Combine((Delegate)titleGrid.GetThreadCountChangedHandler(), (Delegate)new EventHandler(UpdateTitle)));
		ProcessingDetailsGrid summaryGrid = detailsGrid;
		// Same add-to-existing pattern: an execution error reported by the details grid also calls
		// ShowSummaryTab.
		summaryGrid.SetExecutionErrorHandler((EventHandler)System.Delegate.Combine((Delegate)summaryGrid.GetExecutionErrorHandler(), (Delegate)new EventHandler(ShowSummaryTab)));
	}

	private void OnDataChanged(object sender, EventArgs e)
	{
		try
		{
			ProcessedLogCache cache = BackgroundMonitor.Instance.GetChangeNotifier();
			// The generation is compared before lastCacheVersion is overwritten. For example,
			// stored 4 and current 5 gives true, and the next event at 5 gives false.
			bool flag = cache.GetAppliedGeneration() != lastCacheVersion;
			lastCacheVersion = cache.GetAppliedGeneration();
			// The generation flag is passed to every SetRowCount call, so each grid can tell a new
			// generation from a plain count update.
			SetRowCount(successGrid, cache.GetSuccessListCount(), flag);
			SetRowCount(errorGrid, cache.GetErrorListCount(), flag);
			SetRowCount(noMatchGrid, cache.GetNoMatchListCount(), flag);
			SetRowCount(noTextGrid, cache.GetNoTextListCount(), flag);
			SetRowCount(retryGrid, cache.GetRetryListCount(), flag);
			SetRowCount(lockedFilesGrid, cache.GetLockedFileListCount(), flag);
			UpdateTabTitles();
			UpdateTabVisibility();
			// The active tab is reselected only on a new generation, so the user's tab choice
			// holds across updates within the same generation.
			if (flag)
			{
				SelectActiveTab(cache);
			}
			// The pattern match fails for deferredTab, which has no Tag, and for a null selection.
			// summaryTab's None reaches the default arm and yields null, so neither case repaints
			// anything.
			if (logTabControl.SelectedTab?.Tag is ProcessedLogCache.CellType category)
			{
				DataGridView dataGridView = category switch
				{
					ProcessedLogCache.CellType.Success => successGrid,
					ProcessedLogCache.CellType.Error => errorGrid,
					ProcessedLogCache.CellType.NoMatch => noMatchGrid,
					ProcessedLogCache.CellType.NoText => noTextGrid,
					ProcessedLogCache.CellType.Retry => retryGrid,
					ProcessedLogCache.CellType.LockedFiles => lockedFilesGrid,
					_ => null,
				};
				// Only the visible category grid is repainted and has its columns resized to the
				// displayed cells.
				if (dataGridView != null)
				{
					dataGridView.Invalidate();
					dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
				}
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void OnLockedFilesChanged(object sender, EventArgs e)
	{
		try
		{
			ProcessedLogCache cache = BackgroundMonitor.Instance.GetChangeNotifier();
			// Always passes false: locked-file updates do not look at the cache generation and
			// never reselect a tab.
			SetRowCount(lockedFilesGrid, cache.GetLockedFileListCount(), false);
			// Only the locked-files title is rebuilt here, unlike OnDataChanged, which rebuilds
			// all titles.
			UpdateLockedFilesTabTitle(cache);
			lockedFilesGrid.Invalidate();
			UpdateTabVisibility();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void UpdateTabTitles()
	{
		ProcessedLogCache cache = BackgroundMonitor.Instance.GetChangeNotifier();
		// One HasQuery reading is shared by all five titles, so they use the same layout.
		bool hasQuery = cache.HasQuery();
		successTab.Text = FormatTabTitle(LocalizedStrings.SuccessTabText(), hasQuery, cache.GetSuccessListCount(), cache.GetSuccessTotalCount(), cache.GetSuccessMatched(), cache.GetSuccessMatchedToday());
		errorTab.Text = FormatTabTitle(LocalizedStrings.LocalizedText312(), hasQuery, cache.GetErrorListCount(), cache.GetErrorTotalCount(), cache.GetErrorMatched(), cache.GetErrorMatchedToday());
		noMatchTab.Text = FormatTabTitle(LocalizedStrings.GetResourceString25373855(), hasQuery, cache.GetNoMatchListCount(), cache.GetNoMatchTotalCount(), cache.GetNoMatchMatched(), cache.GetNoMatchMatchedToday());
		noTextTab.Text = FormatTabTitle(LocalizedStrings.GetResourceString25373870(), hasQuery, cache.GetNoTextListCount(), cache.GetNoTextTotalCount(), cache.GetNoTextMatched(), cache.GetNoTextMatchedToday());
		// The retry tab feeds its found, matched and today counts into the total, matched and
		// matched-today slots.
		retryTab.Text = FormatTabTitle(LocalizedStrings.RetryTabText(), hasQuery, cache.GetRetryListCount(), cache.GetRetryFoundCount(), cache.GetRetryMatchedCount(), cache.GetRetryTodayCount());
		UpdateLockedFilesTabTitle(cache);
	}

	/// <summary>
	/// Without a query, the title is formatted with matched and matchedToday, and listCount and
	/// totalCount are ignored. With a query, it is formatted with listCount and totalCount instead.
	/// For example, hasQuery true, listCount 3 and totalCount 10 format as (title, 3, 10).
	/// </summary>
	public static string FormatTabTitle(string title, bool hasQuery, int listCount, int totalCount, int matched, int matchedToday)
	{
		if (!hasQuery)
		{
			return string.Format(StringTable.Get(25178974), title, matched, matchedToday);
		}
		return string.Format(StringTable.Get(25178951), title, listCount, totalCount);
	}

	private void UpdateLockedFilesTabTitle(ProcessedLogCache cache)
	{
		// Follows the same query test as FormatTabTitle, but with no query it shows one count, the
		// number of locked files shown. With a query it shows the list count and the total count.
		lockedFilesTab.Text = ((!cache.HasQuery()) ? string.Format(StringTable.Get(25179314), LocalizedStrings.LocalizedText55(), cache.GetLockedFilesShown()) : string.Format(StringTable.Get(25179298), LocalizedStrings.LocalizedText55(), cache.GetLockedFileListCount(), cache.GetLockedFileTotalCount()));
	}
}
