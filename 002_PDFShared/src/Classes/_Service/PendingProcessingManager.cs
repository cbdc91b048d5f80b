using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Data class representing a pending file that's waiting for processing.
    /// A single pending file can be waiting for multiple profiles.
    /// </summary>
    public class PendingProcessingInfo
    {
        private string m_PDFInfoId;
        private List<int> m_WaitingProfileIds = new List<int>();
        private bool m_StopProcessingAfterApplyingTriggered = false;
        /// <summary>
        /// This defaults to local time. Deserialization replaces it with the stored value.
        /// </summary>
        private DateTime m_AddedTime = DateTime.Now;

        /// <summary>
        /// The parameterless constructor lets JSON deserialization create instances.
        /// </summary>
        public PendingProcessingInfo() { }

        public string PDFInfoId
        {
            get => m_PDFInfoId;
            set => m_PDFInfoId = value;
        }

        public List<int> WaitingProfileIds
        {
            get => m_WaitingProfileIds;
            set => m_WaitingProfileIds = value;
        }

        public bool StopProcessingAfterApplyingTriggered
        {
            get => m_StopProcessingAfterApplyingTriggered;
            set => m_StopProcessingAfterApplyingTriggered = value;
        }

        public DateTime AddedTime
        {
            get => m_AddedTime;
            set => m_AddedTime = value;
        }
    }

    /// <summary>
    /// Manager class for handling pending files that should be processed when a profile becomes active.
    /// Implements a file-based storage approach to avoid data conflicts with external PDFInfo.db processes.
    /// </summary>
    public class PendingProcessingManager
    {
        private static readonly Lazy<PendingProcessingManager> lazy_Instance =
            new(() => new PendingProcessingManager());

        /// <summary>
        /// Lazy creates the single instance on first access and is thread-safe in its default mode.
        /// </summary>
        public static PendingProcessingManager Instance => lazy_Instance.Value;

        /// <summary>
        /// Private constructor to enforce singleton pattern
        /// </summary>
        private PendingProcessingManager()
        {
            // If the folder cannot be created, construction still succeeds. Later saves retry the
            // creation.
            EnsurePendingFolderExists();
        }

        /// <summary>
        /// Gets the folder path for storing pending processing files
        /// </summary>
        public string PendingFolder => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            AppData.cAppName,
            Constants.InternalFolderName,
            Constants.PendingProcessingFolderName);

        /// <summary>
        /// Adds a file to pending processing for the specified profile.
        /// Uses atomic file operations to avoid race conditions.
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        /// <param name="profileId">The profile ID that should be waiting for this file</param>
        /// <param name="stopProcessingAfterApplyingTriggered">Whether processing should stop after a trigger is applied</param>
        public void AddPendingFile(string pdfInfoId, int profileId, bool stopProcessingAfterApplyingTriggered = false)
        {
            // Null or empty ids are ignored and no file is written.
            if (string.IsNullOrEmpty(pdfInfoId))
                return;

            try
            {
                // Check if file already exists
                var existingInfo = GetPendingInfo(pdfInfoId);

                // The existing entry is read first so that profiles already waiting are kept.
                // Writing a new entry instead would overwrite them.
                if (existingInfo == null)
                {
                    // Create new pending info
                    existingInfo = new PendingProcessingInfo
                    {
                        PDFInfoId = pdfInfoId,
                        WaitingProfileIds = [profileId],
                        StopProcessingAfterApplyingTriggered = stopProcessingAfterApplyingTriggered,
                        AddedTime = DateTime.Now
                    };
                }
                else
                {
                    // Update existing pending info
                    if (!existingInfo.WaitingProfileIds.Contains(profileId))
                    {
                        // The Contains check keeps each profile id in the list once, so repeated
                        // adds for the same profile leave the list unchanged.
                        existingInfo.WaitingProfileIds.Add(profileId);
                    }

                    // Update stop processing flag if needed
                    if (stopProcessingAfterApplyingTriggered)
                    {
                        // This flag is only ever switched on here. A later call passing false
                        // never clears a flag that is already set.
                        existingInfo.StopProcessingAfterApplyingTriggered = true;
                    }
                }

                // Save atomically to avoid conflicts
                SavePendingInfo(existingInfo);
            }
            catch
            {
                // Silently fail to avoid breaking the main application flow
                // The file might be locked or inaccessible
            }
        }

        /// <summary>
        /// Removes a specific profile from the waiting list for a file.
        /// If no profiles remain waiting, the entire pending info is removed.
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        /// <param name="profileId">The profile ID to remove from waiting list</param>
        public void RemoveProfileFromPending(string pdfInfoId, int profileId)
        {
            if (string.IsNullOrEmpty(pdfInfoId))
                return;

            try
            {
                var info = GetPendingInfo(pdfInfoId);
                if (info != null)
                {
                    // Remove drops only the first match, which is enough because AddPendingFile
                    // keeps ids unique. If the id is absent, the list is unchanged and the entry
                    // is saved again.
                    info.WaitingProfileIds.Remove(profileId);

                    // If no profiles are waiting anymore, remove the file entirely
                    if (info.WaitingProfileIds.Count == 0)
                    {
                        // Deleting at zero means this path never leaves a saved entry with no
                        // waiting profiles.
                        DeletePendingInfo(pdfInfoId);
                    }
                    else
                    {
                        // Otherwise just save the updated info
                        SavePendingInfo(info);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes a pending file entirely and deletes all its traces
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        public void RemovePendingFile(string pdfInfoId)
        {
            if (string.IsNullOrEmpty(pdfInfoId))
                return;

            try
            {
                DeletePendingInfo(pdfInfoId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the pending info for a specific file ID
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        /// <returns>The PendingProcessingInfo or null if not found</returns>
        public PendingProcessingInfo GetPendingInfo(string pdfInfoId)
        {
            if (string.IsNullOrEmpty(pdfInfoId))
                return null;

            // No try here: GetPendingInfoInternal handles read and parse errors itself and returns
            // null. Only a failure before that point reaches the caller.
            return GetPendingInfoInternal(pdfInfoId);
        }

        /// <summary>
        /// Gets all pending files from all JSON files in the pending folder
        /// </summary>
        /// <returns>List of all PendingProcessingInfo objects</returns>
        public List<PendingProcessingInfo> GetAllPendingFiles()
        {
            var result = new List<PendingProcessingInfo>();

            try
            {
                if (!Directory.Exists(PendingFolder))
                    return result;

                var pendingFiles = Directory.GetFiles(PendingFolder, "*.json");

                foreach (var filePath in pendingFiles)
                {
                    try
                    {
                        var json = File.ReadAllText(filePath);
                        var pendingInfo = JsonConvert.DeserializeObject<PendingProcessingInfo>(json);

                        // DeserializeObject returns null for empty or whitespace JSON, so such a
                        // file is logged as invalid data rather than thrown.
                        if (pendingInfo != null)
                        {
                            result.Add(pendingInfo);
                        }
                        else
                        {
                            // Empty/corrupted JSON file, log it
                            LogPendingInfoError(filePath, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Log the error instead of silently continuing
                        if (!(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException))
                        {
                            LogPendingInfoError(filePath, ex);
                        }
                        continue;
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Gets all pending files that are waiting for a specific profile
        /// </summary>
        /// <param name="profileId">The profile ID</param>
        /// <returns>List of pending files waiting for this profile</returns>
        public List<PendingProcessingInfo> GetPendingFilesForProfile(int profileId)
        {
            // Every JSON file in the folder is read on each call, and a file that fails to parse
            // is left out of the result.
            return [.. GetAllPendingFiles().Where(pending => pending.WaitingProfileIds.Contains(profileId))];
        }

        /// <summary>
        /// Checks if a specific file is waiting to be processed by a profile
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        /// <param name="profileId">The profile ID</param>
        /// <returns>True if the file is waiting for the profile</returns>
        public bool IsWaitingForProfile(string pdfInfoId, int profileId)
        {
            var pendingInfo = GetPendingInfo(pdfInfoId);
            return pendingInfo?.WaitingProfileIds.Contains(profileId) ?? false;
        }

        /// <summary>
        /// Cleans up old pending files that are older than the specified number of days
        /// </summary>
        /// <param name="maxAgeDays">Maximum age in days before cleanup</param>
        public void CleanupOldPendingFiles(int maxAgeDays = 7)
        {
            try
            {
                if (!Directory.Exists(PendingFolder))
                    return;

                // A maxAgeDays of zero deletes every file written before now, and a negative value
                // moves the cutoff into the future.
                var cutoffTime = DateTime.Now.AddDays(-maxAgeDays);

                foreach (var filePath in Directory.GetFiles(PendingFolder, "*.json"))
                {
                    try
                    {
                        var fileInfo = new FileInfo(filePath);

                        // Age is measured by the file's last write time, not by AddedTime, so any
                        // re-save (for example adding a profile) restarts the clock. With
                        // maxAgeDays 7, a file last written 8 days ago is deleted.
                        if (fileInfo.LastWriteTime < cutoffTime)
                        {
                            // Old file, delete it
                            File.Delete(filePath);
                        }
                    }
                    catch
                    {
                        // Silently continue with other files
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ensures the pending folder exists
        /// </summary>
        private void EnsurePendingFolderExists()
        {
            try
            {
                if (!Directory.Exists(PendingFolder))
                {
                    Directory.CreateDirectory(PendingFolder);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the file path for a specific pending info
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        /// <returns>The full file path</returns>
        private string GetPendingFilePath(string pdfInfoId)
        {
            // Sanitize the path.id for filesystem use
            string safeFileName = string.Join("_", pdfInfoId.Split(Path.GetInvalidFileNameChars()));
            // Characters invalid in file names are replaced by splitting on them and joining with
            // "_". For example, "a/b:c" becomes "a_b_c", so ids that differ only in such
            // characters map to the same JSON file.
            return Path.Combine(PendingFolder, safeFileName + ".json");
        }

        /// <summary>
        /// Internal method to read pending info from file
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo</param>
        /// <returns>The PendingProcessingInfo or null if not found</returns>
        private PendingProcessingInfo GetPendingInfoInternal(string pdfInfoId)
        {
            string filePath = GetPendingFilePath(pdfInfoId);

            // A missing file means the id is not pending and is not logged as an error.
            if (!File.Exists(filePath))
                return null;

            try
            {
                var json = File.ReadAllText(filePath);
                var pendingInfo = JsonConvert.DeserializeObject<PendingProcessingInfo>(json);
                if (pendingInfo != null)
                    return pendingInfo;
            }
            catch (Exception ex)
            {
                // Log the error instead of silently ignoring
                if (!(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException))
                {
                    LogPendingInfoError(filePath, ex);
                }
                return null;
            }

            // JSON was null — complete the error trace
            LogPendingInfoError(filePath, null);
            return null;
        }

        /// <summary>
        /// Logs errors during pending info operations
        /// </summary>
        /// <param name="filePath">The path of the JSON file that caused the error</param>
        /// <param name="exception">Exception or null for invalid/empty data</param>
        private static void LogPendingInfoError(string filePath, Exception exception)
        {
            try
            {
                var context = "PendingProcessingInfo failed in file " + filePath + " with data ";

                // With no exception, an InvalidDataException is built around the context so the
                // log still gets an entry naming the file path.
                ErrorLog.Instance.Add(exception != null ? new ErrorLogItem(exception, context) : new ErrorLogItem(new InvalidDataException(context), string.Empty));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Internal method to save pending info to file atomically
        /// </summary>
        /// <param name="info">The pending info to save</param>
        private void SavePendingInfo(PendingProcessingInfo info)
        {
            // The folder is ensured again before each write because it may have been removed after
            // the constructor ran.
            EnsurePendingFolderExists();
            string filePath = GetPendingFilePath(info.PDFInfoId);
            // Indented formatting keeps each entry readable when the file is opened directly.
            string json = JsonConvert.SerializeObject(info, Formatting.Indented);

            // Use atomic write to avoid conflicts with concurrent processes
            FileHelper.WriteAllTextAtomic(filePath, json);
        }

        /// <summary>
        /// Internal method to delete pending info file
        /// </summary>
        /// <param name="pdfInfoId">The path.id of the PDFInfo to delete</param>
        private void DeletePendingInfo(string pdfInfoId)
        {
            string filePath = GetPendingFilePath(pdfInfoId);

            // A missing file is not treated as an error, so removing an id twice does nothing the
            // second time.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
    }
}
