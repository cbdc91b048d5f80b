using System;
using PDFShared.Classes;

/// <summary>
/// Whether a moment lies within a time window before now; the rule is TransientFailureTracker's
/// (the bound is exclusive).
/// </summary>
public static class TimeWindowHelper
{
    public static bool IsWithinWindow(DateTime since, DateTime now, TimeSpan window)
    {
        return TransientFailureTracker.IsWithinWindow(since, now, window.TotalHours);
    }
}
