using System;
using System.IO;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Retry;
using static RefreshSource;

public sealed partial class ReportViewer : UserControl
{
	private void ReprocessMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			if (activeGrid.CurrentRow == null)
			{
				return;
			}
			ProcessedItem item = null;
			ValueTuple<RetryInfo, ProcessedItem> retryEntry;
			PDFInfo info;
			if ((ItemOutcome)resultTabs.SelectedTab.Tag == ItemOutcome.Retry && ProcessingMonitor.Instance.GetSource().TryGetItem(ItemOutcome.Retry, activeGrid.CurrentRow.Index, out retryEntry))
			{
				item = retryEntry.Item2;
			}
			else
			{
				ProcessedItem found;
				if (ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, activeGrid.CurrentRow.Index, out found))
				{
					item = found;
				}
			}
			if (item != null && PdfInfoCache.Instance.TryGetInfo(item.PDFInfoId, out info))
			{
				Directory.CreateDirectory(AppData.GetReprocessDirectory());
				string requestPath = Path.Combine(AppData.GetReprocessDirectory(), Guid.NewGuid().ToString());
				string filePath = info.CurrentPath.GetFullPath();
				if (File.Exists(filePath))
				{
					File.WriteAllText(requestPath, filePath);
					IPCData.LastCheck = DateTime.UtcNow.AddSeconds(-Options.Instance.Processing.CheckInterval);
				}
				else
				{
					MessageBox.Show(ResourceStrings.FileNotFound() + Environment.NewLine + filePath);
				}
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void CopyMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			if (activeGrid.CurrentRow == null)
			{
				return;
			}
			ProcessedItem item = null;
			PDFInfo info = null;
			if ((ItemOutcome)resultTabs.SelectedTab.Tag == ItemOutcome.Retry)
			{
				ValueTuple<RetryInfo, ProcessedItem> retryEntry;
				if (!ProcessingMonitor.Instance.GetSource().TryGetItem(ItemOutcome.Retry, activeGrid.CurrentRow.Index, out retryEntry) || !PdfInfoCache.Instance.TryGetInfo(retryEntry.Item2.PDFInfoId, out info))
				{
					return;
				}
				item = retryEntry.Item2;
			}
			else if (!ProcessingMonitor.Instance.GetSource().TryGetItem(currentKind, activeGrid.CurrentRow.Index, out item) || !PdfInfoCache.Instance.TryGetInfo(item.PDFInfoId, out info))
			{
				return;
			}
			Clipboard.SetText(new ReportItem().ReadFrom(info, item, default(TaskData.TaskProcessStatus)).GetFormattedSummary());
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void ResultTabs_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (resultTabs.SelectedTab == noneTab)
		{
			return;
		}
		currentKind = (ItemOutcome)resultTabs.SelectedTab.Tag;
		switch (currentKind)
		{
			case ItemOutcome.Success:
				activeGrid = successGrid;
				break;
			case ItemOutcome.Error:
				activeGrid = errorGrid;
				break;
			case ItemOutcome.NoMatch:
				activeGrid = noMatchGrid;
				break;
			case ItemOutcome.NoText:
				activeGrid = noTextGrid;
				break;
			case ItemOutcome.Retry:
				activeGrid = retryGrid;
				break;
		}
		try
		{
			activeGrid.Invalidate();
			activeGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	/// <summary>
	/// The designer part of the control: header, body and footer panels, the result tabs with one
	/// virtual grid each (ten columns, caption/value pairs) and the grids' context menu.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		headerPanel = new Panel { Dock = DockStyle.Top, Height = 4 };
		footerPanel = new Panel { Dock = DockStyle.Bottom, Height = 4 };
		bodyPanel = new Panel { Dock = DockStyle.Fill };
		resultTabs = new TabControl { Dock = DockStyle.Fill };
		statusImages = new ImageList(components);
		iconImages = new ImageList(components);
		resultTabs.ImageList = iconImages;
		gridContextMenu = new ContextMenuStrip(components);
		copyMenuItem = new ToolStripMenuItem(string.Empty, null, CopyMenuItem_Click);
		exportMenuItem = new ToolStripMenuItem(string.Empty, null, OnItemActionClick);
		menuSeparator = new ToolStripSeparator();
		clearMenuItem = new ToolStripMenuItem(string.Empty, null, OnItemDetailsClick);
		retryMenuSeparator = new ToolStripSeparator();
		retryMenuItem = new ToolStripMenuItem(string.Empty, null, ReprocessMenuItem_Click);
		gridContextMenu.Items.AddRange(new ToolStripItem[] { copyMenuItem, exportMenuItem, menuSeparator, clearMenuItem, retryMenuSeparator, retryMenuItem });
		successTab = new TabPage();
		errorTab = new TabPage();
		noMatchTab = new TabPage();
		noTextTab = new TabPage();
		retryTab = new TabPage();
		noneTab = new TabPage();
		noTextPanel = new Panel { Dock = DockStyle.Fill };
		retryPanel = new Panel { Dock = DockStyle.Fill };
		nonePanel = new Panel { Dock = DockStyle.Fill };
		successGrid = NewResultsGrid(FillCellValue, out detailColumn1, out detailColumn2, out detailColumn3, out detailColumn4, out detailColumn5, out detailColumn6, out detailColumn7, out detailColumn8, out detailColumn9, out detailColumn10);
		errorGrid = NewResultsGrid(FillCellValue, out detailColumn11, out detailColumn12, out detailColumn13, out detailColumn14, out detailColumn15, out detailColumn16, out detailColumn17, out detailColumn18, out detailColumn19, out detailColumn20);
		noMatchGrid = NewResultsGrid(FillCellValue, out detailColumn21, out detailColumn22, out detailColumn23, out detailColumn24, out detailColumn25, out detailColumn26, out detailColumn27, out detailColumn28, out detailColumn29, out detailColumn30);
		noTextGrid = NewResultsGrid(FillCellValue, out detailColumn31, out detailColumn32, out detailColumn33, out detailColumn34, out detailColumn35, out detailColumn36, out detailColumn37, out detailColumn38, out detailColumn39, out detailColumn40);
		retryGrid = NewResultsGrid(FillRetryCellValue, out summaryColumn1, out summaryColumn2, out summaryColumn3, out summaryColumn4, out summaryColumn5, out summaryColumn6, out summaryColumn7, out summaryColumn8, out summaryColumn9, out summaryColumn10);
		SuspendLayout();
		successTab.Controls.Add(successGrid);
		errorTab.Controls.Add(errorGrid);
		noMatchTab.Controls.Add(noMatchGrid);
		noTextPanel.Controls.Add(noTextGrid);
		noTextTab.Controls.Add(noTextPanel);
		retryPanel.Controls.Add(retryGrid);
		retryTab.Controls.Add(retryPanel);
		noneTab.Controls.Add(nonePanel);
		resultTabs.TabPages.AddRange(new TabPage[] { successTab, errorTab, noMatchTab, noTextTab, retryTab, noneTab });
		resultTabs.SelectedIndexChanged += ResultTabs_SelectedIndexChanged;
		bodyPanel.Controls.Add(resultTabs);
		Controls.Add(bodyPanel);
		Controls.Add(footerPanel);
		Controls.Add(headerPanel);
		Load += InitializeBindings;
		ResumeLayout(false);
	}

	private DataGridView NewResultsGrid(DataGridViewCellValueEventHandler cellValueNeeded, out DataGridViewTextBoxColumn c1, out DataGridViewTextBoxColumn c2, out DataGridViewTextBoxColumn c3, out DataGridViewTextBoxColumn c4, out DataGridViewTextBoxColumn c5, out DataGridViewTextBoxColumn c6, out DataGridViewTextBoxColumn c7, out DataGridViewTextBoxColumn c8, out DataGridViewTextBoxColumn c9, out DataGridViewTextBoxColumn c10)
	{
		DataGridView grid = new DataGridView { Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = System.Drawing.SystemColors.Window, BorderStyle = BorderStyle.None, ContextMenuStrip = gridContextMenu };
		grid.Columns.AddRange(c1 = new DataGridViewTextBoxColumn(), c2 = new DataGridViewTextBoxColumn(), c3 = new DataGridViewTextBoxColumn(), c4 = new DataGridViewTextBoxColumn(), c5 = new DataGridViewTextBoxColumn(), c6 = new DataGridViewTextBoxColumn(), c7 = new DataGridViewTextBoxColumn(), c8 = new DataGridViewTextBoxColumn(), c9 = new DataGridViewTextBoxColumn(), c10 = new DataGridViewTextBoxColumn());
		grid.CellValueNeeded += cellValueNeeded;
		grid.CellPainting += PaintGridCell;
		grid.RowPostPaint += DrawRowSeparator;
		grid.CellToolTipTextNeeded += ShowCellToolTip;
		grid.Scroll += ResizeColumnsOnScroll;
		grid.CellContextMenuStripNeeded += PrepareCellContextMenu;
		return grid;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
