/*
 * Finds which entry of a key-value query list occurs in a document's text and returns that entry's
 * key and value. A static list is parsed from delimited lines of the rule's own text, while a
 * dynamic list is looked up by name in the shared options and read through ListReader. Both paths
 * end in EvaluateListItems, which tests each key as a Contains filter, plus trimmed variants from
 * GetFilterCombinations. Failures while reading a dynamic list are logged and returned as a
 * message rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using PDFShared.Classes._Options;
using PDFShared.Classes._Data.CsvImport;
using PDFShared.Classes;
using PDFShared.Classes.MainWindow;
using Tr = PDFShared;

namespace PDFShared.Classes._Data
{
    public class QueryListDataEvaluator
    {
        public QueryListDataEvaluator()
        {
        }
        /// <summary>
        /// Returns (matched key, its value) and fills matches with the document words the filter
        /// reported; only the dynamic path can set errorMsg.
        /// </summary>
        public static (string Key, string Value) GetQueryResult(DataExtractionRule rule, string documentText, out List<string> matches, out string errorMsg)
        {
            errorMsg = string.Empty;

            var queryListData = rule.General.DataType.QueryListData;

            if (queryListData.ListType == QueryListData.ListTypes.Static)
                return EvaluateLongTextList(queryListData, documentText, out matches);

            return EvaluateDynamicList(rule, queryListData, documentText, out matches, out errorMsg);
        }
        private static (string Key, string Value) EvaluateDynamicList(DataExtractionRule dataExtractionRule, QueryListData queryListData, string documentText, out List<string> matches, out string errorMsg)
        {
            errorMsg = string.Empty;

            matches = new List<string>();
            // Starts as a placeholder with an empty name so the catch block still has an object to
            // read if the lookup itself throws.
            DynamicQueryList query = new() { Name = string.Empty };

            try
            {
                // Name comparison is exact and case-sensitive; with duplicate names the first list
                // wins.
                query = Options.Instance.DynamicQueryLists.Items.FirstOrDefault(dqList => dqList.Name == queryListData.ListName);

                if (query == null)
                {
                    // A missing list is reported through errorMsg only, not logged, and yields an
                    // empty key and value.
                    errorMsg = string.Format(SharedGlobalStrings.AbfragelisteNichtGefunden, queryListData.ListName);
                    return (string.Empty, string.Empty);
                }

                var queryListItems = ListReader.GetListEntriesForQuery(query);
                var result = EvaluateListItems(queryListItems, queryListData, documentText, out matches);

                return result;
            }
            catch (Exception ex)
            {
                // The list's name and path label both the log entry and the returned message.
                string queryListItem = (query?.Name ?? queryListData.ListName) + Tr.SharedGlobalStrings.In + query?.Path;

                ErrorLog.Instance.Add(new ErrorLogItem(ex, queryListItem));
                errorMsg = (ex.InnerException ?? ex).Message + Tr.SharedGlobalStrings.AbfragelisteNichtGefundenText1 + queryListItem + Tr.SharedGlobalStrings.AbfragelisteNichtGefundenText2;

                return (string.Empty, string.Empty);
            }
        }
        /// <summary>
        /// Returns (filter, value) of the chosen item; with no match the key is empty and the value
        /// is the list's fallback text.
        /// </summary>
        private static (string Key, string Value) EvaluateListItems(List<(string Key, string Value)> queryListItems, QueryListData queryListData, string documentText, out List<string> matches)
        {
            matches = new List<string>();

            // All items share these options: the key must be contained in the text, spaces at its
            // ends count, and whole-word search follows the list setting.
            FilterOptions filterOptions = new()
            {
                ComparisonOperator = Filter.ComparisonOperators.Contains,
                EvaluateLeadingAndTrailingSpaces = true,
                SearchWholeWord = queryListData.SearchWholeWords,
            };

            List<(string filter, string key, List<string> documentWords)> matching = new();

            foreach (var queryListItem in queryListItems)
            {
                var filter = queryListItem.Key;
                var value = queryListItem.Value;

                // try the filter as it is and every variant with ignored leading and trailing chars
                IEnumerable<string> filterCombinations = GetFilterCombinations(filter ?? string.Empty, queryListData);

                foreach (var filterCombination in filterCombinations)
                {
                    if (Filter.IsValidProperty(filterCombination, documentText, filterOptions, out List<string> documentWords))
                    {
                        matching.Add((filter ?? string.Empty, value, documentWords));
                        // Each item adds at most one entry, from the least-trimmed variant that
                        // matches.
                        break; // exit loop, a match has been found
                    }
                }
            }

            if (!matching.Any())
                return (string.Empty, queryListData.ListTextIfNoMatch);

            // With UseLongestMatch and several matches, the match whose longest found word is
            // longest wins, so 7 characters beats 3; an empty word list counts as 0 and the stable
            // sort keeps list order on ties.
            var queryResult = queryListData.UseLongestMatch && matching.Count > 1 ? matching.OrderByDescending(match => match.documentWords.Select(x => x.Length).DefaultIfEmpty(0).Max()).First() : matching.First();

            matches = queryResult.documentWords;

            return (queryResult.filter, queryResult.key);
        }
        private static (string Key, string Value) EvaluateLongTextList(QueryListData queryListData, string documentText, out List<string> matches)
        {
            matches = new List<string>();

            // Without text or delimiter nothing is parsed and the result is empty, not the
            // no-match fallback text.
            if (string.IsNullOrEmpty(queryListData.ListText) || string.IsNullOrEmpty(queryListData.Delimiter))
                return (string.Empty, string.Empty);

            var queryListItems = GetQueryListItemsFromLongText(queryListData.ListText, queryListData.Delimiter);

            var result = EvaluateListItems(queryListItems, queryListData, documentText, out matches);

            return result;
        }
        /// <summary>
        /// Splits on the platform line break and keeps lines containing the delimiter; only the
        /// first two parts count, so with ';' the line 'A;B;C' gives ('A','B') and ';B' is dropped
        /// for its empty key.
        /// </summary>
        internal static List<(string Key, string Value)> GetQueryListItemsFromLongText(string listText, string delimiter)
        {
            return listText.Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries)
                .Where(x => x.Contains(delimiter))
                .Select(x =>
                {
                    string[] keyValue = x.Split([delimiter], StringSplitOptions.None);

                    return keyValue == null || keyValue.Length < 2 ? (string.Empty, string.Empty) : (keyValue[0], keyValue[1]);
                })
                .Where(x => !string.IsNullOrEmpty(x.Item1))
                .ToList();
        }
        /// <summary>
        /// Yields the filter unchanged first, then copies of its first operand with characters cut
        /// from the start and end within the configured limits, fewest removed first.
        /// </summary>
        private static IEnumerable<string> GetFilterCombinations(string documentText, QueryListData queryListData)
        {
            yield return documentText;

            int ignoredLeadingChars = Math.Max(0, queryListData.MaxIgnoredLeadingChars);
            int ignoredTrailingChars = Math.Max(0, queryListData.MaxIgnoredTrailingChars);

            if (ignoredLeadingChars == 0 && ignoredTrailingChars == 0)
                yield break;

            string correctedFilterText = Filter.GetFilterTextWithProperAndOr(documentText);

            int separatorAndOperator = correctedFilterText.IndexOf(SharedGlobalStrings.Und, StringComparison.Ordinal);
            int separatorOrOperator = correctedFilterText.IndexOf(SharedGlobalStrings.Oder, StringComparison.Ordinal);
            // The earlier of the two operator words splits the text; -1 when neither occurs, so
            // the whole text is the leading part.
            int separator = separatorAndOperator < 0 ? separatorOrOperator : separatorOrOperator < 0 ? separatorAndOperator : Math.Min(separatorAndOperator, separatorOrOperator);

            /* Retreive single elements %word1% OR (%word2% AND %word3%) -> only %word2% and %word3%
            * The query list works with single elements (key - value pairs)
            * Therefore no single elements on the left side from a bracket have to be identified */
            if (correctedFilterText.Take(separator < 0 ? correctedFilterText.Length : separator).Contains('<'))
                yield break;

            /* Retreive single elements %word1% OR %word2% -> only %word1% and %word2% */
            string filterLeadingPart = separator < 0 ? correctedFilterText : correctedFilterText[..separator];
            string filterTralingPart = separator < 0 ? string.Empty : correctedFilterText[separator..];

            // Remove ignored chars from leading and trailing part -> e.g. "%word1%" -> one leading & trailing char ignored -> "word1"
            for (int loopLeading = 1; loopLeading <= ignoredLeadingChars + ignoredTrailingChars; loopLeading++)
            {
                // The outer loop is the total removed; this loop takes as many as allowed from the
                // start first, the rest from the end.
                for (int loopTrailing = Math.Min(loopLeading, ignoredLeadingChars); loopTrailing >= 0; loopTrailing--)
                {
                    int ignoredTrailingChar = loopLeading - loopTrailing;

                    // Skips splits over the end limit or that would remove the whole operand;
                    // '%word1%' with one of each yields 'word1%', '%word1', then 'word1'.
                    if (ignoredTrailingChar > ignoredTrailingChars || loopTrailing + ignoredTrailingChar >= filterLeadingPart.Length)
                        continue;

                    // Text from the operator on is appended untouched, so only the first operand
                    // is trimmed.
                    yield return filterLeadingPart.Substring(loopTrailing, filterLeadingPart.Length - loopTrailing - ignoredTrailingChar) + filterTralingPart;
                }
            }
        }
    }
}
