using PDFShared.Classes._ProcessingDetails;

/// <summary>
/// The names the processing-details grid gives the monitor's members.
/// </summary>
public sealed partial class ProcessingMonitor
{
    /// <summary>
    /// The counts the grid shows (files, files done today) and its row count.
    /// </summary>
    public void GetCounts(out int fileCount, out int completedCount, out int rowCount)
    {
        GetDashboardStats(out fileCount, out completedCount, out rowCount);
    }

    /// <summary>
    /// A row of the grid is an entry of the task map (a file row, then its tasks).
    /// </summary>
    public bool TryGetRow(int rowIndex, out ProcessingTaskInfo taskInfo, out ProcessingFileInfo fileInfo)
    {
        return GetTaskInfoByInstanceId(rowIndex, out taskInfo, out fileInfo);
    }

    public static bool HasFinalFile(ProcessingFileInfo fileInfo)
    {
        return !string.IsNullOrEmpty(fileInfo?.FinalFilePath);
    }
}
