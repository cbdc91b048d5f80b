/*
 * Builds the report rows for processed PDF entries that fall in a date range and match one status.
 * The constructor stores the range and status, then runs Retrieve at once, so Items is filled when
 * construction finishes. Retrieve walks every processed entry of each PDF returned for the range,
 * keeps those whose date passes IsInDateRange, and picks rows by one of two modes: failed last
 * retries only, or entries whose outcome matches the requested status.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
	public class ReportItems
	{
		public ReportItems(DateTime startDate, DateTime endDate, TaskData.TaskProcessStatus processStatus, bool restrictToInactiveRetryItems = false)
		{
			// These fields must be set before Retrieve runs, because IsInDateRange reads
			// _StartDate and _EndDate.
			_StartDate = startDate;
			_EndDate = endDate;
			_ProcessStatus = processStatus;

			Retrieve(startDate, endDate, restrictToInactiveRetryItems);
		}

		public List<ReportItem> Items { get; set; } = new List<ReportItem>();
		private DateTime _StartDate;
		private DateTime _EndDate;
		private TaskData.TaskProcessStatus _ProcessStatus;

		private bool IsInDateRange(DateTime date)
		{
			// Both ends are inclusive, so an entry stamped exactly at the end date is kept.
			return date >= _StartDate && date <= _EndDate;
		}

		private void Retrieve(DateTime startDate, DateTime endDate, bool restrictToInactiveRetryItems)
		{
			try
			{
				var pdfInfos = PDFInfos.Instance.GetPDFInfosEnumerated(startDate, endDate);

				// Items come out newest first, keyed on the first processed entry's date; a PDF
				// with no processed items sorts last and contributes nothing.
				foreach (var pdfInfo in pdfInfos.OrderByDescending(x => x.ProcessedItems.Select(p => p.ProcessedDate).DefaultIfEmpty(DateTime.MinValue).First()))
				{
					foreach (var processedItem in pdfInfo.ProcessedItems)
					{
						if (IsInDateRange(processedItem.ProcessedDate))
						{
							// In restricted mode only the final retry that ended in Error is
							// listed, and the requested status plays no part in the filter.
							if (restrictToInactiveRetryItems
								&& processedItem.ProcessType == ProcessedItem.ItemProcessType.Retry
								&& processedItem.IsLastRetry
								&& (processedItem.GetProcessStatus() == TaskData.TaskProcessStatus.Error))
							{
								Items.Add(new ReportItem().ReadFrom(pdfInfo, processedItem, _ProcessStatus));
							}
							else if (!restrictToInactiveRetryItems)
							{
								// The checks run in order: no text, then no match, then status. An
								// entry with no text is listed only for a NoText report, even if
								// its own status equals the requested one. Retries never appear in
								// this mode.
								if (processedItem.HasNoText)
								{
									if (_ProcessStatus == TaskData.TaskProcessStatus.NoText)
									{
										Items.Add(new ReportItem().ReadFrom(pdfInfo, processedItem, _ProcessStatus));
									}
								}
								else if (processedItem.GetIsNoMatch())
								{
									if (_ProcessStatus == TaskData.TaskProcessStatus.NoMatch)
									{
										Items.Add(new ReportItem().ReadFrom(pdfInfo, processedItem, _ProcessStatus));
									}
								}
								else if ((processedItem.GetProcessStatus() == _ProcessStatus)
									&& (processedItem.ProcessType != ProcessedItem.ItemProcessType.Retry))
								{
									Items.Add(new ReportItem().ReadFrom(pdfInfo, processedItem, _ProcessStatus));
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// On failure, Items keeps the rows added before the exception.
				ErrorLog.Instance.Add(new ErrorLogItem(e));
			}
		}
	}
}
