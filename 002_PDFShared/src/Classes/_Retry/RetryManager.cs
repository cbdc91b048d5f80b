using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static PDFShared.Classes.Serializer;

namespace PDFShared.Classes._Retry
{
    /// <summary>
    /// Responsible for managing the retry process.
    /// </summary>
    public class RetryManager
    {
        #region Fields
        /// <summary>
        /// Represents the RetryInfo of the current retry.
        /// </summary>
        private RetryInfo currentRetryInfo;

        /// <summary>
        /// Represents the RetryInfo file path of the current retry.
        /// </summary>
        private string currentRetryInfoFilePath;

        /// <summary>
        /// Lists all profiles
        /// </summary>
        private List<Profile> profileList;

        /// <summary>
        /// Avoids reading the same retry JSON file repeatedly during a single cleanup pass.
        /// </summary>
        private readonly RetryInfoFileCache retryInfoFileCache;
        private readonly string retryInfoDirectoryOverride;
        private readonly Func<ICollection<int>> loadCurrentProfileIds;
        private readonly HashSet<string> clearedMissingSourceKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        #endregion

        #region Constructors
        /// <summary>
        /// Standard Constructor.
        /// </summary>
        public RetryManager()
        {
            profileList = Profiles.Load().List;
            retryInfoFileCache = new RetryInfoFileCache();
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="profiles">The profiles that are currently used.</param>
        public RetryManager(List<Profile> profiles)
        {
            profileList = profiles;
            retryInfoFileCache = new RetryInfoFileCache();
        }

        public RetryManager(List<Profile> profiles, RetryInfoFileCache fileCache)
        {
            profileList = profiles;
            // A null cache falls back to a private one, so retryInfoFileCache is never null.
            retryInfoFileCache = fileCache ?? new RetryInfoFileCache();
        }

        public RetryManager(List<Profile> profiles,
                            RetryInfoFileCache fileCache,
                            string retryInfoDirectory,
                            Func<ICollection<int>> loadCurrentProfileIds)
            : this(profiles, fileCache)
        {
            retryInfoDirectoryOverride = retryInfoDirectory;
            this.loadCurrentProfileIds = loadCurrentProfileIds;
        }

        private string GetRetryInfoDirectory()
        {
            // A non-null directory override always takes precedence over the application data
            // folder.
            return retryInfoDirectoryOverride ?? AppData.GetRetryInfoDirectory();
        }

        /// <summary>
        /// Returns true when there is at least one eligible retry info in the retry folder.
        /// </summary>
        public bool GetHasCurrentRetryInfos()
        {
            // The check goes through EnumerateRetryInfos, so it also triggers the orphan cleanup
            // and counts only active profiles with due retries.
            return EnumerateRetryInfos().ToList().Any();
        }

        public void ScheduleMissingSourceCheck()
        {
            if (!TryEnumerateRetryInfosForCleanup(out List<(string filePath, RetryInfo retryInfo)> list, out string error))
                return;

            RetrySourceCheck.ScheduleIfDue(list
                .Select(x => (x.filePath, x.retryInfo.CurrentPath))
                .ToList());
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns all RetryInfos that are available for a retry or a run now.
        /// Files that are excluded are kept on disk, but they are not returned here.
        /// </summary>
        public List<RetryInfo> GetActiveRetryInfos()
        {
            // A failed scan is reported as an empty list, the same as an empty folder.
            if (!TryEnumerateRetryInfosForCleanup(out List<(string filePath, RetryInfo retryInfo)> list, out string error))
                return new List<RetryInfo>();

            // Expired files are deleted and also taken out of the list before it is returned.
            RemoveExpiredRetryFiles(list);

            return list
                .Select(x => x.retryInfo)
                .ToList();
        }

        /// <summary>
        /// Returns the number of retry files assigned to the given profile.
        /// </summary>
        public int GetRetryInfoCountForProfile(int profileId)
        {
            // The count includes excluded retries and retries whose profile no longer exists.
            return LoadRetryInfosFromDisk().Count(x => x.retryInfo.ProfileId == profileId);
        }

        public int GetRetryInfoCountForProfiles(ICollection<int> profileIds)
        {
            return LoadRetryInfosFromDisk().Count(x => profileIds.Contains(x.retryInfo.ProfileId));
        }

        public int ClearForProfile(int profileId)
        {
            int deletedCount = 0;

            foreach ((string filePath, RetryInfo retryInfo) in LoadRetryInfosFromDisk())
            {
                // Only deletions that succeed are counted.
                if (retryInfo.ProfileId == profileId && FileHelper.TryDeleteFile(filePath))
                    deletedCount++;
            }

            return deletedCount;
        }

        /// <summary>
        /// This reads straight from disk and bypasses the cache. It does not set Profile and does
        /// not filter out excluded or orphaned files. Files that fail to load are skipped, and an
        /// exception ends the scan with the entries gathered so far.
        /// </summary>
        private List<(string filePath, RetryInfo retryInfo)> LoadRetryInfosFromDisk()
        {
            var list = new List<(string filePath, RetryInfo retryInfo)>();

            if (!Directory.Exists(GetRetryInfoDirectory()))
                return list;

            try
            {
                foreach (string file in Directory.GetFiles(GetRetryInfoDirectory(), "*.json"))
                {
                    if (new Serializer(file).Load(out RetryInfo retryInfo))
                        list.Add((file, retryInfo));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return list;
        }

        /// <summary>
        /// Returns all retry info entries for the given source file path.
        /// Reads from the cache when available and populates it on demand.
        /// </summary>
        public List<(string filePath, RetryInfo retryInfo)> GetRetryInfosForFile(string filePath)
        {
            var result = new List<(string filePath, RetryInfo retryInfo)>();

            // A null or empty path never matches any retry.
            if (string.IsNullOrEmpty(filePath))
                return result;

            try
            {
                foreach ((string retryPath, RetryInfo retryInfo) in retryInfoFileCache.GetRetryInfos(GetRetryInfoDirectory()))
                {
                    // Paths are compared ignoring case, using the current culture's rules.
                    if (filePath.Equals(retryInfo.CurrentPath, StringComparison.CurrentCultureIgnoreCase))
                        result.Add((retryPath, retryInfo));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return result;
        }

        /// <summary>
        /// Returns true when at least one retry info exists for the given source file path.
        /// </summary>
        public bool GetHasPendingRetryForFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;

            try
            {
                foreach ((string retryPath, RetryInfo retryInfo) in retryInfoFileCache.GetRetryInfos(GetRetryInfoDirectory()))
                {
                    // A match counts only if its profile still exists and it is either "Run now"
                    // or not excluded.
                    if (filePath.Equals(retryInfo.CurrentPath, StringComparison.CurrentCultureIgnoreCase) &&
                        TrySetProfile(retryInfo) &&
                        (retryInfo.RunNow || !retryInfo.Profile.General.RetrySettings.GetShouldBeExcluded(retryInfo)))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return false;
        }

        /// <summary>
        /// Enumerates all retry infos of active profiles that should be executed now,
        /// either because "Run now" is set or because their waiting time is over.
        /// </summary>
        public IEnumerable<(string filePath, RetryInfo retryInfo)> EnumerateRetryInfos()
        {
            // As an iterator, this method does its reading and cleanup only when the caller starts
            // enumerating.
            if (!TryEnumerateRetryInfosForCleanup(out List<(string filePath, RetryInfo retryInfo)> list, out string error))
                yield break;

            // Profile is non-null here, because TryEnumerateRetryInfosForCleanup only returns
            // entries whose profile was resolved.
            list = list
                .Where(x => x.retryInfo.Profile.General.Active &&
                            (x.retryInfo.RunNow || x.retryInfo.GetWaitingTimeIsOver(x.retryInfo.Profile.General.RetrySettings)))
                .ToList();

            if (!list.Any())
                yield break;

            foreach ((string filePath, RetryInfo retryInfo) in list)
                yield return (filePath, retryInfo);
        }

        /// <summary>
        /// Set the current retry info.
        /// </summary>
        /// <param name="retryInfoFilePath">The path to the RetryInfo file.</param>
        /// <param name="retryInfo">The RetryInfo that should be used.</param>
        public void SetCurrentRetryInfo(string retryInfoFilePath, RetryInfo retryInfo)
        {
            // This must be called before any of the current-retry methods, because they
            // dereference currentRetryInfo and its Profile without a null check.
            currentRetryInfo = retryInfo;
            currentRetryInfoFilePath = retryInfoFilePath;
        }

        /// <summary>
        /// States if the given task is to be executed in this retry.
        /// </summary>
        /// <param name="taskSettingsList">The taskSettings list with all tasks that should be executed.</param>
        /// <param name="taskSettings">The task which may be executed now.</param>
        /// <param name="processScope">The current process scope.</param>
        /// <returns>True if it should be executed, false if not.</returns>
        public bool GetShouldExecuteTask(List<TaskSettings> taskSettingsList, TaskSettings taskSettings, PDFShared.Classes._Service.ProcessData.ProcessScopes processScope)
        {
            // The decision is based on the most recent error of the current retry.
            RetryInfo.ErrorInfo lastErrorInfo = currentRetryInfo.GetLastErrorInfo();

            if (lastErrorInfo.ProcessScope == PDFShared.Classes._Service.ProcessData.ProcessScopes.Secondary &&
                processScope != PDFShared.Classes._Service.ProcessData.ProcessScopes.Secondary)
                return false;

            return GetShouldExecuteTask(lastErrorInfo, taskSettingsList, taskSettings);
        }

        public static bool GetShouldExecuteTask(RetryInfo.ErrorInfo errorInfo, List<TaskSettings> taskSettingsList, TaskSettings taskSettings)
        {
            bool isInScope = false;

            switch (errorInfo.ProcessScope)
            {
                case PDFShared.Classes._Service.ProcessData.ProcessScopes.PrimarySubgroup:
                case PDFShared.Classes._Service.ProcessData.ProcessScopes.Primary:
                case PDFShared.Classes._Service.ProcessData.ProcessScopes.PrimaryIndividually:
                    isInScope = true;
                    break;
                case PDFShared.Classes._Service.ProcessData.ProcessScopes.Secondary:
                    isInScope = errorInfo.ProcessScope == PDFShared.Classes._Service.ProcessData.ProcessScopes.Secondary;
                    break;
            }

            //Use CompletedTaskIds if available to avoid massive indexOf checks.
            if (errorInfo.CompletedTaskIds != null)
                return isInScope && !errorInfo.CompletedTaskIds.Contains(taskSettings.Id);
           
            // This fallback applies only when no completed-task ids were recorded.
            int currentSettingsIndex = taskSettingsList.FindIndex(x => x.Id == taskSettings.Id);

            int lastExecutedSettingsIndex = taskSettingsList.FindIndex(x => x.Id == errorInfo.TaskSettingsId);

            // The task runs when it sits at or after the task that failed last. If the failed task
            // id is not in the list, the last index is -1 and every in-scope task runs. A current
            // task missing from the list gets index -1 and runs only if the failed task is also
            // missing.
            return isInScope && !(currentSettingsIndex < lastExecutedSettingsIndex);
        }

        /// <summary>
        /// Will add the new error info of the current retry to the given retry file.
        /// </summary>
        /// <param name="errorInfo">The new error info of the failed retry.</param>
        public void AddErrorInfoToCurrentRetryInfo(RetryInfo.ErrorInfo errorInfo)
        {
            // "Run now" with retries disabled is a single manual attempt. The file is deleted
            // instead of recording another error, so no further retry is scheduled.
            if (currentRetryInfo.RunNow && !currentRetryInfo.Profile.General.RetrySettings.Active)
            {
                FileHelper.TryDeleteFile(currentRetryInfoFilePath);
                return;
            }

            RetryInfo retryInfo = GetObjectCopy(currentRetryInfo);
            // Profile is assigned from the current info after the copy, so the written object
            // refers to the same profile instance.
            retryInfo.Profile = currentRetryInfo.Profile;
            retryInfo.RetryErrors.Add(errorInfo);
            // Clearing RunNow makes the next pass treat this file as a normal retry governed by
            // its waiting time.
            retryInfo.RunNow = false;

            try
            {
                string json = GetAsJSON(retryInfo);
                // The same path is overwritten, so the file keeps its name across failed retries.
                WriteRetryInfoFileAtomically(currentRetryInfoFilePath, json);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // The notification includes the retry file path, profile name and failed task, so
                // the affected file can be found.
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimAktualisierenDerWiederholungsdatei + Environment.NewLine + currentRetryInfoFilePath + Environment.NewLine + SharedGlobalStrings.Profil +Environment.NewLine + retryInfo.ProfileName + Environment.NewLine + SharedGlobalStrings.FehlgeschlageneAufgabe + Environment.NewLine + retryInfo.InitialError.TaskName + Environment.NewLine + Environment.NewLine + (ex.InnerException ?? ex).Message, out bool sent);
                EmailHelper.PauseAfterSendingEmail(false, sent);
            }
        }

        /// <summary>
        /// The current retry run was successfull.
        /// This method will remove the file if existing.
        /// </summary>
        public void RemoveCurrentRetryInfoAfterSuccess()
        {
            FileHelper.TryDeleteFile(currentRetryInfoFilePath);
        }

        /// <summary>
        /// States if the current retry is the last try.
        /// Is also true if it was the last try.
        /// </summary>
        /// <returns>True if it was, false if not.</returns>
        public bool GetIsLastTryOfCurrentRetryInfo()
        {
            // The same manual "Run now" case with retries disabled is never reported as the last
            // try.
            if (currentRetryInfo.RunNow && !currentRetryInfo.Profile.General.RetrySettings.Active)
                return false;

            // A result of <= 1 covers both the final remaining try and the case where no tries
            // remain.
            return currentRetryInfo.Profile.General.RetrySettings.GetRemainingTries(currentRetryInfo) <= 1;
        }

        /// <summary>
        /// Will save the given RetryInfo as a file in the retry folder.
        /// </summary>
        /// <param name="retryInfo">The new failed retry object.</param>
        public void SaveNewRetryInfo(RetryInfo retryInfo)
        {
            // This starts as empty so the error report in the catch has a value even if the
            // failure happens before the path is built.
            var retryInfoFile = string.Empty;

            try
            {
                // Earlier files for the same source path and profile are removed first, so each
                // pair keeps only its newest retry file. The path comparison here is
                // case-sensitive, unlike the case-insensitive lookup in GetRetryInfosForFile.
                RemoveExistingRetryInfosForSource(retryInfo);

                Directory.CreateDirectory(GetRetryInfoDirectory());

                retryInfoFile = Path.Combine(GetRetryInfoDirectory(), GetRetryInfoFileName(retryInfo));

                // The name comes from the initial error's time, down to ten-thousandths of a
                // second, plus the profile name. For example, 14:05:09.1234 gives
                // "14-05-09-1234_<profile>.json". Two failures in the same tick for one profile
                // would collide, so a numbered name is used instead.
                if (File.Exists(retryInfoFile))
                {
                    retryInfoFile = FileHelper.GetFilenameWithNumber(retryInfoFile);
                }

                string json = GetAsJSON(retryInfo);
                WriteRetryInfoFileAtomically(retryInfoFile, json);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimAnlegenDerWiederholungsdatei + Environment.NewLine + retryInfoFile + Environment.NewLine + SharedGlobalStrings.Profil +Environment.NewLine + retryInfo.ProfileName + Environment.NewLine + SharedGlobalStrings.FehlgeschlageneAufgabe + Environment.NewLine + retryInfo.InitialError.TaskName + Environment.NewLine + Environment.NewLine + (ex.InnerException ?? ex).Message, out bool sent);
                EmailHelper.PauseAfterSendingEmail(false, sent);
            }
        }

        /// <summary>
        /// Removes existing retry infos that share the source file path and profile of the given RetryInfo.
        /// </summary>
        private void RemoveExistingRetryInfosForSource(RetryInfo retryInfo)
        {
            if (!TryEnumerateRetryInfosForCleanup(out List<(string filePath, RetryInfo retryInfo)> list, out string error))
                return;

            foreach ((string filePath, RetryInfo existingRetryInfo) in list
                .Where(x => x.retryInfo.CurrentPath == retryInfo.CurrentPath && x.retryInfo.ProfileId == retryInfo.ProfileId)
                .ToList())
            {
                FileHelper.TryDeleteFile(filePath);
            }
        }


        /// <summary>
        /// Remove retry files whose retry date has passed while they were not eligible for execution.
        /// </summary>
        private void RemoveExpiredRetryFiles(List<(string filePath, RetryInfo retryInfo)> retryInfoFiles)
        {
            // The loop runs backwards so that RemoveAt does not shift entries that have not yet
            // been visited.
            for (int i = retryInfoFiles.Count - 1; i >= 0; i--)
            {
                (string filePath, RetryInfo retryInfo) = retryInfoFiles[i];

                if (retryInfo.Profile.General.RetrySettings.GetShouldBeRemoved(retryInfo))
                {
                    FileHelper.TryDeleteFile(filePath);
                    retryInfoFiles.RemoveAt(i);
                }
            }

            // Scheduling comes after removal, so files deleted as expired are not passed to the
            // source check.
            RetrySourceCheck.ScheduleIfDue(retryInfoFiles
                .Select(x => (x.filePath, x.retryInfo.CurrentPath))
                .ToList());
        }

        private bool TryEnumerateRetryInfosForCleanup(out List<(string filePath, RetryInfo retryInfo)> retryInfoFiles, out string error)
        {
            error = string.Empty;
            retryInfoFiles = new List<(string filePath, RetryInfo retryInfo)>();

            try
            {
                var allRetryInfos = new List<(string filePath, RetryInfo retryInfo)>();

                foreach ((string retryFile, RetryInfo retryInfo) in retryInfoFileCache.GetRetryInfos(GetRetryInfoDirectory()))
                {
                    // A retry whose profile is missing from profileList becomes an orphan
                    // candidate. RemoveOrphanedRetryInfos then checks it against a fresh profile
                    // load.
                    if (TrySetProfile(retryInfo))
                    {
                        // Excluded retries stay on disk but are left out of the result, unless
                        // "Run now" overrides the exclusion.
                        if (!retryInfo.RunNow && retryInfo.Profile.General.RetrySettings.GetShouldBeExcluded(retryInfo))
                            continue;

                        retryInfoFiles.Add((retryFile, retryInfo));
                        continue;
                    }

                    allRetryInfos.Add((retryFile, retryInfo));
                }

                // The orphan check runs only when candidates exist, so a pass with no candidates
                // causes no profile reload.
                if (allRetryInfos.Count > 0)
                    RemoveOrphanedRetryInfos(allRetryInfos);

                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // The inner exception's message is preferred, because it usually names the
                // underlying I/O or parse problem.
                error = (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        /// <summary>
        /// Trys to set the profile for the given RetryInfo.
        /// </summary>
        /// <param name="retryInfo">The current RetryInfo.</param>
        /// <returns>True if the profile could be set, false if not.</returns>
        private bool TrySetProfile(RetryInfo retryInfo)
        {
            // Profile is overwritten on every call and becomes null when no profile with that id
            // exists.
            retryInfo.Profile = profileList.FirstOrDefault(x => x.General.Id == retryInfo.ProfileId);
            return retryInfo.Profile != null;
        }

        /// <summary>
        /// Removes retry infos whose profile no longer exists, writing a health log entry for each one removed.
        /// </summary>
        private void RemoveOrphanedRetryInfos(List<(string filePath, RetryInfo retryInfo)> orphanCandidates)
        {
            ICollection<int> currentProfileIds = null;

            foreach ((string filePath, RetryInfo retryInfo) in orphanCandidates)
            {
                // Each orphan candidate path is examined at most once for the lifetime of this
                // manager. A path that was skipped, or whose delete failed, is not tried again on
                // later passes.
                if (!clearedMissingSourceKeys.Add(filePath))
                    continue;

                // Profile ids are loaded lazily, at most once per call, and only if at least one
                // path has not been seen before.
                currentProfileIds ??= LoadCurrentProfileIds();

                // The freshly loaded profile list decides whether these retries are truly orphaned.
                if (currentProfileIds == null || currentProfileIds.Contains(retryInfo.ProfileId))
                    continue;

                // Deletion happens only when the fresh id list loaded without error and does not
                // contain the retry's profile id.
                if (FileHelper.TryDeleteFile(filePath))
                {
                    HealthLogger.Info("Retry-Datei entfernt (Batch-Datei fehlt): Profil=" + retryInfo.ProfileName + " ProfilId=" + retryInfo.ProfileId.ToString() + " Datei=" + Path.GetFileName(retryInfo.CurrentPath ?? string.Empty));
                }
            }
        }

        private ICollection<int> LoadCurrentProfileIds()
        {
            // Use a fresh load from disk instead of the profileList passed to RetryManager.
            try
            {
                // When an injected loader is present, it replaces Profiles.Load.
                if (loadCurrentProfileIds != null)
                    return loadCurrentProfileIds();

                return new HashSet<int>(Profiles.Load().List.Select(x => x.General.Id));
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // Returning null makes RemoveOrphanedRetryInfos keep every candidate, so a failed
                // load never deletes files.
                return null;
            }
        }

        internal static void WriteRetryInfoFileAtomically(string filePath, string json)
        {
            FileHelper.WriteAllTextAtomically(filePath, json);
        }

        private string GetRetryInfoFileName(RetryInfo retryInfo)
        {
            return retryInfo.InitialError.TimeStamp.ToString("HH-mm-ss-ffff") + "_" + FileHelper.GetNameWithoutInvalidCharacters(retryInfo.ProfileName) + ".json";
        }
        #endregion
    }
}
