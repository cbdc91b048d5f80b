/*
 * Tracks which profiles must not be applied any further. A profile joins an error set when one of
 * its tasks reports Error, and a stop-chain set when a task adds no new success but raises the
 * not-overwritten count. On an error, AddProcessStatus also builds a RetryInfo for the failure and
 * stores its error on the processed item once. During a retry run that error is added to the
 * current retry; otherwise it is saved as a new retry if the profile has retries active.
 * GetCanApplyProfile and GetRemainingTasksSkipped read the sets, which the shared Instance keeps
 * until Reset clears them.
 */
using PDFShared.Classes._Retry;
using System;
using System.Collections.Generic;

namespace PDFShared.Classes._Service
{
    public class ProcessFailureManager
    {
        
        public static readonly ProcessFailureManager Instance = new ProcessFailureManager();
        private HashSet<int> errorProfileIds = new HashSet<int>();
        private HashSet<int> stopChainProfileIds = new HashSet<int>();

        public ProcessFailureManager()
        {
        }

        public void AddProcessStatus(ProcessData processData, TaskObjects taskObjects, TaskData taskData)
        {
            // Statuses other than Error leave every set and retry record untouched.
            if (taskData.ProcessStatus != TaskData.TaskProcessStatus.Error)
                return;

            // This is recorded before the retry bookkeeping, so this profile's later tasks are
            // refused by GetCanApplyProfile from now on.
            this.errorProfileIds.Add(taskObjects.Profile.General.Id);
            var retryInfo = new RetryInfo()
            {
                OriginalPath = taskObjects.PDFInfo.OriginalPath.GetFullPath(),
                CurrentPath = taskObjects.PDFInfo.CurrentPath.GetFullPath(),
                Profile = taskObjects.Profile,
                ProfileId = taskObjects.Profile.General.Id,
                ProfileName = taskObjects.Profile.General.Name,
                InitialError = new RetryInfo.ErrorInfo()
                {
                    PDFInfoId = processData.PDFInfo.Id,
                    ProcessScope = processData.ProcessScope,
                    TaskType = taskObjects.Task.GetTaskType(),
                    TaskSettingsId = taskObjects.Task.Id,
                    TaskName = TaskSettings.GetTaskTypeAsString(taskObjects.Task.GetTaskType()),
                    TimeStamp = DateTime.UtcNow,
                    LocalDateTime = DateTime.Now,
                    ErrorMessage = taskData.ErrorMessage,
                    CompletedTaskIds = RetryInfo.GetCompletedTaskIds(taskObjects.Profile.Tasks?.List, taskObjects.Task.Id)
                }
            };

            var item = processData.GetExistingOrNewProcessedItem(taskObjects.Profile);
            // Only the item's first failure is stored; later errors for the same item leave
            // FailureInfo as it is.
            if (item.FailureInfo == null)
                item.FailureInfo = Serializer.GetObjectCopy(retryInfo.InitialError);

            if (processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
            {
                // In a retry run the error joins the retry already under way instead of creating a
                // new retry record.
                processData.RetryManager.AddErrorInfoToCurrentRetryInfo(retryInfo.InitialError);
                return;
            }

            // A new retry is saved only when the profile has retries enabled; without a
            // RetryManager on processData, a new one is made just for this save.
            if (taskObjects.Profile.General.RetrySettings.Active)
                (processData.RetryManager ?? new RetryManager()).SaveNewRetryInfo(retryInfo);
        }

        public bool GetCanApplyProfile(Profile profile)
        {
            return !this.errorProfileIds.Contains(profile.General.Id) && !this.stopChainProfileIds.Contains(profile.General.Id);
        }

        /// <summary>
        /// Compare counts taken before and after a task. Example: successes 3 before and 3 after,
        /// not-overwritten 1 before and 2 after, so the profile is stopped. If successes had risen
        /// to 4, nothing would change.
        /// </summary>
        public void EvaluateChainAfterTask(ProcessData processData, Profile profile, int successCountBefore, int notOverwrittenCountBefore)
        {
            // A null profile or General, or a profile set to continue after not-overwritten
            // outputs, never stops the chain.
            if (profile?.General == null || profile.General.ContinueTasksAfterNotOverwritten)
                return;

            var currentSuccessCount = processData.GetSuccessfulProcessingsCount();
            if (currentSuccessCount != successCountBefore)
                return;

            var currentNotOverwrittenCount = processData.GetNotOverwrittenCount();
            if (currentNotOverwrittenCount <= notOverwrittenCountBefore)
                return;

            this.stopChainProfileIds.Add(profile.General.Id);
        }

        public bool GetRemainingTasksSkipped(Profile profile)
        {
            return this.stopChainProfileIds.Contains(profile.General.Id);
        }

        public void Reset()
        {
            this.errorProfileIds.Clear();
            this.stopChainProfileIds.Clear();
        }
    }
}
