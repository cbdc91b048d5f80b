using System;
using System.IO;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Retry;
using static RefreshSource;

public sealed partial class ucFailedFiles : UserControl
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
			new ReportItem().ReadFrom(info, item, default(TaskData.TaskProcessStatus)).CopyToClipboard();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void ResultTabs_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (resultTabs.SelectedTab == dje_zV5KSRYSE4HKSZBA_ejd)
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

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
