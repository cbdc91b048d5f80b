/*
 * Tracks the file currently being processed in a single JSON marker file under the app data
 * folder, so that an interrupted run can be detected later. A worker calls SetCurrentlyProcessing
 * first, may then call UpdateCurrentProfile and MarkSideEffectingTaskCompleted to rewrite the
 * marker in place, and calls ClearCurrentlyProcessing when it finishes normally. A leftover marker
 * is read by TryRecoverFromCrash at startup or by HandleWorkerExit. Each of these decides whether
 * the file may be retried or counts as failed, then tries to delete the marker. Failed files have
 * their identity hash added to FileHashes, are logged, are saved as CrashInfo files that
 * ReadAndDeleteCrashInfos later drains, and are reported through the matching profile's
 * notification and error-folder settings.
 */
using Newtonsoft.Json;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Every public entry point catches its own exceptions and sends them to ErrorLog, except
    /// TryRecoverFromCrash and HandleWorkerExit, whose helpers do the catching; callers never see a
    /// failure from marker I/O.
    /// </summary>
    public static class CrashRecoveryManager
    {
        /// <summary>
        /// There is only one marker path, so only one file can be tracked at a time; a new
        /// SetCurrentlyProcessing overwrites the previous marker.
        /// </summary>
        private static string GetMarkerFilePath()
        {
            return AppData.GetAppDataPath(StringTable.Get(-839642691));
        }

        /// <summary>
        /// Holds one JSON file per failed file; it is kept apart from the marker so that clearing
        /// the marker never loses crash reports.
        /// </summary>
        private static string GetCrashInfoFolderPath()
        {
            return AppData.GetAppDataPath(StringTable.Get(-839641506));
        }

        /// <summary>
        /// Takes the file's size and last write time (UTC) so the file can later be identified by
        /// path, size and modification time. If the file does not exist, nothing is written and any
        /// earlier marker stays as it was. StartTime is local time, while DateModifiedUTC is UTC.
        /// </summary>
        public static void SetCurrentlyProcessing(string filePath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists)
                {
                    return;
                }
                var marker = new ProcessingMarker
                {
                    FilePath = filePath,
                    FileSize = fileInfo.Length,
                    DateModifiedUTC = fileInfo.LastWriteTimeUtc,
                    StartTime = DateTime.Now
                };
                string payloadString = Serializer.GetAsJSON(marker);
                FileHelper.WriteAllTextAtomic(GetMarkerFilePath(), payloadString);
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Read-modify-write of the existing marker; it does nothing unless SetCurrentlyProcessing
        /// has already written one. A marker that fails strict JSON parsing throws here and is
        /// logged, and the marker is left unchanged.
        /// </summary>
        public static void UpdateCurrentProfile(int profileId, string profileName)
        {
            try
            {
                string markerPath = GetMarkerFilePath();
                if (!File.Exists(markerPath))
                {
                    return;
                }
                string json = File.ReadAllText(markerPath);
                var processingMarker = Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessingMarker>(json);
                if (processingMarker == null)
                {
                    return;
                }
                // A ProfileId above zero is what later makes the recovery code include the profile
                // name in log text and look the profile up for notifications.
                processingMarker.ProfileId = profileId;
                processingMarker.ProfileName = profileName;
                json = Serializer.GetAsJSON(processingMarker);
                FileHelper.WriteAllTextAtomic(markerPath, json);
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Sets the flag once and skips the rewrite when it is already set. After this call, any
        /// crash recovery treats the file as failed immediately instead of counting a retry.
        /// </summary>
        public static void MarkSideEffectingTaskCompleted()
        {
            try
            {
                string markerPath = GetMarkerFilePath();
                if (!File.Exists(markerPath))
                {
                    return;
                }
                var processingMarker = Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessingMarker>(File.ReadAllText(markerPath));
                if (processingMarker == null || processingMarker.HasCompletedSideEffectingTask)
                {
                    return;
                }
                processingMarker.HasCompletedSideEffectingTask = true;
                FileHelper.WriteAllTextAtomic(markerPath, Serializer.GetAsJSON(processingMarker));
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Marks the normal end of processing; once the marker is gone, neither TryRecoverFromCrash
        /// nor HandleWorkerExit finds anything to handle.
        /// </summary>
        public static void ClearCurrentlyProcessing()
        {
            try
            {
                string markerPath = GetMarkerFilePath();
                if (File.Exists(markerPath))
                {
                    File.Delete(markerPath);
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Returns true whenever a usable marker was found, even if it only logged a warning.
        /// Unreadable or path-less markers are deleted and reported as false.
        /// </summary>
        public static bool TryRecoverFromCrash()
        {
            string markerPath = GetMarkerFilePath();
            if (!File.Exists(markerPath))
            {
                return false;
            }
            ProcessingMarker processingMarker = ReadMarker(markerPath);
            if (processingMarker == null || string.IsNullOrEmpty(processingMarker.FilePath))
            {
                TryDeleteFile(markerPath);
                return false;
            }
            // The side-effect flag routes the marker to HandleCrashedFile, which then treats the
            // file as failed because of that same flag.
            if (processingMarker.HasCompletedSideEffectingTask)
            {
                HandleCrashedFile(processingMarker);
                TryDeleteFile(markerPath);
                return true;
            }
            // Without the flag, only a warning is logged and the marker is removed. No retry is
            // counted and no hash is stored, so the file is left to be processed again. For
            // example, ProfileId 3 puts the profile name between two table strings, while the
            // default -1 yields an empty string.
            string profileInfo = (processingMarker.ProfileId > 0) ? (StringTable.Get(-839641494) + processingMarker.ProfileName + StringTable.Get(-839588054)) : string.Empty;
            HealthLogger.Warn(StringTable.Get(-839641479) + profileInfo + StringTable.Get(-839582975) + StringTable.Get(-839641394) + processingMarker.FilePath);
            TryDeleteFile(markerPath);
            return true;
        }

        /// <summary>
        /// A controlled stop only discards the marker. Any other exit goes through
        /// HandleCrashedFile, which may count a retry or mark the file as failed.
        /// </summary>
        public static void HandleWorkerExit(bool wasControlledStop)
        {
            string markerPath = GetMarkerFilePath();
            if (!File.Exists(markerPath))
            {
                return;
            }
            var processingMarker = ReadMarker(markerPath);
            if (processingMarker == null || string.IsNullOrEmpty(processingMarker.FilePath))
            {
                TryDeleteFile(markerPath);
                return;
            }
            if (!wasControlledStop)
            {
                HandleCrashedFile(processingMarker);
            }
            TryDeleteFile(markerPath);
        }

        /// <summary>
        /// Returns null if the file cannot be read. Otherwise it tries strict deserialization first
        /// and falls back to the token-by-token parser when parsing throws or yields null.
        /// </summary>
        private static ProcessingMarker ReadMarker(string markerPath)
        {
            string text;
            try
            {
                text = File.ReadAllText(markerPath);
            }
            catch
            {
                return null;
            }
            try
            {
                ProcessingMarker processingMarker = Newtonsoft.Json.JsonConvert.DeserializeObject<ProcessingMarker>(text);
                if (processingMarker != null)
                {
                    return processingMarker;
                }
            }
            catch
            {
            }
            ProcessingMarker recoveredMarker = ParseMarkerLeniently(text);
            if (recoveredMarker != null)
            {
                // The lenient parser never reads the side-effect flag, so it is forced to true; a
                // marker rebuilt from damaged text therefore always leads to failed handling
                // rather than a retry.
                recoveredMarker.HasCompletedSideEffectingTask = true;
                HealthLogger.Warn(StringTable.Get(-839641359) + recoveredMarker.FilePath);
            }
            else
            {
                HealthLogger.Warn(StringTable.Get(-839641216));
            }
            return recoveredMarker;
        }

        /// <summary>
        /// Walks the JSON tokens and remembers the most recent property name. It assigns the next
        /// non-null scalar value to the matching marker field, so fields read before a truncation
        /// or conversion error are kept. For example, text cut off after the path and size
        /// properties still yields those two values, with ProfileId staying -1.
        /// </summary>
        private static ProcessingMarker ParseMarkerLeniently(string json)
        {
            var result = new ProcessingMarker();
            try
            {
                using (var reader = new Newtonsoft.Json.JsonTextReader(new StringReader(json)))
                {
                    string propertyName = null;
                    while (reader.Read())
                    {
                        if (reader.TokenType == JsonToken.PropertyName)
                        {
                            // Tokens with a null Value, such as object or array starts, fall
                            // through without consuming the name, so only scalar values are
                            // assigned.
                            propertyName = reader.Value as string;
                        }
                        else if (propertyName != null && reader.Value != null)
                        {
                            if (propertyName == StringTable.Get(-839641921))
                            {
                                result.FilePath = (reader.Value as string ?? string.Empty);
                            }
                            else if (propertyName == StringTable.Get(-839641936))
                            {
                                result.FileSize = Convert.ToInt64(reader.Value);
                            }
                            else if (propertyName == StringTable.Get(-839641791))
                            {
                                result.DateModifiedUTC = Convert.ToDateTime(reader.Value);
                            }
                            else if (propertyName == StringTable.Get(-839641749))
                            {
                                result.StartTime = Convert.ToDateTime(reader.Value);
                            }
                            else if (propertyName == StringTable.Get(-839641733))
                            {
                                result.ProfileId = Convert.ToInt32(reader.Value);
                            }
                            else if (propertyName == StringTable.Get(-839641845))
                            {
                                result.ProfileName = (reader.Value as string ?? string.Empty);
                            }
                            // Resetting the name after each value means a value is only matched to
                            // the property directly before it, and stray values later in the text
                            // are ignored.
                            propertyName = null;
                        }
                    }
                }
            }
            catch
            {
            }
            // The path is the only field required; without it there is nothing to hash, report or
            // move, so null is returned.
            if (!string.IsNullOrEmpty(result.FilePath))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Decides between retry and failure, then logs, stores and reports the outcome. A
        /// completed side effect, or a MaxCrashRetriesPerFile of 1 or less, skips the retry tracker
        /// and fails at once; for example, a limit of 1 never allows a retry.
        /// </summary>
        private static void HandleCrashedFile(ProcessingMarker marker)
        {
            try
            {
                string profileInfo = (marker.ProfileId > 0) ? (StringTable.Get(-839641494) + marker.ProfileName + StringTable.Get(-839588054)) : string.Empty;
                int maxCrashRetriesPerFile = Options.Instance.Processing.MaxCrashRetriesPerFile;
                bool treatAsFailed;
                int crashCount = 0;
                if (marker.HasCompletedSideEffectingTask || maxCrashRetriesPerFile <= 1)
                {
                    treatAsFailed = true;
                }
                else
                {
                    // The tracker keys on path, size and modification time, and returns the
                    // running crash count through crashCount. That count is only meaningful on
                    // this branch; otherwise it stays 0.
                    treatAsFailed = CrashRetryTracker.Instance.RecordCrashAndDecide(marker.FilePath, marker.FileSize, marker.DateModifiedUTC, maxCrashRetriesPerFile, out crashCount);
                }
                if (!treatAsFailed)
                {
                    // Retry branch: the count and the limit are logged (for example 2 and 3), and
                    // the file is left to be picked up again.
                    HealthLogger.Warn(StringTable.Get(-839641831) + crashCount + StringTable.Get(-839588078) + maxCrashRetriesPerFile + StringTable.Get(-839588054) + profileInfo + StringTable.Get(-839641800) + StringTable.Get(-839641645) + marker.FilePath);
                    DiagnosticLogger.Log(StringTable.Get(-839641698) + crashCount + StringTable.Get(-839588078) + maxCrashRetriesPerFile + profileInfo + StringTable.Get(-839641693) + marker.FilePath);
                }
                else
                {
                    // The hash is built from the same path, size and modification time triple that
                    // the marker captured when processing started.
                    string hash = FileHashes.GetHash(marker.FilePath, marker.FileSize, marker.DateModifiedUTC);
                    FileHashes.Instance.AddHash(hash);
                    string message = string.Format(SharedGlobalStrings.ProzessNeuGestartetBeiVerarbeitungVon, marker.FilePath, profileInfo);
                    ErrorLog.Instance.Add(new ErrorLogItem(new InvalidOperationException(message), string.Empty));
                    HealthLogger.Warn(StringTable.Get(-839640508) + profileInfo + StringTable.Get(-839640564) + marker.FilePath);
                    // CrashTime is taken from the marker's StartTime, which is when processing
                    // began, not when the process stopped.
                    var crashInfo = new CrashInfo
                    {
                        FilePath = marker.FilePath,
                        FileSize = marker.FileSize,
                        DateModifiedUTC = marker.DateModifiedUTC,
                        CrashTime = marker.StartTime,
                        ProfileId = marker.ProfileId,
                        ProfileName = marker.ProfileName,
                        ErrorMessage = SharedGlobalStrings.ProzessNeuGestartet
                    };
                    SaveCrashInfo(crashInfo);
                    // Notification and moving only make sense if the file is still at its recorded
                    // path.
                    if (File.Exists(marker.FilePath))
                    {
                        ReportCrashedFile(marker);
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Writes one file per call. The name is a table prefix, then the current UTC time in a
        /// table format, then a table suffix. The folder is created if it does not exist yet.
        /// </summary>
        private static void SaveCrashInfo(CrashInfo crashInfo)
        {
            try
            {
                string folder = GetCrashInfoFolderPath();
                Directory.CreateDirectory(folder);
                string fileName = StringTable.Get(-839640371) + DateTime.UtcNow.ToString(StringTable.Get(-839609255)) + StringTable.Get(-839587285);
                string filePath = Path.Combine(folder, fileName);
                string payloadString = Serializer.GetAsJSON(crashInfo);
                FileHelper.WriteAllTextAtomic(filePath, payloadString);
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Drains the crash folder. Files are read in sorted path order, and each file is deleted
        /// after it is read, whether or not it held a usable entry. An entry is only returned if it
        /// parses and has a non-empty FilePath. Returns an empty list if the folder does not exist.
        /// </summary>
        public static List<CrashInfo> ReadAndDeleteCrashInfos()
        {
            List<CrashInfo> list = new List<CrashInfo>();
            try
            {
                string folder = GetCrashInfoFolderPath();
                if (!Directory.Exists(folder))
                {
                    return list;
                }
                string[] files = (from file in Directory.GetFiles(folder, "*")
                                  orderby file
                                  select file).ToArray();
                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        CrashInfo crashInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<CrashInfo>(File.ReadAllText(files[i]));
                        if (crashInfo != null && !string.IsNullOrEmpty(crashInfo.FilePath))
                        {
                            list.Add(crashInfo);
                        }
                        File.Delete(files[i]);
                    }
                    catch
                    {
                        // An unreadable or unparsable file is removed silently, so a damaged file
                        // cannot block later drains.
                        TryDeleteFile(files[i]);
                    }
                }
                // The folder is only removed when empty, so a file that could not be deleted keeps
                // it in place.
                if (!Directory.EnumerateFiles(folder).Any())
                {
                    TryDeleteDirectory(folder);
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
            return list;
        }

        /// <summary>
        /// Builds a PDFInfo whose original and current paths are the same, plus one ProcessedItem
        /// flagged as failed. This is what the notification and move helpers receive.
        /// </summary>
        private static void ReportCrashedFile(ProcessingMarker marker)
        {
            try
            {
                var pDFInfo = new PDFInfo
                {
                    FileSize = marker.FileSize,
                    DateModifiedUTC = marker.DateModifiedUTC
                };
                pDFInfo.OriginalPath = new PDFInfo.PathParts
                {
                    FolderPath = (Path.GetDirectoryName(marker.FilePath) ?? string.Empty),
                    FileName = Path.GetFileName(marker.FilePath)
                };
                pDFInfo.CurrentPath = new PDFInfo.PathParts
                {
                    FolderPath = pDFInfo.OriginalPath.FolderPath,
                    FileName = pDFInfo.OriginalPath.FileName
                };
                var processedItem = new ProcessedItem
                {
                    FileAccessFailed = true,
                    ReadingMetadataFailed = true,
                    ErrorMsg = SharedGlobalStrings.ProzessNeuGestartet,
                    ProfileId = ((marker.ProfileId > 0) ? marker.ProfileId : -1),
                    ProfileName = ((marker.ProfileId > 0) ? marker.ProfileName : StringTable.Get(-839588747)),
                    ProcessType = ProcessedItem.ItemProcessType.Regular,
                    ProcessedDate = marker.StartTime
                };
                pDFInfo.ProcessedItems.Add(processedItem);
                bool movedToErrorsFolder = false;
                if (marker.ProfileId > 0)
                {
                    // The profile is matched by General.Id, and a null load result or list simply
                    // yields no profile.
                    Profile profile = Profiles.Load()?.List?.FirstOrDefault((Profile candidate) => candidate.General.Id == marker.ProfileId);
                    if (profile != null)
                    {
                        if (profile.Notification.NotifyOnError)
                        {
                            profile.Notification.SendMail(pDFInfo, processedItem, TaskDataNotify.NotificationTypes.Error);
                        }
                        // The profile's own error folder is tried first and only when it has a
                        // non-blank path; movedToErrorsFolder tells the next step whether that
                        // move succeeded.
                        if (profile.SubsequentOperations?.MoveFilesCausingAnyErrors == true && !string.IsNullOrWhiteSpace(profile.SubsequentOperations.PathForFilesCausingAnyErrors))
                        {
                            FileHelper.MoveFileReportErrors(marker.FilePath, profile.SubsequentOperations.PathForFilesCausingAnyErrors, processedItem, pDFInfo, out movedToErrorsFolder, out _);
                        }
                    }
                }
                // The global error folder is the fallback when there is no profile, the profile
                // move is not configured, or that move did not succeed.
                if (!movedToErrorsFolder && Options.Instance.Processing.MoveFilesCausingErrors)
                {
                    FileHelper.MoveFileReportErrors(marker.FilePath, Options.Instance.Processing.PathForFilesCausingErrors, processedItem, pDFInfo, out movedToErrorsFolder, out _);
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Swallows every failure without logging; a marker that cannot be deleted is simply found
        /// again on the next check.
        /// </summary>
        private static void TryDeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Directory.Delete here is non-recursive, so a folder that gained a file in the meantime
        /// throws, and that failure is ignored.
        /// </summary>
        private static void TryDeleteDirectory(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                {
                    Directory.Delete(folderPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Serialized form of one failed file as written by SaveCrashInfo and returned by
        /// ReadAndDeleteCrashInfos. The field defaults apply to any property that is missing from
        /// the JSON.
        /// </summary>
        public class CrashInfo
        {
            private long _fileSize;

            private DateTime _dateModifiedUTC;

            private DateTime _crashTime;

            private string _filePath = string.Empty;

            /// <summary>
            /// -1 stands for no profile; the code only treats values above zero as a real profile.
            /// </summary>
            private int _profileId = -1;

            private string _profileName = string.Empty;

            private string _errorMessage = string.Empty;

            public string FilePath
            {
                get
                {
                    return _filePath;
                }
                set
                {
                    _filePath = value;
                }
            }

            public long FileSize
            {
                get
                {
                    return _fileSize;
                }
                set
                {
                    _fileSize = value;
                }
            }

            public DateTime DateModifiedUTC
            {
                get
                {
                    return _dateModifiedUTC;
                }
                set
                {
                    _dateModifiedUTC = value;
                }
            }

            public DateTime CrashTime
            {
                get
                {
                    return _crashTime;
                }
                set
                {
                    _crashTime = value;
                }
            }

            public int ProfileId
            {
                get
                {
                    return _profileId;
                }
                set
                {
                    _profileId = value;
                }
            }

            public string ProfileName
            {
                get
                {
                    return _profileName;
                }
                set
                {
                    _profileName = value;
                }
            }

            public string ErrorMessage
            {
                get
                {
                    return _errorMessage;
                }
                set
                {
                    _errorMessage = value;
                }
            }
        }

        /// <summary>
        /// Contents of the marker file. The code matches a file by path, size and UTC modification
        /// time, and StartTime records when processing began.
        /// </summary>
        public class ProcessingMarker
        {
            private long _fileSize;

            private DateTime _dateModifiedUTC;

            private DateTime _startTime;

            /// <summary>
            /// Set by MarkSideEffectingTaskCompleted, or forced to true by ReadMarker after a
            /// lenient parse; when true, recovery treats the file as failed.
            /// </summary>
            private bool _hasCompletedSideEffectingTask;

            private string _filePath = string.Empty;

            /// <summary>
            /// Stays -1 until UpdateCurrentProfile sets it, so a crash before the profile is known
            /// is reported without a profile.
            /// </summary>
            private int _profileId = -1;

            private string _profileName = string.Empty;

            public string FilePath
            {
                get
                {
                    return _filePath;
                }
                set
                {
                    _filePath = value;
                }
            }

            public long FileSize
            {
                get
                {
                    return _fileSize;
                }
                set
                {
                    _fileSize = value;
                }
            }

            public DateTime DateModifiedUTC
            {
                get
                {
                    return _dateModifiedUTC;
                }
                set
                {
                    _dateModifiedUTC = value;
                }
            }

            public DateTime StartTime
            {
                get
                {
                    return _startTime;
                }
                set
                {
                    _startTime = value;
                }
            }

            public int ProfileId
            {
                get
                {
                    return _profileId;
                }
                set
                {
                    _profileId = value;
                }
            }

            public string ProfileName
            {
                get
                {
                    return _profileName;
                }
                set
                {
                    _profileName = value;
                }
            }

            public bool HasCompletedSideEffectingTask
            {
                get
                {
                    return _hasCompletedSideEffectingTask;
                }
                set
                {
                    _hasCompletedSideEffectingTask = value;
                }
            }
        }
    }
}
