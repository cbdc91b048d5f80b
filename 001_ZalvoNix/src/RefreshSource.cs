using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Retry;

public sealed class RefreshSource
{
    #region General processing methods

    /// <summary>
    /// Rebuilds every bucket and counter from the cached PDF infos and returns true on success; on
    /// any exception it logs the error and returns false, leaving the previously published lists in
    /// place while the counters may already be zeroed or partly set.
    /// </summary>
    public bool RefreshItems(bool reload)
    {
        bool success = false;

        try
        {
            if (reload)
                PdfInfoCache.Instance.Reload();

            // Counters are cleared first because ProcessedItems_Add and RetryItems_Add increment
            // the filtered-out count during the scan below.
            SetFilteredOutCount(0);
            SetRetryTodayCount(0);
            SetRetryItemCount(0);
            SetNoTextTodayCount(0);
            SetNoTextCount(0);
            SetNoMatchTodayCount(0);
            SetNoMatchCount(0);
            SetErrorTodayCount(0);
            SetErrorCount(0);
            SetSuccessTodayCount(0);
            SetSuccessCount(0);
            SetTotalCount(0);

            List<ProcessedItem> okItems = new List<ProcessedItem>();
            List<ProcessedItem> errorItems = new List<ProcessedItem>();
            List<ProcessedItem> noMatchItems = new List<ProcessedItem>();
            List<ProcessedItem> noTextItems = new List<ProcessedItem>();

            List<ValueTuple<RetryInfo, ProcessedItem>> retryItems = new List<ValueTuple<RetryInfo, ProcessedItem>>();

            foreach (PDFInfo info in PdfInfoCache.Instance.EnumerateInfos())
            {
                // Items whose Id appears in RegistryIdStore are skipped before classification and
                // are not counted as filtered out.
                IEnumerable<ProcessedItem> processedItems = info.ProcessedItems.Where(x => !RegistryIdStore.Instance.GetIds().Contains(x.Id));

                foreach (ProcessedItem item in processedItems)
                {
                    // Branch order decides the bucket, so an item that is both a last retry and
                    // has no text goes only to the retry list.
                    if (item.IsLastRetry)
                    {
                        RetryItems_Add(retryItems, item);
                    }
                    else if (item.HasNoText)
                    {
                        ProcessedItems_Add(noTextItems, item);
                    }
                    else if (item.GetIsNoMatch())
                    {
                        ProcessedItems_Add(noMatchItems, item);
                    }
                    else if (item.GetProcessStatus() == PDFShared.Classes.TaskData.TaskProcessStatus.Error)
                    {
                        // Error items whose ProcessType is Subsequent are dropped outright: they
                        // reach no list and do not raise the filtered-out count.
                        if (item.ProcessType != ProcessedItem.ItemProcessType.Subsequent)
                            ProcessedItems_Add(errorItems, item);
                    }
                    else
                        ProcessedItems_Add(okItems, item);
                }
            }

            // Active retries from RetryManager are appended without passing the profile's
            // LogFilter; a retry whose last error points to an info missing from the cache is
            // skipped.
            foreach (RetryInfo retryinfo in new RetryManager(AppSettingsHost.ProfileStore.ProfileCollection.List).GetActiveRetryInfos())
            {
                int iPDFInfoId = retryinfo.GetLastErrorInfo().PDFInfoId;

                PDFInfo info;
                if (PdfInfoCache.Instance.TryGetInfo(iPDFInfoId, out info))
                {
                    retryinfo.PDFInfo = Serializer.GetObjectCopy(info);
                    // The paired item is the info's last processed item, or null when it has none.
                    retryItems.Add(new ValueTuple<RetryInfo, ProcessedItem>(retryinfo, info.ProcessedItems.LastOrDefault()));
                }
            }

            // Sorting on dates trimmed to whole seconds makes items within the same second tie,
            // and because OrderByDescending is stable they keep their scan order.
            okItems = okItems.OrderByDescending(i => TrimMilliseconds(i.ProcessedDate)).ToList();
            errorItems = errorItems.OrderByDescending(i => TrimMilliseconds(i.ProcessedDate)).ToList();
            noMatchItems = noMatchItems.OrderByDescending(i => TrimMilliseconds(i.ProcessedDate)).ToList();
            noTextItems = noTextItems.OrderByDescending(i => TrimMilliseconds(i.ProcessedDate)).ToList();

            // Descending on a bool puts true first, so entries with no item or whose item is not a
            // last retry come before last-retry items; within each group newer comes first, and a
            // null item sorts as DateTime.MinValue, after every dated one.
            retryItems = retryItems.OrderByDescending(i => i.Item2 == null || !i.Item2.IsLastRetry).ThenByDescending(i => i.Item2 == null ? DateTime.MinValue : TrimMilliseconds(i.Item2.ProcessedDate)).ToList();

            SetSuccessCount(okItems.Count);
            SetErrorCount(errorItems.Count);
            SetNoMatchCount(noMatchItems.Count);
            SetNoTextCount(noTextItems.Count);
            SetRetryItemCount(retryItems.Count);

            // The total adds only success, error and no-match counts; no-text and retry items are
            // not part of it.
            SetTotalCount(GetSuccessCount() + GetErrorCount() + GetNoMatchCount());

            SetSuccessTodayCount(okItems.Count(e => IsProcessedToday(e)));
            SetErrorTodayCount(errorItems.Count(e => IsProcessedToday(e)));
            SetNoMatchTodayCount(noMatchItems.Count(e => IsProcessedToday(e)));
            SetNoTextTodayCount(noTextItems.Count(e => IsProcessedToday(e)));
            // Retry entries with no paired item never count as today.
            SetRetryTodayCount(retryItems.Count(e => e.Item2 != null && IsProcessedToday(e.Item2)));

            // Only the list swap is guarded by the lock, so TryGetItem sees either the old set of
            // lists or the new set, never a mix; the counters above are written outside it.
            lock (m_objProcessStatus)
            {
                m_OkItems = okItems;
                m_ErrorItems = errorItems;
                m_NoMatchItems = noMatchItems;
                m_NoTextItems = noTextItems;
                m_RetryItems = retryItems;
            }

            success = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return success;
    }

    /// <summary>
    /// Looks up an item by position in the sorted list for the given outcome; NotOverwritten is
    /// served from the success list, and Retry, None or an index outside the list yields false with
    /// item null.
    /// </summary>
    public bool TryGetItem(ItemOutcome outcome, int index, out ProcessedItem item)
    {
        item = null;

        lock (m_objProcessStatus)
        {
            if ((outcome == ItemOutcome.Success || outcome == ItemOutcome.NotOverwritten) && index >= 0 && index < m_OkItems.Count)
            {
                item = m_OkItems[index];
            }
            else if (outcome == ItemOutcome.Error && index >= 0 && index < m_ErrorItems.Count)
            {
                item = m_ErrorItems[index];
            }
            else if (outcome == ItemOutcome.NoMatch && index >= 0 && index < m_NoMatchItems.Count)
            {
                item = m_NoMatchItems[index];
            }
            else if (outcome == ItemOutcome.NoText && index >= 0 && index < m_NoTextItems.Count)
            {
                item = m_NoTextItems[index];
            }
        }

        return item != null;
    }

    /// <summary>
    /// Retry entries are read through this overload; any other outcome or an out-of-range index
    /// returns false, and so does a valid index whose entry has a null item even though its
    /// RetryInfo is set.
    /// </summary>
    public bool TryGetItem(ItemOutcome outcome, int index, out ValueTuple<RetryInfo, ProcessedItem> item)
    {
        item = new ValueTuple<RetryInfo, ProcessedItem>(null, null);

        lock (m_objProcessStatus)
        {
            if (outcome == ItemOutcome.Retry && index >= 0 && index < m_RetryItems.Count)
            {
                item = m_RetryItems[index];
            }
        }

        return item.Item2 != null;
    }

    /// <summary>
    /// Applies the selected profile's LogFilter; a rejected item is not stored and instead
    /// increments the filtered-out count.
    /// </summary>
    private void ProcessedItems_Add(List<ProcessedItem> items, ProcessedItem item)
    {
        if (AppSettingsHost.ProfileStore.GetSelectedProfile().LogFilter.GetIsValid(item))
        {
            items.Add(item);
        }
        else
        {
            int iCount = GetFilteredOutCount();
            SetFilteredOutCount(iCount + 1);
        }
    }

    /// <summary>
    /// Same filtering as ProcessedItems_Add, but accepted items are stored with a null RetryInfo
    /// because only the processed item is known at this point.
    /// </summary>
    private void RetryItems_Add(List<ValueTuple<RetryInfo, ProcessedItem>> items, ProcessedItem item)
    {
        if (AppSettingsHost.ProfileStore.GetSelectedProfile().LogFilter.GetIsValid(item))
        {
            items.Add(new ValueTuple<RetryInfo, ProcessedItem>(null, item));
        }
        else
        {
            int iCount = GetFilteredOutCount();
            SetFilteredOutCount(iCount + 1);
        }
    }

    /// <summary>
    /// Compares year and day of year with the local DateTime.Today, which is equivalent to
    /// comparing calendar dates; for example an item processed on 31 December of the previous year
    /// has a different year and returns false.
    /// </summary>
    private static bool IsProcessedToday(ProcessedItem item)
    {
        if (item.ProcessedDate.Year == DateTime.Today.Year)
            return item.ProcessedDate.DayOfYear == DateTime.Today.DayOfYear;

        return false;
    }

    /// <summary>
    /// Rebuilds the value from its components with milliseconds set to zero and the same Kind, so
    /// 10:15:30.750 becomes 10:15:30.000 and sub-millisecond ticks are dropped too.
    /// </summary>
    public static DateTime TrimMilliseconds(DateTime value)
    {
        return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, 0, value.Kind);
    }
    #endregion

