using System;
using PDFShared.Classes._Service;

/// <summary>
/// The handlers of the statistics view: one for a changed summary, one for a requested tab.
/// </summary>
public sealed class ProfileStatistics
{
    private EventHandler summaryChangedHandler;
    private EventHandler tabRequestedHandler;

    public EventHandler GetSummaryChangedHandler() => summaryChangedHandler;

    public void SetSummaryChangedHandler(EventHandler value) => summaryChangedHandler = value;

    public EventHandler GetTabRequestedHandler() => tabRequestedHandler;

    public void SetTabRequestedHandler(EventHandler value) => tabRequestedHandler = value;

    /// <summary>
    /// The deferred-processing counts the summary tab shows: all entries, and those detected today.
    /// </summary>
    public int GetDeferredProcessedCount() => new DeferredProcessingManager().GetDeferredCounts().Processed;

    public int GetDeferredPendingCount() => new DeferredProcessingManager().GetDeferredCounts().Pending;
}
