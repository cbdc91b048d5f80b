/*
 * Decides whether a failed run of a PDF record under one profile can be retried, and if so builds
 * its RetryInfo. TryCreate looks up the profile, lets GetLatestRecord swap the record for a newer
 * retry record of the same file, then reads that record's latest item for the profile. The checks
 * run in a fixed order, and the first that fails picks the returned state. On any state but Ready,
 * retryInfo stays null and pendingTasks empty, though profile may already be set.
 */
using PDFShared.Classes._Service;

namespace PDFShared.Classes._Retry;

public static class PendingTasksRequest
{
    public enum States
    {
        Ready,

        NoFailureInfo,

        ProfileMissing,

        ProfileInactive,

        NoPendingTasks,
    }

    /// <summary>
    /// Items are taken in list order, so the last match counts as the newest; the result is null
    /// when the record, its list or a matching item is missing.
    /// </summary>
    public static ProcessedItem GetLatestItem(PDFInfo pdfInfo, int profileId)
    {
        if (pdfInfo == null)
        {
            return null;
        }

        List<ProcessedItem> processedItems = pdfInfo.ProcessedItems;
        if (processedItems == null)
        {
            return null;
        }

        return processedItems.LastOrDefault((ProcessedItem item) => item.ProfileId == profileId);
    }

    /// <summary>
    /// Follows a file through later retries. Candidates are other records with a Retry item for
    /// this profile, sorted oldest first. One is taken when its retry is newer than the best so far
    /// and its OriginalPath equals, ignoring case, the CurrentPath of the record taken last.
    /// Ascending order lets the chain continue: if B started from A's current path and C from B's,
    /// both newer, the result is C.
    /// </summary>
    public static PDFInfo GetLatestRecord(PDFInfo pdfInfo, int profileId, IEnumerable<PDFInfo> otherRecords)
    {
        if (pdfInfo == null || otherRecords == null)
        {
            return pdfInfo;
        }

        PDFInfo result = pdfInfo;
        // A record with no item for the profile starts at DateTime.MinValue, so any candidate's
        // retry date beats it.
        DateTime dateTime = GetLatestItem(pdfInfo, profileId)?.ProcessedDate ?? DateTime.MinValue;
        List<(PDFInfo Record, ProcessedItem Item)> candidates = otherRecords
            .Where((PDFInfo otherRecord) => otherRecord != null && !(otherRecord.Id == pdfInfo.Id))
            .Select((PDFInfo otherRecord) => (Record: otherRecord, Item: otherRecord.ProcessedItems?.LastOrDefault((ProcessedItem item) => item.ProfileId == profileId && item.ProcessType == ProcessedItem.ItemProcessType.Retry)))
            .Where(candidate => candidate.Item != null)
            .OrderBy(candidate => candidate.Item.ProcessedDate)
            .ToList();
        foreach (var candidate in candidates)
        {
            PDFInfo item2 = candidate.Record;
            ProcessedItem processedItem = candidate.Item;
            if (!(processedItem.ProcessedDate <= dateTime) && string.Equals(item2.OriginalPath.GetFullPath(), result.CurrentPath.GetFullPath(), StringComparison.OrdinalIgnoreCase))
            {
                result = item2;
                dateTime = processedItem.ProcessedDate;
            }
        }

        return result;
    }

    public static States TryCreate(PDFInfo pdfInfo, int profileId, IEnumerable<Profile> profiles, out RetryInfo retryInfo, out Profile profile, out List<TaskSettings> pendingTasks, IEnumerable<PDFInfo> otherRecords = null)
    {
        retryInfo = null;
        pendingTasks = new List<TaskSettings>();
        profile = ((profiles != null) ? profiles.FirstOrDefault((Profile candidate) => candidate.General.Id == profileId) : null);
        pdfInfo = GetLatestRecord(pdfInfo, profileId, otherRecords);
        ProcessedItem latestItem = GetLatestItem(pdfInfo, profileId);
        if (latestItem == null || latestItem.FailureInfo == null || latestItem.GetProcessStatus() != TaskData.TaskProcessStatus.Error)
        {
            return States.NoFailureInfo;
        }

        if (profile == null)
        {
            return States.ProfileMissing;
        }

        if (!profile.General.Active)
        {
            return States.ProfileInactive;
        }

        // A profile without a task list ends as NoPendingTasks.
        List<TaskSettings> list = profile.Tasks?.List ?? new List<TaskSettings>();
        RetryInfo.ErrorInfo errorInfo = latestItem.FailureInfo;
        pendingTasks = list.Where((TaskSettings task) => task != null && task.Active && RetryManager.GetShouldExecuteTask(errorInfo, list, task)).ToList();
        if (pendingTasks.Count == 0)
        {
            return States.NoPendingTasks;
        }

        // The error object is restamped with the chosen record's Id and the current times, so the
        // new RetryInfo's wait counts from now.
        RetryInfo.ErrorInfo obj = Serializer.GetObjectCopy(errorInfo);
        obj.PDFInfoId = pdfInfo.Id;
        obj.TimeStamp = DateTime.UtcNow;
        obj.LocalDateTime = DateTime.Now;
        retryInfo = new RetryInfo
        {
            Profile = profile,
            ProfileId = profile.General.Id,
            ProfileName = profile.General.Name,
            OriginalPath = pdfInfo.OriginalPath.GetFullPath(),
            CurrentPath = pdfInfo.CurrentPath.GetFullPath(),
            InitialError = obj,
            RunNow = true
        };
        return States.Ready;
    }

    public static List<string> GetTaskCaptions(Profile profile, IEnumerable<TaskSettings> tasks)
    {
        List<TaskSettings> itemsOld = profile?.Tasks?.List ?? new List<TaskSettings>();
        // Numbers each task by its 1-based place in the profile's task list; a task not found
        // there gets 0.
        return tasks.Select((TaskSettings task) => "" + (itemsOld.IndexOf(task) + 1) + StringTable.Get(-839593252) + TaskSettings.GetTaskTypeAsString(task.GetTaskType())).ToList();
    }
}
