/*
 * Sends the current PDF to the recycle bin, counting a failed move as success when the file no
 * longer exists, then optionally removes its now-empty parent folder. Success also removes the
 * PDFInfo from the queued error database; failure stores the prefixed error message.
 */
using System;
using System.IO;

namespace PDFShared.Classes
{
    public partial class TaskDataDelete : TaskData
    {
        #region Methods
        internal static bool _CrtExecute(_Service.TaskObjects aTaskObjects, TaskDataDelete aTaskData)
        {
            bool deleted = false;
            string errorMessage = string.Format(SharedGlobalStrings.FehlerBeimLöschen + $"{Environment.NewLine}{Environment.NewLine}", aTaskObjects.PDFInfo.CurrentPath.GetFullPath());
            // Recorded as recycle bin up front, whatever the outcome.
            aTaskData.DeleteType = DeleteSettings.DeleteTypes.SendToRecycleBin;

            try
            {
                var path = aTaskObjects.PDFInfo.CurrentPath.GetFullPath();

                try
                {
                    // The move is handed to FileLockWait.Run together with the path it concerns.
                    FileLockWait.Run(
                        () => FileHelper.SendToRecycleBinOrThrow(path),
                        path);
                    deleted = true;
                }
                catch
                {
                    // If the file is gone anyway, report success; otherwise propagate.
                    if (File.Exists(path))
                        throw;
                    deleted = true;
                }


                var deleteTask = aTaskObjects.Task as TaskSettingsDelete;
                var folderPathForCleanup = aTaskObjects.PDFInfo.CurrentPath.FolderPath;

                // The folder is removed only when the setting is on and it has no entries left; a
                // failure there is only logged.
                if (deleteTask.DeleteSettings.DeleteParentDirectoryIfEmpty &&
                    (Directory.GetFileSystemEntries(folderPathForCleanup).Length == 0))
                {
                    try
                    {
                        Directory.Delete(folderPathForCleanup);
                    }
                    catch (Exception deleteDirEx)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(deleteDirEx));
                    }
                }
            }
            catch (Exception ex)
            {
                // deleted is set before the folder cleanup, so an exception there is logged but
                // the task still reports Success; only errors before the file is gone leave
                // deleted false.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                errorMessage += $"{Environment.NewLine}{(ex.InnerException ?? ex).Message}";
            }

            if (deleted)
            {
                aTaskData.ProcessStatus = TaskProcessStatus.Success;
                // Once the file is gone, its entry is dropped from the queued error database.
                _QueuedErrorDatabase.RemovePdfInfo(aTaskObjects.PDFInfo);
            }
            else
            {
                aTaskData.ProcessStatus = TaskProcessStatus.Error;
                aTaskData.ErrorMessage = errorMessage;
            }

            return (aTaskData.ProcessStatus == TaskProcessStatus.Success);
        }
        #endregion
    }
}
