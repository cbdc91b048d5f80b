namespace PDFShared.Classes;

/// <summary>
/// A class that contains information about the progress of the current operation.
/// </summary>
public class ProgressInfo
{
    private int currentCount;
    private int totalCount;
    private int successCount;
    private int notOverwrittenCount;
    private int errorCount;
    private int noMatchCount;
    private int successWithErrorsCount;
    private bool finished = false;
    private List<ProfileRunResult> profileResults = [ ];

    /// <summary>
    /// Constructs a new instance of <see cref="ProgressInfo"/>.
    /// </summary>
    public ProgressInfo() { }

    /// <summary>
    /// Current record/line
    /// </summary>
    public int CurrentCount { get => currentCount; set => currentCount = value; }

    /// <summary>
    /// Total number of records
    /// </summary>
    public int TotalCount { get => totalCount; set => totalCount = value; }

    /// <summary>
    /// Number of records/lines successfully processed
    /// </summary>
    public int SuccessCount { get => successCount; set => successCount = value; }

    /// <summary>
    /// Number of records/lines successfully processed but not overwritten
    /// </summary>
    public int NotOverwrittenCount { get => notOverwrittenCount; set => notOverwrittenCount = value; }

    /// <summary>
    /// Number of records/lines that has errors
    /// </summary>
    public int ErrorCount { get => errorCount; set => errorCount = value; }

    /// <summary>
    /// Number of records/lines without a match
    /// </summary>
    public int NoMatchCount { get => noMatchCount; set => noMatchCount = value; }

    /// <summary>
    /// Number of records/lines processed successfully but with errors
    /// </summary>
    public int SuccessWithErrorsCount { get => successWithErrorsCount; set => successWithErrorsCount = value; }

    /// <summary>
    /// Profile run results.
    /// </summary>
    public List<ProfileRunResult> ProfileResults { get => profileResults; set => profileResults = value; }

    /// <summary>
    /// True when bulk action is completed.
    /// </summary>
    public bool Finished { get => finished; set => finished = value; }

    /// <summary>
    /// Names the counters IncValue can raise; TotalCount and Finished are not listed and are set
    /// through SetTotalCount and ReportAsFinished.
    /// </summary>
    public enum Values
    {
        CurrentCount,
        SuccessCount,
        NotOverwrittenCount,
        ErrorCount,
        NoMatchCount,
        SuccessWithErrorsCount
    }

    /// <summary>
    /// Adds count to one counter of the shared progress record; a negative count lowers it, and a
    /// value outside the enum changes nothing but still writes the record back.
    /// </summary>
    public static void IncValue(Values value, int count = 1)
    {
        // Reads the shared record, changes it and assigns it back, so a reader of
        // IPCData.ProgressInfo sees the change only after the assignment below.
        ProgressInfo info = IPCData.ProgressInfo;

        switch (value)
        {
            case Values.CurrentCount:
                info.CurrentCount += count;
                break;
            case Values.SuccessCount:
                info.SuccessCount += count;
                break;
            case Values.NotOverwrittenCount:
                info.NotOverwrittenCount += count;
                break;
            case Values.ErrorCount:
                info.ErrorCount += count;
                break;
            case Values.NoMatchCount:
                info.NoMatchCount += count;
                break;
            case Values.SuccessWithErrorsCount:
                info.SuccessWithErrorsCount += count;
                break;
        }

        // Written back even when the instance is unchanged, because the update takes effect
        // through the IPCData.ProgressInfo setter.
        IPCData.ProgressInfo = info;
    }

    /// <summary>
    /// Sets profile run results to be consumed by the UI.
    /// </summary>
    /// <param name="profileResults">List of <see cref="ProfileRunResult"/> items.</param>
    public static void SetProfileResults(IEnumerable<ProfileRunResult> profileResults)
    {
        ProgressInfo info = IPCData.ProgressInfo;
        // A null argument yields an empty list, and the items are copied into a new list so later
        // changes to the source do not reach the record.
        info.ProfileResults = [.. (profileResults ?? [])];
        IPCData.ProgressInfo = info;
    }

    /// <summary>
    /// Sets the total record count.
    /// </summary>
    /// <param name="total">The new total count.</param>
    public static void SetTotalCount(int total)
    {
        ProgressInfo info = IPCData.ProgressInfo;
        info.TotalCount = total;
        IPCData.ProgressInfo = info;
    }
    /// <summary>
    /// Reports that the bulk process is completed. 
    /// </summary>
    public static void ReportAsFinished()
    {
        // Only sets the flag; counters are left as they are, so a reader gets the final numbers
        // together with Finished.
        ProgressInfo info = IPCData.ProgressInfo;
        info.Finished = true;
        IPCData.ProgressInfo = info;
    }
}
