/*
 * Appends CSV rows describing each processed PDF to a log file named after today's date, in one of
 * three layouts picked by the configured log format: compact (one joined information column),
 * expanded (one column per task kind) or task-level (one row per executed task). WriteEntry
 * resolves today's path, creates the directory and decides whether a header is needed. It then
 * opens the file for appending under a lock and hands off to the header and row writers for the
 * chosen format. GetTaskEntries flattens the processed item's per-task data lists into TaskEntry
 * records for the task-level layout. CleanupOldFiles separately deletes log files older than the
 * retention period, and both public methods record failures in the error log instead of throwing.
 */
using CsvHelper;
using CsvHelper.Configuration;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PDFShared.Classes
{
  /// <summary>
  /// Writes files logs as CSV files (one file per day) at the end of Order/Task execution.
  /// </summary>
  public class ProcessingLogWriter
  {
    /// <summary>
    /// Object for lock-command so that writing is done in a single thread at each time.
    /// </summary>
    private readonly object _threadLock = new();

    /// <summary>
    /// The file name of the log files. Includes placeholder for the current date.
    /// PDFBlaster-Protokoll_{0:yyyy.MM.dd}.csv
    /// </summary>
    private readonly static string FileName = "PDFBlaster-Protokoll_{0:yyyy.MM.dd}.csv";

    /// <summary>
    /// Generates the columns headers for an expanded log file.
    /// </summary>
    private readonly static string[] ExpandedLogHeaders = [
      Constants.ColumnNames.PartialDocuments_Split,
      Constants.ColumnNames.StoredAttachments,
      Constants.ColumnNames.StoredExtracts,
      Constants.ColumnNames.PrintedFiles,
      Constants.ColumnNames.CopiedFiles,
      Constants.ColumnNames.MovedFiles,
      Constants.ColumnNames.OCRedFiles,
      Constants.ColumnNames.MergedFiles,
      Constants.ColumnNames.CompressedFiles,
      Constants.ColumnNames.EmbeddedAttachments,
      Constants.ColumnNames.ZugferdFiles,
      Constants.ColumnNames.RemovedPagesFiles,
      Constants.ColumnNames.FlattenedPagesFiles,
      Constants.ColumnNames.AutoRotatedPagesFiles,
      Constants.ColumnNames.RedactedTextFiles,
      Constants.ColumnNames.DatabaseEntries,
      Constants.ColumnNames.AnnotatedFiles,
      Constants.ColumnNames.InsertedBarcodes,
      Constants.ColumnNames.ReplacedContent,
      Constants.ColumnNames.RenamedFiles,
      Constants.ColumnNames.FileRecipients,
      Constants.ColumnNames.DeletedFiles,
      Constants.ColumnNames.ChangedFileProtections,
      Constants.ColumnNames.TemplatesUsed,
      Constants.ColumnNames.ConvertedToPdfA,
      Constants.ColumnNames.FurtherProcessedFiles,
      Constants.ColumnNames.Notifications];

    /// <summary>
    /// Writes a single log entry to the CSV file.
    /// </summary>
    /// <param name="pdfInfo">The PDF file that was processed.</param>
    /// <param name="processedItem">The processed item.</param>
    public void WriteEntry(PDFInfo pdfInfo, ProcessedItem processedItem)
    {
      // Any exception is caught here, whether from creating the directory, opening the file,
      // looking up the encoding or building a row. It is added to the error log, so a failed log
      // write never aborts the caller's processing.
      try
      {
        // Options are read on every call, so a changed format, delimiter or directory applies from
        // the next entry on.
        var options = Options.Instance.LogFiles;
        // The path depends on DateTime.Today, so the first entry written after midnight starts a
        // new file.
        string filePath = GetFilepathToday(options);

        // Creates the target directory when missing; an existing directory is left as is.
        Directory.CreateDirectory(Path.GetDirectoryName(filePath));

        // A header is needed for a missing file and also for an existing zero-length one. This
        // covers a file that was opened earlier but never received a record.
        bool shouldWriteHeader = !File.Exists(filePath) || new FileInfo(filePath).Length == 0;

        // The lock belongs to this instance, so only calls through the same ProcessingLogWriter
        // wait for each other while the file is open.
        lock (_threadLock)
        {
          using StreamWriter streamWriter = new(filePath, append: true, encoding: EncodingUtils.GetEncoding(options.Encoding, options.EncodingCodepage));
          // HasHeaderRecord is off because headers are written by hand, only when
          // shouldWriteHeader is set. The CsvWriter is created with leaveOpen false, so disposing
          // it also closes the StreamWriter and flushes the appended rows.
          var csvConfiguration = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
          {
            Delimiter = options.Delimiter,
            HasHeaderRecord = false
          };

          using CsvWriter csv = new(streamWriter, csvConfiguration, leaveOpen: false);

          // Opening the StreamWriter in append mode has already created the file. A format
          // matching none of the cases therefore leaves an empty file, and the next call writes a
          // header into it.
          switch (options.Format)
          {
            case OptionsLogFiles.LogFormats.Compact:
              if (shouldWriteHeader)
              {
                WriteCompactHeader(csv);
              }
              WriteCompactRow(csv, pdfInfo, processedItem, options);
              break;

            // Header and row writers are paired per format; mixing formats within one day's file
            // gives rows that do not match the header written first.
            case OptionsLogFiles.LogFormats.Expanded:
              if (shouldWriteHeader)
              {
                WriteExpandedHeader(csv);
              }
              WriteExpandedRow(csv, pdfInfo, processedItem, options);
              break;

            case OptionsLogFiles.LogFormats.TaskLevel:
              if (shouldWriteHeader)
              {
                WriteTaskLevelHeader(csv);
              }
              WriteTaskLevelRow(csv, pdfInfo, processedItem, options);
              break;
          }
        }
      }
      catch (Exception ex)
      {
        // The error context text is empty, so the logged item carries only the exception.
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
    }

    /// <summary>
    /// Deletes old log files based on the retention period configured.
    /// </summary>
    public void CleanupOldFiles()
    {
      // Failures in listing the directory are logged; failures for single files are handled
      // separately inside the loop.
      try
      {
        var options = Options.Instance.LogFiles;

        // RetentionPeriod <= 0 means keep forever
        if (options.RetentionPeriod <= 0)
        {
          return;
        }

        // Uses the same effective directory as GetFilepathToday, so cleanup scans exactly where
        // entries are written.
        string directory = options.GetEffectiveDirectory();
        if (!Directory.Exists(directory))
        {
          return;
        }

        // The cutoff is midnight at the start of the day RetentionPeriod days ago. With a period
        // of 30, a file last written 31 days ago is deleted. A file last written at 10:00 exactly
        // 30 days ago is kept, because it is not earlier than that midnight.
        var cutoffDate = DateTime.Today.AddDays(-options.RetentionPeriod);
        // Only files with the same prefix and extension as FileName are considered; other files in
        // the directory are never touched.
        var logFiles = Directory.GetFiles(directory, "PDFBlaster-Protokoll_*.csv");

        foreach (var file in logFiles)
        {
          // A per-file try lets one locked or protected file fail without stopping deletion of the
          // rest.
          try
          {
            // Age is judged by last write time, not by the date embedded in the file name.
            if (File.GetLastWriteTime(file) < cutoffDate)
            {
              File.Delete(file);
            }
          }
          catch
          {
            // Ignore errors for individual files (file in use, access denied, etc.)
          }
        }
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
    }

    #region Compact format

    /// <summary>
    /// Writes seven column names in the same order in which WriteCompactRow writes its seven
    /// fields.
    /// </summary>
    private void WriteCompactHeader(CsvWriter csv)
    {
      foreach (var header in new[] { Constants.ColumnNames.ProcessedDate, Constants.ColumnNames.TaskProfileName, Constants.ColumnNames.Result, Constants.ColumnNames.SourceDirectory, Constants.ColumnNames.FileName, Constants.ColumnNames.ErrorMessage, Constants.ColumnNames.AdditionalInformation })
      {
        csv.WriteField(header);
      }
      csv.NextRecord();
    }

    private void WriteCompactRow(CsvWriter csv, PDFInfo pdfInfo, ProcessedItem processedItem, OptionsLogFiles options)
    {
      // The first six fields repeat in the expanded layout, and null names, paths and messages
      // become empty fields.
      csv.WriteField(processedItem.ProcessedDate.ToString());
      csv.WriteField(processedItem.ProfileName ?? string.Empty);
      csv.WriteField(TaskData.GetProcessStatusText(processedItem.GetProcessStatus()));
      csv.WriteField(pdfInfo.OriginalPath.FolderPath ?? string.Empty);
      csv.WriteField(pdfInfo.OriginalPath.FileName ?? string.Empty);
      csv.WriteField(processedItem.ErrorMsg ?? string.Empty);

      // Details are not shortened, and error messages come as one-liners so they sit inside a
      // single field.
      string statusValues = processedItem.GetStatusValues(pdfInfo, limitDetails: false, errorMessagesAsOneliner: true, processedItem.ProcessType);
      // Line breaks and HTML breaks both become the separator, so the multi-line summary stays on
      // one CSV line. For example, "A", newline, "B<br />C" becomes A, separator, B, separator, C.
      statusValues = statusValues.Replace(Environment.NewLine, Constants.AdditionalInformationSeparator).Replace("<br />", Constants.AdditionalInformationSeparator);

      csv.WriteField(statusValues);

      csv.NextRecord();
    }

    #endregion

    #region Expanded format

    /// <summary>
    /// Writes six base columns and then the 27 names of ExpandedLogHeaders, 33 in all, matching the
    /// field count of WriteExpandedRow.
    /// </summary>
    private void WriteExpandedHeader(CsvWriter csv)
    {
      // Base columns (without AdditionalInformation)
      foreach (var header in new[] { Constants.ColumnNames.ProcessedDate, Constants.ColumnNames.TaskProfileName, Constants.ColumnNames.Result, Constants.ColumnNames.SourceDirectory, Constants.ColumnNames.FileName, Constants.ColumnNames.ErrorMessage })
      {
        csv.WriteField(header);
      }
      // Counter columns
      foreach (var header in ExpandedLogHeaders)
      {
        csv.WriteField(header);
      }
      csv.NextRecord();
    }

    /// <summary>
    /// Unlike the compact row, there is no joined information column; the per-task details are
    /// spread over the counter columns instead.
    /// </summary>
    private void WriteExpandedRow(CsvWriter csv, PDFInfo pdfInfo, ProcessedItem processedItem, OptionsLogFiles options)
    {
      csv.WriteField(processedItem.ProcessedDate.ToString());
      csv.WriteField(processedItem.ProfileName ?? string.Empty);
      csv.WriteField(TaskData.GetProcessStatusText(processedItem.GetProcessStatus()));
      csv.WriteField(pdfInfo.OriginalPath.FolderPath ?? string.Empty);
      csv.WriteField(pdfInfo.OriginalPath.FileName ?? string.Empty);
      csv.WriteField(processedItem.ErrorMsg ?? string.Empty);

      // ReportItem.ReadFrom fills the per-task properties from the PDF, the processed item and its
      // overall status; those values feed the counter columns.
      ReportItem reportItem = new();

      reportItem.ReadFrom(pdfInfo, processedItem, processedItem.GetProcessStatus());

      // These 27 fields must follow the order of ExpandedLogHeaders exactly, so a new column needs
      // an edit in both places.
      csv.WriteField(reportItem.PartialDocuments_Split ?? string.Empty);
      csv.WriteField(reportItem.StoredAttachments ?? string.Empty);
      csv.WriteField(reportItem.StoredExtracts ?? string.Empty);
      csv.WriteField(reportItem.PrintedFiles ?? string.Empty);
      csv.WriteField(reportItem.CopiedFiles ?? string.Empty);
      csv.WriteField(reportItem.MovedFiles ?? string.Empty);
      csv.WriteField(reportItem.OCRedFiles ?? string.Empty);
      csv.WriteField(reportItem.MergedFiles ?? string.Empty);
      csv.WriteField(reportItem.CompressedFiles ?? string.Empty);
      csv.WriteField(reportItem.EmbeddedAttachments ?? string.Empty);
      csv.WriteField(reportItem.ZugferdFiles ?? string.Empty);
      csv.WriteField(reportItem.RemovedPagesFiles ?? string.Empty);
      csv.WriteField(reportItem.FlattenedPagesFiles ?? string.Empty);
      csv.WriteField(reportItem.AutoRotatedPagesFiles ?? string.Empty);
      csv.WriteField(reportItem.RedactedTextFiles ?? string.Empty);
      csv.WriteField(reportItem.DatabaseEntries ?? string.Empty);
      csv.WriteField(reportItem.AnnotatedFiles ?? string.Empty);
      csv.WriteField(reportItem.InsertedBarcodes ?? string.Empty);
      csv.WriteField(reportItem.ReplacedContent ?? string.Empty);
      csv.WriteField(reportItem.RenamedFiles ?? string.Empty);
      csv.WriteField(reportItem.FileRecipients ?? string.Empty);
      csv.WriteField(reportItem.DeletedFiles ?? string.Empty);
      csv.WriteField(reportItem.ChangedFileProtections ?? string.Empty);
      csv.WriteField(reportItem.TemplatesUsed ?? string.Empty);
      csv.WriteField(reportItem.ConvertedToPdfA ?? string.Empty);
      csv.WriteField(reportItem.FurtherProcessedFiles ?? string.Empty);
      csv.WriteField(reportItem.Notifications ?? string.Empty);

      csv.NextRecord();
    }

    #endregion

    #region Task-level format

    /// <summary>
    /// Writes nine column names. The first five repeat the file-level values on every task row, and
    /// the last four describe one task.
    /// </summary>
    private void WriteTaskLevelHeader(CsvWriter csv)
    {
      foreach (var header in new[] { Constants.ColumnNames.ProcessedDate, Constants.ColumnNames.TaskProfileName, Constants.ColumnNames.Result, Constants.ColumnNames.SourceDirectory, Constants.ColumnNames.FileName, Constants.ColumnNames.TaskType, Constants.ColumnNames.TaskStatus, Constants.ColumnNames.Details, Constants.ColumnNames.ErrorMessage })
      {
        csv.WriteField(header);
      }
      csv.NextRecord();
    }

    /// <summary>
    /// Produces one or more records for a single processed item, depending on how many tasks it
    /// ran.
    /// </summary>
    private void WriteTaskLevelRow(CsvWriter csv, PDFInfo pdfInfo, ProcessedItem processedItem, OptionsLogFiles options)
    {
      // The file-level values are computed once and reused for every row this item produces.
      string processedDate = processedItem.ProcessedDate.ToString();
      string profileName = processedItem.ProfileName ?? string.Empty;
      string overallStatus = TaskData.GetProcessStatusText(processedItem.GetProcessStatus());
      string sourceDir = pdfInfo.OriginalPath.FolderPath ?? string.Empty;
      string fileName = pdfInfo.OriginalPath.FileName ?? string.Empty;

      // Rows follow the order of the returned list. For example, an item with two copy tasks and
      // one e-mail task yields three rows.
      var taskEntries = GetTaskEntries(processedItem);

      // If no tasks were executed, write a single row without task details
      if (!taskEntries.Any())
      {
        // Only this no-task row carries the item-level error message; per-task rows carry each
        // task's own message instead.
        WriteTaskLevelRowInternal(csv, processedDate, profileName, overallStatus, sourceDir, fileName, string.Empty, string.Empty, string.Empty, processedItem.ErrorMsg ?? string.Empty);
        return;
      }

      // Write one row per task executed (dynamic)
      foreach (var task in taskEntries)
      {
        WriteTaskLevelRowInternal(csv, processedDate, profileName, overallStatus, sourceDir, fileName, task.TaskType, task.TaskStatus, task.Details, task.ErrorMessage);
      }
    }

    /// <summary>
    /// Writes exactly one record whose nine fields follow the task-level header order.
    /// </summary>
    private void WriteTaskLevelRowInternal(CsvWriter csv,
      string processedDate, string profileName, string overallStatus, string sourceDir, string fileName,
      string taskType, string taskStatus, string details, string errorMessage)
    {
      csv.WriteField(processedDate);
      csv.WriteField(profileName);
      csv.WriteField(overallStatus);
      csv.WriteField(sourceDir);
      csv.WriteField(fileName);
      csv.WriteField(taskType);
      csv.WriteField(taskStatus);
      csv.WriteField(details);
      csv.WriteField(errorMessage);
      csv.NextRecord();
    }

    /// <summary>
    /// Represents a single task entry for task-level logging.
    /// </summary>
    public class TaskEntry
    {
      /// <summary>
      /// AddTaskEntries always fills TaskType, TaskStatus and ErrorMessage; Details is whatever the
      /// selector for that task kind returns.
      /// </summary>
      public string? TaskType { get; set; }
      public string? TaskStatus { get; set; }
      public string? Details { get; set; }
      public string? ErrorMessage { get; set; }
    }

    /// <summary>
    /// Extracts task entries from a ProcessedItem's Data* lists dynamically.
    /// </summary>
    /// <param name="processedItem">The processed item to extract tasks from.</param>
    /// <returns>List of task entries with their statuses.</returns>
    public static List<TaskEntry> GetTaskEntries(ProcessedItem processedItem)
    {
      // Entries are grouped by task kind in the order of the calls below, from split first to
      // notifications last, and keep list order within a kind.
      var entries = new List<TaskEntry>();

      // The second argument reuses the expanded-layout column names as the task type text, so both
      // layouts label tasks the same way.
      AddTaskEntries(processedItem.DataListSplit, Constants.ColumnNames.PartialDocuments_Split, d => d.GetDestinationForDisplay(), entries);
      AddTaskEntries(processedItem.DataListSaveAttachments, Constants.ColumnNames.StoredAttachments, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListSaveExtract, Constants.ColumnNames.StoredExtracts, d => d.Destination ?? string.Empty, entries);
      // A non-empty print-to-file destination wins; otherwise the printer name is used, or an
      // empty string.
      AddTaskEntries(processedItem.DataListPrint, Constants.ColumnNames.PrintedFiles,
        d => !string.IsNullOrEmpty(d.PrintToFileDestination) ? d.PrintToFileDestination : d.PrinterName ?? string.Empty, entries);
      // For copy and move, extra file names are joined with the list separator and wrapped between
      // the two separators after the destination. For example, destination D with names a and b
      // gives D, separator, a, list separator, b, second separator; with no extra names only D
      // remains.
      AddTaskEntries(processedItem.DataListCopy, Constants.ColumnNames.CopiedFiles,
        d => d.Destination + (d.AdditionalFileNames.Any() ? Constants.AdditionalInformationSeparator + string.Join(Constants.InListSeparator, d.AdditionalFileNames) + Constants.AdditionalInformationSeparator2 : string.Empty), entries);
      AddTaskEntries(processedItem.DataListMove, Constants.ColumnNames.MovedFiles,
        d => d.Destination + (d.AdditionalFileNames.Any() ? Constants.AdditionalInformationSeparator + string.Join(Constants.InListSeparator, d.AdditionalFileNames) + Constants.AdditionalInformationSeparator2 : string.Empty), entries);
      AddTaskEntries(processedItem.DataListOCR, Constants.ColumnNames.OCRedFiles, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListMerge, Constants.ColumnNames.MergedFiles, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListCompress, Constants.ColumnNames.CompressedFiles, d => d.GetCompressionResultText(), entries);
      AddTaskEntries(processedItem.DataListEmbedAttachments, Constants.ColumnNames.EmbeddedAttachments, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListCreateZugferd, Constants.ColumnNames.ZugferdFiles, d => d.Destination ?? string.Empty, entries);
      // The result text always comes first; the separator and destination are added only when a
      // destination is set.
      AddTaskEntries(processedItem.DataListRemovePages, Constants.ColumnNames.RemovedPagesFiles,
        d => d.GetRemovalResultText() + (string.IsNullOrEmpty(d.Destination) ? string.Empty : Constants.AdditionalInformationSeparator + d.Destination), entries);
      AddTaskEntries(processedItem.DataListFlattenPages, Constants.ColumnNames.FlattenedPagesFiles, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListAutoRotatePages, Constants.ColumnNames.AutoRotatedPagesFiles, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListRedactText, Constants.ColumnNames.RedactedTextFiles, d => d.Destination ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListSaveToDatabase, Constants.ColumnNames.DatabaseEntries, d => d.Destination ?? string.Empty, entries);
      // Annotation text, separator and annotated pages are always written, and the destination
      // follows only when it is non-empty.
      AddTaskEntries(processedItem.DataListAddAnnotations, Constants.ColumnNames.AnnotatedFiles,
        d => d.AnnotationText + Constants.AdditionalInformationSeparator + d.GetAnnotatedPagesText() + (string.IsNullOrEmpty(d.Destination) ? string.Empty : Constants.AdditionalInformationSeparator + d.Destination), entries);
      AddTaskEntries(processedItem.DataListInsertBarcode, Constants.ColumnNames.InsertedBarcodes,
        d => d.BarcodeContent + Constants.AdditionalInformationSeparator + d.GetInsertedPagesText() + (string.IsNullOrEmpty(d.Destination) ? string.Empty : Constants.AdditionalInformationSeparator + d.Destination), entries);
      // The image count is appended after the text summary. An empty summary with 3 images gives
      // "3" followed by FoundImagesReplaced. Summary X with 2 images gives X, list separator, "2",
      // FoundImagesReplaced.
      AddTaskEntries(processedItem.DataListReplaceContent, Constants.ColumnNames.ReplacedContent, d =>
      {
        string replacementSummary = d.GetReplacementSummary();

        if (d.ReplacedImageCount > 0)
        {
          replacementSummary += (replacementSummary.Length > 0 ? Constants.InListSeparator : string.Empty) + d.ReplacedImageCount + Constants.FoundImagesReplaced;
        }

        return replacementSummary + (string.IsNullOrEmpty(d.Destination) ? string.Empty : Constants.AdditionalInformationSeparator + d.Destination);
      }, entries);
      AddTaskEntries(processedItem.DataListRename, Constants.ColumnNames.RenamedFiles, d => d.NewName ?? string.Empty, entries);
      AddTaskEntries(processedItem.DataListSendEmail, Constants.ColumnNames.FileRecipients, d => d.RecipientEmailAddress ?? string.Empty, entries);
      // The delete kind is written as the enum name of DeleteType.
      AddTaskEntries(processedItem.DataListDelete, Constants.ColumnNames.DeletedFiles, d => d.DeleteType.ToString(), entries);
      AddTaskEntries(processedItem.DataListChangeFileProtection, Constants.ColumnNames.ChangedFileProtections, d => d.GetDescriptionOfAdjustments(), entries);
      AddTaskEntries(processedItem.DataListUseTemplate, Constants.ColumnNames.TemplatesUsed, d => d.Destination ?? string.Empty, entries);
      // Items in DataListNotify whose Type is not Notify are filtered out below, so they produce
      // no rows.
      AddTaskEntries(processedItem.DataListConvertToPdfA, Constants.ColumnNames.ConvertedToPdfA,
        d => d.GetPdfAResultText() + (string.IsNullOrEmpty(d.Destination) ? string.Empty : Constants.AdditionalInformationSeparator + d.Destination), entries);

      // Notifications are special - only notify tasks, not log
      AddTaskEntries(processedItem.DataListNotify.Where(d => d.Type == TaskDataNotify.Types.Notify).ToList(), Constants.ColumnNames.Notifications,
        d => string.Join(Constants.InListSeparator, d.Recipients), entries);

      // An empty list means no task ran, which WriteTaskLevelRow turns into a single row with
      // empty task columns.
      return entries;
    }

    /// <summary>
    /// Helper method to add task entries from a task list to the entries collection.
    /// </summary>
    private static void AddTaskEntries<T>(IEnumerable<T> taskList, string taskType, Func<T, string> detailsSelector, List<TaskEntry> entries) where T : TaskData
    {
      // Each element of the list becomes exactly one entry; an empty list adds nothing.
      foreach (var task in taskList)
      {
        // Success is shown as "OK", other statuses use the shared status text, and a null error
        // message becomes empty.
        entries.Add(new TaskEntry
        {
          TaskType = taskType,
          TaskStatus = task.ProcessStatus == TaskData.TaskProcessStatus.Success ? "OK" : TaskData.GetProcessStatusText(task.ProcessStatus),
          Details = detailsSelector(task),
          ErrorMessage = task.ErrorMessage ?? string.Empty
        });
      }
    }

    #endregion

    /// <summary>
    /// Builds today's path from the effective directory and the dated file name pattern; the same
    /// directory is scanned by CleanupOldFiles.
    /// </summary>
    private string GetFilepathToday(OptionsLogFiles options)
    {
      string directory = options.GetEffectiveDirectory();
      // In the custom format the dots are literal, so the name holds a four-digit year, two-digit
      // month and two-digit day, and sorts by date.
      string fileName = string.Format(FileName, DateTime.Today);

      return Path.Combine(directory, fileName);
    }
  }
}
