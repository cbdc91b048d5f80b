/*
 * Runs one configured profile task against one PDF. It optionally re-checks the profile filter,
 * deletes a pending retry-info file, records the task start, loads extraction results and then
 * dispatches on the task type. File-producing types go through storage managers, and each resolved
 * destination gets its own copy of the task data. Print, SendEmail, Delete, ChangeFileProtection
 * and SaveToDatabase call their operator once. Handled outcomes are reported through
 * Control.AfterTaskFinished, and the task type and ProcessData set at construction are shared by
 * every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes._Data;
using static PDFShared.Classes.Filter;

namespace PDFShared.Classes._Service;

/// <summary>
/// Base for executors bound to a single TaskSettings.Types value; subclasses may override Perform
/// or PerformTask to change how a task is started.
/// </summary>
internal abstract class TaskExecutorBase
{
  /// <summary>
  /// Picks both the TaskData subclass built by CreateNewTaskData and the branch taken in
  /// PerformTask.
  /// </summary>
  protected readonly TaskSettings.Types ProfileTaskType = default(TaskSettings.Types);
  /// <summary>
  /// Shared run state: it receives finished-task and subsequent-operation notifications and holds
  /// the retry-info file paths keyed by profile id.
  /// </summary>
  protected readonly ProcessData Control = null;

  public TaskExecutorBase(ProcessData pControl, TaskSettings.Types pProfileTaskType)
  {
    Control = pControl;
    ProfileTaskType = pProfileTaskType;
  }

  /// <summary>
  /// Gibt den TaskType des Executors zurück
  /// </summary>
  public TaskSettings.Types GetTaskType()
  {
    return ProfileTaskType;
  }

  /// <summary>
  /// Passes null task data, so PerformTask builds a fresh instance matching ProfileTaskType.
  /// </summary>
  public virtual void Perform(TaskObjects pTaskObjects)
  {
    PerformTask(pTaskObjects, null);
  }

  /// <summary>
  /// Returns false when the filter rejects the file, when required extraction fails or when an
  /// exception is caught. In the storage-manager loop, success is overwritten per destination, so
  /// the result is the value from the last destination whose operation actually ran; a signed-file
  /// skip leaves it unchanged.
  /// </summary>
  protected virtual bool PerformTask(TaskObjects pTaskObjects, TaskData pTaskData)
  {
    var success = false;
    try
    {
      if (pTaskData == null)
        pTaskData = CreateNewTaskData();

      //Filter nochmal prüfen
      List<Criteria> unmatchedCriteria;
      // The filter is re-run only when the profile enables it; a false result from IsValidFile
      // ends processing of this task for the file.
      if (pTaskObjects.Profile.General.RevalidateFilterBeforeEachTask && !pTaskObjects.Profile.Filter.IsValidFile(pTaskObjects.PDFInfo, new ExtractionFilterContext(pTaskObjects.Profile, pTaskObjects.DataExtractionManager),
        out var pmExceptionDetailsPath, out unmatchedCriteria))
      {
        //Wenn beim Filter-Check Exceptions aufgetreten sind übertragen wir die und beenden die Verarbeitung der PDF
        if (!string.IsNullOrEmpty(pmExceptionDetailsPath))
        {
          // The start entry is written before the error so the failed task has a matching start
          // record in the processing details.
          _ProcessingDetails.ProcessingFileInfos.Instance.AddStartingTaskInfo(pTaskObjects.PDFInfo.OriginalPath.GetFullPath(), pTaskObjects.Profile, pTaskData, pTaskObjects.ProcessDate);

          pTaskData.ErrorMessage = pmExceptionDetailsPath;
          pTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
          Control.AfterTaskFinished(pTaskObjects, pTaskData);
        }

        //Wenn die Datei nicht mehr dem Fileter entspricht, wird die Verarbeitung hier beendet
        else
        {
          // A plain filter mismatch records no task start and no AfterTaskFinished; the profile is
          // only registered for its subsequent operations.
          Control.AddToProfilesWithSubsequentOperations(pTaskObjects.Profile);
        }

        // success is still false here, since nothing has run yet.
        return success;
      }

      //Wenn wir retry-files verarbeiten löschen wir die Info-Datei mit der Zuordnung von Profilname und Retry-File hier,
      //bevor die Profile-Tasks der ersten Task (also der 'retry-Task') bearbeitet werden. 
      //Damit wird vermieden, dass die Task von verschiedenen parallel laufenden Profilen immer wieder verarbeitet wird, wenn es zu Fehlern kommt
      if (Control.ProcessType != ProcessedItem.ItemProcessType.Retry &&
          Control.ProcessScope != ProcessData.ProcessScopes.Secondary &&
          Control.RetryInfoFilePathByProfileId.ContainsKey(pTaskObjects.Profile.General.Id) &&
          FileHelper.TryDeleteFile(Control.RetryInfoFilePathByProfileId[pTaskObjects.Profile.General.Id]))
      {
        // Only reached outside retry processing and outside secondary scope, and only after the
        // file was actually deleted. If the deletion fails, the key stays, so a later task of the
        // same profile tries the deletion again.
        Control.RetryInfoFilePathByProfileId.Remove(pTaskObjects.Profile.General.Id);
      }

      // Every task that passes the filter gets a start entry here, before extraction or the
      // operation itself can fail.
      _ProcessingDetails.ProcessingFileInfos.Instance.AddStartingTaskInfo(pTaskObjects.PDFInfo.OriginalPath.GetFullPath(), pTaskObjects.Profile, pTaskData, pTaskObjects.ProcessDate);

      if (!pTaskObjects.DataExtractionManager.TryGetDataExtractionResults(pTaskObjects.Profile, pTaskObjects.PDFInfo, out var dataExtractionResults, out var strErrorMessage))
      {
        // Failed extraction is fatal only for tasks that reference extracted data; other tasks
        // continue with whatever results were returned.
        if (ExtractionDependencyDetector.TaskReferencesExtractedData(pTaskObjects.Task))
        {
          pTaskData.ErrorMessage = strErrorMessage;
          pTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
          Control.AfterTaskFinished(pTaskObjects, pTaskData);
          return false;
        }

        // Falls back to an empty list so later consumers such as the storage manager config never
        // receive null.
        dataExtractionResults ??= new List<DataExtractionResult>();
      }

      pTaskObjects.ExtractionResults = dataExtractionResults;

      // These types write output files, so their destinations are resolved by storage managers
      // before the operation runs.
      if (new[]
          {
            TaskSettings.Types.Rename, TaskSettings.Types.Move, TaskSettings.Types.Copy, TaskSettings.Types.OCR,
            TaskSettings.Types.SaveAttachments, TaskSettings.Types.SaveExtract, TaskSettings.Types.Merge, TaskSettings.Types.Split,
            TaskSettings.Types.UseTemplate, TaskSettings.Types.Compress, TaskSettings.Types.EmbedAttachments, TaskSettings.Types.CreateZugferd,
            TaskSettings.Types.ConvertToPdfA, TaskSettings.Types.RemovePages, TaskSettings.Types.AddAnnotations, TaskSettings.Types.InsertBarcode,
            TaskSettings.Types.ReplaceContent, TaskSettings.Types.FlattenPages, TaskSettings.Types.AutoRotatePages, TaskSettings.Types.RedactText
          }.Contains(ProfileTaskType))
      {
        // Fields come from the task data only when it implements the matching interface. Example:
        // TaskDataRename is not IGetSplittingData, so SplitBatchIndex becomes 1 and both split
        // strings become empty.
        pTaskObjects.StorageManagerConfig = new StorageManagerConfig
        {
          DataExtractionResults = pTaskObjects.ExtractionResults,
          PDFInfo = pTaskObjects.PDFInfo,
          ProcessedDate = pTaskObjects.ProcessDate,
          AttachmentName = (pTaskData as IGetAttachmentData)?.AttachmentName,
          ExtractFileFormat = pTaskObjects.Task is TaskSettingsSaveExtract se ? se.ExtractManager.FileFormat : default,
          SplitBatchIndex = (pTaskData as IGetSplittingData)?.BatchIndex ?? 1,
          SplitBookmarkTitle = (pTaskData as IGetSplittingData)?.BookmarkTitle ?? string.Empty,
          SplitValue = (pTaskData as IGetSplittingData)?.SplittingValue ?? string.Empty
        };

        // The task settings are cast to IStorageManager; if they do not implement it, the cast
        // throws and the exception handler below takes over.
        var storageManagers = ((IStorageManager)pTaskObjects.Task).StorageManager.GetStorageManagers(pTaskObjects.StorageManagerConfig);

        // No resolved destination counts as an error for the whole task, reported once with the
        // original task data.
        if (!storageManagers.Any())
        {
          pTaskData.ErrorMessage = SharedGlobalStrings.RegexMusterNichtEnthalten;
          pTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
          Control.AfterTaskFinished(pTaskObjects, pTaskData);
        }
        else
        {
          foreach (var storageManager in storageManagers)
          {
            // Operations read the current destination from pTaskObjects, so it must be set before
            // the copy and the context capture below.
            pTaskObjects.StorageManager = storageManager;

            // A copy per destination keeps each destination's status and error apart; the caller's
            // task data is only touched for split tasks below.
            TaskData newTaskData = (TaskData)pTaskData.GetCopy();
            // Captured per destination because it is built from pTaskObjects, which now holds this
            // storage manager.
            var pmNewTaskDataServices = TaskProcessing.PdfModificationContext.Capture(ProfileTaskType, pTaskObjects);

            // nicht bearbeiten, nicht linearisieren und nicht Rename signierter Dateien
            if (pmNewTaskDataServices.KeepSignedUnchanged())
            {
              // A signed file that must stay unchanged is reported as NoMatch for this
              // destination, and the loop moves on without changing success.
              newTaskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
              newTaskData.ErrorMessage = SharedGlobalStrings.SignierteDateiNichtVerändert;
              Control.AfterTaskFinished(pTaskObjects, newTaskData);
              continue;
            }

            //Bei einem Compress-Task (und EinbettenTask und ZugferdTask und ConvertToPdfA-Task) wird die Zieldatei einfach nur ein wenig umgebaut. Ein Generieren eines neuen Dateinamens ist aufgrund der Vielzahl der Variablen schwierig ...
            if (ProfileTaskType == TaskSettings.Types.Compress)
            {
              // Compress and the following types rework the target file through their own runners
              // instead of going through GetTaskDestination.
              success = _Other.BackgroundTaskCollection.Compress(pTaskObjects, newTaskData as TaskDataCompress);
            }
            else if (ProfileTaskType == TaskSettings.Types.EmbedAttachments)
            {
              success = EmbedAttachmentsTaskRunner.TryRun(pTaskObjects, newTaskData as TaskDataEmbedAttachments);
            }
            else if (ProfileTaskType == TaskSettings.Types.CreateZugferd)
            {
              success = _ExtDLLOCRTemplatesService.CreateZugferdPdfService.Perform(pTaskObjects, newTaskData as TaskDataCreateZugferd);
            }
            else if (ProfileTaskType == TaskSettings.Types.ConvertToPdfA)
            {
              success = TaskObjectActionTakerConvertToPdfA.TryProcessOneFile(pTaskObjects, newTaskData as TaskDataConvertToPdfA);
            }
            else if (ProfileTaskType == TaskSettings.Types.RemovePages)
            {
              success = PDFCore.Methods._Pages.DeletePages.Run(pTaskObjects, newTaskData as TaskDataRemovePages);
            }
            else if (ProfileTaskType == TaskSettings.Types.AddAnnotations)
            {
              success = AnnotationOperator.PerformTask(pTaskObjects, newTaskData as TaskDataAddAnnotations);
            }
            else if (ProfileTaskType == TaskSettings.Types.InsertBarcode)
            {
              success = InsertBarcodeOperator.PerformTask(pTaskObjects, newTaskData as TaskDataInsertBarcode);
            }
            else if (ProfileTaskType == TaskSettings.Types.ReplaceContent)
            {
              success = ReplaceContentOperator.PerformTask(pTaskObjects, newTaskData as TaskDataReplaceContent, pTaskObjects.Profile);
            }
            else if (ProfileTaskType == TaskSettings.Types.FlattenPages)
            {
              success = TaskObjectActionTakerFlattenPages.TryProcessOneFile(pTaskObjects, newTaskData as TaskDataFlattenPages);
            }
            else if (ProfileTaskType == TaskSettings.Types.AutoRotatePages)
            {
              success = TaskProcessing.TasksContinued.TaskAutoRotatePages.Run(pTaskObjects, newTaskData as TaskDataAutoRotatePages);
            }
            else if (ProfileTaskType == TaskSettings.Types.RedactText)
            {
              success = RedactTextOperator.PerformTask(pTaskObjects, newTaskData as TaskDataRedactText, pTaskObjects.Profile);
            }
            else
            {
              // Remaining storage types such as Rename, Move, Copy, OCR or Split are handled
              // through GetTaskDestination, using the copy as IGetTaskDestination.
              success = TaskHelper.GetTaskDestination(pTaskObjects, newTaskData as IGetTaskDestination);
            }

            if (success)
            {
              // Post-processing and the signature damage notice apply only after a successful
              // operation.
              pmNewTaskDataServices.ApplyPostProcessing(newTaskData, pTaskObjects);
              pmNewTaskDataServices.ApplySignatureDamageNotice(newTaskData);
            }

            // When the original was overwritten, cached data and file metadata are refreshed so
            // the next task sees the changed file.
            if (success && storageManager.OverwriteOriginal)
            { ClearObjectsForNewName(pTaskObjects); }

            // Reported once per destination, including failed ones.
            Control.AfterTaskFinished(pTaskObjects, newTaskData);

            // Status and destination are copied back to the caller's split data. With several
            // destinations, the last one's values remain.
            if (pTaskData is TaskDataSplit splitTaskData && newTaskData is TaskDataSplit newSplitTaskData)
            {
              splitTaskData.ProcessStatus = newSplitTaskData.ProcessStatus;
              splitTaskData.Destination = newSplitTaskData.Destination;
            }
          }
        }
      }
      else if (ProfileTaskType == TaskSettings.Types.Print)
      {
        // Print runs once, without storage managers, using the original task data.
        success = PrintOperator.PerformTask(pTaskObjects, pTaskData as TaskDataPrint);

        if (success)
        {
          // Drive mappings are resolved on both paths, and the comparison ignores case. A
          // print-to-file target equal to the current file means the file was replaced, so its
          // cached data is refreshed.
          if (pTaskData is TaskDataPrint printTaskData && !string.IsNullOrEmpty(printTaskData.PrintToFileDestination) &&
              string.Equals(DriveMappingResolver.Instance.Resolve(printTaskData.PrintToFileDestination),
                DriveMappingResolver.Instance.Resolve(pTaskObjects.PDFInfo.CurrentPath.GetFullPath()), StringComparison.OrdinalIgnoreCase))
          { ClearObjectsForNewName(pTaskObjects); }
        }

        // Reported whether printing succeeded or not.
        Control.AfterTaskFinished(pTaskObjects, pTaskData);
      }
      else if (ProfileTaskType == TaskSettings.Types.SendEmail)
      {
        var sendEmailTaskData = pTaskData as TaskDataSendEmail;
        success = TaskDataSendEmail_SendEmail.SendEmail(pTaskObjects, sendEmailTaskData);
        Control.AfterTaskFinished(pTaskObjects, pTaskData);
      }
      else if (ProfileTaskType == TaskSettings.Types.Delete)
      {
        var deleteTaskData = pTaskData as TaskDataDelete;
        success = TaskDataDelete._CrtExecute(pTaskObjects, deleteTaskData);
        Control.AfterTaskFinished(pTaskObjects, pTaskData);
      }
      else if (ProfileTaskType == TaskSettings.Types.ChangeFileProtection)
      {
        var changeFileProtectionTaskData = pTaskData as TaskDataChangeFileProtection;
        // Uses the same signed-file guard as the storage loop; when it applies, success stays
        // false.
        var pmChangeFileProtectionTaskDataServices = TaskProcessing.PdfModificationContext.Capture(ProfileTaskType, pTaskObjects);

        // nicht bearbeiten
        if (pmChangeFileProtectionTaskDataServices.KeepSignedUnchanged())
        {
          changeFileProtectionTaskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
          changeFileProtectionTaskData.ErrorMessage = SharedGlobalStrings.SignierteDateiNichtVerändert;
        }
        else
        {
          success = TaskDataChangeFileProtection._CrtExecute(pTaskObjects, changeFileProtectionTaskData);
          if (success)
            pmChangeFileProtectionTaskDataServices.ApplySignatureDamageNotice(changeFileProtectionTaskData);
        }
        // Reported in both cases, whether the file was skipped as signed or processed.
        Control.AfterTaskFinished(pTaskObjects, pTaskData);
      }
      else if (ProfileTaskType == TaskSettings.Types.UseTemplate)
      {
        var useTemplateTaskData = pTaskData as TaskDataUseTemplate;
        success = UseTemplateOperator.PerformTask(pTaskObjects, useTemplateTaskData);
        Control.AfterTaskFinished(pTaskObjects, pTaskData);
      }
      else if (ProfileTaskType == TaskSettings.Types.SaveToDatabase)
      {
        var saveToDatabaseTaskData = pTaskData as TaskDataSaveToDatabase;
        success = TaskSaveToDatabaseExecution.Execute(pTaskObjects, saveToDatabaseTaskData);
        Control.AfterTaskFinished(pTaskObjects, pTaskData);
      }
    }
    catch (Exception ex)
    {
      // Every exception is logged first, whatever the state of the task data.
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

      // Spezialfall SaveExtract mit Datei im source-Verzeichnis !!!
      // Wenn vorher toleriert Fehler aufgetreten sind (z.B. ExportDirectory can't be created), dann den ProcessStatus auf Error setzen
      try
      {
        // Only task data whose status is still None is turned into an error and reported; data
        // that already carries a status is left as it is. The inner try keeps a failure here from
        // escaping PerformTask.
        if (pTaskData != null && pTaskData.ProcessStatus == TaskData.TaskProcessStatus.None)
        {
          pTaskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
          pTaskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
          Control.AfterTaskFinished(pTaskObjects, pTaskData);
        }
      }
      catch (Exception ex2)
      { ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty)); }

    }

    // Reached both after normal completion and after a caught exception, which leaves success at
    // its last assigned value.
    return success;
  }

  //Reload File Objects When Renaming To Retain Loading of Changed File
  private static void ClearObjectsForNewName(TaskObjects pTaskObjects)
  {
    // CurrentPath is read after the operation, so it points to the file as it is now, for example
    // after a rename.
    var strNewPath = pTaskObjects.PDFInfo.CurrentPath.GetFullPath();
    // Clearing the cache makes later reads load the changed file instead of stale data.
    PDFDataProvider.Instance.ClearCacheForPath(strNewPath);

    try
    {
      var fi = new FileInfo(strNewPath);
      // Date and size are updated only if the file exists; any error while reading is ignored, and
      // the previous values remain.
      if (fi.Exists)
      {
        pTaskObjects.PDFInfo.DateModifiedUTC = fi.LastWriteTimeUtc;
        pTaskObjects.PDFInfo.FileSize = fi.Length;
      }
    }
    catch
    {
    }
  }

  /// <summary>
  /// Maps each supported type to its TaskData subclass. An unlisted type yields a plain TaskData,
  /// and the as-casts in PerformTask then yield null for it.
  /// </summary>
  private TaskData CreateNewTaskData()
  {
    return ProfileTaskType switch
    {
      TaskSettings.Types.Rename => new TaskDataRename(),
      TaskSettings.Types.Move => new TaskDataMove(),
      TaskSettings.Types.Copy => new TaskDataCopy(),
      TaskSettings.Types.OCR => new TaskDataOCR(),
      TaskSettings.Types.SaveAttachments => new TaskDataSaveAttachments(),
      TaskSettings.Types.SaveExtract => new TaskDataSaveExtract(),
      TaskSettings.Types.Print => new TaskDataPrint(),
      TaskSettings.Types.Merge => new TaskDataMerge(),
      TaskSettings.Types.Split => new TaskDataSplit(),
      TaskSettings.Types.SendEmail => new TaskDataSendEmail(),
      TaskSettings.Types.Delete => new TaskDataDelete(),
      TaskSettings.Types.ChangeFileProtection => new TaskDataChangeFileProtection(),
      TaskSettings.Types.UseTemplate => new TaskDataUseTemplate(),
      TaskSettings.Types.Compress => new TaskDataCompress(),
      TaskSettings.Types.EmbedAttachments => new TaskDataEmbedAttachments(),
      TaskSettings.Types.CreateZugferd => new TaskDataCreateZugferd(),
      TaskSettings.Types.ConvertToPdfA => new TaskDataConvertToPdfA(),
      TaskSettings.Types.RemovePages => new TaskDataRemovePages(),
      TaskSettings.Types.AddAnnotations => new TaskDataAddAnnotations(),
      TaskSettings.Types.InsertBarcode => new TaskDataInsertBarcode(),
      TaskSettings.Types.ReplaceContent => new TaskDataReplaceContent(),
      TaskSettings.Types.FlattenPages => new TaskDataFlattenPages(),
      TaskSettings.Types.AutoRotatePages => new TaskDataAutoRotatePages(),
      TaskSettings.Types.RedactText => new TaskDataRedactText(),
      TaskSettings.Types.SaveToDatabase => new TaskDataSaveToDatabase(),
      _ => new TaskData(),
    };
  }
}