    #region Setting member variables

    public int GetTotalCount()
    {
        return m_TotalCount;
    }

    public void SetTotalCount(int value)
    {
        m_TotalCount = value;
    }

    public int GetSuccessCount()
    {
        return m_SuccessCount;
    }

    public void SetSuccessCount(int value)
    {
        m_SuccessCount = value;
    }

    public int GetSuccessTodayCount()
    {
        return m_SuccessTodayCount;
    }

    public void SetSuccessTodayCount(int value)
    {
        m_SuccessTodayCount = value;
    }

    public int GetErrorCount()
    {
        return m_ErrorCount;
    }

    public void SetErrorCount(int value)
    {
        m_ErrorCount = value;
    }

    public int GetErrorTodayCount()
    {
        return m_ErrorTodayCount;
    }

    public void SetErrorTodayCount(int value)
    {
        m_ErrorTodayCount = value;
    }

    public int GetNoMatchCount()
    {
        return m_NoMatchCount;
    }

    public void SetNoMatchCount(int value)
    {
        m_NoMatchCount = value;
    }

    public int GetNoMatchTodayCount()
    {
        return m_NoMatchTodayCount;
    }

    public void SetNoMatchTodayCount(int value)
    {
        m_NoMatchTodayCount = value;
    }

    public int GetNoTextCount()
    {
        return m_NoTextCount;
    }

