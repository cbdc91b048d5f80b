using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using PDFShared.Classes._TaskSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static PDFShared.Classes.StorageManager;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Replaces the text each replacement item's extraction rule finds with the item's value and
    /// writes the result to the task's storage target.
    /// </summary>
    internal static class ReplaceContentOperator
    {
        private static readonly Random _random = new Random();

        public static bool PerformTask(TaskObjects taskObjects, TaskDataReplaceContent taskData, Profile profile)
        {
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
            try
            {
                var taskSettings = (TaskSettingsReplaceContent)taskObjects.Task;
                string sourcePath = taskObjects.PDFInfo.CurrentPath.GetFullPath();
                var storageManager = taskObjects.StorageManager ?? taskSettings.StorageManager;
                taskData.Destination = storageManager.GetStoragePathCombined(taskObjects.StorageManagerConfig);

                if (!storageManager.OverwriteOriginal && File.Exists(taskData.Destination))
                {
                    switch (storageManager.ExistsOption)
                    {
                        case FileExistsOption.AddNumbering:
                            taskData.Destination = GetFilenameWithNumber(taskData.Destination);
                            break;
                        case FileExistsOption.AddDateProcessed:
                        case FileExistsOption.AddTimeProcessed:
                            taskData.Destination = GetFilenameWithDateProcessed(taskData.Destination, storageManager.ExistsOption, taskObjects.ProcessDate);
                            break;
                        case FileExistsOption.Cancel:
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            return false;
                    }
                }

                // All areas are located in the unchanged source, then replaced in one pass.
                var requests = new List<TextReplacementRequest>();
                var resultItems = new List<ReplacementResultItem>();
                var requestItems = new List<ReplacementResultItem>();
                foreach (var item in taskSettings.Replacements)
                {
                    var rule = profile.ExtractionRules.Items.FirstOrDefault(x => x.General.Id == item.RuleId);
                    if (rule == null)
                        continue;

                    var extractionResult = taskObjects.ExtractionResults?.FirstOrDefault(x =>
                        string.Equals(x.Rule?.General?.Name, rule.General.Name, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(x.ErrorMessage));
                    string value = GetReplacementValue(item, extractionResult?.Value ?? string.Empty, profile);

                    foreach (var area in GetAreas(sourcePath, extractionResult?.Rule ?? rule, item.Scope))
                    {
                        resultItems.Add(new ReplacementResultItem { RuleId = item.RuleId, RuleName = rule.General.Name, OriginalValue = area.FoundText, ReplacementValue = value, PageNumber = area.PageNumber, Scope = item.Scope, ErrorMessage = area.ErrorMessage });
                        if (area.Success)
                        {
                            requestItems.Add(resultItems.Last());
                            resultItems.Last().Position = area.ToRectangle();
                            requests.Add(new TextReplacementRequest { PageNumber = area.PageNumber, Rect = area.ToRectangleF(), RedactRect = area.ToRedactRectangleF(), OriginalText = area.FoundText, ReplacementText = value });
                        }
                    }
                }

                string targetDir = Path.GetDirectoryName(taskData.Destination);
                if (!string.IsNullOrEmpty(targetDir))
                    Directory.CreateDirectory(targetDir);

                // Written beside the target and moved into place, so a failed run leaves no half
                // file. A run where every found text failed writes nothing.
                string tempDest = FileHelper.GetTempPathBesideTarget(taskData.Destination);
                try
                {
                    if (requests.Count == 0)
                        File.Copy(sourcePath, tempDest, true);
                    var replaced = new PdfTextReplacer().ReplaceMultiple(sourcePath, tempDest, requests);
                    for (int i = 0; i < replaced.Count; i++)
                    {
                        requestItems[i].Success = replaced[i].Success;
                        requestItems[i].ErrorMessage = replaced[i].ErrorMessage;
                    }

                    taskData.Results = resultItems;
                    if (resultItems.Count > 0 && resultItems.All(x => !x.Success))
                    {
                        taskData.ErrorMessage = resultItems[0].RuleName + ": " + resultItems[0].ErrorMessage;
                        return false;
                    }

                    FileHelper.MoveReplacing(tempDest, taskData.Destination);
                }
                finally
                {
                    if (File.Exists(tempDest))
                        FileHelper.TryDeleteFile(tempDest, out _);
                }

                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                return true;
            }
            catch (Exception ex)
            {
                taskData.ErrorMessage = ExceptionMessageHelper.GetTaskErrorMessage(ex);
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
        }

        private static List<TextReplacementAreaResult> GetAreas(string sourcePath, DataExtractionRule rule, ReplacementScope scope)
        {
            switch (scope)
            {
                case ReplacementScope.AllOccurrencesInDocument:
                    return TextReplacementAreaLocator.GetAllReplacementAreas(sourcePath, rule);
                case ReplacementScope.AllPagesAtSamePosition:
                    int pageCount;
                    using (var document = PDFDataProvider.Instance.GetDocument(sourcePath, out _))
                        pageCount = document?.Pages.Count ?? 0;
                    return Enumerable.Range(1, pageCount).Select(page => TextReplacementAreaLocator.TryGetReplacementArea(sourcePath, rule, page)).Where(x => x != null).ToList();
                default:
                    return new[] { TextReplacementAreaLocator.TryGetReplacementArea(sourcePath, rule) }.Where(x => x != null).ToList();
            }
        }

        private static string GetReplacementValue(ReplacementItem item, string extractedValue, Profile profile)
        {
            switch (item.SourceType)
            {
                case ReplacementSourceType.DateTime:
                    return (item.UseUtc ? DateTime.UtcNow : DateTime.Now).ToString(item.DateTimeFormat);
                case ReplacementSourceType.Sequential:
                    return SequentialNumberManager.Instance.GetNextValue(profile.General.Id, item.RuleId, item.SequentialStart, item.SequentialIncrement, item.DeleteAfterDays).ToString(item.SequentialFormat);
                case ReplacementSourceType.RandomNumber:
                    int highest = item.RandomNumberMax ?? (int)Math.Pow(10, item.RandomNumberDigits) - 1;
                    return _random.Next(item.RandomNumberMin ?? 0, highest + 1).ToString().PadLeft(item.RandomNumberDigits, '0');
                case ReplacementSourceType.RandomFromList:
                    var lines = File.ReadAllLines(item.RandomListPath).Where(line => !string.IsNullOrWhiteSpace(line)).ToList();
                    return lines.Count == 0 ? string.Empty : lines[_random.Next(lines.Count)];
                case ReplacementSourceType.CsvLookup:
                    var queryList = Options.Instance.DynamicQueryLists?.Items?.FirstOrDefault(list => list.Name == item.DynamicQueryListName);
                    return queryList == null ? string.Empty : ListReader.GetListEntriesForQuery(queryList)
                        .FirstOrDefault(entry => string.Equals(entry.Name, extractedValue, StringComparison.OrdinalIgnoreCase)).ResultText ?? string.Empty;
                default:
                    return item.FixedText ?? string.Empty;
            }
        }
    }
}
