/*
 * Reads a JSON list of processed-file records from a per-user registry value, flattens it into a
 * map of sequential indexes to (task, file) pairs, and turns those entries into display text. The
 * single static instance is built when the type is first used, and its constructor calls Reload.
 * Callers look up an index with TryGetEntry and pass the results to FormatFileInfo or
 * GetDetailsText. Most methods catch exceptions, log them and return default values instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._ProcessingDetails;
using static PDFShared.Classes.AppData;

/// <summary>
/// ProcessingHistory stores cached information obtained from registry and 
/// facilitates conversion to visible text for display in the UI.
/// </summary>
public sealed class ProcessingHistory
{
    /// <summary>
    /// Snapshot of IPCData.IsProcessing, refreshed by Reload and by each GetDetailsText call.
    /// </summary>
    bool CachedProcessingValue;
    /// <summary>
    /// Keys run from 0 with no gaps. Each file gets one header entry holding an empty
    /// ProcessingTaskInfo, followed by one entry per task. For example, file A with tasks t1 and t2
    /// and file B with task t3 give 0:(empty,A), 1:(t1,A), 2:(t2,A), 3:(empty,B), 4:(t3,B).
    /// </summary>
    Dictionary<int, (ProcessingTaskInfo ProcessingTaskInfo, ProcessingFileInfo ProcessingFileInfo)> IndexToTaskAndFileMap = new Dictionary<int, (ProcessingTaskInfo, ProcessingFileInfo)>();
    List<ProcessingFileInfo> ProcessingFileInfos = new List<ProcessingFileInfo>();

    /// <summary>
    /// Constructor to Populate cached details of State and Task information
    /// </summary>
    ProcessingHistory()
    {
        // Runs from the static field initializer. A throw here is logged, so the instance still
        // exists, with empty collections.
        try { Reload(); }
        catch (Exception e) { ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty)); }
    }

    /// <summary>
    /// Singleton
    /// </summary>
    public static readonly ProcessingHistory Current = new ProcessingHistory();

    /// <summary>
    /// GetCounts
    /// </summary>
    public void GetCounts(out int totalFileCount, out int totalFilesProcessed, out int tasksProcessed) 
    {
        totalFileCount = 0;
        totalFilesProcessed = 0;
        tasksProcessed = 0;

        try
        {
            totalFileCount = ProcessingFileInfos.Count;
            // Compares only the date part with today's local date, so the time of day is ignored.
            totalFilesProcessed = ProcessingFileInfos.Count(x => x.ProcessedDate.Date == DateTime.Today.Date);
            // Counts map entries, which include one header per file. The example above gives 5,
            // not 3.
            tasksProcessed = IndexToTaskAndFileMap.Count;
        }
        catch (Exception e) { ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty)); }
    }

    /// <summary>
    /// TryGetEntry
    /// </summary>
    public bool TryGetEntry(int taskIndex, out ProcessingTaskInfo processingTaskInfo, out ProcessingFileInfo processingFileInfo)
    {
        processingTaskInfo = null;
        processingFileInfo = null;

        try
        {
            // For an unknown index, both outputs stay null and the method returns false.
            if (IndexToTaskAndFileMap.ContainsKey(taskIndex))
            {
                (ProcessingTaskInfo taskDetails, ProcessingFileInfo fileDetails) = IndexToTaskAndFileMap[taskIndex];

                processingTaskInfo = taskDetails;
                processingFileInfo = fileDetails;
            }
        }
        catch (Exception e) { ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty)); }

        // Returns true only when both parts of the stored pair are non-null.
        return (processingTaskInfo != null && processingFileInfo != null);
    }

    //###############################################################################
    // Conversion of cached data to display recent history in UI
    //###############################################################################

    /// <summary>
    /// GetSummaryText
    /// </summary>
    public static string GetSummaryText()
    {
        // Static and independent of the cached data.
        return ResourceStrings.NextFileLookup() + " " + Environment.NewLine + ResourceStrings.NextFolderLookup() + " " + Environment.NewLine + ResourceStrings.NextEdit() + " ";
    }

    /// <summary>
    /// FormatFileInfo
    /// </summary>
    public string FormatFileInfo(ProcessingFileInfo processingFileInfo)
    {
        // Produces three lines: the processed date in OriginalCulture, then the directory, then
        // the file name. Placeholder {1} is reused for both line breaks.
        return string.Format("{0}{1}{2}{1}{3}", processingFileInfo.ProcessedDate.ToString(OriginalCulture), Environment.NewLine, Path.GetDirectoryName(processingFileInfo.FilePath), Path.GetFileName(processingFileInfo.FilePath));
    }

    /// <summary>
    /// GetDetailsText
    /// </summary>
    public string GetDetailsText(ProcessingTaskInfo processingTaskInfo, ProcessingFileInfo processingFileInfo)
    {
        string profileName = string.Empty;
        string duration = string.Empty;
        string details = string.Empty;

        try
        {
            CachedProcessingValue = IPCData.IsProcessing;

            bool fileIsBeingProcessed = false;
            // Uses reference equality: the file must be first in the list and the task must be
            // first in its TaskInfos. A header entry's fresh ProcessingTaskInfo never matches.
            if (ProcessingFileInfos.FirstOrDefault() == processingFileInfo && processingFileInfo.TaskInfos.FirstOrDefault() == processingTaskInfo)
                fileIsBeingProcessed = true;

            // An unset EndTime (MinValue) falls back to StartTime, so a finished-but-unrecorded
            // task shows 0 seconds.
            DateTime endTime = (processingTaskInfo.EndTime == DateTime.MinValue) ? processingTaskInfo.StartTime : processingTaskInfo.EndTime;
            // Only the running first task is measured up to DateTime.UtcNow. For example, a start
            // of 10:00:00.000 and an end of 10:00:12.345 give 12.345, which rounds to 12.3.
            double totalSeconds = (((CachedProcessingValue & fileIsBeingProcessed) && processingTaskInfo.EndTime == DateTime.MinValue ? 
                DateTime.UtcNow : endTime) - processingTaskInfo.StartTime).TotalMilliseconds / 1000;
            totalSeconds = Math.Round(totalSeconds, 1);

            profileName = processingTaskInfo.ProfileName;
            duration = "Duration: " + totalSeconds + " sec: " + ResourceStrings.OCRUsed();
            details = processingTaskInfo.Details;
        }
        catch (Exception e) { ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty)); }

        // If an exception occurs, whichever parts were already set are still joined with CRLF.
        return profileName + "\r\n" + duration + "\r\n" + details;
    }

    //###############################################################################
    // Internats
    //###############################################################################

    /// <summary>
    /// Reload
    /// </summary>
    public void Reload()
    {
        try
        { 
            CachedProcessingValue = IPCData.IsProcessing;
            List<ProcessingFileInfo> processingFileInfos = GetProcessingDetailsFromRegistry();
            Dictionary<int, (ProcessingTaskInfo ProcessingTaskInfo, ProcessingFileInfo ProcessingFileInfo)> indexToTaskAndFileMap = new Dictionary<int, (ProcessingTaskInfo, ProcessingFileInfo)>();

            int taskSequenceNumber = 0;
            foreach (ProcessingFileInfo processingFileInfo in processingFileInfos)
            {
                // File header entry; it takes its index before the file's tasks take theirs.
                indexToTaskAndFileMap.Add(taskSequenceNumber++, (new ProcessingTaskInfo(), processingFileInfo));
                foreach (ProcessingTaskInfo taskDetails in processingFileInfo.TaskInfos)
                    indexToTaskAndFileMap.Add(taskSequenceNumber++, (taskDetails, processingFileInfo));
            }

            // Replace with non null lists
            ProcessingFileInfos = processingFileInfos ?? new List<ProcessingFileInfo>();
            // Both fields are replaced only after the whole map is built, so a failure partway
            // through keeps the previous cache. The ?? fallbacks never apply, because neither
            // value can be null here.
            IndexToTaskAndFileMap = indexToTaskAndFileMap ?? new Dictionary<int, (ProcessingTaskInfo, ProcessingFileInfo)>();
        }
        catch (Exception e) { ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty)); }
    }

    /// <summary>
    /// GetProcessingDetailsFromRegistry
    /// </summary>
    List<ProcessingFileInfo> GetProcessingDetailsFromRegistry()
    {
        List<ProcessingFileInfo> processingFileDetails = new List<ProcessingFileInfo>();

        try
        { 
            string rawProcessingFileInfos = ReadStoredJson();
            if (!string.IsNullOrEmpty(rawProcessingFileInfos))
            { 
                // DeserializeObject returns null for the JSON text null, so an empty list is used
                // instead.
                processingFileDetails = JsonConvert.DeserializeObject<List<ProcessingFileInfo>>(rawProcessingFileInfos) ?? new List<ProcessingFileInfo>();
            }
        }
        catch(Exception e) 
        { 
            ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            processingFileDetails = new List<ProcessingFileInfo>();
        }

        if (processingFileDetails == null)
            processingFileDetails = new List<ProcessingFileInfo>();

        return processingFileDetails;
    }

    /// <summary>
    /// ReadStoredJson
    /// </summary>
    public static string ReadStoredJson()
    {
        // The path starts with the current-user hive; Registry.GetValue expects a full key name
        // starting with a root key.
        string productKey = @"HKEY_CURRENT_USER\SOFTWARE\" + AppNamePlusVersion;
        string keyName = @"ProcessingDetails";
        string value = string.Empty;

        // GetValue returns null when the key or value is missing. A value that is not a string
        // makes the cast throw, which is logged, and the method returns an empty string.
        try { value = (string)Registry.GetValue(productKey, keyName, null) ?? string.Empty; }
        catch (Exception e) 
        {  
            ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty)); 
        }

        return value;
    }
}
