using System;
using System.Collections.Generic;
using PDFShared.Classes;

namespace ZalvoNix.Classes
{
    /// <summary>
    /// One rule of the processing-log filter: a criterion of the logged item, a comparison and up
    /// to two values. The log shows an item only if every rule lets it pass (LogFilter.GetIsValid).
    /// </summary>
    public class LogFilterItem
    {
        public enum FilterCriterion
        {
            OriginalPath,
            CurrentPath,
            OriginalFileName,
            CurrentFileName,
            ProfileName,
            ProcessingType,
            ProcessedDate
        }

        public enum FilterOperator
        {
            Contains,
            DoesNotContain,
            IsEqualTo,
            StartsWith,
            EndsWith,
            IsEmpty,
            ContainsAny,
            DateIsEarlierThan,
            DateIsLaterThan
        }

        public FilterCriterion Criterion { get; set; }

        public FilterOperator Operator { get; set; }

        public string Value1 { get; set; } = string.Empty;

        public string Value2 { get; set; } = string.Empty;

        public static string GetCriteriaCaption(FilterCriterion criterion)
        {
            return criterion.ToString();
        }

        public static string GetOperatorCaption(FilterOperator filterOperator)
        {
            return filterOperator.ToString();
        }

        /// <summary>
        /// The comparisons a criterion offers: the processing type is chosen from a list, the date
        /// is compared with one date or lies in a range (ContainsAny), the texts are compared as text.
        /// </summary>
        public static List<FilterOperator> GetComparisonOperators(FilterCriterion criterion)
        {
            switch (criterion)
            {
                case FilterCriterion.ProcessingType:
                    return new List<FilterOperator> { FilterOperator.IsEqualTo };
                case FilterCriterion.ProcessedDate:
                    return new List<FilterOperator> { FilterOperator.ContainsAny, FilterOperator.DateIsEarlierThan, FilterOperator.DateIsLaterThan };
                default:
                    return new List<FilterOperator> { FilterOperator.Contains, FilterOperator.DoesNotContain, FilterOperator.IsEqualTo, FilterOperator.StartsWith, FilterOperator.EndsWith, FilterOperator.IsEmpty };
            }
        }

        public string GetHashValue()
        {
            return string.Join("|", Criterion, Operator, Value1, Value2);
        }

        public bool GetIsValid(ProcessedItem processedItem)
        {
            switch (Criterion)
            {
                case FilterCriterion.ProcessingType:
                    return GetIsValidScope(processedItem.ProcessType);
                case FilterCriterion.ProcessedDate:
                    return GetIsValidDate(processedItem.ProcessedDate);
                case FilterCriterion.ProfileName:
                    return GetIsValidText(processedItem.ProfileName);
            }

            ProcessingHistoryStore.Instance.TryGetInfo(processedItem.PDFInfoId, out PDFInfo pdfInfo);
            switch (Criterion)
            {
                case FilterCriterion.OriginalPath:
                    return GetIsValidText(pdfInfo?.OriginalPath?.FolderPath);
                case FilterCriterion.CurrentPath:
                    return GetIsValidText(pdfInfo?.CurrentPath?.FolderPath);
                case FilterCriterion.OriginalFileName:
                    return GetIsValidText(pdfInfo?.OriginalPath?.FileName);
                default:
                    return GetIsValidText(pdfInfo?.CurrentPath?.FileName);
            }
        }

        private bool GetIsValidText(string text)
        {
            text = text ?? string.Empty;
            var value = Value1 ?? string.Empty;
            switch (Operator)
            {
                case FilterOperator.Contains:
                    return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
                case FilterOperator.DoesNotContain:
                    return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) < 0;
                case FilterOperator.IsEqualTo:
                    return text.Equals(value, StringComparison.OrdinalIgnoreCase);
                case FilterOperator.StartsWith:
                    return text.StartsWith(value, StringComparison.OrdinalIgnoreCase);
                case FilterOperator.EndsWith:
                    return text.EndsWith(value, StringComparison.OrdinalIgnoreCase);
                case FilterOperator.IsEmpty:
                    return text.Length == 0;
                default:
                    return true;
            }
        }

        private bool GetIsValidDate(DateTime date)
        {
            // The date editors write their values with the current culture (LogDateFilterPanel).
            bool hasFrom = DateTime.TryParse(Value1, out DateTime from);
            switch (Operator)
            {
                case FilterOperator.ContainsAny:
                    bool hasTo = DateTime.TryParse(Value2, out DateTime to);
                    return (!hasFrom || date >= from) && (!hasTo || date <= to);
                case FilterOperator.DateIsEarlierThan:
                    return !hasFrom || date < from;
                case FilterOperator.DateIsLaterThan:
                    return !hasFrom || date > from;
                default:
                    return true;
            }
        }

        private bool GetIsValidScope(ProcessedItem.ItemProcessType processType)
        {
            // LogLevelFilter stores the position of the scope in the list of ItemScope values.
            if (!int.TryParse(Value1, out int index))
                return true;
            var scopes = (ProcessedLogCache.ItemScope[])Enum.GetValues(typeof(ProcessedLogCache.ItemScope));
            if (index < 0 || index >= scopes.Length)
                return true;
            switch (scopes[index])
            {
                case ProcessedLogCache.ItemScope.Regular:
                    return processType == ProcessedItem.ItemProcessType.Regular;
                case ProcessedLogCache.ItemScope.Retry:
                    return processType == ProcessedItem.ItemProcessType.Retry;
                case ProcessedLogCache.ItemScope.Subsequent:
                    return processType == ProcessedItem.ItemProcessType.Subsequent;
                default:
                    return true;
            }
        }
    }
}