    public void SetNoTextCount(int value)
    {
        m_NoTextCount = value;
    }

    public int GetNoTextTodayCount()
    {
        return m_NoTextTodayCount;
    }

    public void SetNoTextTodayCount(int value)
    {
        m_NoTextTodayCount = value;
    }

    public int GetRetryItemCount()
    {
        return m_RetryItemCount;
    }

    public void SetRetryItemCount(int value)
    {
        m_RetryItemCount = value;
    }

    public int GetRetryTodayCount()
    {
        return m_RetryTodayCount;
    }

    public void SetRetryTodayCount(int value)
    {
        m_RetryTodayCount = value;
    }

    public int GetFilteredOutCount()
    {
        return m_FilteredOutCount;
    }

    public void SetFilteredOutCount(int value)
    {
        m_FilteredOutCount = value;
    }
    #endregion

    /// <summary>
    /// Not referenced by any method in this class.
    /// </summary>
    public enum ProcessTypes
    {
        Both,
        Regular,
        Retry,
        Subsequent
    }

    public enum ItemOutcome
    {
        None,
        Success,
        Error,
        NoMatch,
        NoText,
        Retry,
        NotOverwritten
    }

    private int m_TotalCount;
    private int m_SuccessCount;
    private int m_SuccessTodayCount;
    private int m_ErrorCount;
    private int m_ErrorTodayCount;
    private int m_NoMatchCount;
    private int m_NoMatchTodayCount;
    private int m_NoTextCount;
    private int m_NoTextTodayCount;
    private int m_RetryItemCount;
    private int m_RetryTodayCount;
    private int m_FilteredOutCount;
    /// <summary>
    /// Not read or written by any method in this class.
    /// </summary>
    protected PDFShared.Classes.TaskData.TaskProcessStatus ProcessStatus;
    /// <summary>
    /// The five lists are replaced wholesale by RefreshItems and are read only under
    /// m_objProcessStatus.
    /// </summary>
    private List<ProcessedItem> m_OkItems = new List<ProcessedItem>();
    private List<ProcessedItem> m_ErrorItems = new List<ProcessedItem>();
    private List<ProcessedItem> m_NoMatchItems = new List<ProcessedItem>();
    private List<ProcessedItem> m_NoTextItems = new List<ProcessedItem>();
    private List<ValueTuple<RetryInfo, ProcessedItem>> m_RetryItems = new List<ValueTuple<RetryInfo, ProcessedItem>>();
    /// <summary>
    /// Lock object guarding the five item lists; the counter fields are not accessed under it.
    /// </summary>
    private object m_objProcessStatus = new object();
}
