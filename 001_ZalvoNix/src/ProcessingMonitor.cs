/*
 * Keeps an in-memory picture of the PDF files being processed, read as JSON from a registry value,
 * and turns it into dashboard counts and display text. Reload rebuilds a list of files and a map
 * from sequential instance ids to task and file pairs, and the lookup and summary methods read
 * those two fields. The single shared Instance loads once at construction, and later Reload calls
 * replace both fields together. Summary text works out elapsed time from task times and background
 * heartbeat data.
 */
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes._ProcessingDetails;

public sealed partial class ProcessingMonitor
{
    /// <summary>
    /// Instance id to task and file; each file has a header entry with an empty task, followed by
    /// its real tasks.
    /// </summary>
    private Dictionary<int, (ProcessingTaskInfo TaskInfo, ProcessingFileInfo FileInfo)> _activeTaskMap = new Dictionary<int, (ProcessingTaskInfo, ProcessingFileInfo)>();
    private List<ProcessingFileInfo> _activeFiles = new List<ProcessingFileInfo>();
    private bool _isProcessing = false;

    #region --[ Constructors ] ----------------------------------------------------------------

    private ProcessingMonitor()
    {
        InitializeRefresh();
        try
        {
            Reload();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    public static readonly ProcessingMonitor Instance = new ProcessingMonitor();

    #endregion

    #region --[ Public Methods ] -------------------------------------------------------------

    public void GetDashboardStats(out int total, out int completed, out int processing)
    {
        total = 0;
        completed = 0;
        processing = 0;

        try
        {
            total = _activeFiles.Count;
            // Counts files whose processed date equals DateTime.Today; processing counts every map
            // entry, header entries included.
            completed = _activeFiles.Count(_ => _.ProcessedDate.Date == DateTime.Today.Date);
            processing = _activeTaskMap.Count();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    public bool GetTaskInfoByInstanceId(int instanceId, out ProcessingTaskInfo taskInfo, out ProcessingFileInfo fileInfo)
    {
        taskInfo = null;
        fileInfo = null;
        try
        {
            // Fetch results from _activeTaskMap
            if (_activeTaskMap.ContainsKey(instanceId))
            {
                (ProcessingTaskInfo TaskInfo, ProcessingFileInfo FileInfo) result = _activeTaskMap[instanceId];

                ProcessingTaskInfo foundTaskInfo = result.TaskInfo;
                ProcessingFileInfo foundFileInfo = result.FileInfo;

                // Results will be null if not found
                taskInfo = foundTaskInfo;
                fileInfo = foundFileInfo;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // Will be null if not found
        return taskInfo != null && fileInfo != null;
    }

    public static string BuildFileDetails(ProcessingFileInfo fileInfo)
    {
        // The labels line up with the lines built by DescribeFile: processed date, folder, file
        // name, and the current name only when ShouldShowFileName holds.
        return LocalizedStrings.ProcessedDateLabel() + "7" +
               Environment.NewLine +
               LocalizedStrings.FolderLabel() + "7" +
               Environment.NewLine +
               LocalizedStrings.FileNameLabel() + "7" +
               (ShouldShowFileName(fileInfo)
                   // Title: Current
                   ? Environment.NewLine +
                     SharedGlobalStrings.AktuellerName + "7"
                   : string.Empty);
    }

    public string DescribeFile(ProcessingFileInfo fileInfo)
    {
        return //Shows when each file was processed
               fileInfo.ProcessedDate.ToString(AppData.OriginalCulture) + Environment.NewLine +
               //Shows current file name - Path only
               Path.GetDirectoryName(fileInfo.FilePath) + Environment.NewLine +
               // Shows current file name - filename only: Without path
               Path.GetFileName(fileInfo.FilePath) +
               //If file has been moved somewhere else and user wishes to see where it is currently
               (ShouldShowFileName(fileInfo)
                   ? Environment.NewLine +
                     Path.GetFileName(fileInfo.FinalFilePath)
                   : string.Empty);
    }

    public static bool ShouldShowFileName(ProcessingFileInfo fileInfo)
    {
        return PDFShared.Classes._Options.Options.Instance.Log.ShowCurrentFileName && FileIsMoved(fileInfo);
    }

    public static bool FileIsMoved(ProcessingFileInfo fileInfo)
    {
        // Only file names are compared, ordinally and case-sensitively, so C:\in\a.pdf and
        // D:\out\a.pdf count as not moved, while a.pdf and A.pdf count as moved. A null file info
        // or an empty final path gives false.
        return
            !string.IsNullOrEmpty(
                fileInfo?.FinalFilePath) &&
            !Path.GetFileName(fileInfo.FinalFilePath).Equals(
                Path.GetFileName(fileInfo.FilePath),
                StringComparison.Ordinal);
    }

    public string BuildTaskSummary(ProcessingTaskInfo taskInfo, ProcessingFileInfo fileInfo)
    {
        string taskName = string.Empty;
        string taskDescription = string.Empty;
        string taskDetails = string.Empty;

        try
        {
            // Refreshes the shared processing flag as a side effect of building the summary.
            _isProcessing = IPCData.IsProcessing;

            // The current file is the first active file, and only its first task counts as the
            // running one.
            bool isCurrentFile = _activeFiles.FirstOrDefault() == fileInfo &&
                                 fileInfo.TaskInfos.FirstOrDefault() == taskInfo;

            // Falls back to the start time when no end time is set, giving zero elapsed time.
            DateTime endTime =
                taskInfo.EndTime == DateTime.MinValue
                    ? taskInfo.StartTime
                    : taskInfo.EndTime;

            // Heartbeat staleness check
            bool backgroundIsAlive = IPCData.LastHeartbeat != DateTime.MinValue &&
                                     (DateTime.UtcNow - IPCData.LastHeartbeat).TotalSeconds < 120;

            // The background counts as alive when a heartbeat has been recorded and it is less
            // than 120 seconds older than the current UTC time. Both this and the processing flag
            // must hold for the clock to keep running.
            bool isStillProcessing = _isProcessing && backgroundIsAlive;

            DateTime effectiveEnd;
            // An end time wins. Otherwise the current task ticks with the clock while alive, and
            // freezes at the last processing time, never before its start, once stopped. Any other
            // unfinished task shows zero.
            if (taskInfo.EndTime != DateTime.MinValue)
            {
                effectiveEnd = taskInfo.EndTime;
            }
            else if (isCurrentFile && isStillProcessing)
            {
                // Active task, background is alive — ticking
                effectiveEnd = DateTime.UtcNow;
            }
            else if (isCurrentFile)
            {
                // Active task but job stopped or crashed — frozen at last processing heartbeat
                var lastProcessing = IPCData.LastProcessing;
                effectiveEnd = lastProcessing > taskInfo.StartTime
                    ? lastProcessing
                    : taskInfo.StartTime;
            }
            else
            {
                // Completed/failed — frozen at EndTime
                effectiveEnd = endTime;
            }

            var span = effectiveEnd - taskInfo.StartTime;

            // Converts milliseconds to seconds and rounds to one decimal, so a 2,500 ms span gives
            // 2.5, shown with the n format and the seconds label.
            double elapsedMs = span.TotalMilliseconds / 1000;
            elapsedMs = Math.Round(elapsedMs, 1);

            taskName = taskInfo.ProfileName;
            taskDescription = $"({elapsedMs:n} " + LocalizedStrings.SecondsLabel();
            taskDetails = taskInfo.Details;

        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // On an exception the fields set so far are still used, so the text may have empty parts.
        // Each later part is preceded by a blank line and a space.
        return
            $"{taskName}{Environment.NewLine}{Environment.NewLine} {taskDescription}{Environment.NewLine}{Environment.NewLine} " +
            $"{taskDetails}";
    }

    /// <summary>
    /// Refreshes the processing flag, then builds the new list and map in locals, so a failure
    /// partway leaves the previous state in place.
    /// </summary>
    public void Reload()
    {
        try
        {
            //-----------------------------------------
            // Determine the current state
            //-----------------------------------------
            _isProcessing = IPCData.IsProcessing;

            //-----------------------------------------
            // Update all the PDFs that are currently being processed
            //-----------------------------------------
            List<ProcessingFileInfo> activeFiles = GetAllProcessingFileInfos();

            Dictionary<int, (ProcessingTaskInfo TaskInfo, ProcessingFileInfo FileInfo)> activeTaskMap =
                new Dictionary<int, (ProcessingTaskInfo, ProcessingFileInfo)>();

            int currentInstanceIdOffset = 0;

            // Ids run on across files: file A with two tasks and file B with one give 0 for A's
            // header, 1 and 2 for A's tasks, 3 for B's header and 4 for B's task.
            foreach (ProcessingFileInfo fileInfo in activeFiles)
            {
                activeTaskMap.Add(currentInstanceIdOffset++,  (new ProcessingTaskInfo(), fileInfo));

                foreach (ProcessingTaskInfo taskInfo in fileInfo.TaskInfos)
                {
                    activeTaskMap.Add(currentInstanceIdOffset++, (taskInfo, fileInfo));
                }
            }

            _activeFiles = activeFiles ?? new List<ProcessingFileInfo>();
            _activeTaskMap = activeTaskMap ?? new Dictionary<int, (ProcessingTaskInfo TaskInfo, ProcessingFileInfo FileInfo)>();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    #endregion

    #region --[ Private Methods ] ------------------------------------------------------------

    /// <summary>
    /// Never returns null: an empty saved state, a null result or a parse error all give an empty
    /// list, with errors logged.
    /// </summary>
    private List<ProcessingFileInfo> GetAllProcessingFileInfos()
    {
        var list = new List<ProcessingFileInfo>();
        try
        {
            string json = ReadSavedState();

            if (!string.IsNullOrEmpty(json))
            {
                list = JsonConvert.DeserializeObject<List<ProcessingFileInfo>>(json) ?? new List<ProcessingFileInfo>();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            list = new List<ProcessingFileInfo>();
        }

        if (list == null)
        {
            list = new List<ProcessingFileInfo>();
        }

        return list;
    }

    public static string ReadSavedState()
    {
        // Reads from the current user's hive under a key named from the app name and version.
        string registryKeyName = "HKEY_CURRENT_USER\\Software\\" + AppData.AppNamePlusVersion;
        string registryValueKey = "PROCESSING_FILE_INFO";

        string result = string.Empty;

        //-----------------------------------
        // Read all entries from the registry
        //-----------------------------------
        try
        {
            // GetValue gives null when the key or value is missing, which becomes an empty string.
            // A non-string value fails the cast and is logged, also leaving an empty string.
            result = (string) Microsoft.Win32.Registry.GetValue(registryKeyName, registryValueKey, null) ??
                          string.Empty;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        return result;
    }

    #endregion
}
