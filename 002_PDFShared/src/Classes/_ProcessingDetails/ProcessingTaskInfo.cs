/*
 * Keeps a process-wide list of per-file processing records and stores it as one JSON string value
 * under the current user's application registry key. The single Instance loads the list when it is
 * built. Each mutator finds a record by file path plus processed date, changes it and writes the
 * whole list back through Save. Save drops records older than three days and keeps at most 1000.
 * Exceptions are caught and logged to ErrorLog rather than passed to callers. ProcessingTaskInfo
 * is a plain settable holder for one task's profile, type, status, times and messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes._ProcessingDetails
{
    public class ProcessingFileInfos
    {
        List<ProcessingFileInfo> _fileInfos = new List<ProcessingFileInfo>();
        /// <summary>
        /// Registry.GetValue and SetValue take a full key path that starts with the root hive name,
        /// which is why CurrentUser.Name is prefixed here.
        /// </summary>
        private string _key = Microsoft.Win32.Registry.CurrentUser.Name + $@"\SOFTWARE\{AppData.AppNamePlusVersion}";

        /// <summary>
        /// Field initializers, including _key, run before this body, so Load already has its
        /// registry path. Because the constructor is private, Instance is the only object.
        /// </summary>
        ProcessingFileInfos()
        {
            try
            {
                Load();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                FileInfos = new();
            }
        }

        public static readonly ProcessingFileInfos Instance = new ProcessingFileInfos();
        public List<ProcessingFileInfo> FileInfos { get => _fileInfos; set => _fileInfos = value; }

        public void AddStartingTaskInfo(string fileName, Profile profile, TaskData taskData, DateTime processedDate)
        {
            // The list is null only if a caller set FileInfos to null through its public setter.
            if (FileInfos == null) FileInfos = new List<ProcessingFileInfo>();

            try
            {
                // A record is identified by the pair of path and processed date, so the same file
                // processed at two different times gives two separate records.
                var f = FileInfos.FirstOrDefault(x => x.FilePath == fileName && x.ProcessedDate == processedDate);

                if (f != null)
                {
                    f.AddStartingTaskInfo(profile, taskData);
                }
                else
                {
                    f = new ProcessingFileInfo()
                    {
                        FilePath = fileName,
                        ProcessedDate = processedDate
                    };

                    f.AddStartingTaskInfo(profile, taskData);
                    // New records go to index 0, so the earliest-inserted records sit at the end,
                    // where Save trims first.
                    FileInfos.Insert(0, f);
                }

                Save();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        public void AddFinishedTaskInfo(string fileName, Profile profile, TaskData taskData, ProcessedItem processedItem)
        {
            if (FileInfos == null) FileInfos = new List<ProcessingFileInfo>();

            try
            {
                // If no record matches, nothing is created or saved, so a finish without an
                // earlier start is silently dropped.
                var f = FileInfos.FirstOrDefault(x => x.FilePath == fileName && x.ProcessedDate == processedItem.ProcessedDate);

                if (f != null)
                {
                    f.AddFinishedTaskInfo(profile, taskData, processedItem);
                    Save();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        public void SetFinalFilePath(string fileName, DateTime processedDate, string finalFilePath)
        {
            if (FileInfos == null) return;

            try
            {
                var f = FileInfos.FirstOrDefault(x => x.FilePath == fileName && x.ProcessedDate == processedDate);

                // The equality check skips a registry write when the stored path already matches.
                if (f != null && f.FinalFilePath != finalFilePath)
                {
                    f.FinalFilePath = finalFilePath;
                    Save();
                }

            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        public void CloseAllOpenTasks(string reason, bool reloadFirst)
        {
            try
            {
                // Reloading first picks up whatever was last written to the registry, so open
                // tasks in that stored state are closed, not just those in the in-memory copy.
                if (reloadFirst) { Load(); }
                if (FileInfos == null) return;

                var changesMade = false;

                // Every record is visited even after one reports a change, because CloseOpenTasks
                // must run on each record.
                foreach (var fileInfo in FileInfos)
                    if (fileInfo.CloseOpenTasks(reason))
                        changesMade = true;

                if (changesMade) Save();

            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        string GetValue()
        {
            var value = string.Empty;

            try
            {
                // A missing key or value yields null and becomes an empty string. A value that is
                // not a string makes the cast throw, which is logged, and the method again returns
                // an empty string.
                value = (string)Microsoft.Win32.Registry.GetValue(_key, "ProcessingDetails", null) ?? string.Empty;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return value;
        }

        void Load()
        {
            try
            {
                var v = GetValue();

                // An empty stored value leaves the current list as it is, which after construction
                // is the initial empty list.
                if (!string.IsNullOrEmpty(v))
                {
                    // The cutoff uses local time. For example, at 12:00 on the 10th, records
                    // processed before 12:00 on the 7th are removed.
                    var dateMinus = DateTime.Now.AddDays(-3);

                    var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ProcessingFileInfo>?>(v);
                    FileInfos = list ?? new();

                    FileInfos.RemoveAll(x => x.ProcessedDate < dateMinus);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                FileInfos = new();
            }

            if (FileInfos == null) FileInfos = new();
        }

        void Save()
        {
            try
            {
                var dateMinus = DateTime.Now.AddDays(-3);

                FileInfos.RemoveAll(x => x.ProcessedDate < dateMinus);

                // For example, with 1003 records, the last three are removed one by one from the
                // end.
                while (FileInfos.Count > 1000)
                    FileInfos.RemoveAt(FileInfos.Count - 1);

                var v = Newtonsoft.Json.JsonConvert.SerializeObject(FileInfos, Newtonsoft.Json.Formatting.Indented);

                Microsoft.Win32.Registry.SetValue(_key, "ProcessingDetails", v, Microsoft.Win32.RegistryValueKind.String);
                // The stamp is only reached when SetValue succeeds; a failed write jumps to the
                // catch without updating it.
                IPCData.LastProcessingDetails = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            if (FileInfos == null) FileInfos = new();
        }

    }

    public class ProcessingTaskInfo
    {
        TaskData.TaskProcessStatus _processStatus;
        TaskSettings.Types _taskType;

        /// <summary>
        /// -1 is the value a new task holds until a profile id is assigned.
        /// </summary>
        int _profileId = -1;
        string _profileName = string.Empty;
        DateTime _startTime = DateTime.UtcNow;
        /// <summary>
        /// DateTime.MinValue stands for an end time that has not been set yet.
        /// </summary>
        DateTime _endTime = DateTime.MinValue;
        string _details = string.Empty;
        string _errorMessage = string.Empty;

        public ProcessingTaskInfo() { }

        public int ProfileId
        {
            get => _profileId;
            set => _profileId = value;
        }

        public string ProfileName
        {
            get => _profileName;
            set => _profileName = value;
        }

        public DateTime StartTime
        {
            get => _startTime;
            set => _startTime = value;
        }

        public DateTime EndTime
        {
            get => _endTime;
            set => _endTime = value;
        }

        public TaskData.TaskProcessStatus ProcessStatus
        {
            get => _processStatus;
            set => _processStatus = value;
        }

        public string Details { get => _details; set => _details = value; }
        public string ErrorMessage { get => _errorMessage; set => _errorMessage = value; }
        public TaskSettings.Types TaskType { get => _taskType; set => _taskType = value; }
    }

}
